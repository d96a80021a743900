/*
 * Handles the main menu actions. On start it fades the screen in. StartGame sets the LevelManger
 * flag and fades to TextScene, and ExitGame fades out before quitting.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    private void Start()
    {
        FadeScene.instance.fadeImage.color = new Color(FadeScene.instance.fadeImage.color.r, FadeScene.instance.fadeImage.color.g, FadeScene.instance.fadeImage.color.b, FadeScene.instance.fadeSpeed);
        FadeScene.instance.FadeIn();
    }

    public void StartGame()
    {
        LevelManger.Instance.StartGame = true;
        FadeScene.instance.FadeToScene("TextScene");
    }

    public void ExitGame()
    {
        FadeScene.instance.FadeOut();
        // 1 / fadeSpeed is how long alpha takes to go from 0 to 1, for example 0.5 s at fadeSpeed
        // 2.
        Invoke("QuitGame",1f/FadeScene.instance.fadeSpeed);
    }
    public void QuitGame()
    {
        Application.Quit();
    }
}
