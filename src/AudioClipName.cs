public enum AudioClipName
{
    UnderTheMoon, InTheDungeon, HappyDay, SomethingHappen, Battle, GameOver, EnemyDead, ClickStart, EnemyAttack, GetDamage
}
