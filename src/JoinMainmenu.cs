/*
 * Clears the LevelManger StartGame flag on start and fades to MainMenu when any key is pressed.
 */
using UnityEngine;

public class JoinMainmenu : MonoBehaviour
{
    private void Start()
    {
        LevelManger.Instance.StartGame = false;
    }
    private void Update()
    {
        if (Input.anyKeyDown)
        {
            LoadMainMenuScene();
        }
    }
    public void LoadMainMenuScene()
    {
        FadeScene.instance.FadeToScene("MainMenu");
    }
}
