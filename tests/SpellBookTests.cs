/*
 * Drives the spell-selection screen through Play.Do commands and checks the preview, unlocking,
 * deck building, saving and the mana burst toggle. SlotsShowing counts the SelectedSlot children
 * whose Image shows a given sprite, and FireballDeck builds a 20-card Fireball deck on a fresh
 * boot.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SpellBookTests
{
    private static int SlotsShowing(string sprite) =>
        Play.Children("SelectedSlot").Select(c => c.GetComponent<Image>())
            .Count(image => image != null && image.sprite != null && image.sprite.name == sprite);

    private static void FireballDeck()
    {
        Play.Do("click StartBtn", "click Fireball", "click UnlockBtn");
        for (int i = 0; i < 20; i++) Play.Do("click AddBtn");
    }

    [Fact]
    public void PreviewAndUnlockASpell()
    {
        Play.Boot();
        Play.Do("click StartBtn", "click FireArror");
        Assert.Equal("Fire Arrow", Play.Text("Title"));
        Assert.Equal("Targeted enemy take <color=red>7</color> damages.", Play.Text("Description"));
        Assert.Equal("50", Play.Text("UnlockCost"));
        // Unlocking costs 50, so the first click with the boot mana leaves the lock in place;
        // after gaining 60 the unlock succeeds and leaves 10.
        Play.Do("click UnlockBtn");
        Assert.NotNull(Play.Find("UnlockBtn"));
        Assert.Null(Play.Find("AddBtn"));

        Play.Player.GainMana(60);
        Play.Do("click UnlockBtn");
        Assert.Null(Play.Find("UnlockBtn"));
        Assert.NotNull(Play.Find("AddBtn"));
        Assert.Equal(10, Play.Player.ManaAmount);
        Assert.Equal(Color.white, Play.Find("FireArror").GetComponent<Image>().color);
    }

    [Fact]
    public void BuildConfirmAndSaveADeck()
    {
        Play.Boot();
        FireballDeck();
        Assert.Equal("0/10", Play.Text("DeckCost"));
        Assert.Equal(20, SlotsShowing("Fireball"));
        // With one card removed the deck holds 19, and confirming stays in ChoosingMagic; back at
        // 20 cards, confirming moves on to Adventure.
        Play.Do("click MinusBtn", "click ConfirmBtn");
        Assert.Equal("ChoosingMagic", Play.Scene);
        Play.Do("click AddBtn", "click ConfirmBtn");
        Assert.Equal("Adventure", Play.Scene);
        System.Text.Json.Nodes.JsonNode save = System.Text.Json.Nodes.JsonNode.Parse(Play.Save);
        // The save stores cards as their integer enum values.
        Assert.Equal(Enumerable.Repeat((int)CardNames.Fireball, 20), save["PlayerDeck"].AsArray().Select(n => (int)n));
        Assert.Equal(new[] { (int)CardNames.Fireball }, save["UnlockedCardNames"].AsArray().Select(n => (int)n));
    }

    [Fact]
    public void ContinueFindsTheDeckAndTheUnlockedSpells()
    {
        Play.Boot();
        FireballDeck();
        Play.Do("click ConfirmBtn");
        // keepData keeps the saved file, so ContinueBtn restores both the unlock and the 20 slots.
        Play.Boot(keepData: true);
        Play.Do("click ContinueBtn");
        Assert.Null(Play.Find("UnlockBtn"));
        Assert.NotNull(Play.Find("AddBtn"));
        Assert.Equal(20, SlotsShowing("Fireball"));
    }

    [Fact]
    public void DeckCostAndTwentySpellLimits()
    {
        Play.Boot();
        Play.Player.GainMana(50);
        Play.Do("click StartBtn", "click FireArror", "click UnlockBtn");
        // Each FireArror adds 1 to the deck cost, so the eleventh click is refused at 10/10.
        for (int i = 0; i < 11; i++) Play.Do("click AddBtn");
        Assert.Equal("10/10", Play.Text("DeckCost"));
        Assert.Equal(10, SlotsShowing("FireArror"));

        Play.Do("click Fireball", "click UnlockBtn");
        // Fireball adds no cost, yet only 10 of these 11 clicks land, which brings the deck to 20
        // spells.
        for (int i = 0; i < 11; i++) Play.Do("click AddBtn");
        Assert.Equal(10, SlotsShowing("Fireball"));
    }

    [Fact]
    public void AddLimitCostsMoreEachTime()
    {
        Play.Boot();
        Play.Do("click StartBtn", "hover AddLimitBtn");
        Assert.Equal("Use 100 mana to add limit.", Play.Text("Text"));
        Play.Do("click AddLimitBtn");
        Assert.Equal("0/10", Play.Text("DeckCost"));
        Play.Player.GainMana(150);
        // The first raise fails with too little mana; with 150 it costs 100 and leaves 50, and the
        // next raise is quoted at 110.
        Play.Do("click AddLimitBtn");
        Assert.Equal("0/11", Play.Text("DeckCost"));
        Assert.Equal(50, Play.Player.ManaAmount);
        Play.Do("hover none");
        Assert.Null(Play.Find("Tooltip"));
        Play.Do("hover AddLimitBtn");
        Assert.Equal("Use 110 mana to add limit.", Play.Text("Text"));
    }

    [Fact]
    public void ABurstShowsOnThePreview()
    {
        Play.Boot();
        Play.Do("click StartBtn", "click ManaBurstBtn");
        Assert.Equal("ManaBurstSelected", Play.Find("ManaBurstBtn").GetComponent<Image>().sprite.name);
        // The burst changes the shown mana to 10 but leaves the damage text as it was.
        Assert.Equal("10", Play.Text("Mana/Text"));
        Assert.Equal("Targeted enemy take <color=red>7</color> damages.", Play.Text("Description"));
        Assert.Equal("CardBackgroundBursted", Play.Find("Background").GetComponent<Image>().sprite.name);
        Play.Do("click Firewall");
        Assert.Equal("ManaBurst", Play.Find("ManaBurstBtn").GetComponent<Image>().sprite.name);
        // Picking Firewall clears the burst, and its preview shows no Mana element.
        Assert.Null(Play.Find("Mana"));
    }
}
