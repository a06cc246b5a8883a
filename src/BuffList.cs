public enum BuffList
{
    BurnReflection
}
