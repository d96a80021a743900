using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static state: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a cleared world and builds its scene as the game's scene would hold it:
/// objects, components and the fields the Inspector sets.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Engine.Reset();
        Engine.SetLayerNames("Default", "Ground", "Player");
    }

    protected static string ActiveScene
    {
        get { return SceneManager.GetActiveScene().name; }
    }

    protected static GameObject Box(string name, float x, float y = 0, bool isTrigger = false)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.position = new Vector3(x, y, 0);
        gameObject.AddComponent<BoxCollider2D>().isTrigger = isTrigger;
        return gameObject;
    }

    protected static GameObject Player(float x)
    {
        GameObject player = Box("Player", x);
        player.tag = "Player";
        player.layer = 2;
        return player;
    }

    /// <summary>The player of the levels: Player_FSM with its body, feet, animator and sound.</summary>
    protected static Player_FSM PlayerFsm(float x)
    {
        GameObject player = Player(x);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<AudioSource>();
        Player_FSM fsm = player.AddComponent<Player_FSM>();
        player.AddComponent<Animator>(); // PlayerAnimator is left for Start to fetch
        fsm.AttackAudioClip = new AudioClip();
        fsm.AttackCheck = Panel(false);
        fsm.PlayerHp = 10;
        fsm.runSpeed = 8;
        fsm.jumpSpeed = 10;
        fsm.doublejumpspeed = 8;
        return fsm;
    }

    /// <summary>The health bar that the levels' UI holds, full at 100.</summary>
    protected static Healthbar HealthBar()
    {
        GameObject bar = new GameObject("HealthBar");
        bar.AddComponent<Image>();
        Healthbar healthbar = bar.AddComponent<Healthbar>();
        healthbar.HealthMax = 100;
        return healthbar;
    }

    protected static bool Playing(Animator animator, string state)
    {
        return animator.GetCurrentAnimatorStateInfo(0).IsName(state);
    }

    protected static GameObject Panel(bool active)
    {
        GameObject panel = new GameObject("Panel");
        panel.SetActive(active);
        return panel;
    }

    /// <summary>The fade overlay that the game's scenes hold, clear at first.</summary>
    protected static FadeScene Fade()
    {
        GameObject canvas = new GameObject("FadeCanvas");
        FadeScene fade = canvas.AddComponent<FadeScene>();
        fade.fadeImage = canvas.AddComponent<Image>();
        fade.fadeImage.color = new Color(0, 0, 0, 0);
        fade.fadeSpeed = 2;
        return fade;
    }

    /// <summary>Steps frames until the running fade to a scene has ended.</summary>
    protected static void FinishFade()
    {
        for (int i = 0; i < 100 && FadeScene.instance.isfade; i++)
            Step();
        Assert.False(FadeScene.instance.isfade);
    }

    protected static void Step(int frames = 1, float deltaTime = 0.125f)
    {
        for (int i = 0; i < frames; i++)
            Engine.Step(deltaTime);
    }

    protected static void MoveTo(GameObject gameObject, float x, float y = 0)
    {
        gameObject.transform.position = new Vector3(x, y, 0);
        Step();
    }

    /// <summary>AddComponent for a script type that a theory names.</summary>
    protected static Component Add(GameObject gameObject, Type script)
    {
        return (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(script).Invoke(gameObject, null);
    }

    /// <summary>
    /// A quiz stage (QuizSystem, QuizSystem1 or QuizSystem2) with its texts, its three question
    /// Buttons, the selection Button, the title image and the right, wrong and countdown clips.
    /// </summary>
    protected static MonoBehaviour Quiz(Type stage)
    {
        GameObject board = new GameObject("Quiz");
        board.SetActive(false);
        MonoBehaviour quiz = (MonoBehaviour)Add(board, stage);
        Set(quiz, "audioSource", board.AddComponent<AudioSource>());
        Set(quiz, "audioClips", new List<AudioClip> { new AudioClip(), new AudioClip(), new AudioClip() });
        foreach (string text in new[] { "questionText", "answerText", "scoreText", "timerText" })
            Set(quiz, text, new GameObject(text).AddComponent<Text>());
        Set(quiz, "questionButtons", new[] { Button(), Button(), Button() });
        Set(quiz, "Button", new GameObject("Select"));
        if (stage != typeof(QuizSystem))
        {
            Image title = new GameObject("Title").AddComponent<Image>();
            title.gameObject.SetActive(false);
            Set(quiz, "titleimage", title);
            Set(quiz, "newSprite", new List<Sprite> { new Sprite(), new Sprite(), new Sprite() });
        }
        board.SetActive(true);
        return quiz;
    }

    static Button Button()
    {
        return new GameObject("Question").AddComponent<Button>();
    }

    /// <summary>Sets a field as the Inspector would, a private [SerializeField] one too.</summary>
    protected static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    protected static object Get(object target, string field)
    {
        return target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
    }
}
