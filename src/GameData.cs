/*
 * Serializable save record written to JSON by JsonUtility; its public fields mirror Player's
 * persisted state, with cards stored as CardNames. The constructor supplies new-game defaults: 50
 * max and current HP, deck cost 10, floor and stage 1, and empty lists.
 */
using System.Collections.Generic;

[System.Serializable]
public class GameData
{
    public int MaxHP;
    public int CurrentHP;
    public int ManaAmount;
    public int DeckCost;
    public int CurrectFloor;
    public int CurrectStage;
    public List<CardNames> PlayerDeck;
    public List<CardNames> UnlockedCardNames;
    public List<AdvCardType> currectAdvCard;
    /// <summary>
    /// 給新檔案建立初始數值
    /// </summary>
    public GameData()
    {
        MaxHP = 50;
        CurrentHP = MaxHP;
        ManaAmount = 0;
        DeckCost = 10;
        CurrectFloor = 1;
        CurrectStage = 1;
        PlayerDeck = new List<CardNames>();
        UnlockedCardNames = new List<CardNames>();
        currectAdvCard = new List<AdvCardType>();
    }
}
