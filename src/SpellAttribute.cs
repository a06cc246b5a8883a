public enum SpellAttribute
{
    fire
}
