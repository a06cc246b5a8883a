public enum CardType
{
    Attack, Buff, Debuff, Healing
}
