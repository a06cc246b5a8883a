/*
 * Shows an enlarged preview of one spell card and the controls for it. A ChoosingButton click
 * reaches SpellButtonClicked through EventManager, which destroys the old preview and instantiates
 * the new one; Update regenerates the preview whenever it is missing, including on the first
 * frame. A locked spell shows only the unlock button, which spends the spell's unlockFee in mana.
 * An unlocked spell shows the add/minus set, whose clicks raise AddSpellBtnClickedEvent with the
 * card and true or false.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;

public class LeftPage : MonoBehaviour
{
    [SerializeField] private GameObject cardToDisplay;
    [SerializeField] private GameObject unlockBtn;
    [SerializeField] private GameObject btnSet;
    [SerializeField] private TextMeshProUGUI unlockCostText;
    private Vector3 place;

    private AddSpellBtnClickedEvent addspellBtnClickedEvent = new AddSpellBtnClickedEvent(); //called in eventmanager

    private GameObject cardTemp;

    private ScriptableCard cardTempScriptableCard;
    private Player player;

    // Start is called before the first frame update
    void Start()
    {
        place = new Vector3(0, -30, 0);

        player = GameObject.FindGameObjectWithTag(nameof(TagsName.Player)).GetComponent<Player>();

        EventManager.AddSpellButtonListeners(SpellButtonClicked);
        EventManager.AddAddSpellBtnClickedInvokers(this);
    }

    private void Update()
    {
        if (cardTemp == null)
        {
            GenerateCard();
        }
    }

    private void SpellButtonClicked(GameObject spell)
    {
        // Clicking the spell that is already on display does nothing, so the preview is not
        // rebuilt.
        if (spell != cardToDisplay)
        {
            Destroy(cardTemp);
            cardToDisplay = spell;
            GenerateCard();
        }
    }

    /// <summary>
    /// called when each time it changes 
    /// </summary>
    private void GenerateCard()
    {
        cardTemp = Instantiate(cardToDisplay);
        // The preview is an instance of the card prefab; its glow is cancelled here and its
        // raycast blocking is turned off below, so it does not take pointer events over the page.
        cardTemp.GetComponent<Card>().CancelGlowAppear();
        // Passing false keeps the prefab's local values, so the card can then be set 30 units
        // below the page's origin.
        cardTemp.transform.SetParent(this.transform, false);
        cardTemp.transform.SetLocalPositionAndRotation(place, this.transform.rotation);
        cardTempScriptableCard = cardTemp.GetComponent<Card>().ScriptableCard;

        //Locked or not
        if (player.IsUnlocked(cardTempScriptableCard))
        {
            unlockBtn.SetActive(false);
            btnSet.SetActive(true);
        }
        else
        {
            unlockBtn.SetActive(true);
            btnSet.SetActive(false);
        }

        unlockCostText.text = cardTempScriptableCard.unlockFee.ToString();

        cardTemp.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        cardTemp.GetComponent<CanvasGroup>().blocksRaycasts = false;
    }

    public void UnlockSpell()
    {
        // CanUseMana is checked first, so UsedMana does not fail here; with 40 mana and a fee of
        // 50, nothing changes.
        if (player.CanUseMana(cardTempScriptableCard.unlockFee))
        {
            player.UsedMana(cardTempScriptableCard.unlockFee);
            player.UnlockCard(cardTempScriptableCard);
            unlockBtn.SetActive(false);
            btnSet.SetActive(true);
        }
    }

    public void AddSpellBtnClicked()
    {
        addspellBtnClickedEvent.Invoke(cardTempScriptableCard, true);
    }

    public void MinusSpellBtnClicked()
    {
        addspellBtnClickedEvent.Invoke(cardTempScriptableCard, false);
    }
    public void AddAddSpellBtnClickedListener(UnityAction<ScriptableCard, bool> listener)
    {
        addspellBtnClickedEvent.AddListener(listener);
    }
}
