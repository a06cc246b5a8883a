public enum AdvCardType
{
    Battle, Event, Pool, Boss
}
