using TMPro;
using UnityEngine;

/// <summary>
/// プレイヤーのマナを表す、（表す限界値は概念の事）
/// </summary>
public class ManaSlot : MonoBehaviour
{
    /// <summary>
    /// ゲット元
    /// </summary>
    private Player player;

    /// <summary>
    /// 画面を表す
    /// </summary>
    private TextMeshProUGUI manaLeftText;


    // Start is called before the first frame update
    void Start()
    {
        // Looks the player up by tag once, so a destroyed player breaks the Update below.
        player = GameObject.FindWithTag(TagsName.Player.ToString()).GetComponent<Player>();
        manaLeftText = transform.Find("RemainText").GetComponent<TextMeshProUGUI>();
    }
    
    /// <summary>
    /// 毎フレーム、プレイヤーのマナを利用する
    /// </summary>
    void Update()
    {
        // Reads the mana every frame instead of waiting for a change event.
        manaLeftText.text = player.ManaAmount.ToString();
    }
}
