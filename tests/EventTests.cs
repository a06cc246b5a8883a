/*
 * Plays the two random events, the error pool and the spring, and the pool card, checking buttons,
 * texts, HP, MP and mana. Each ToEvent call boots a fresh game, so a test can call it twice. It
 * reseeds Random right before the event card, so that seed 1 gives the error pool and seed 2 the
 * spring.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EventTests
{
    /// <summary>The seed decides which event EventInitialize picks.</summary>
    private static void ToEvent(bool errorPool, int mana = 0)
    {
        Play.ToAdventure(1, AdvCardType.Event);
        Play.Player.GainMana(mana);
        // Reseeded after ToAdventure, so only this seed decides the event.
        UnityEngine.Random.InitState(errorPool ? 1 : 2);
        Play.Do("click EventCard(Clone)", "wait 2");
        Assert.NotNull(Play.Find(errorPool ? "ErrorPoolEvent(Clone)" : "SpringEvent(Clone)"));
    }

    [Fact]
    public void AnalyzingTheErrorPoolNeedsItsMana()
    {
        ToEvent(true);
        Assert.False(Play.Find("DetailBtn").GetComponent<Button>().interactable);
        // The requirement reads needed/held; 30 needed with 0 held shows "30/0" in red and
        // disables the button.
        Assert.Equal("30/0", Play.Text("RequiredMana"));
        Assert.Equal(Color.red, Play.Find("RequiredMana").GetComponent<TMPro.TextMeshProUGUI>().color);
        Assert.StartsWith("A pool of broken mana", Play.Text("Text"));

        ToEvent(true, 30);
        Assert.Equal("30/30", Play.Text("RequiredMana"));
        Play.Do("click DetailBtn");
        Assert.StartsWith("You study the pool", Play.Text("Text"));
        Assert.Null(Play.Find("AnalyzeArea"));
        // Analyzing spends the 30 mana, leaving 0.
        Assert.Equal(0, Play.Player.ManaAmount);
    }

    [Fact]
    public void EnduringTheErrorPoolHurtsThenLeaving()
    {
        ToEvent(true);
        Play.Do("click EndureBtn");
        int hp = Play.Player.CurrentHP;
        // Enduring costs 5 to 15 of the 50 HP.
        Assert.InRange(hp, 35, 45);
        Assert.EndsWith("\nCurrent HP:" + hp + "/50", Play.Text("Text"));
        Assert.Null(Play.Find("Selection"));
        Play.Do("click LeaveBtn");
        Assert.Equal("Adventure", Play.Scene);
    }

    [Fact]
    public void AbsorbingTheErrorPoolTradesMaxHpForMaxMp()
    {
        ToEvent(true);
        Play.Do("click AbsorbBtn");
        int lost = 50 - Play.Player.MaxHP;
        Assert.InRange(lost, 5, 15);
        // Absorbing takes 5 to 15 max HP and gives half of it as max MP, rounded down: losing 11
        // gives 5.
        Assert.Equal(lost / 2, Play.Player.MaxMp);
        Assert.EndsWith("\nCurrent MP:" + (lost / 2), Play.Text("Text"));
        Assert.NotNull(Play.Find("LeaveBtn"));
    }

    [Fact]
    public void DyingInAnEventShowsTheLossPopUp()
    {
        ToEvent(true);
        // 49 damage leaves 1 HP, below any endure loss, so enduring kills.
        Play.Player.GetDamaged(49);
        Play.Do("click EndureBtn", "wait 1");
        Assert.NotNull(Play.Find("LossPopUp(Clone)"));
        Play.Do("click Button");
        Assert.Equal("StartMenu", Play.Scene);
    }

    [Fact]
    public void TheSpringHealsOrLeadsToABattle()
    {
        ToEvent(false);
        Play.Player.GetDamaged(20);
        Play.Do("click TouchBtn");
        // Touching the spring heals the 20 lost back to 50 and removes the fight option.
        Assert.Equal(50, Play.Player.CurrentHP);
        Assert.Equal("Your life have been recovered.\nCurrent HP:50/50", Play.Text("Text"));
        Assert.Null(Play.Find("FightBtn"));
        Play.Do("click OKBtn");
        Assert.Equal("Adventure", Play.Scene);

        ToEvent(false);
        Play.Do("click FightBtn", "wait 1");
        Assert.Equal("Battle", Play.Scene);
        Assert.NotEmpty(Play.Enemies);
    }

    [Fact]
    public void ThePoolHealsOrGivesMana()
    {
        Play.ToAdventure(1, AdvCardType.Pool);
        Play.Player.GetDamaged(30);
        // The pool heals the 30 lost; its mana choice gives 100, and OKBtn appears only after a
        // choice.
        Play.Do("click PoolCard(Clone)", "wait 2", "click HealBtn");
        Assert.Equal("Your life have been recovered.\nCurrent HP:50/50", Play.Text("ResultText"));
        Assert.Null(Play.Find("Selection"));

        Play.ToAdventure(1, AdvCardType.Pool);
        Play.Do("click PoolCard(Clone)", "wait 2");
        Assert.Null(Play.Find("OKBtn"));
        Play.Do("click ManaBtn");
        Assert.Equal("Your gain 100 mana. \nCurrent Mana: 100", Play.Text("ResultText"));
        Assert.Null(Play.Find("ManaBtn"));
        Play.Do("click OKBtn");
        Assert.Equal("Adventure", Play.Scene);
        Assert.Equal(100, Play.Player.ManaAmount);
    }
}
