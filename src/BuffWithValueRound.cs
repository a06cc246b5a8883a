/// どのバフ、倍数、効果有効ラウンドを持っている
public class BuffWithValueRound
{
    /// <summary>
    /// バフ
    /// </summary>
    private BuffList buff;

    /// <summary>
    /// 倍数
    /// </summary>
    private float values;

    /// <summary>
    /// 残りのラウンド
    /// </summary>
    private int round;

    /// <summary>
    /// 三つ当たりを結びに置く
    /// </summary>
    /// <param name="buff">バフ</param>
    /// <param name="values">倍数</param>
    /// <param name="round">残りのラウンド</param>
    public BuffWithValueRound(BuffList buff, float values, int round)
    {
        this.buff = buff;
        this.values = values;
        this.round = round;
    }

    /// <summary>
    /// プレイヤーのカード生成したら、元のバフのラウンドを-1
    /// </summary>
    public void OneRoundPass()
    {
        // No lower bound, so Round can go below zero; BattleManager drops the entry when the next
        // buff is applied.
        round--;
    }


    public BuffList Buff => buff;
    public float Values => values;
    public int Round => round;
}
