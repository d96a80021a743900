/*
 * Saves the active scene's name into LevelManger, which persists across loads, then fades to
 * MainMenu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class JoinMainmenu1 : MonoBehaviour
{
    public void LoadMainMenuScene()
    {
        LevelManger.Instance.SaveLevelName = SceneManager.GetActiveScene().name;
        FadeScene.instance.FadeToScene("MainMenu");
    }
}
