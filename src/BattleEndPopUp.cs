using UnityEngine;
using UnityEngine.Events;
using TMPro;
using System.Collections.Generic;

public class BattleEndPopUp : MonoBehaviour
{
    private BattleEndConfirmedEvent battleEndConfirmedEvent = new BattleEndConfirmedEvent();

    private TextMeshProUGUI manaText;
    private TextMeshProUGUI itemListText;

    private void Awake() {
        // Children must be named Mana and ItemList, or Find returns null and GetComponent throws.
        manaText = transform.Find("Mana").GetComponent<TextMeshProUGUI>();
        itemListText = transform.Find("ItemList").GetComponent<TextMeshProUGUI>();
    }

    private void Start() {
        // Registered in Start, after Awake has found the child texts.
        EventManager.AddBattleEndConfirmedInvokers(this);
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void SetManaText(int mana) {manaText.text = mana.ToString();}

    public void SetExpText(int exp){}
    public void SetItemListText(List<string> items)
    {
        foreach(string text in items)
        {
            // Each item goes on its own line after the ones before; an empty list leaves the text
            // unchanged.
            itemListText.text += text + "\n";
        }
    }

    public void ClickConfirm() {battleEndConfirmedEvent.Invoke();}

    public void AddBattleEndConfirmedListener(UnityAction listener) {battleEndConfirmedEvent.AddListener(listener);}
}
