/*
 * Checks the battle rules by dragging cards onto enemies through Play.Cast and reading hit points,
 * deck counts, descriptions and buff sprites. ToBattle gives a deck of twenty copies of one spell,
 * so 5 cards sit in hand and 15 in the deck at the start, and each cast draws one. Enemies and
 * their stats come from the game's own draw, so most checks compare against values read before the
 * cast.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BattleTests
{
    /// <summary>
    /// First card in hand of this spell; LINQ's First throws if none was drawn.
    /// </summary>
    private static GameObject First(CardNames spell) => Play.Hand.First(c => c.GetComponent<Card>().CardName == spell);

    [Fact]
    public void ASpellCastAtAnEnemyHitsItAndANewOneIsDrawn()
    {
        Play.ToBattle();
        Assert.Equal(5, Play.Hand.Length);
        Assert.All(Play.Hand, c => Assert.Equal("Fireball(Clone)", c.name));
        Assert.Equal("15", Play.Text("DeckSlot/RemainText"));
        Assert.Equal("50/50", Play.Text("HealthBar/HealthText"));
        GameObject[] enemies = Play.Enemies;
        Assert.InRange(enemies.Length, 1, 3);
        int[] before = enemies.Select(Play.Hp).ToArray();

        // Fireball hits only its target for 5, and a new card is drawn, so the hand stays at 5 and
        // the deck falls from 15 to 14.
        Play.Cast(Play.Hand[2], enemies[0]);
        Assert.Equal(before[0] - 5, Play.Hp(enemies[0]));
        Assert.Equal(before.Skip(1), enemies.Skip(1).Select(Play.Hp));
        Assert.Equal(5, Play.Hand.Length);
        Assert.Equal("14", Play.Text("DeckSlot/RemainText"));
    }

    [Fact]
    public void ASpellForAllEnemiesHitsEachOfThem()
    {
        Play.ToBattle(CardNames.ChainFireBall);
        GameObject[] enemies = Play.Enemies;
        int[] before = enemies.Select(Play.Hp).ToArray();
        Play.Cast(Play.Hand[0], enemies.Last());
        // ChainFireBall hits every enemy for 3, whichever one it is dropped on.
        Assert.Equal(before.Select(hp => hp - 3), enemies.Select(Play.Hp));
    }

    [Fact]
    public void ASpellDroppedElsewhereGoesBack()
    {
        Play.ToBattle();
        GameObject card = Play.Hand[1];
        Vector3 place = card.transform.position;
        int[] before = Play.Enemies.Select(Play.Hp).ToArray();
        string countdown = Play.Text(Play.Enemies[0].GetInstanceID() + "/AttackTurnImage/AttackTurnLeft");
        Play.Cast(card, null);
        // Dropped on nothing, the card stays alive and back in place, and no turn passes: HP, the
        // enemy countdown and the deck count are unchanged.
        Assert.True(card);
        Assert.Equal(place, card.transform.position);
        Assert.Equal(before, Play.Enemies.Select(Play.Hp));
        Assert.Equal(countdown, Play.Text(Play.Enemies[0].GetInstanceID() + "/AttackTurnImage/AttackTurnLeft"));
        Assert.Equal("15", Play.Text("DeckSlot/RemainText"));
    }

    [Fact]
    public void EnemiesCountDownAndHitWithTheirMp()
    {
        Play.ToBattle(CardNames.BreathOfSalamander);
        int hits = Play.Enemies.Sum(e => int.Parse(Play.Text(e.GetInstanceID() + "/AttackValueImage/AttackValueText")));
        for (int i = 0; i < 4; i++) Play.Cast(Play.Hand[0], Play.Enemies[0]);
        // After four casts the player has lost exactly the sum of the shown attack values; attack
        // values of 4 and 6 would leave 40 and "40/50".
        Assert.Equal(50 - hits, Play.Player.CurrentHP);
        Assert.Equal((50 - hits) + "/50", Play.Text("HealthBar/HealthText"));
    }

    [Fact]
    public void WinningPaysTheManaAndGoesBackToTheAdventure()
    {
        Play.ToBattle(CardNames.Meteorite);
        int mana = Play.Enemies.Sum(e => e.GetComponent<Enemy>().Mana);
        Play.Cast(Play.Hand[0], Play.Enemies[0]);
        // One Meteorite empties every enemy; the reward equals the sum of their Mana and, starting
        // from 0, becomes ManaAmount.
        Assert.All(Play.Enemies, e => Assert.Equal(0, Play.Hp(e)));
        Play.Do("wait 1");
        Assert.Empty(Play.Enemies);
        Assert.Equal(mana.ToString(), Play.Text("BattleEndPopUp(Clone)/Mana"));
        Assert.Null(Play.Find("HandSlot"));
        Play.Do("click ConfirmBtn");
        Assert.Equal("Adventure", Play.Scene);
        Assert.Equal("Stage 2", Play.Text("StageText"));
        Assert.Equal(mana, Play.Player.ManaAmount);
    }

    [Fact]
    public void TheBossBattleEndsInVictoryAndWipesTheSave()
    {
        // At stage 10 the boss card gives a single Dragon at 71 HP; after four Meteorite casts the
        // confirm leads to Victory and the save file is gone.
        Play.ToBattle(CardNames.Meteorite, 10, AdvCardType.Boss);
        Assert.Equal(new[] { "Dragon(Clone)" }, Play.Enemies.Select(e => e.name));
        Assert.Equal("71/71", Play.Life(Play.Enemies[0]));
        for (int i = 0; i < 4; i++) Play.Cast(Play.Hand[0], Play.Enemies[0]);
        Play.Do("wait 1", "click ConfirmBtn");
        Assert.Equal("Victory", Play.Scene);
        Assert.False(File.Exists(Path.Combine(Play.DataPath, "data.game")));
    }

    [Fact]
    public void DefeatShowsTheLossPopUpAndWipesTheSave()
    {
        Play.ToBattle();
        // 50 damage from 50 HP ends the run: the loss pop-up replaces the hand, the save is
        // deleted and the GameOver sound plays.
        Play.Player.GetDamaged(50);
        Play.Do("wait 1");
        Assert.NotNull(Play.Find("LossPopUp(Clone)"));
        Assert.Null(Play.Find("HandSlot"));
        Assert.False(File.Exists(Path.Combine(Play.DataPath, "data.game")));
        Assert.Contains("sound: GameOver", Example.Host.Screen());
        Play.Do("click Button");
        Assert.Equal("StartMenu", Play.Scene);
        // Back at the start menu, timeScale is 1 again and the player has full HP.
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(50, Play.Player.CurrentHP);
    }

    [Fact]
    public void ManaBurstCostsManaHitsHarderAndIsClearedByACast()
    {
        Play.ToBattle();
        GameObject enemy = Play.Enemies[0];
        int hp = Play.Hp(enemy);
        Play.Do("click ManaBurstBtn");
        // With no mana the burst still previews 7 instead of 5, with the cost in red, but the cast
        // deals no damage.
        Assert.Equal("Targeted enemy take <color=red>7</color> damages.", Play.Description(Play.Hand[0]));
        Assert.Equal(Color.red, Play.Hand[0].transform.Find("Mana/Text").GetComponent<TMPro.TextMeshProUGUI>().color);
        Play.Cast(Play.Hand[0], enemy);
        Assert.Equal(hp, Play.Hp(enemy));

        // A second click turns the burst off and the text goes back to 5.
        Play.Do("click ManaBurstBtn");
        Assert.Equal("Targeted enemy take <color=red>5</color> damages.", Play.Description(Play.Hand[0]));
        Play.Player.GainMana(15);
        Play.Do("click ManaBurstBtn");
        // With 15 mana the boosted cast hits for 7 and leaves 5 mana, so the burst costs 10; the
        // cast also resets the button sprite and every description.
        Play.Cast(Play.Hand[0], enemy);
        Assert.Equal(hp - 7, Play.Hp(enemy));
        Assert.Equal(5, Play.Player.ManaAmount);
        Assert.Equal("ManaBurst", Play.Find("ManaBurstBtn").GetComponent<Image>().sprite.name);
        Assert.All(Play.Hand, c => Assert.Equal("Targeted enemy take <color=red>5</color> damages.", Play.Description(c)));
    }

    [Fact]
    public void BurnHurtsOncePerSpellForItsRounds()
    {
        Play.ToBattle(CardNames.Firewall);
        GameObject enemy = Play.Enemies[0];
        int hp = Play.Hp(enemy);
        Assert.Equal("All enemies gain <color=red>Burn</color>(2 / 3).", Play.Description(Play.Hand[0]));
        Play.Do("click ManaBurstBtn");
        Assert.All(Play.Hand, c => Assert.Equal("All enemies take <color=red>5</color> damages and gain <color=red>Burn</color>(2 / 3).", Play.Description(c)));
        Assert.Equal(new[] { CardType.Debuff }, SpellDatabase.GetScriptableCard(CardNames.Firewall).cardType);
        // Two clicks leave the burst off, so the casts below add no 5 damage.
        Play.Do("click ManaBurstBtn");
        // Firewall deals nothing on its own cast; each later spell makes the Burn hurt 2, so casts
        // two to four take 2+2+2 = 6, and then the Burn is removed.
        Play.Cast(Play.Hand[0], enemy);
        Assert.Equal(hp, Play.Hp(enemy));
        Play.Cast(Play.Hand[0], enemy);
        Assert.Equal(hp - 2, Play.Hp(enemy));
        Play.Cast(Play.Hand[0], enemy);
        Play.Cast(Play.Hand[0], enemy);
        Assert.Equal(hp - 6, Play.Hp(enemy));
        Assert.Null(enemy.GetComponent<Burn>());
    }

    [Fact]
    public void BurnReflectionDoublesFireSpellsInHandAndDrawn()
    {
        Play.ToAdventure(1, AdvCardType.Battle);
        Play.Player.SetDeck(new[] { CardNames.BreathOfSalamander, CardNames.Fireball }
            .SelectMany(spell => Enumerable.Repeat(SpellDatabase.GetScriptableCard(spell), 10)).ToList());
        Play.Do("click BattleCard(Clone)", "wait 2");
        GameObject enemy = Play.Enemies[0];
        int hp = Play.Hp(enemy);
        Play.Cast(First(CardNames.BreathOfSalamander), enemy);
        // The first BreathOfSalamander sets BurnReflection in Buff0, doubling Fireball from 5 to
        // 10, both in the hand's text and in its hit.
        Assert.Equal("BurnReflection", Play.Find("Buff0").GetComponent<Image>().sprite.name);
        Assert.All(Play.Hand.Where(c => c.GetComponent<Card>().CardName == CardNames.Fireball),
            c => Assert.Equal("Targeted enemy take <color=red>10</color> damages.", Play.Description(c)));
        Play.Cast(First(CardNames.Fireball), enemy);
        Assert.Equal(hp - 10, Play.Hp(enemy));
        Play.Cast(First(CardNames.BreathOfSalamander), enemy);
        // A second Breath turns the buff off (Transparent) and a third turns it on again.
        Assert.Equal("Transparent", Play.Find("Buff0").GetComponent<Image>().sprite.name);
        Play.Cast(First(CardNames.BreathOfSalamander), enemy);
        Assert.Equal("BurnReflection", Play.Find("Buff0").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void TheDiscardsAreReshuffledWhenTheDeckRunsOut()
    {
        Play.ToBattle(CardNames.BreathOfSalamander);
        // Fourteen casts draw 14 of the 15 deck cards, leaving 1; the fifteenth draws the last one
        // and the 15 discards return as a new deck, so the next cast leaves 14.
        for (int i = 0; i < 14; i++) Play.Cast(Play.Hand[0], Play.Enemies[0]);
        Assert.Equal("1", Play.Text("DeckSlot/RemainText"));
        Play.Cast(Play.Hand[0], Play.Enemies[0]);
        Assert.Equal("15", Play.Text("DeckSlot/RemainText"));
        Play.Cast(Play.Hand[0], Play.Enemies[0]);
        Assert.Equal(5, Play.Hand.Length);
        Assert.Equal("14", Play.Text("DeckSlot/RemainText"));
    }
}
