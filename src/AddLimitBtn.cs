/*
 * Rebuilds the hover tooltip every frame from the linked SelectedSlot's current mana price for
 * raising the deck cost limit.
 */
using TMPro;
using UnityEngine;

public class AddLimitBtn : ShowTooltipOnHover
{
    [SerializeField] private SelectedSlot slot;
    private Player player;

    private void Start()
    {
        player = GameObject.FindGameObjectWithTag(nameof(TagsName.Player)).GetComponent<Player>();
    }

    private void Update()
    {
        tooltipText = "Use " + slot.ManaUsedForAddLimit + " mana to add limit.";
    }
}
