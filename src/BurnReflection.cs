using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// カード(火）、バネバをつけたら、元のダメージにバネバ（倍数）させる
/// 仕組み：使われるカードに「BurnReflection」をつけて、威力を倍数すを変更し、残りのラウンドを－－する
/// </summary>
public class BurnReflection : MonoBehaviour
{
    /// <summary>
    /// バネバをつけるカード
    /// </summary>
    private Card card;

    /// <summary>
    /// カードを生成した後、少し待つ、潰す防止
    /// </summary>
    private Timer waitingTimer;

    /// <summary>
    /// 残りのラウンド
    /// </summary>
    private int round;

    /// <summary>
    /// バネバの倍数
    /// </summary>
    private float values;

    // Start is called before the first frame update
    void Start()
    {
        card = GetComponent<Card>();
        waitingTimer = gameObject.AddComponent<Timer>();
        // Waits about one frame before boosting the card, going by the last frame's deltaTime.
        waitingTimer.Duration = Time.deltaTime; //一フレーム待つ
        waitingTimer.Run();
        
        EventManager.AddCardUsedListeners(CardUsed);
    }
    
    void Update()
    {
        // Destroying the timer here stops the initial boost from being applied a second time.
        if(waitingTimer!= null && waitingTimer.Finished)
        {
            card.AddDamageByMultiply(round, values, false);
            Destroy(waitingTimer);
        }
    }

    /// <summary>
    /// バネバの倍数とラウンド初期化
    /// </summary>
    /// <param name="values"></param>
    /// <param name="round"></param>
    public void SetInitial(float values, int round)
    {
        
        this.values = values;
        this.round = round;
    }
    
    public void Run()
    {
        
    }

    /// <summary>
    /// このカードを使われた時、ラウンドを－－する
    /// </summary>
    /// <param name="card">使われたカード</param>
    private void CardUsed(Card card)
    {
        // Reacts to every card played, not only the card this is attached to.
        round--;
        this.card.AddDamageByMultiply(round, values, true );//バネバ倍数請取り
        if (round <= 0)
        {
            // Removes only this component; the card itself stays.
            Destroy(this); //自分を消す
        }
    }

    public float Values => values;

    public int Round => round;

}
