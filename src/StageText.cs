using UnityEngine;
using TMPro;

public class StageText : MonoBehaviour
{
    private Player player;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag(TagsName.Player.ToString()).GetComponent<Player>();

        // Set only once here, so later stage changes in this scene won't update it.
        gameObject.GetComponent<TextMeshProUGUI>().text = "Stage " + player.CurrectStage.ToString();
    }

    // Update is called once per frame
    void Update()
    {
    }
}
