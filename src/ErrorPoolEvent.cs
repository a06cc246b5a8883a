/*
 * Drives an event screen from one EventTemp asset. Start finds the tagged Player, shows the
 * asset's original text, and disables the analyze button when the player's mana is below the
 * asset's analyze cost. UI buttons then call the public methods, which swap the text area between
 * the asset's texts, append HP or MP lines, apply randomized damage or trade max HP for max MP,
 * and spend mana to reveal the checked text. Every method that touches the player relies on the
 * reference Start stores.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// For showing the text depend on source.
/// </summary>
public class ErrorPoolEvent : MonoBehaviour
{
    [SerializeField]
    private EventTemp currentEventTemp;
    [SerializeField]
    private TextMeshProUGUI textArea;
    [SerializeField]
    private Button detailBtn;
    [SerializeField]
    private GameObject analyzeArea;
    [SerializeField]
    private TextMeshProUGUI requiredManaText;

    private Player player;

    // Start is called before the first frame update
    void Start()
    {
        // Needs an object tagged with the Player tag name; if none exists the lookup returns null
        // and the GetComponent call throws.
        player = GameObject.FindGameObjectWithTag(TagsName.Player.ToString()).GetComponent<Player>();
        //Text init
        ChangeToOriginalText();
        // Shows cost over current mana: cost 30 with 50 mana reads "30/50". It is set once here
        // and is not refreshed after OnClickAnalyze spends mana.
        requiredManaText.text = currentEventTemp.analyzeMana.ToString() + "/" + player.ManaAmount.ToString();
        // Only a strictly smaller amount disables the button, so mana equal to the cost counts as
        // enough.
        if(player.ManaAmount < currentEventTemp.analyzeMana)
        {
            detailBtn.interactable = false;
            requiredManaText.color = Color.red;
        }
        else
        {
            detailBtn.interactable = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ChangeToOriginalText()
    {
        textArea.text = currentEventTemp.OriginalText;
    }

    public void ChangeToCheckedText()
    {
        textArea.text = currentEventTemp.CheckingText;
    }

    public void ChangeToActiveText()
    {
        textArea.text = currentEventTemp.UsingText;
    }

    public void AddDisplayPlayerHealthText()
    {
        // Appends instead of replacing, so callers set the base text first; calling it twice adds
        // two HP lines.
        textArea.text += "\nCurrent HP:" + player.CurrentHP.ToString() + "/" + player.MaxHP.ToString();
    }

    public void AddDisplayPlayerMPText()
    {
        textArea.text += "\nCurrent MP:" + player.MaxMp.ToString();
    }


    public void Leaving()
    {
        MenuManager.GoToMenu(MenuName.Adventure);
    }

    public void GetDamage()
    {
        //Get damage from event with random multiplier from 0.5 to 1.5
        int damageToGet = (int)(currentEventTemp.damage * Random.Range(0.5f, 1.5f));
        // With damage 20 the roll covers 0.5 to 1.5 inclusive, giving 10 to 30. A multiplier of
        // 1.37 gives 27.4, which the int cast truncates to 27.
        player.GetDamaged(damageToGet);
        ChangeToActiveText();
        AddDisplayPlayerHealthText();
    }

    public void TurnHealthToMP()
    {
        //Get damage from event with random multiplier from 0.5f to 1.5f
        int damageToGet = (int)(currentEventTemp.damage * Random.Range(0.5f, 1.5f));
        // Max HP drops by the full roll while max MP rises by half of it under integer division. A
        // roll of 27 costs 27 max HP and gives 13 max MP.
        player.SetMaxHealth(player.MaxHP - damageToGet);
        player.SetMaxMp(player.MaxMp + (damageToGet / 2));
        ChangeToActiveText();
        AddDisplayPlayerHealthText();
        AddDisplayPlayerMPText();
    }



    public void DisableDetailBtn()
    {
        // Hides the whole analyze area object, not only the button.
        analyzeArea.SetActive(false);
    }

    public void OnClickAnalyze()
    {
        // The text swap and hiding happen only when UsedMana reports success; otherwise the screen
        // stays as it was.
        if(player.UsedMana(currentEventTemp.analyzeMana))
        {
            ChangeToCheckedText();
            DisableDetailBtn();
        }
    }
}
