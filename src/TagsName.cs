public enum TagsName
{
    Untagged, Player, MainCamera, LevelLoader, Enemies, GameManager
}
