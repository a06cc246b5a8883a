/*
 * Lets the player build a deck in a 20-slot grid. Start builds the slot images, computes the mana
 * price of raising the deck cost limit and subscribes AddBtnClicked to LeftPage's add/minus event.
 * Update copies the player's saved deck into the selection once that deck is non-empty. Every
 * change re-sorts the selection and repaints the slots. ConfirmBtnClick writes the selection into
 * the player's deck, saves and opens the adventure menu; AddLimitBtnClick spends mana to raise the
 * limit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SelectedSlot : MonoBehaviour
{
    [SerializeField] private GameObject spellAreaPrefab;
    [SerializeField] private Sprite transparent;
    [SerializeField] private TextMeshProUGUI deckCostText;
    private Player player;
    private int spentDeckCost;
    private List<ScriptableCard> scriptableCards;
    private List<GameObject> spellArea;
    private Vector3[] spellAreaVector = new Vector3[20];
    private bool initialed;
    private int manaUsedForAddLimit;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindWithTag(nameof(TagsName.Player)).GetComponent<Player>();
        spentDeckCost = 0;
        spellArea = new List<GameObject>();
        scriptableCards = new List<ScriptableCard>();

        for (int i = 0; i < 2; i++)
        {
            for (int j = 0; j < 10; j++)
            {
                // Two rows of ten, 32 units apart: slot 0 sits at (-174, 16), slot 9 at (114, 16)
                // and slot 10 at (-174, -16).
                spellAreaVector[i * 10 + j] = new Vector3(-174 + 32 * j, 16 - 32 * i, 0);
            }
        }
        //generate 20 selected slots
        for (int i = 0; i < 20; i++)
        {
            var spellGameObject = Instantiate(spellAreaPrefab, this.transform);
            spellArea.Add(spellGameObject);
            spellArea[i].transform.localPosition = spellAreaVector[i];
        }
        CalManaAddLimit();
        CardListChange();
        RefreshDeckCostText();
        EventManager.AddAddSpellBtnClickedListeners(AddBtnClicked);
    }

    void Update()
    {
        // The saved deck is copied once, on the first frame the player's deck is non-empty; while
        // it is empty, initialed stays false and this refresh repeats every frame.
        if (!initialed)
        {
            if (!player.Deck.Empty)
            {
                foreach (CardNames cardNames in player.Deck.Cards)
                {
                    scriptableCards.Add(SpellDatabase.GetScriptableCard(cardNames));
                    spentDeckCost += SpellDatabase.GetScriptableCard(cardNames).cost;
                }
                initialed = true;
            }

            CardListChange();
            RefreshDeckCostText();
        }
    }

    private void CalManaAddLimit()
    {
        // Integer division makes the price rise in steps: deck cost 10 gives 1*100+0 = 100 mana,
        // 14 gives 100+40 = 140, and 15 gives 200+50 = 250.
        manaUsedForAddLimit = (player.DeckCost - 5) / 5 * 100 + (player.DeckCost - 10) * 10;
    }

    /// <summary>
    /// When button was clicked, sort out the card list in slot to display right.
    /// </summary>
    /// <param name="card"></param>
    /// <param name="add"></param>
    private void AddBtnClicked(ScriptableCard card, bool add)
    {
        if (add)
        {
            // Adding needs both a free place below NumOfCardInDeck and enough remaining deck cost;
            // otherwise the click changes nothing.
            if (scriptableCards.Count < ConfigurationUtils.NumOfCardInDeck && spentDeckCost + card.cost <= player.DeckCost)
            {
                scriptableCards.Add(card);
                spentDeckCost += card.cost;
            }
        }
        else
        {
            if (scriptableCards.Count >= 0 && scriptableCards.Contains(card))
            {
                // Remove drops only the first matching entry, so one click removes one copy of a
                // duplicated spell.
                scriptableCards.Remove(card);
                spentDeckCost -= card.cost;
            }
        }
        RefreshDeckCostText();
        CardListChange();
    }

    private void CardListChange()
    {
        // 重新排序卡片列表
        scriptableCards = scriptableCards
            .OrderBy(x => x.level)
            .ThenBy(x => x.name)
            .ToList();

        // 更新顯示的卡片列表
        for (int i = 0; i < spellArea.Count; i++)
        {
            var image = spellArea[i].GetComponent<Image>();
            // Slots past the end of the sorted list get the transparent sprite, so after a removal
            // the previously last filled slot turns blank.
            if (i < scriptableCards.Count)
            {
                image.sprite = scriptableCards[i].cardSprite;
            }
            else
            {
                image.sprite = transparent;
            }
        }
    }

    private void RefreshDeckCostText()
    {
        deckCostText.text = spentDeckCost.ToString() + "/" + player.DeckCost.ToString();
    }

    public void ConfirmBtnClick()
    {
        // Confirming needs exactly NumOfCardInDeck cards within the cost limit.
        if (scriptableCards.Count == ConfigurationUtils.NumOfCardInDeck && spentDeckCost <= player.DeckCost)
        {
            player.SetDeck(scriptableCards);
            DataPersistanceManager.Instance.FindDataPersistenceObjects(); // 找到所有資料接口 第一次儲存前 如果沒有此行代碼 資料接口是找不到的
            DataPersistanceManager.Instance.SaveGame(); // 儲存
            MenuManager.GoToMenu(MenuName.Adventure);
        }
    }

    public void AddLimitBtnClick()
    {
        if (player.ManaAmount >= manaUsedForAddLimit)
        {
            player.UsedMana(manaUsedForAddLimit);
            player.IncreaseDeckCost();
            RefreshDeckCostText();
        }
        // The price is recomputed after every click, so it follows the new deck cost; a failed
        // purchase recomputes the same value.
        CalManaAddLimit();
    }

    public int ManaUsedForAddLimit
    {
        get
        {
            return manaUsedForAddLimit;
        }
    }
}
