using UnityEngine;
using UnityEngine.Events;

public class Burn : MonoBehaviour
{
    private Characters characters;
    private Enemy enemy;
    private int damage;
    private int round;
    
    // Start is called before the first frame update
    void Start()
    {
        characters = GetComponent<Characters>();
        // Null when the component is not an Enemy, and OnCardUsed then throws.
        enemy = characters as Enemy;
        
        // Reacts to any card played, not only cards aimed at this enemy.
        EventManager.AddCardUsedListeners(OnCardUsed);
    }

    /// <summary>
    /// 最初設定
    /// </summary>
    /// <param name="round">何ラウンドバネバ状態続き</param>
    /// <param name="damage">一回ダメージ</param>
    public void SetInitial(int round, int damage)
    {
        this.round = round;
        this.damage = damage;
    }

    /// <summary>
    /// カードを使われた後、バネバ状態は適用す（ダメージを与える）
    /// </summary>
    /// <param name="card">使われるカード</param>
    private void OnCardUsed(Card card)
    {
        // Deals damage once per card played; after round cards the debuff is cleared and the
        // component removed.
        round -= 1;
        enemy.Attacked(damage);

        if (round <= 0)
        {
            enemy.Debuffed = false;
            Destroy(this);
        }
    }
}
