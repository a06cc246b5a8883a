using UnityEngine;
using TMPro;

/// <summary>
/// Base for event buttons that act on the player and then show a result message.
/// </summary>
public class PlayerReactedBtn : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI text;
    protected string textToDisplay;

    protected Player player;
    // Start is called before the first frame update
    protected virtual void Start()
    {
        //Search for player
        player = GameObject.FindGameObjectWithTag(TagsName.Player.ToString()).GetComponent<Player>();
    }

    // Update is called once per frame
    protected virtual void Update()
    {
    }

    /// <summary>
    /// Subclasses fill textToDisplay here; the base leaves it unchanged.
    /// </summary>
    protected virtual void UpdateText()
    {
    }

    //Change the text of this object
    private void ChangingText()
    {
        text.text = textToDisplay;
    }

    //Did for clicking
    public virtual void Clicking()
    {
        ChangingText();
    }
}
