/*
 * Shows the number of remaining deck cards in the RemainText child, starting at
 * ConfigurationUtils.NumOfCardInDeck in Awake; SetDeckNum replaces it.
 */
using UnityEngine;
using TMPro;

public class DeckSlot : MonoBehaviour
{
    private int slotLeft;

    private TextMeshProUGUI slotLeftText;

    void Awake()
    {
        slotLeft = ConfigurationUtils.NumOfCardInDeck;

        slotLeftText = transform.Find("RemainText").GetComponent<TextMeshProUGUI>();

        slotLeftText.text = slotLeft.ToString();
    }

    public void SetDeckNum(int num)
    {
        slotLeft = num;
        slotLeftText.text = slotLeft.ToString();
    }

}
