/*
 * Tests scene transitions: the FadeScene fade-out, load and fade-in, the main-menu buttons, click
 * and key links, teleport doors that move the player within a scene, and scene doors that load
 * another one. Each test registers its build scenes, creates the fade where a load is needed and
 * steps once so the components start. It then triggers the transition with MoveTo, input or a
 * direct call and checks the fade alpha, the active scene and which objects outlive the load.
 * FadeScene and LevelManger are expected to act as single instances, reached through
 * FadeScene.instance and LevelManger.Instance.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Fades, the main menu, the level links, the teleport doors and the scene doors.</summary>
public class SceneFlowTests : GameTest
{
    [Fact]
    public void FadeToSceneFadesOutLoadsTheSceneAndFadesIn()
    {
        Engine.SetBuildScenes("MainMenu", "Level1");
        FadeScene fade = Fade();
        GameObject tree = new GameObject("Tree");
        Step();

        fade.FadeToScene("Level1");
        // Alpha reaches 1 after three steps; the scene is still MainMenu after the fourth and
        // becomes Level1 on the fifth.
        Step(3);
        Assert.Equal(1f, fade.fadeImage.color.a);
        Step();
        Assert.Equal("MainMenu", ActiveScene);
        Step();
        Assert.Equal("Level1", ActiveScene);
        // Tree belonged to the old scene and goes with it, while the fade object is kept across
        // the load.
        Assert.True(tree == null);
        FinishFade();
        Assert.True(fade.fadeImage.color.a <= 0);
        Assert.True(fade != null);
    }

    [Fact]
    public void MainMenuFadesInAndStartGameGoesToTextScene()
    {
        Engine.SetBuildScenes("MainMenu", "TextScene");
        FadeScene fade = Fade();
        new GameObject("LevelManger").AddComponent<LevelManger>();
        MainMenu menu = new GameObject("MainMenu").AddComponent<MainMenu>();
        Step();
        // The menu fades in from an alpha above 1 and reaches 0 within eight more steps.
        Assert.Equal(1.75f, fade.fadeImage.color.a);
        Step(8);
        Assert.Equal(0f, fade.fadeImage.color.a);

        menu.StartGame();
        // StartGame is flagged before the load and is still set after it.
        Assert.True(LevelManger.Instance.StartGame);
        FinishFade();
        Assert.Equal("TextScene", ActiveScene);
        Assert.True(LevelManger.Instance.StartGame);
    }

    [Fact]
    public void ExitGameFadesOutAndQuitsAfterOneFade()
    {
        FadeScene fade = Fade();
        MainMenu menu = new GameObject("MainMenu").AddComponent<MainMenu>();
        Step(10);

        menu.ExitGame();
        Step(3);
        // Quit is requested only when the fade-out completes on the fourth step, at alpha 1.
        Assert.False(Application.quitRequested);
        Step();
        Assert.Equal(1f, fade.fadeImage.color.a);
        Assert.True(Application.quitRequested);
    }

    [Theory]
    [InlineData(typeof(JoinLevel), "Level1")]
    [InlineData(typeof(JoinLevel1), "MainMenu")]
    public void LeftClickGoesToTheLinkedScene(Type link, string scene)
    {
        Engine.SetBuildScenes("Start", scene);
        Fade();
        Add(new GameObject("Link"), link);
        Step();

        // Mouse button 0 is the left button that triggers the link.
        Engine.PressMouseButton(0);
        Step();
        FinishFade();
        Assert.Equal(scene, ActiveScene);
    }

    [Fact]
    public void LevelButtonsGoToTheirSceneName()
    {
        Engine.SetBuildScenes("Level1", "Level2", "Level6");
        Fade();
        JoinLevel2 toLevel2 = new GameObject("ToLevel2").AddComponent<JoinLevel2>();
        toLevel2.SceneName = "Level2";
        JoinLevel6 toLevel6 = new GameObject("ToLevel6").AddComponent<JoinLevel6>();
        toLevel6.SceneName = "Level6";
        Step();

        toLevel2.LoadLevelScene();
        FinishFade();
        Assert.Equal("Level2", ActiveScene);
        toLevel6.LoadLevelScene();
        FinishFade();
        Assert.Equal("Level6", ActiveScene);
    }

    [Fact]
    public void JoinMainmenuClearsStartGameAndGoesToTheMenuOnAnyKey()
    {
        Engine.SetBuildScenes("End", "MainMenu");
        Fade();
        new GameObject("LevelManger").AddComponent<LevelManger>().StartGame = true;
        new GameObject("Back").AddComponent<JoinMainmenu>();
        Step();
        // JoinMainmenu clears StartGame on its first step, and nothing leaves the End scene until
        // a key is pressed.
        Assert.False(LevelManger.Instance.StartGame);

        Step(3);
        Assert.Equal("End", ActiveScene);
        Engine.PressKey(KeyCode.K);
        Step();
        FinishFade();
        Assert.Equal("MainMenu", ActiveScene);
    }

    [Fact]
    public void JoinMainmenu1SavesTheLevelAndGoesToTheMenu()
    {
        Engine.SetBuildScenes("Level4", "MainMenu");
        Fade();
        new GameObject("LevelManger").AddComponent<LevelManger>();
        JoinMainmenu1 back = new GameObject("Back").AddComponent<JoinMainmenu1>();
        Step();

        back.LoadMainMenuScene();
        FinishFade();
        // The scene active when the button is used, Level4, is stored as SaveLevelName before the
        // menu loads.
        Assert.Equal("Level4", LevelManger.Instance.SaveLevelName);
        Assert.Equal("MainMenu", ActiveScene);
    }

    /// <summary>A teleport door at 0, its target at (50, 5), transitionTime 1, and a player at -10.</summary>
    static (GameObject player, GameObject reveal, Animator transition) TeleportDoor(Type doorType, out Component door)
    {
        // RevealObject starts inactive so the test can see the door show it on entry.
        GameObject reveal = Panel(false);
        Animator transition = new GameObject("Transition").AddComponent<Animator>();
        GameObject target = new GameObject("Target");
        target.transform.position = new Vector3(50, 5, 0);
        // A trigger box at x 0, which MoveTo(player, 0) enters.
        door = Add(Box("Door", 0, 0, true), doorType);
        Set(door, "RevealObject", reveal);
        Set(door, "target", target.transform);
        Set(door, "transitionAnimator", transition);
        GameObject player = Player(-10);
        Step();
        return (player, reveal, transition);
    }

    [Theory]
    [InlineData(typeof(Door1))]
    [InlineData(typeof(door2))]
    public void TeleportDoorMovesThePlayerBehindTheFade(Type doorType)
    {
        AudioSource music1 = new GameObject("Music1").AddComponent<AudioSource>();
        AudioSource music2 = new GameObject("Music2").AddComponent<AudioSource>();
        music2.Play();
        var (player, reveal, transition) = TeleportDoor(doorType, out Component door);
        // Only door2 takes the two music sources: it switches playback from music2 to music1 on
        // entry, while Door1 leaves music2 playing.
        if (door is door2)
        {
            Set(door, "music1", music1);
            Set(door, "music2", music2);
        }

        MoveTo(player, 0);
        Assert.True(reveal.activeSelf);
        Assert.True(transition.GetBool("fadeout"));
        Assert.False(transition.GetBool("fadein"));
        Assert.Equal(door is door2, music1.isPlaying);
        Assert.Equal(door is Door1, music2.isPlaying);
        // A transitionTime of 1 is eight 0.125-second steps: the player stays at x 0 through step
        // 7 and lands at (50, 5) on step 8, as the animator switches from fadeout to fadein.
        Step(7);
        Assert.Equal(0f, player.transform.position.x);
        Step();
        Assert.Equal(new Vector3(50, 5, 0), player.transform.position);
        Assert.False(transition.GetBool("fadeout"));
        Assert.True(transition.GetBool("fadein"));
    }

    [Theory]
    [InlineData(typeof(door), "Cave")]
    [InlineData(typeof(Sceneloader1), "Valley")]
    public void SceneDoorLoadsItsBuildSceneAndFadesIn(Type doorType, string scene)
    {
        Engine.SetBuildScenes("Level1", "Level2", "Cave", "Valley");
        GameObject eventObj = new GameObject("Event");
        GameObject eventObj1 = new GameObject("Event1");
        Animator animator = eventObj.AddComponent<Animator>();
        GameObject doorObject = Box("Door", 0, 0, true);
        Component sceneDoor = Add(doorObject, doorType);
        Set(sceneDoor, "eventObj", eventObj);
        Set(sceneDoor, "animator", animator);
        if (sceneDoor is door)
            Set(sceneDoor, "eventObj1", eventObj1);
        GameObject player = Player(-10);
        Step();

        MoveTo(player, 0);
        Assert.True(animator.GetBool("fadeout"));
        // The load happens on the ninth step after entry; after eight the scene is still Level1.
        Step(8);
        Assert.Equal("Level1", ActiveScene);
        Step();
        Assert.Equal(scene, ActiveScene);
        // The player goes with the old scene while the door and event objects survive. door hides
        // itself and eventObj1 and keeps eventObj active; Sceneloader1 keeps the door active and
        // hides eventObj.
        Assert.True(player == null);
        Assert.True(doorObject != null && eventObj != null);
        Assert.True(animator.GetBool("fadein"));
        Assert.False(animator.GetBool("fadeout"));
        Assert.Equal(sceneDoor is Sceneloader1, doorObject.activeSelf);
        Assert.Equal(sceneDoor is door, !eventObj1.activeSelf);
        Assert.Equal(sceneDoor is door, eventObj.activeSelf);
    }

    [Fact]
    public void FadeToSceneAskedDuringAFadeIsIgnored()
    {
        Engine.SetBuildScenes("MainMenu", "Level1", "Level2");
        Fade();
        Step();

        FadeScene.instance.FadeToScene("Level1");
        Step();
        // The second request comes while the first fade is running and is dropped; Level1 stays
        // active even ten steps after the fade ends.
        FadeScene.instance.FadeToScene("Level2");
        FinishFade();
        Assert.Equal("Level1", ActiveScene);
        Step(10);
        Assert.Equal("Level1", ActiveScene);
    }

    [Fact]
    public void LaterFadeSceneAndLevelMangerGoAway()
    {
        Engine.SetBuildScenes("MainMenu", "Level1");
        FadeScene first = Fade();
        LevelManger manager = new GameObject("LevelManger").AddComponent<LevelManger>();
        Step();

        // A second FadeScene is removed along with its object, while a second LevelManger loses
        // only its component; the first instances stay registered.
        FadeScene copy = Fade();
        GameObject managerCopy = new GameObject("LevelManger");
        LevelManger managerCopyComponent = managerCopy.AddComponent<LevelManger>();
        Step();
        Assert.True(copy == null && copy.gameObject == null);
        Assert.True(managerCopyComponent == null);
        Assert.True(managerCopy != null);
        Assert.Same(first, FadeScene.instance);
        Assert.Same(manager, LevelManger.Instance);

        // After a load the originals remain and the copy's bare object goes with the old scene.
        first.FadeToScene("Level1");
        FinishFade();
        Assert.True(first != null && manager != null);
        Assert.True(managerCopy == null);
    }

    [Fact]
    public void TeleportDoorRefusesASecondEntryWhileItRuns()
    {
        var (player, reveal, transition) = TeleportDoor(typeof(Door1), out Component door);
        MoveTo(player, 0);
        Step(8);
        Assert.Equal(50f, player.transform.position.x);

        // Re-entering right after arrival, without leaving, keeps the player at x 0 for the seven
        // steps checked.
        MoveTo(player, 0);
        Step(7);
        Assert.Equal(0f, player.transform.position.x);

        // Leaving to -10 and coming back starts a new teleport that reaches x 50 after 8 steps.
        MoveTo(player, -10);
        MoveTo(player, 0);
        Step(8);
        Assert.Equal(50f, player.transform.position.x);
    }
}
