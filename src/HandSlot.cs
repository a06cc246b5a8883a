/*
 * Lays out the hand. Start sizes slotArea to ConfigurationUtils.NumOfCardInHand and spreads the
 * slots evenly across the RectTransform width. DrawACard instantiates the deck's top card in a
 * given slot and records which slot each card holds; FindIndexAndRemoveCard returns that slot so
 * the caller can refill the same place. SetPlayer must come before drawing for cards to receive
 * the player.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 手札を調整するためのクラス
/// </summary>
public class HandSlot : MonoBehaviour
{
    /// <summary>
    /// ゲーム画面の手の幅
    /// </summary>
    private float width;

    /// <summary>
    /// 手の配置位置
    /// </summary>
    private Vector3[] slotArea;

    /// <summary>
    /// 手
    /// </summary>
    private List<GameObject> hands;

    /// <summary>
    /// 既にカードの場所を設定る辞書
    /// </summary>
    private Dictionary<GameObject, int> handsDictionary;

    private Player player;

    // Start is called before the first frame update
    void Start()
    {
        slotArea = new Vector3[ConfigurationUtils.NumOfCardInHand];
        hands = new List<GameObject>();
        handsDictionary = new Dictionary<GameObject, int>();

        UpdateWidth();
    }

    /// <summary>
    /// スロットの横幅を指定します
    /// </summary>
    private void UpdateWidth()
    {
        width = transform.GetComponent<RectTransform>().sizeDelta.x;
        
        // The width is cut into one more gap than slots, leaving equal margins. Example: width 600
        // and 5 slots step by 100 from -300, giving x -200, -100, 0, 100, 200.
        float currendtX = -width / 2.0f;
        for (int i = 0; i < slotArea.Length; i++)
        {
            currendtX += width / (slotArea.Length + 1);
            slotArea[i] = new Vector3(currendtX, 0.0f, 0.0f);
        }
    }

    /// <summary>
    /// 最初手札はCards.NumOfCardInHoldのアセット生成する
    /// </summary>
    /// <param name="deck">プレイヤー使う山札</param>
    public void DrawInitial(Deck deck)
    {
        for (int index = 0; index < ConfigurationUtils.NumOfCardInHand; index++)
        {
            DrawACard(deck, index);
        }
    }
    
    /// <summary>
    /// カードを生成し、設定する
    /// </summary>
    /// <param name="deck">プレイヤー使う山札</param>
    /// <param name="index"></param>
    public void DrawACard(Deck deck, int index)
    {
        GameObject card = Instantiate(SpellDatabase.GetCard(deck.TakeTopCard()), slotArea[index], Quaternion.identity);
        hands.Add(card);
        // The slot is kept in the dictionary because a card's position in hands shifts as other
        // cards are removed.
        handsDictionary[card] = index;
        card.transform.SetParent(transform, false);
        // Sibling order follows the slot index.
        card.transform.SetSiblingIndex(index);
        card.GetComponent<Card>().SetPlayer(player);
    }

    /// <summary>
    /// カードを消し、そのカードのインデックスを返す
    /// </summary>
    /// <param name="card">消したいカード</param>
    /// <returns>元の場所</returns>
    public int FindIndexAndRemoveCard(GameObject card)
    {
        int index = FindCardIndex(card);
        RemoveACard(card);
        return index;
    }
    
    /// <summary>
    /// カードのインデックスを見つける
    /// </summary>
    /// <param name="card">場所を知りたいカード</param>
    /// <returns>カードの場所</returns>
    public int FindCardIndex(GameObject card)
    {
        // -1 means the card is not in this hand.
        int index = -1;
        if (hands.Contains(card))
        {
            index = handsDictionary[card];
        }

        return index;
    }
    
    /// <summary>
    /// カードを消し、場所を空く、後にスペースを使えます
    /// </summary>
    /// <param name="card">消したいカード</param>
    public void RemoveACard(GameObject card)
    {
        // The card is only untracked here; its GameObject is not destroyed.
        if (hands.Contains(card))
        {
            handsDictionary.Remove(card);
            hands.Remove(card);
        }
    }

    public void SetPlayer(Player player)
    {
        this.player = player;
    }

    /// <summary>
    /// The live list is returned, so BattleManager's loop over it sees the current hand.
    /// </summary>
    public List<GameObject> Hands => hands;
}
