/*
 * Drives two talk-zone scripts and an NPC chat through the stepped engine and checks what the
 * player would see. TalkScene and ChatScene each build a world and keep its handles in the fields
 * or in the returned tuple. The tests then move the player with MoveTo, queue a button or key, and
 * Step, so every press is read in the frame that follows. At the default 0.125 seconds a frame, a
 * textSpeed of 0.125 types one letter per frame, and the typed-text assertions count on that.
 */
using System;
using Fungus;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Dialogues in talk zones, and NPC chats run through Fungus flowcharts.</summary>
public class DialogueTests : GameTest
{
    dialogue box;
    playercontrol guide;
    GameObject zone;
    GameObject panel;

    /// <summary>
    /// The dialogue box, a guide character (the Player, who walks the text scene) and a talk zone
    /// at 0 with three lines, typed at one letter each 0.125 seconds.
    /// </summary>
    GameObject TalkScene(Type talk)
    {
        GameObject dialogueObject = new GameObject("Dialogue");
        box = dialogueObject.AddComponent<dialogue>();
        box.dialogueBox = new GameObject("DialogueBox");
        box.dialogueText = new GameObject("DialogueText").AddComponent<Text>();
        // textSpeed is private, so it is set by reflection; because it equals the frame time, each
        // Step types one letter.
        Set(box, "textSpeed", 0.125f);
        GameObject player = Player(-10);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        guide = player.AddComponent<playercontrol>();
        // The inventory panel starts hidden; the test expects opening the dialogue to show it.
        panel = Panel(false);
        zone = Box("TalkZone", 0, 0, true);
        Component talkable = Add(zone, talk);
        Set(talkable, "lines", new[] { "你好", "abc", "de" });
        Set(talkable, "inventoryPanel", panel);
        Step();
        return player;
    }

    void Press(string button, int frames = 1)
    {
        Engine.PressButton(button);
        Step(frames);
    }

    [Theory]
    [InlineData(typeof(talkable))]
    [InlineData(typeof(talkable1))]
    public void DialogueShowsTheZoneLinesOneByOne(Type talk)
    {
        GameObject player = TalkScene(talk);
        Assert.False(box.dialogueBox.activeSelf);
        Assert.True(guide.canmove);

        // The player starts at -10, outside the trigger at 0, and MoveTo steps once so the zone
        // sees the player enter.
        MoveTo(player, 0);
        Press("dialogue");
        Assert.True(box.dialogueBox.activeSelf);
        // The first line is expected whole after the opening frame, not typed letter by letter.
        Assert.Equal("你好", box.dialogueText.text);
        Assert.True(panel.activeSelf);
        Assert.False(guide.canmove);

        // After the press frame one letter shows, then one more each frame; abc is checked two
        // frames later, so all three letters must be there by then.
        Press("attack");
        Assert.Equal("a", box.dialogueText.text);
        Step();
        Assert.Equal("ab", box.dialogueText.text);
        Step(2);
        Assert.Equal("abc", box.dialogueText.text);
        // Attack on the finished abc moves on to de, whose two letters fit in the three frames of
        // this press.
        Press("attack", 3);
        Assert.Equal("de", box.dialogueText.text);
        Press("attack");
        Assert.False(box.dialogueBox.activeSelf);
        Assert.True(guide.canmove);

        // A new press at the zone reopens the dialogue for talkable, while talkable1 is expected
        // to leave the box closed and its zone inactive once its lines are done.
        Press("dialogue");
        Assert.Equal(talk == typeof(talkable), box.dialogueBox.activeSelf);
        Assert.Equal(talk == typeof(talkable), zone.activeSelf);
    }

    [Fact]
    public void AttackPressWhileALineTypesChangesNothing()
    {
        GameObject player = TalkScene(typeof(talkable));
        MoveTo(player, 0);
        Press("dialogue");
        Press("attack");

        // This press lands while abc is typing; the text goes on to ab and currentLine stays 1, so
        // a press in mid-line neither completes the line nor skips it.
        Press("attack");
        Assert.Equal("ab", box.dialogueText.text);
        Step(2);
        Assert.Equal("abc", box.dialogueText.text);
        Assert.Equal(1, Get(box, "currentLine"));
    }

    /// <summary>
    /// The object named "Flowchart" with a block "Chat" of SetActive, StartTime and FadetoScene, an
    /// NPC trigger at 0 that runs chatName, a quiz, and a player at -10.
    /// </summary>
    (GameObject player, GameObject shown, Text question) ChatScene(string chatName)
    {
        Engine.SetBuildScenes("Level2", "Quiz");
        Fade();
        MonoBehaviour quiz = Quiz(typeof(QuizSystem));
        GameObject flowchartObject = new GameObject("Flowchart");
        flowchartObject.AddComponent<Flowchart>();
        Block chat = flowchartObject.AddComponent<Block>();
        chat.blockName = "Chat";
        SetActive setActive = flowchartObject.AddComponent<SetActive>();
        setActive.Object = Panel(false);
        FadeloadScene fadeloadScene = flowchartObject.AddComponent<FadeloadScene>();
        fadeloadScene.sceneName = "Quiz";
        // The block holds SetActive, StartTime and FadeloadScene in that order; the test expects
        // the panel shown, the quiz's first question written and a fade started.
        chat.commandList.AddRange(new Command[] { setActive, flowchartObject.AddComponent<StartTime>(), fadeloadScene });
        Box("Npc", 0, 0, true).AddComponent<Npc>().ChatName = chatName;
        GameObject player = Player(-10);
        Step();
        return (player, setActive.Object, (Text)Get(quiz, "questionText"));
    }

    [Fact]
    public void ReleasingEAtTheNpcRunsItsChatBlock()
    {
        var (player, shown, question) = ChatScene("Chat");
        MoveTo(player, 0);

        // Input reports a queued key as both down and up in the next frame, so this single Step is
        // both the press and the release the test name speaks of.
        Engine.PressKey(KeyCode.E);
        Step();
        Assert.True(shown.activeSelf);
        Assert.StartsWith("题目名称：御田畴界", question.text);
        Assert.True(FadeScene.instance.isfade);
        FinishFade();
        Assert.Equal("Quiz", ActiveScene);
    }

    [Fact]
    public void EOutsideTheTriggerOrForAMissingBlockRunsNothing()
    {
        var (player, shown, question) = ChatScene("Chat");
        // The player is still at -10, outside the NPC trigger.
        Engine.PressKey(KeyCode.E);
        Step();
        Assert.False(shown.activeSelf);

        // Entering and then leaving shows that leaving the trigger takes away the chance to chat.
        MoveTo(player, 0);
        MoveTo(player, -10);
        Engine.PressKey(KeyCode.E);
        Step();
        Assert.False(shown.activeSelf);

        // Reset empties the world, so the second ChatScene does not add a second Flowchart, quiz
        // and NPC beside the first.
        Engine.Reset();
        (player, shown, question) = ChatScene("Missing");
        MoveTo(player, 0);
        Engine.PressKey(KeyCode.E);
        Step();
        Assert.False(shown.activeSelf);
        // The quiz text is never written, so it keeps the null that Text starts with.
        Assert.Null(question.text);
    }
}
