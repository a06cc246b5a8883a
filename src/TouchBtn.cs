/*
 * When clicked, restores health by the player's max HP, then shows the new current and max HP in
 * the label.
 */
using UnityEngine;

/// <summary>
/// Only recover player's hp.
/// </summary>
public class TouchBtn : PlayerReactedBtn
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
        // The text is rebuilt before base.Clicking copies it to the label, so the shown HP
        // reflects the heal.
        UpdateText();
        base.Clicking();
    }

    protected override void UpdateText()
    {
        textToDisplay = "Your life have been recovered.\nCurrent HP:" + player.CurrentHP.ToString() + "/" + player.MaxHP.ToString();
    }
}
