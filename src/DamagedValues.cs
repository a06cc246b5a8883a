/*
 * Shows a floating damage number: Awake starts a 0.8-second timer, and Update moves the text up 5
 * units per second and destroys the object when the timer finishes, a rise of about 4 units.
 * SetValues shows the amount with a minus sign, so 12 reads -12.
 */
using TMPro;
using UnityEngine;

public class DamagedValues : MonoBehaviour
{
    /// <summary>
    /// 表す数字
    /// </summary>
    private TextMeshProUGUI text;

    /// <summary>
    /// このゲームオブジェクト自体を壊すためのタイマー
    /// </summary>
    private Timer deathTimer;
    
    /// <summary>
    /// 文字が上に行くスピード
    /// </summary>
    private float lifeMovingSpeed;

    private void Awake()
    {
        text = GetComponent<TextMeshProUGUI>();
        deathTimer = gameObject.AddComponent<Timer>();
        deathTimer.Duration = 0.8f;
        deathTimer.Run();
        lifeMovingSpeed = 5.0f;
    }

    /// <summary>
    /// アニメションを作る、上に動いて、消そう
    /// </summary>
    void Update()
    {
        transform.position = new Vector3(transform.position.x, transform.position.y + lifeMovingSpeed * Time.deltaTime, 0);
        if (deathTimer.Finished)
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// 値を設定する
    /// </summary>
    /// <param name="damage">ダメージ</param>
    public void SetValues(int damage)
    {
        text.text = "-" + damage.ToString();
    }
}
