public enum TargetedEnemy
{
    Targeted, All
}
