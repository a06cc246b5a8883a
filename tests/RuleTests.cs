/*
 * Checks core rules on the deck, the player's mana and health, the burst-button event wiring and
 * the timer; tests that need a player start from Play.Boot, the others from Engine.Reset, and
 * advance time through Engine.Frame or Engine.Run.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RuleTests
{
    [Fact]
    public void DeckShufflesDrawsAndCopies()
    {
        Deck deck = new Deck(new List<CardNames> { CardNames.Meteorite, CardNames.Firewall, CardNames.ChainBlast });
        deck.Shuffle();
        Assert.Equal(3, deck.TotalNum);
        Assert.Contains(CardNames.Meteorite, deck.Cards);
        // The copy is made before the draw, so its top card equals the one just drawn from the
        // original.
        Deck copy = deck.CopyDeck();
        CardNames top = deck.TakeTopCard();
        Assert.Equal(2, deck.TotalNum);
        Assert.Equal(top, copy.TakeTopCard());
        Assert.Equal(2, copy.TotalNum);

        deck.ClearTheDeck();
        Assert.True(deck.Empty);
        // An emptied deck still answers a draw, with Fireball.
        Assert.Equal(CardNames.Fireball, deck.TakeTopCard());
    }

    [Fact]
    public void ManaIsSpentOnlyWhenItIsThere()
    {
        Play.Boot();
        Player player = Play.Player;
        // A negative gain must leave mana at 0, not below.
        player.GainMana(-5);
        Assert.Equal(0, player.ManaAmount);
        player.GainMana(30);
        Assert.False(player.CanUseMana(31));
        Assert.False(player.UsedMana(31));
        // Amounts above the 30 held, and negative amounts, are refused without changing the
        // balance.
        Assert.False(player.UsedMana(-1));
        Assert.Equal(30, player.ManaAmount);
        Assert.True(player.UsedMana(30));
        Assert.Equal(0, player.ManaAmount);
    }

    [Fact]
    public void HealthIsCappedAndDeathWipesTheSave()
    {
        Play.Boot();
        Player player = Play.Player;
        player.GetDamaged(20);
        // Taking 20 damage and then healing 100 ends at 50, so healing stops at the maximum health
        // the player has after boot.
        player.Healing(100);
        Assert.Equal(50, player.CurrentHP);
        player.SetMaxHealth(40);
        // Lowering the maximum to 40 pulls current health down with it, and a negative maximum is
        // floored at 0.
        Assert.Equal(40, player.CurrentHP);
        player.SetMaxHealth(-3);
        Assert.Equal(0, player.MaxHP);

        DataPersistanceManager.Instance.SaveGame();
        Assert.True(File.Exists(Path.Combine(Play.DataPath, "data.game")));
        player.SetMaxHealth(50);
        player.GetDamaged(60);
        // 60 damage against a maximum of 50 kills the player and floors health at 0, and once
        // "wait 0" has run the save file is expected to be gone.
        Play.Do("wait 0");
        Assert.True(player.Dead);
        Assert.Equal(0, player.CurrentHP);
        Assert.False(File.Exists(Path.Combine(Play.DataPath, "data.game")));
    }

    [Fact]
    public void EventManagerWiresListenersAndInvokersEitherWay()
    {
        Engine.Reset();
        EventManager.Initialize();
        List<string> heard = new List<string>();
        EventManager.AddManaBurstedListeners(bursted => heard.Add("early " + bursted));
        ManaBurstBtn first = new GameObject("first", typeof(Image), typeof(ManaBurstBtn)).GetComponent<ManaBurstBtn>();
        ManaBurstBtn second = new GameObject("second", typeof(Image), typeof(ManaBurstBtn)).GetComponent<ManaBurstBtn>();
        Engine.Frame();
        // Both buttons register as invokers during the frame; second is removed before the late
        // listener is added, so the expected list has first reaching both listeners and second
        // only the early one.
        EventManager.RemoveManaBurstedInvoker(second);
        EventManager.AddManaBurstedListeners(bursted => heard.Add("late " + bursted));

        first.ChangingSelected();
        second.ChangingSelected();
        Assert.Equal(new[] { "early True", "late True", "early True" }, heard);
    }

    [Fact]
    public void TimerRunsItsDurationAndStaysFinished()
    {
        Engine.Reset();
        Timer timer = new GameObject("timer").AddComponent<Timer>();
        timer.Run();
        Assert.False(timer.Running);
        timer.Duration = 0.5f;
        timer.Run();
        Engine.Run(0.25f);
        Assert.True(timer.Running);
        // A quarter second into a half-second run, RunningTo holds for 0.2 but not for 0.3.
        Assert.True(timer.RunningTo(0.2f));
        Assert.False(timer.RunningTo(0.3f));
        Engine.Run(0.5f);
        Assert.False(timer.Running);
        Assert.True(timer.Finished);
        Engine.Run(1);
        Assert.True(timer.Finished);
    }
}
