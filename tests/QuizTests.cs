/*
 * Drives the three quiz stage scripts entirely through reflection. Call invokes their public
 * button handlers by name and Get reads their fields, so tests follow the same tens, ones and
 * submit sequence a player presses. Stage must run first in each test: it registers the build
 * scenes, creates the fade and the quiz, and stores the quiz in the shared field every helper
 * reads. Assertions check the score and timer text, which question buttons remain, the audio clip
 * index (0 for right, 1 for wrong, 2 during the countdown) and the scene reached after the fade.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The three quiz stages, their digit and submit buttons and their timers.</summary>
public class QuizTests : GameTest
{
    /// <summary>
    /// Set by Stage and read by Call, Field, Sound and Clip; it is null until Stage runs.
    /// </summary>
    MonoBehaviour quiz;

    void Stage(Type stage)
    {
        // Quiz is the starting scene; the rest are the levels and death scenes the three stages
        // fade to.
        Engine.SetBuildScenes("Quiz", "Level3", "Level5", "Level9", "死亡", "死亡1");
        Fade();
        quiz = Quiz(stage);
        Step();
    }

    void Call(string handler, params object[] args)
    {
        // GetMethod finds public methods only, so a handler such as OnTensDigitButtonPressed3 must
        // be public and spelled exactly so.
        quiz.GetType().GetMethod(handler).Invoke(quiz, args);
    }

    /// <summary>The tens button, then the ones button, as the player presses them.</summary>
    void Answer(int question, int answer)
    {
        Call("SelectQuestion", question);
        // Integer division and remainder split the answer: 23 calls tens handler 2 and ones
        // handler 3, and 1 calls tens 0 and ones 1.
        Call("OnTensDigitButtonPressed" + answer / 10);
        Call("OnOnesDigitButtonPressed" + answer % 10);
        Call("OnSubmitButtonPressed");
    }

    Text Field(string name)
    {
        return (Text)Get(quiz, name);
    }

    AudioSource Sound
    {
        get { return (AudioSource)Get(quiz, "audioSource"); }
    }

    AudioClip Clip(int index)
    {
        return ((List<AudioClip>)Get(quiz, "audioClips"))[index];
    }

    [Theory]
    [InlineData(typeof(QuizSystem), new[] { 1, 30, 23 }, 0, -1, "Level3")]
    [InlineData(typeof(QuizSystem1), new[] { 5, 13, 24 }, 30, 0, "Level5")]
    [InlineData(typeof(QuizSystem2), new[] { 55, 2, 80 }, 30, 1, "Level9")]
    public void SolvingTheThreeQuestionsGoesToTheNextLevel(Type stage, int[] answers, int score, int untitled, string nextLevel)
    {
        Stage(stage);
        // The score argument is the stage's starting score. The untitled argument is the one
        // question whose title image stays hidden, with -1 for none. QuizSystem has no title
        // image, so title is null for it.
        Image title = stage == typeof(QuizSystem) ? null : (Image)Get(quiz, "titleimage");
        GameObject select = (GameObject)Get(quiz, "Button");
        Button[] buttons = (Button[])Get(quiz, "questionButtons");
        for (int question = 0; question < 3; question++)
        {
            Call("SelectQuestion", question);
            Assert.False(select.activeSelf);
            Assert.Equal("", Field("answerText").text);
            Assert.StartsWith("时间: ", Field("timerText").text);
            Assert.False(string.IsNullOrEmpty(Field("questionText").text));
            if (title != null)
            {
                Assert.Equal(question != untitled, title.gameObject.activeSelf);
                if (question != untitled)
                    Assert.Same(((List<Sprite>)Get(quiz, "newSprite"))[question], title.sprite);
            }
            Step();

            Answer(question, answers[question]);
            // Each right answer adds 10; QuizSystem1, for example, goes 30, 40, 50, 60.
            score += 10;
            Assert.Equal("分数: " + score, Field("scoreText").text);
            Assert.False(buttons[question].gameObject.activeSelf);
            Assert.True(select.activeSelf);
            Assert.Same(Clip(0), Sound.clip);
        }
        // A step after the third answer lets the fade to the next level start.
        Step();
        FinishFade();
        Assert.Equal(nextLevel, ActiveScene);
    }

    [Fact]
    public void DigitButtonsBuildATwoDigitAnswer()
    {
        Stage(typeof(QuizSystem));
        Call("SelectQuestion", 0);
        Call("OnTensDigitButtonPressed3");
        // A tens press alone shows 30, and later presses replace only their own digit: 3, 4, 7
        // gives 74 and then ones 1 gives 71.
        Assert.Equal("30", Field("answerText").text);
        Call("OnOnesDigitButtonPressed4");
        Call("OnTensDigitButtonPressed7");
        Assert.Equal("74", Field("answerText").text);
        Call("OnOnesDigitButtonPressed1");
        Assert.Equal("71", Field("answerText").text);

        // Selecting another question clears the answer, so a lone ones 4 shows 04.
        Call("SelectQuestion", 1);
        Call("OnOnesDigitButtonPressed4");
        Assert.Equal("04", Field("answerText").text);
    }

    [Fact]
    public void WrongAnswerTakesThePointsOffAndLeavesTheQuestionOpen()
    {
        Stage(typeof(QuizSystem1));
        // QuizSystem1 starts at 30; a wrong answer takes off 10, plays clip 1 and leaves the
        // question and its button open.
        Answer(1, 14);
        Assert.Equal("分数: 20", Field("scoreText").text);
        Assert.Same(Clip(1), Sound.clip);
        Assert.True(((Button[])Get(quiz, "questionButtons"))[1].gameObject.activeSelf);
        Assert.False(((bool[])Get(quiz, "questionbool"))[1]);
        Assert.False(((Image)Get(quiz, "titleimage")).gameObject.activeSelf);
    }

    [Fact]
    public void RunningOutOfTimeSubmitsTheAnswerAsItStands()
    {
        Stage(typeof(QuizSystem1));
        Call("SelectQuestion", 0);
        // Step(30, 1f) fits thirty one-second steps: 30 seconds remain after 30 seconds, so the
        // limit is 60.
        Step(30, 1f);
        Assert.Equal("时间: 30秒", Field("timerText").text);
        Assert.False(Sound.isPlaying);
        Step(1, 1f);
        // Clip 2 starts at 31 seconds. Once stopped, it is not played again through 59 seconds.
        Assert.Same(Clip(2), Sound.clip);
        Assert.True(Sound.isPlaying);
        Sound.Stop();
        Step(28, 1f);
        Assert.False(Sound.isPlaying);
        Assert.Equal("分数: 30", Field("scoreText").text);

        // At 60 seconds the empty answer is submitted as wrong: 30 - 10 = 20, with clip 1 and a
        // bare timer label.
        Step(1, 1f);
        Assert.Equal("分数: 20", Field("scoreText").text);
        Assert.Equal("时间：", Field("timerText").text);
        Assert.Same(Clip(1), Sound.clip);
    }

    [Theory]
    [InlineData(typeof(QuizSystem), 1, "死亡")]
    [InlineData(typeof(QuizSystem1), 4, "死亡1")]
    [InlineData(typeof(QuizSystem2), 4, "死亡1")]
    public void ScoreBelowZeroFadesToTheDeathScene(Type stage, int misses, string deathScene)
    {
        Stage(stage);
        // The first misses - 1 wrong answers keep the score at or above zero: QuizSystem1 and 2 go
        // from 30 down to 0. The last miss drops it below zero and fades to the death scene;
        // QuizSystem starts at 0, so one miss is enough.
        for (int miss = 1; miss < misses; miss++)
            Answer(0, 99);
        Step();
        Assert.False(FadeScene.instance.isfade);

        Answer(0, 99);
        Step();
        FinishFade();
        Assert.Equal(deathScene, ActiveScene);
    }

    [Fact]
    public void SubmitWithNoQuestionOpenDoesNothing()
    {
        Stage(typeof(QuizSystem));
        // Submitting before any question is selected, and again after the answered question has
        // closed, changes neither score, clip nor fade.
        Call("OnSubmitButtonPressed");
        Answer(0, 1);
        Call("OnSubmitButtonPressed");
        Step();
        Assert.Equal("分数: 10", Field("scoreText").text);
        Assert.Same(Clip(0), Sound.clip);
        Assert.False(FadeScene.instance.isfade);
    }
}
