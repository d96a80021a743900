/*
 * Fades to the Level1 scene on any left mouse click. Clicks made during the fade are ignored by
 * FadeScene.
 */
using UnityEngine;

public class JoinLevel : MonoBehaviour
{
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            FadeScene.instance.FadeToScene("Level1");
        }
    }
    void LoadLevelScene()
    {
        FadeScene.instance.FadeToScene("Level1");
    }
}
