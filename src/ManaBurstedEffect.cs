public enum ManaBurstedEffect
{
    IncreaseDamageByMultiply, AddDamage
}
