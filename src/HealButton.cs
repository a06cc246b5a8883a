/*
 * Fully heals the tagged player when clicked, then shows the new current and max HP in the label.
 */
using UnityEngine;

//Recover player's health
public class HealButton : PlayerReactedBtn
{
    protected override void Start()
    {
        base.Start();
    }

    protected override void Update()
    {
    }

    public override void Clicking()
    {
        player.Healing(player.MaxHP);
        // The text must be rebuilt before base.Clicking copies it into the label; otherwise the
        // label would show an old value.
        UpdateText();
        base.Clicking();
    }

    protected override void UpdateText()
    {
        textToDisplay = "Your life have been recovered.\nCurrent HP:" + player.CurrentHP.ToString() + "/" + player.MaxHP.ToString();
    }
}
