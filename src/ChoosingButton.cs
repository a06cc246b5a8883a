using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// One selectable card button; its icon shows whether the player has unlocked the card held in
/// spellPrefab.
/// </summary>
public class ChoosingButton : MonoBehaviour
{
    [SerializeField] private GameObject spellPrefab;
    private Player player;
    private Image icon;
    private ScriptableCard scriptableCard;
    private SpellButtonEvent spellButtonEvent = new SpellButtonEvent(); //called in eventmanager

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag(nameof(TagsName.Player)).GetComponent<Player>();
        scriptableCard = spellPrefab.GetComponent<Card>().ScriptableCard;
        icon = GetComponent<Image>();
        // Registers with EventManager so listeners such as LeftPage receive this button's clicks.
        EventManager.AddSpellButtonInvokers(this);
    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame so the icon turns white as soon as the card is unlocked elsewhere.
        Lock();
    }

    public void OnClick()
    {
        // Sends the prefab itself and not the card data; LeftPage compares prefabs to decide
        // whether to rebuild its preview.
        spellButtonEvent.Invoke(spellPrefab);
    }

    /// <summary>
    /// put it in spellButton(generate button prefab in SelectingButtonArea) to add cards able to be seen in RightPage
    /// </summary>
    /// <param name="listener"></param>
    public void AddSpellButtonListener(UnityAction<GameObject> listener)
    {
        spellButtonEvent.AddListener(listener);
    }

    private void Lock()
    {
        if (player.IsUnlocked(scriptableCard))
        {
            icon.color = Color.white;
        }
        else
        {
            icon.color = Color.gray;
        }
    }
}
