/*
 * Toggle button for the mana burst: ChangingSelected flips isSelected, swaps the sprite and
 * invokes manaBurstedEvent with the new state. Using a card or clicking a spell button clears a
 * selected button and invokes the event with false, so a selection lasts only until the next of
 * those. Start registers this button with EventManager as the invoker.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// 奥義ボタン、マナバーストたくさん使う
/// </summary>
public class ManaBurstBtn : MonoBehaviour
{
    /// <summary>
    /// 未選択画像
    /// </summary>
    [SerializeField] private Sprite unSelectedSprite;

    /// <summary>
    /// 選択画像
    /// </summary>
    [SerializeField] private Sprite selectedSprite;

    /// <summary>
    /// イベント	
    /// </summary>
    private ManaBurstedEvent manaBurstedEvent = new ManaBurstedEvent();

    /// <summary>
    /// ボタンの写真
    /// </summary>
    private Image btnImage;

    /// <summary>
    /// ボタンは選択されたかどうか
    /// </summary>
    private bool isSelected;
    
    /// <summary>
    /// 初期化
    /// </summary>
    void Start()
    {
        btnImage = GetComponent<Image>();
        isSelected = false;
        EventManager.AddManaBurstedInvokers(this);
        EventManager.AddCardUsedListeners(CardUsed);
        EventManager.AddSpellButtonListeners(SpellButtonClick);
    }

    /// <summary>
    /// カードを使われた時、初期化
    /// </summary>
    /// <param name="card">使われたカード</param>
    private void CardUsed(Card card)
    {
        // Does nothing when unselected, so listeners hear false only after a true.
        if (isSelected)
        {
            isSelected = false;
            btnImage.sprite = unSelectedSprite;
            manaBurstedEvent.Invoke(false);
        }
    }

    /// <summary>
    /// ボタンを不要になる時、初期化
    /// </summary>
    /// <param name="gameObject">このボタン</param>
    private void SpellButtonClick(GameObject gameObject)
    {
        if (isSelected)
        {
            isSelected = false;
            btnImage.sprite = unSelectedSprite;
            manaBurstedEvent.Invoke(false);
        }
    }

    /// <summary>
    /// ボタンの状態を変更する
    /// </summary>
    public void ChangingSelected()
    {
        if (isSelected)
        {
            isSelected = false;
            btnImage.sprite = unSelectedSprite;
            manaBurstedEvent.Invoke(false);
        }
        else
        {
            isSelected = true;
            btnImage.sprite = selectedSprite;
            manaBurstedEvent.Invoke(true);
        }
    }
    
    /// <summary>
    /// The event is created when the field is initialized, so listeners can be added even before
    /// Start runs.
    /// </summary>
    public void AddManaBurstedListener(UnityAction<bool> listener)
    {
        manaBurstedEvent.AddListener(listener);
    }
}
