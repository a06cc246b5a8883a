using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// HPバーを調整するクラス
/// </summary>
public class HealthBar : MonoBehaviour
{
    /// <summary>
    /// 該当WorldObject
    /// </summary>
    private Slider slider;

    /// <summary>
    /// HPのテキスト
    /// </summary>
    private TextMeshProUGUI healthText;

    /// <summary>
    /// 最大HP
    /// </summary>
    private int maxHealth;

    /// <summary>
    /// 現在HP
    /// </summary>
    private int currentHealth;

    private void Awake()
    {
        // Must run before SetMaxHealth, which BattleManager calls from its Start.
        slider = GetComponent<Slider>();
        healthText = transform.Find("HealthText").GetComponent<TextMeshProUGUI>();
    }

    /// <summary>
    /// 画面に反映する
    /// </summary>
    private void ChangingHealthDisplay()
    {
        healthText.text = currentHealth.ToString() + "/" + maxHealth.ToString();
    }

    /// <summary>
    /// すべてのHPを設定する
    /// </summary>
    /// <param name="maxHealth">最大HP値</param>
    /// <param name="currentHealth">現在HP値</param>
    public void SetMaxHealth(int maxHealth, int currentHealth)
    {
        // The maximum is set before the value so the slider does not clamp the current HP to an
        // older maximum.
        slider.maxValue = maxHealth;
        this.maxHealth = maxHealth;
        SetHealth(currentHealth);
        ChangingHealthDisplay();
    }

    /// <summary>
    /// Sets the health of the bar.
    /// </summary>
    /// <param name="health">値</param>
    public void SetHealth(int health)
    {
        slider.value = health;
        currentHealth = health;
        ChangingHealthDisplay();
    }
}
