/*
 * Plays the Adventure scene through Play's commands: each test boots a fresh game, reaches the
 * path cards, then clicks and waits and checks scene names, texts and the save file. Seeding
 * currectAdvCard before the ConfirmBtn makes the shown cards exact, while unseeded runs only bound
 * how many appear.
 */
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

public class AdventureTests
{
    /// <summary>
    /// Names of the path cards in their order under AdvantageCards; seeded types show in the order
    /// they were given.
    /// </summary>
    private static string[] PathCards() => Play.Children("AdvantageCards").Select(c => c.name).ToArray();

    [Fact]
    public void PickingAPathCardAdvancesTheStageAndLoadsItsScene()
    {
        Play.ToAdventure(1, AdvCardType.Pool, AdvCardType.Event);
        Assert.Equal("Stage 1", Play.Text("StageText"));
        Assert.Equal(new[] { "PoolCard(Clone)", "EventCard(Clone)" }, PathCards());
        // Picking a card moves stage 1 to 2 and empties the seeded list, so the next stage draws
        // its own cards.
        Play.Do("click EventCard(Clone)", "wait 3");
        Assert.Equal("Event", Play.Scene);
        Assert.Equal(2, Play.Player.CurrectStage);
        Assert.Empty(Play.Player.currectAdvCard);
    }

    [Fact]
    public void OnlyTheBossCardFromStageTen()
    {
        Play.ToAdventure(10);
        Assert.Equal(new[] { "BossCard(Clone)" }, PathCards());
        Assert.Equal("A dragon waits behind the last door.", Play.Text("StoryPopup/Text"));
    }

    [Fact]
    public void TheSameCardsComeBackAndArrivalSavesTheStage()
    {
        Play.ToAdventure();
        string[] cards = PathCards();
        Assert.InRange(cards.Length, 1, 3);
        Play.Do("click CloseBtn", "click OpenSpellBookBtn", "wait 1");
        Assert.Equal("ChoosingMagic", Play.Scene);
        Play.Do("click ConfirmBtn");
        // Leaving for the spell book and coming back keeps the same cards rather than drawing new
        // ones.
        Assert.Equal(cards, PathCards());
        Assert.Equal(2, (int)JsonNode.Parse(Play.Save)["CurrectStage"]);
    }

    [Fact]
    public void TheSpellBookButtonSaves()
    {
        Play.ToAdventure();
        Play.Player.GainMana(77);
        Play.Do("click OpenSpellBookBtn");
        Assert.Equal(77, (int)JsonNode.Parse(Play.Save)["ManaAmount"]);
        // The save is written on the click itself, while the CircleWipe is still nearly full; the
        // scene changes only after the wait.
        Assert.InRange(Play.Find("CircleWipe").GetComponent<UnityEngine.UI.Image>().fillAmount, 0.9f, 1.1f);
        Play.Do("wait 0");
        Assert.Equal("ChoosingMagic", Play.Scene);
    }

    [Fact]
    public void InstructionPagesEndAndClose()
    {
        Play.ToAdventure();
        Play.Do("click InstructionBtn", "click Right", "click Right");
        Assert.NotNull(Play.Find("Page3"));
        Assert.Null(Play.Find("Right"));
        Play.Do("click Left");
        Assert.NotNull(Play.Find("Page2"));
        Play.Do("click Close");
        Assert.Null(Play.Find("Instruction(Clone)"));
    }

    [Fact]
    public void TutorialOpensAndClosesOnItsClick()
    {
        Play.ToAdventure();
        Assert.Null(Play.Find("Tutorial"));
        Play.Do("click TutorialBtn");
        Assert.NotNull(Play.Find("Tutorial"));
        Play.Do("click Tutorial");
        Assert.Null(Play.Find("Tutorial"));
    }
}
