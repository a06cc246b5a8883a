public enum CardNames
{
    BlastFireball, BreathOfSalamander, ChainBlast, ChainFireBall, DragonBreath, FireArror, Fireball, Firewall, GreatFireBall, Meteorite
}
