/*
 * Tests the herb book buttons, the text hint zones and the pickup trigger boxes. Each component is
 * attached with Add and wired with Set by field name. It is then driven either by invoking its
 * click handler or by moving a player into and out of its trigger with MoveTo. The tests check the
 * displayed text, panel visibility and whether the zone object was removed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The herb book's buttons, the hint zones and the pickup panels.</summary>
public class ZoneTests : GameTest
{
    [Theory]
    [InlineData(typeof(ButtonClick), "甘草")]
    [InlineData(typeof(ButtonClick1), "黄耆")]
    [InlineData(typeof(ButtonClick2), "柴胡")]
    [InlineData(typeof(ButtonClick3), "防风")]
    [InlineData(typeof(ButtonClick4), "水仙")]
    [InlineData(typeof(ButtonClick5), "术")]
    [InlineData(typeof(ButtonClick6), "白茅")]
    [InlineData(typeof(ButtonClick7), "芒")]
    [InlineData(typeof(ButtonClick8), "五步蛇")]
    public void HerbButtonPutsItsEntryInTheBook(Type button, string herb)
    {
        Text book = new GameObject("Book").AddComponent<Text>();
        Component handler = Add(new GameObject("Button"), button);
        // ButtonClick uses displayText and OnButtonClick; every other button type uses
        // displayText1 and OnButtonClick1.
        Set(handler, button == typeof(ButtonClick) ? "displayText" : "displayText1", book);

        button.GetMethod(button == typeof(ButtonClick) ? "OnButtonClick" : "OnButtonClick1").Invoke(handler, null);

        // Only the start of the entry is checked, so the text after the herb name may change
        // freely.
        Assert.StartsWith(herb, book.text);
    }

    [Theory]
    [InlineData(typeof(DialogueHintTrigger), "对话", false)]
    [InlineData(typeof(JumpHintTrigger), "跳跃", false)]
    [InlineData(typeof(SnakeHintTrigger), "蛇", false)]
    [InlineData(typeof(SpikeHintTrigger), "地刺", false)]
    [InlineData(typeof(SpecialHerbHintTrigger), "特殊的草药", false)]
    [InlineData(typeof(VineFlowerMissingTrigger), "还没有", false)]
    [InlineData(typeof(HerbScoreHintTrigger), "分数", false)]
    [InlineData(typeof(HerbPickupTextTrigger), "获得了特殊草药", true)]
    [InlineData(typeof(RareHerbHintTrigger), "按U采集", true)]
    [InlineData(typeof(VineFlowerPickupTrigger), "获得了石楠藤的花", true)]
    public void HintZoneShowsItsHintWhileThePlayerIsInside(Type trigger, string hint, bool oneShot)
    {
        Text hintText = new GameObject("Hint").AddComponent<Text>();
        AudioSource music2 = new GameObject("Music2").AddComponent<AudioSource>();
        music2.Play();
        GameObject zone = Box("Zone", 0, 0, true);
        Component script = Add(zone, trigger);
        Set(script, "input", hintText);
        // Only HerbScoreHintTrigger gets music2 and stops it on entry; for every other trigger the
        // music keeps playing.
        if (trigger == typeof(HerbScoreHintTrigger))
            Set(script, "music2", music2);
        GameObject player = Player(10);
        Step();

        // x 0.5 is inside the zone centred at 0, and x 10 is outside it.
        MoveTo(player, 0.5f);
        Assert.Contains(hint, hintText.text);
        Assert.Equal(trigger != typeof(HerbScoreHintTrigger), music2.isPlaying);

        MoveTo(player, 10);
        // Leaving sets the hint to a single space rather than an empty string, and the one-shot
        // types remove their zone.
        Assert.Equal(" ", hintText.text);
        Assert.Equal(oneShot, zone == null);
    }

    [Fact]
    public void TouchingAPickupShowsItsPanel()
    {
        GameObject herbPanel = Panel(false), bookPanel = Panel(false), oldPanel1 = Panel(true), oldPanel2 = Panel(true);
        GameObject shownPanel = Panel(false), hiddenPanel = Panel(true);
        GameObject herb = Box("Herb", 0, 0, true);
        // shiqu shows its panel and removes the herb.
        herb.AddComponent<shiqu>().inventoryPanel = herbPanel;
        GameObject book = Box("Book", 10, 0, true);
        shiqu1 bookPickup = book.AddComponent<shiqu1>();
        bookPickup.inventoryPanel = bookPanel;
        // shiqu1 shows the book panel, hides both older panels and removes the book.
        bookPickup.inventoryPanel1 = oldPanel1;
        bookPickup.inventoryPanel2 = oldPanel2;
        GameObject show = Box("Show", 20, 0, true);
        show.AddComponent<xianshi>().inventoryPanel = shownPanel;
        GameObject hide = Box("Hide", 30, 0, true);
        // xianshi only shows its panel and HidePanelOnEnter only hides one, so neither object is
        // checked for removal.
        hide.AddComponent<HidePanelOnEnter>().inventoryPanel = hiddenPanel;
        GameObject player = Player(-10);
        Step();

        MoveTo(player, 0);
        Assert.True(herbPanel.activeSelf);
        Assert.True(herb == null);

        MoveTo(player, 10);
        Assert.True(bookPanel.activeSelf);
        Assert.False(oldPanel1.activeSelf || oldPanel2.activeSelf);
        Assert.True(book == null);

        MoveTo(player, 20);
        Assert.True(shownPanel.activeSelf);
        MoveTo(player, 30);
        Assert.False(hiddenPanel.activeSelf);
    }
}
