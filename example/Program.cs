using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The example: the game's first scene, the main menu, as that scene holds it, run by the engine
/// stand-in. The game's own classes do the work; this only builds the objects, sets their fields
/// and steps the frames, as Unity would.
/// </summary>
public static class Program
{
    const float FrameTime = 0.125f;
    const int MaxFrames = 100;
    static int frame;

    public static int Main()
    {
        Engine.SetBuildScenes("MainMenu", "TextScene");
        GameObject fadeCanvas = new GameObject("FadeCanvas");
        FadeScene fade = fadeCanvas.AddComponent<FadeScene>();
        fade.fadeImage = fadeCanvas.AddComponent<Image>();
        fade.fadeSpeed = 2;
        new GameObject("LevelManger").AddComponent<LevelManger>();
        MainMenu menu = new GameObject("MainMenu").AddComponent<MainMenu>();
        Print("the main menu is built");

        // MainMenu.Start fades the overlay in.
        do
            Step();
        while (fade.fadeImage.color.a > 0 && frame < MaxFrames);
        // The menu stands for half a second, till the fade-in has seen the overlay clear and ended.
        for (int i = 0; i < 4; i++)
            Step();

        // The menu's Start button.
        menu.StartGame();
        Print("Start is pressed");
        do
            Step();
        while (fade.isfade && frame < MaxFrames);

        bool started = SceneManager.GetActiveScene().name == "TextScene" && LevelManger.Instance.StartGame;
        System.Console.WriteLine(started ? "The game has started in TextScene." : "The game did not start.");
        return started ? 0 : 1;
    }

    static void Step()
    {
        Engine.Step(FrameTime);
        frame++;
        Print("frame " + frame);
    }

    static void Print(string step)
    {
        System.Console.WriteLine($"{step}: scene {SceneManager.GetActiveScene().name}, overlay alpha {FadeScene.instance.fadeImage.color.a:0.00}, StartGame {LevelManger.Instance.StartGame}");
    }
}
