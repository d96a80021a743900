/*
 * Fades to the scene named in SceneName through the shared FadeScene.
 */
using UnityEngine;

public class JoinLevel2 : MonoBehaviour
{
    public string SceneName;
    public void LoadLevelScene()
    {
        FadeScene.instance.FadeToScene(SceneName);
    }
}
