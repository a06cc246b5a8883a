public enum DebuffList
{
    Burn
}
