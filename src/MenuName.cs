public enum MenuName
{
    Battle, Adventure, Pool, Event, DeckForm, Main, Victory
}
