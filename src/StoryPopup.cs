/*
 * Shows the story text configured for the player's current stage and destroys itself when that
 * stage has no entry.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class StoryPopup : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI text;

    [System.Serializable]
    public class StageWithText
    {
        [TextArea]
        public string Text;
        public int Stage;
    }
    public List<StageWithText> StageWithTextList;
    private Player player;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag(TagsName.Player.ToString()).GetComponent<Player>();

        bool hasInTextList = false;
        // The loop does not stop on a match, so if several entries share a stage, the last one's
        // text is shown.
        foreach(StageWithText obj in StageWithTextList)
        {
            if(obj.Stage == player.CurrectStage)
            {
                text.text = obj.Text;
                hasInTextList = true;
            }
        }

        if(hasInTextList == false)
        {
            // Destroys the whole popup object, so stages without an entry show no story.
            CloseThePopup();
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void CloseThePopup()
    {
        Destroy(gameObject);
    }
}
