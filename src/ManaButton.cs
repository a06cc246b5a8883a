/*
 * Grants mana scaled by the player's current floor. Start computes the amount once and prepares
 * the text, and a click adds the mana and refreshes the text before showing it.
 */
using UnityEngine;

public class ManaButton : PlayerReactedBtn
{
    private int manaGained;

    protected override void Start()
    {
        base.Start();
        // Floor 3 gives 300 mana; the amount is fixed here, so later floor changes do not alter
        // it.
        manaGained = 100 * player.CurrectFloor;
        textToDisplay = "Your gain " + manaGained.ToString() + " mana. " + "\nCurrent Mana: " + player.ManaAmount.ToString();
    }

    protected override void Update()
    {
    }

    public override void Clicking()
    {
        player.GainMana(manaGained);
        UpdateText();
        base.Clicking();
    }

    protected override void UpdateText()
    {
        textToDisplay = "Your gain " + manaGained.ToString() + " mana. " + "\nCurrent Mana: " + player.ManaAmount.ToString();
    }
}
