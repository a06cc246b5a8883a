/*
 * Holds the player state that persists: HP through Characters, mana, deck, deck cost, unlocked
 * spells, floor, stage and adventure cards. Awake sets defaults and keeps the object across scene
 * loads. As an IDataPersistence implementer, its values are overwritten by LoadData and copied out
 * by SaveData. Update clamps HP at zero and, on the first frame at or below zero, marks the player
 * dead and deletes the save. Mana spending goes through CanUseMana and UsedMana, which reject
 * negative amounts and any spend larger than the balance.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// 玩家物件
/// </summary>
public class Player : Characters, IDataPersistence
{
    private Deck deck;
    private int manaAmount;
    private int deckCost;
    private PlayerDeadEvent playerDeadEvent = new PlayerDeadEvent();
    private bool dead;
    private List<ScriptableCard> unlockedCards;
    private int currectFloor;
    private int currectStage;
    public List<AdvCardType> currectAdvCard;
    private void Awake()
    {
        unlockedCards = new List<ScriptableCard>();
        deck = new Deck();
        dead = false;
        manaAmount = 0;
        deckCost = 10;
        currectFloor = 1;
        currectStage = 1;
        currectAdvCard = new List<AdvCardType>();
        // DontDestroyOnLoad keeps this player across scenes; PlayerSpawner creates one only when
        // no Player-tagged object exists.
        DontDestroyOnLoad(gameObject);
    }

    protected override void Start()
    {
        base.Start();
    }


    protected override void Update()
    {
        if (currentHP <= 0)
        {
            currentHP = 0;
            // The dead flag makes the save deletion happen once, not on every frame while HP stays
            // at zero.
            if (!dead)
            {
                dead = true;
                DataPersistanceManager.Instance.DeleteData(); // 死亡後刪除資料
            }
        }
    }

    private void OnDestroy()
    {
    }

    public Deck Deck
    {
        get { return deck; }
    }

    public int ManaAmount
    {
        get { return manaAmount; }
    }

    /// <summary>
    /// Negative amounts are ignored, so GainMana never lowers the balance.
    /// </summary>
    public void GainMana(int amount)
    {
        if (amount < 0)
        {
            return;
        }

        manaAmount += amount;
    }

    public bool UsedMana(int amount)
    {
        if (amount < 0)
        {
            return false;
        }

        // With 30 mana, spending 30 leaves 0 and succeeds; spending 31 would reach -1, so nothing
        // is taken and false is returned.
        if (manaAmount - amount >= 0)
        {
            manaAmount -= amount;
            return true;
        }

        return false;
    }

    public bool CanUseMana(int amount)
    {
        if (amount < 0)
        {
            return false;
        }

        if (manaAmount - amount >= 0)
        {
            return true;
        }

        return false;
    }

    //使玩家受傷
    public void GetDamaged(int damage)
    {
        // HP is not clamped here; Update clamps it to zero on the next frame and handles death.
        currentHP -= damage;
    }

    public void Healing(int values)
    {
        currentHP += values;
        // Healing is capped at MaxHP: at 48/50, healing 5 gives 50.
        if (currentHP > MaxHP)
        {
            currentHP = MaxHP;
        }
    }

    public void UnlockCard(ScriptableCard card)
    {
        if (!unlockedCards.Contains(card))
        {
            unlockedCards.Add(card);
        }
    }

    public bool IsUnlocked(ScriptableCard card)
    {
        if (unlockedCards.Contains(card))
        {
            return true;
        }

        return false;
    }

    public void GoToNextStage()
    {
        currectStage += 1;
    }

    public void GoToNextFloor()
    {
        currectFloor += 1;
        currectStage = 1;
    }

    public bool CanGoToNextStage()
    {
        // This uses <= while CanGoToNextFloor uses <; if MaxStage were 3, stages 1 through 3 would
        // return true and stage 4 false.
        return currectStage <= GameManager.MaxStage;
    }

    public bool CanGoToNextFloor()
    {
        return currectFloor < GameManager.MaxFloor;
    }

    public bool Dead
    {
        get { return dead; }
    }

    public int DeckCost
    {
        get { return deckCost; }
    }

    public List<ScriptableCard> UnlockedCards
    {
        get { return unlockedCards; }
    }

    public int CurrectFloor
    {
        get { return currectFloor; }
    }

    public int CurrectStage
    {
        get { return currectStage; }
    }

    public void IncreaseDeckCost()
    {
        deckCost += 1;
    }

    public void IncreaseDeckCost(int num)
    {
        deckCost += num;
    }

    public void SetMaxHealth(int maxHealth)
    {
        if (maxHealth < 0)
        {
            maxHealth = 0;
        }

        MaxHP = maxHealth;

        // Lowering MaxHP from 50 to 40 while at 45 HP drops current HP to 40; a negative maximum
        // has already been raised to 0.
        if (maxHealth < currentHP) // 如果修改最大生命值低於當前生命值，修改當前生命值
        {
            currentHP = maxHealth;
        }
    }

    public void SetMaxMp(int mp)
    {
        MaxMp = mp;
        // Setting max MP also refills current MP to that value.
        currentMP = mp;
    }

    public void SetDeck(List<ScriptableCard> cards)
    {
        // The deck is rebuilt from scratch and stores only each card's name.
        deck.ClearTheDeck();
        foreach (ScriptableCard card in cards)
        {
            deck.AddCard(card.cardName);
        }
    }

    public void AddPlayerDeadListeners(UnityAction<Player> listener)
    {
        playerDeadEvent.AddListener(listener);
    }

    public void LoadData(GameData data)
    {
        MaxHP = data.MaxHP;
        currentHP = data.CurrentHP;
        manaAmount = data.ManaAmount;
        deckCost = data.DeckCost;
        currectFloor = data.CurrectFloor;
        currectStage = data.CurrectStage;
        deck = new Deck(data.PlayerDeck);
        // The unlocked spells are saved by name and looked up again; the adventure card list is
        // assigned straight from data without a copy, so the player and gameData share it.
        unlockedCards = data.UnlockedCardNames.ConvertAll(SpellDatabase.GetScriptableCard);
        currectAdvCard = data.currectAdvCard;
    }

    public void SaveData(ref GameData data)
    {
        data.MaxHP = MaxHP;
        data.CurrentHP = currentHP;
        data.ManaAmount = manaAmount;
        data.DeckCost = deckCost;
        data.CurrectFloor = currectFloor;
        data.CurrectStage = currectStage;
        // The deck and adventure lists are handed over by reference, so the player and gameData
        // share them after saving; unlocked spells are saved by name.
        data.PlayerDeck = deck.Cards;
        data.UnlockedCardNames = unlockedCards.ConvertAll(card => card.cardName);
        data.currectAdvCard = currectAdvCard;
    }
}
