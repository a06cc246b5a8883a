/*
 * Shows buff icons in a fixed row of Image slots: buffList holds the active buffs in slot order,
 * so buff i is drawn by buffImage[i].
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// プレイヤーが受けているバフ、デバフを見せるエリア
/// </summary>
public class PlayerBuffArea : MonoBehaviour
{
    /// <summary>
    /// バフ	
    /// </summary>
    [SerializeField] private List<Image> buffImage;

    /// <summary>
    /// 受けているバフのリスト
    /// </summary>
    private List<BuffList> buffList;

    /// <summary>
    ///	 透明の画像
    /// </summary>
    [SerializeField] private Sprite transparentSprite;
    
    /// <summary>
    /// バネバする画像
    /// </summary>
    [SerializeField] private Sprite burnReflectionSprite;
    
    void Start()
    {
        buffList = new List<BuffList>();
    }

    void Update()
    {
        
    }

    /// <summary>
    /// バネバに関する画像を見せる・プレイヤーはリフレクションを受けている場合に
    /// </summary>
    /// <param name="isActive">見せるかどうか</param>
    public void BurnReflectioning(bool isActive)
    {
        Debug.Log(isActive);
        if (isActive)
        {
            // Skipped when already shown, so repeated true calls from CardGenerated keep one icon;
            // a new buff takes the first slot after those in use.
            if (!buffList.Contains(BuffList.BurnReflection))
            {
                buffImage[buffList.Count].sprite = burnReflectionSprite;
                buffList.Add(BuffList.BurnReflection);
                
            }
        }
        else
        {
            // Hiding resets that slot to the transparent sprite; when the buff is absent nothing
            // changes.
            int index = buffList.IndexOf(BuffList.BurnReflection);
            if (index >= 0)
            {
                buffImage[index].sprite = transparentSprite;
                buffList.RemoveAt(index);
            }
        }
    }
}
