/*
 * Connects event sources to handlers without either side referencing the other. For each event
 * kind it keeps a list of invokers and a list of listeners. Adding an invoker attaches every
 * listener registered so far to it, and adding a listener attaches it to every invoker registered
 * so far, so the two sides can register in either order and still end up connected. Initialize
 * must run before any Add or Remove call. Removing an invoker only drops it from its list, and
 * listeners cannot be removed at all.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public static class EventManager
{
    //MagicPool Invokers
    private static List<BattleInitialize> startNewBattleInvokers;
    /// <summary>
    /// Each event kind pairs an invoker list with a listener list whose delegate signature matches
    /// the event's arguments; this one takes none.
    /// </summary>
    private static List<UnityAction> startNewBattleListeners;

    //Card Invokers
    private static List<Card> cardUsedInvokers;
    /// <summary>
    /// Card-used listeners receive the Card that raised the event.
    /// </summary>
    private static List<UnityAction<Card>> cardUsedListeners;
    private static List<Card> cardDropOnWrongPlaceInvokers;
    private static List<UnityAction> cardDropOnWrongPlaceListeners;
    private static List<Card> cardGeneratedInvokers;
    private static List<UnityAction<GameObject>> cardGeneratedListeners;

    //EnemyListener
    private static List<Enemy> enemyAttackInvokers;
    private static List<UnityAction<int>> enemyAttackListeners;
    private static List<Enemy> enemyDeathInvokers;
    private static List<UnityAction<GameObject>> enemyDeathListeners;

    //CardEffect Invokers
    private static List<Card> attackTargetedEnemyInvokers;
    /// <summary>
    /// Targeted attack listeners get the target GameObject and an int, while the all-enemies
    /// variant below gets only the int.
    /// </summary>
    private static List<UnityAction<GameObject, int>> attackTargetedEnemyListeners;
    private static List<Card> attackAllEnemiesInvokers;
    private static List<UnityAction<int>> attackAllEnemiesListeners;
    private static List<Card> buffSelfInvokers;
    /// <summary>
    /// Buff listeners receive a BuffList value plus a float and an int, passed through unchanged
    /// from the Card.
    /// </summary>
    private static List<UnityAction<BuffList, float, int>> buffSelfListeners;
    private static List<Card> debuffTargetedEnemyInvokers;
    /// <summary>
    /// The targeted debuff signature carries the target GameObject before the same DebuffList,
    /// float and int used by the all-enemies debuff.
    /// </summary>
    private static List<UnityAction<GameObject, DebuffList, float, int>> debuffTargetedEnemyListeners;
    private static List<Card> debuffAllEnemiesInvokers;
    private static List<UnityAction<DebuffList, float, int>> debuffAllEnemiesListeners;

    //Button Invokers
    private static List<ManaBurstBtn> manaBurstedInvokers;
    private static List<UnityAction<bool>> manaBurstedListeners;
    private static List<BattleEndPopUp> battleEndConfirmedInvokers;
    private static List<UnityAction> battleEndConfirmedListeners;
    private static List<ChoosingButton> spellButtonInvokers;
    private static List<UnityAction<GameObject>> spellButtonListeners;

    //Ui invokers
    private static List<LeftPage> addSpellBtnClickedInvokers;
    private static List<UnityAction<ScriptableCard, bool>> addSpellBtnClickedListeners;

    //Player
    private static List<Player> playerDeadInvokers;
    private static List<UnityAction<Player>> playerDeadListeners;

    /// <summary>
    /// Every list is null until this runs, so any earlier Add or Remove throws
    /// NullReferenceException. Calling it again replaces all lists with empty ones and forgets
    /// every registration, while delegates already attached to invoker objects stay attached.
    /// </summary>
    public static void Initialize()
    {
        //MagicPool
        startNewBattleInvokers = new List<BattleInitialize>();
        startNewBattleListeners = new List<UnityAction>();

        //Card
        cardUsedInvokers = new List<Card>();
        cardUsedListeners = new List<UnityAction<Card>>();
        cardDropOnWrongPlaceInvokers = new List<Card>();
        cardDropOnWrongPlaceListeners = new List<UnityAction>();

        //Enemy
        enemyAttackInvokers = new List<Enemy>();
        enemyAttackListeners = new List<UnityAction<int>>();
        enemyDeathInvokers = new List<Enemy>();
        enemyDeathListeners = new List<UnityAction<GameObject>>();

        //CardEffect Invokers
        attackTargetedEnemyInvokers = new List<Card>();
        attackTargetedEnemyListeners = new List<UnityAction<GameObject, int>>();
        attackAllEnemiesInvokers = new List<Card>();
        attackAllEnemiesListeners = new List<UnityAction<int>>();
        buffSelfInvokers = new List<Card>();
        buffSelfListeners = new List<UnityAction<BuffList, float, int>>();
        debuffTargetedEnemyInvokers = new List<Card>();
        debuffTargetedEnemyListeners = new List<UnityAction<GameObject, DebuffList, float, int>>();
        debuffAllEnemiesInvokers = new List<Card>();
        debuffAllEnemiesListeners = new List<UnityAction<DebuffList, float, int>>();

        //Button Invokers
        manaBurstedInvokers = new List<ManaBurstBtn>();
        manaBurstedListeners = new List<UnityAction<bool>>();
        // The card-generated lists are created here under the button heading; this grouping has no
        // effect on behaviour.
        cardGeneratedInvokers = new List<Card>();
        cardGeneratedListeners = new List<UnityAction<GameObject>>();
        battleEndConfirmedInvokers = new List<BattleEndPopUp>();
        battleEndConfirmedListeners = new List<UnityAction>();

        //Player
        playerDeadInvokers = new List<Player>();
        playerDeadListeners = new List<UnityAction<Player>>();

        //Ui Invokers
        spellButtonInvokers = new List<ChoosingButton>();
        spellButtonListeners = new List<UnityAction<GameObject>>();
        addSpellBtnClickedInvokers = new List<LeftPage>();
        addSpellBtnClickedListeners = new List<UnityAction<ScriptableCard, bool>>();
    }

    #region MagicPool
    /// <summary>
    /// Suppose listeners A and B are registered and then invoker X arrives: X gets A and B here. A
    /// later listener C is attached to X by the listener method, so X ends up with all three.
    /// </summary>
    public static void AddStartNewBattleInvokers(BattleInitialize invoker)
    {
        startNewBattleInvokers.Add(invoker);
        foreach (UnityAction listener in startNewBattleListeners)
        {
            invoker.AddStartNewBattleListener(listener);
        }
    }

    /// <summary>
    /// The listener is stored for invokers that register later and attached right away to each
    /// current one.
    /// </summary>
    public static void AddStartNewBattleListeners(UnityAction listener)
    {
        startNewBattleListeners.Add(listener);
        foreach (BattleInitialize invoker in startNewBattleInvokers)
        {
            invoker.AddStartNewBattleListener(listener);
        }
    }

    /// <summary>
    /// This only stops future listeners from being attached. Listeners already added to this
    /// invoker stay on it, and List.Remove does nothing if the invoker was never added.
    /// </summary>
    public static void RemoveStartNewBattleInvoker(BattleInitialize invoker)
    {
        startNewBattleInvokers.Remove(invoker);
    }
    #endregion

    #region Card
    /// <summary>
    /// If the same Card is added twice, it sits in the list twice and every listener is attached to
    /// it again.
    /// </summary>
    public static void AddCardUsedInvokers(Card invoker)
    {
        cardUsedInvokers.Add(invoker);
        foreach (UnityAction<Card> listener in cardUsedListeners)
        {
            invoker.AddCardUsedListener(listener);
        }
    }
    /// <summary>
    /// Adding the same delegate twice stores it twice and attaches it a second time to every
    /// current card.
    /// </summary>
    public static void AddCardUsedListeners(UnityAction<Card> listener)
    {
        cardUsedListeners.Add(listener);
        foreach (Card invoker in cardUsedInvokers)
        {
            invoker.AddCardUsedListener(listener);
        }
    }
    /// <summary>
    /// Removes only the first occurrence, so a card added twice stays registered once.
    /// </summary>
    public static void RemoveCardUsedInvoker(Card invoker)
    {
        cardUsedInvokers.Remove(invoker);
    }

    /// <summary>
    /// Wrong-place drop listeners take no arguments, so a handler cannot tell which card was
    /// dropped.
    /// </summary>
    public static void AddCardDropOnWrongPlaceInvokers(Card invoker)
    {
        cardDropOnWrongPlaceInvokers.Add(invoker);
        foreach (UnityAction listener in cardDropOnWrongPlaceListeners)
        {
            invoker.AddCardDropOnWrongPlaceListener(listener);
        }
    }
    /// <summary>
    /// A listener added after every card has registered still reaches all of them through the loop
    /// below.
    /// </summary>
    public static void AddCardDropOnWrongPlaceListeners(UnityAction listener)
    {
        cardDropOnWrongPlaceListeners.Add(listener);
        foreach (Card invoker in cardDropOnWrongPlaceInvokers)
        {
            invoker.AddCardDropOnWrongPlaceListener(listener);
        }
    }
    public static void RemoveCardDropOnWrongPlaceInvoker(Card invoker)
    {
        cardDropOnWrongPlaceInvokers.Remove(invoker);
    }
    #endregion

    #region Enemy
    /// <summary>
    /// Enemies use the same two-way wiring; the int passed to attack listeners comes from the
    /// Enemy.
    /// </summary>
    public static void AddEnemyAttackInvokers(Enemy invoker)
    {
        enemyAttackInvokers.Add(invoker);
        foreach (UnityAction<int> listener in enemyAttackListeners)
        {
            invoker.AddEnemyAttackListeners(listener);
        }
    }
    /// <summary>
    /// Iterates the live invoker list, so an enemy still in it is attached even if it has left the
    /// scene without removing itself.
    /// </summary>
    public static void AddEnemyAttackListeners(UnityAction<int> listener)
    {
        enemyAttackListeners.Add(listener);
        foreach (Enemy invoker in enemyAttackInvokers)
        {
            invoker.AddEnemyAttackListeners(listener);
        }
    }
    /// <summary>
    /// An enemy that only calls this keeps every attack listener already attached to it.
    /// </summary>
    public static void RemoveEnemyAttackInvoker(Enemy invoker)
    {
        enemyAttackInvokers.Remove(invoker);
    }


    /// <summary>
    /// Death listeners receive a GameObject from the Enemy instead of the Enemy component itself.
    /// </summary>
    public static void AddEnemyDeathInvokers(Enemy invoker)
    {
        enemyDeathInvokers.Add(invoker);
        foreach (UnityAction<GameObject> listener in enemyDeathListeners)
        {
            invoker.AddEnemyDeathListeners(listener);
        }
    }
    /// <summary>
    /// Registering a death listener wires it to every enemy currently in the list, whichever was
    /// added first.
    /// </summary>
    public static void AddEnemyDeathListeners(UnityAction<GameObject> listener)
    {
        enemyDeathListeners.Add(listener);
        foreach (Enemy invoker in enemyDeathInvokers)
        {
            invoker.AddEnemyDeathListeners(listener);
        }
    }
    /// <summary>
    /// As with the other removals, existing death listeners stay on the enemy.
    /// </summary>
    public static void RemoveEnemyDeathInvoker(Enemy invoker)
    {
        enemyDeathInvokers.Remove(invoker);
    }
    #endregion

    #region ManaBruster
    /// <summary>
    /// Mana burst listeners get a single bool from the button.
    /// </summary>
    public static void AddManaBurstedInvokers(ManaBurstBtn invoker)
    {
        manaBurstedInvokers.Add(invoker);
        foreach (UnityAction<bool> listener in manaBurstedListeners)
        {
            invoker.AddManaBurstedListener(listener);
        }
    }
    /// <summary>
    /// The bool listener is attached to every mana burst button registered so far.
    /// </summary>
    public static void AddManaBurstedListeners(UnityAction<bool> listener)
    {
        manaBurstedListeners.Add(listener);
        foreach (ManaBurstBtn invoker in manaBurstedInvokers)
        {
            invoker.AddManaBurstedListener(listener);
        }
    }
    /// <summary>
    /// Drops the button from future wiring without detaching its current listeners.
    /// </summary>
    public static void RemoveManaBurstedInvoker(ManaBurstBtn invoker)
    {
        manaBurstedInvokers.Remove(invoker);
    }
    #endregion

    #region CardEffect
    /// <summary>
    /// Card effects use the same pattern, each with its own invoker list, so a Card must register
    /// separately for each effect it raises.
    /// </summary>
    public static void AddAttackTargetedEnemyInvokers(Card invoker)
    {
        attackTargetedEnemyInvokers.Add(invoker);
        foreach (UnityAction<GameObject, int> listener in attackTargetedEnemyListeners)
        {
            invoker.AddAttackTargetedEnemyEvent(listener);
        }
    }
    /// <summary>
    /// A targeted attack listener joins every card in the targeted attack list, but not cards
    /// registered only for other effects.
    /// </summary>
    public static void AddAttackTargetedEnemyListeners(UnityAction<GameObject, int> listener)
    {
        attackTargetedEnemyListeners.Add(listener);
        foreach (Card invoker in attackTargetedEnemyInvokers)
        {
            invoker.AddAttackTargetedEnemyEvent(listener);
        }
    }
    /// <summary>
    /// The card stays registered in any other effect lists it joined.
    /// </summary>
    public static void RemoveAttackTargetedEnemyInvoker(Card invoker)
    {
        attackTargetedEnemyInvokers.Remove(invoker);
    }


    /// <summary>
    /// This list is separate from the targeted attack list, though both hold Card objects.
    /// </summary>
    public static void AddAttackAllEnemiesInvokers(Card invoker)
    {
        attackAllEnemiesInvokers.Add(invoker);
        foreach (UnityAction<int> listener in attackAllEnemiesListeners)
        {
            invoker.AddAttackAllEnemiesEvent(listener);
        }
    }
    /// <summary>
    /// The loop wires the listener to each card already registered for all-enemies attacks.
    /// </summary>
    public static void AddAttackAllEnemiesListeners(UnityAction<int> listener)
    {
        attackAllEnemiesListeners.Add(listener);
        foreach (Card invoker in attackAllEnemiesInvokers)
        {
            invoker.AddAttackAllEnemiesEvent(listener);
        }
    }
    /// <summary>
    /// Removes the card's first entry in this list only.
    /// </summary>
    public static void RemoveAttackAllEnemiesInvoker(Card invoker)
    {
        attackAllEnemiesInvokers.Remove(invoker);
    }


    /// <summary>
    /// Buff invokers are wired in the same order-independent way as the attacks.
    /// </summary>
    public static void AddBuffSelfInvokers(Card invoker)
    {
        buffSelfInvokers.Add(invoker);
        foreach (UnityAction<BuffList, float, int> listener in buffSelfListeners)
        {
            invoker.AddBuffSelfEvent(listener);
        }
    }
    /// <summary>
    /// Each current buff card gets this listener immediately.
    /// </summary>
    public static void AddBuffSelfListeners(UnityAction<BuffList, float, int> listener)
    {
        buffSelfListeners.Add(listener);
        foreach (Card invoker in buffSelfInvokers)
        {
            invoker.AddBuffSelfEvent(listener);
        }
    }
    /// <summary>
    /// Existing buff listeners remain on the removed card.
    /// </summary>
    public static void RemoveBuffSelfInvoker(Card invoker)
    {
        buffSelfInvokers.Remove(invoker);
    }


    /// <summary>
    /// Targeted debuff listeners attach through the card's own debuff add method.
    /// </summary>
    public static void AddDebuffTargetedEnemyInvokers(Card invoker)
    {
        debuffTargetedEnemyInvokers.Add(invoker);
        foreach (UnityAction<GameObject, DebuffList, float, int> listener in debuffTargetedEnemyListeners)
        {
            invoker.AddDebuffTargetedEnemyEvent(listener);
        }
    }
    /// <summary>
    /// The listener reaches each card in the targeted debuff list, and every card added later.
    /// </summary>
    public static void AddDebuffTargetedEnemyListeners(UnityAction<GameObject, DebuffList, float, int> listener)
    {
        debuffTargetedEnemyListeners.Add(listener);
        foreach (Card invoker in debuffTargetedEnemyInvokers)
        {
            invoker.AddDebuffTargetedEnemyEvent(listener);
        }
    }
    /// <summary>
    /// Only this list changes; the card keeps its debuff listeners.
    /// </summary>
    public static void RemoveDebuffTargetedEnemyInvoker(Card invoker)
    {
        debuffTargetedEnemyInvokers.Remove(invoker);
    }


    /// <summary>
    /// All-enemies debuff wiring is separate from the targeted debuff list.
    /// </summary>
    public static void AddDebuffAllEnemiesInvokers(Card invoker)
    {
        debuffAllEnemiesInvokers.Add(invoker);
        foreach (UnityAction<DebuffList, float, int> listener in debuffAllEnemiesListeners)
        {
            invoker.AddDebuffAllEnemiesEvent(listener);
        }
    }
    /// <summary>
    /// Registers the listener and attaches it to every current all-enemies debuff card.
    /// </summary>
    public static void AddDebuffAllEnemiesListeners(UnityAction<DebuffList, float, int> listener)
    {
        debuffAllEnemiesListeners.Add(listener);
        foreach (Card invoker in debuffAllEnemiesInvokers)
        {
            invoker.AddDebuffAllEnemiesEvent(listener);
        }
    }
    /// <summary>
    /// The last entry of the card effect group; removal affects only future listeners.
    /// </summary>
    public static void RemoveDebuffAllEnemiesInvoker(Card invoker)
    {
        debuffAllEnemiesInvokers.Remove(invoker);
    }
    #endregion

    #region Extracted Card
    /// <summary>
    /// Card-generated listeners receive a GameObject from the card.
    /// </summary>
    public static void AddCardGeneratedInvokers(Card invoker)
    {
        cardGeneratedInvokers.Add(invoker);
        foreach (UnityAction<GameObject> listener in cardGeneratedListeners)
        {
            invoker.AddCardGeneratedListener(listener);
        }
    }
    /// <summary>
    /// Attaches to every card already registered for generation events.
    /// </summary>
    public static void AddCardGeneratedListeners(UnityAction<GameObject> listener)
    {
        cardGeneratedListeners.Add(listener);
        foreach (Card invoker in cardGeneratedInvokers)
        {
            invoker.AddCardGeneratedListener(listener);
        }
    }
    /// <summary>
    /// Drops the card from future wiring only.
    /// </summary>
    public static void RemoveCardGeneratedInvoker(Card invoker)
    {
        cardGeneratedInvokers.Remove(invoker);
    }
    #endregion

    #region BattleEndButton
    /// <summary>
    /// Battle end popups receive every confirm listener registered before them.
    /// </summary>
    public static void AddBattleEndConfirmedInvokers(BattleEndPopUp invoker)
    {
        battleEndConfirmedInvokers.Add(invoker);
        foreach (UnityAction listener in battleEndConfirmedListeners)
        {
            invoker.AddBattleEndConfirmedListener(listener);
        }
    }
    /// <summary>
    /// Confirm listeners take no arguments and are attached to every popup currently listed.
    /// </summary>
    public static void AddBattleEndConfirmedListeners(UnityAction listener)
    {
        battleEndConfirmedListeners.Add(listener);
        foreach (BattleEndPopUp invoker in battleEndConfirmedInvokers)
        {
            invoker.AddBattleEndConfirmedListener(listener);
        }
    }
    /// <summary>
    /// Popups already wired keep their confirm listeners after removal.
    /// </summary>
    public static void RemoveBattleEndConfirmedInvoker(BattleEndPopUp invoker)
    {
        battleEndConfirmedInvokers.Remove(invoker);
    }
    #endregion

    #region PlayerListener
    /// <summary>
    /// Player-dead listeners receive the Player that raised the event.
    /// </summary>
    public static void AddPlayerDeadInvokers(Player invoker)
    {
        playerDeadInvokers.Add(invoker);
        foreach (UnityAction<Player> listener in playerDeadListeners)
        {
            invoker.AddPlayerDeadListeners(listener);
        }
    }

    /// <summary>
    /// A listener added after the player registers is attached to it here.
    /// </summary>
    public static void AddPlayerDeadListeners(UnityAction<Player> listener)
    {
        playerDeadListeners.Add(listener);
        foreach (Player invoker in playerDeadInvokers)
        {
            invoker.AddPlayerDeadListeners(listener);
        }
    }

    /// <summary>
    /// Removal leaves already attached death listeners on the player.
    /// </summary>
    public static void RemovePlayerDeadInvoker(Player invoker)
    {
        playerDeadInvokers.Remove(invoker);
    }
    #endregion

    #region ChoosingButton
    /// <summary>
    /// Choosing buttons pass a GameObject to their listeners.
    /// </summary>
    public static void AddSpellButtonInvokers(ChoosingButton invoker)
    {
        spellButtonInvokers.Add(invoker);
        foreach (UnityAction<GameObject> listener in spellButtonListeners)
        {
            invoker.AddSpellButtonListener(listener);
        }
    }
    /// <summary>
    /// Each current choosing button gets the new listener.
    /// </summary>
    public static void AddSpellButtonListeners(UnityAction<GameObject> listener)
    {
        spellButtonListeners.Add(listener);
        foreach (ChoosingButton invoker in spellButtonInvokers)
        {
            invoker.AddSpellButtonListener(listener);
        }
    }
    /// <summary>
    /// Only future listeners stop reaching this button.
    /// </summary>
    public static void RemoveSpellButtonInvoker(ChoosingButton invoker)
    {
        spellButtonInvokers.Remove(invoker);
    }
    #endregion

    #region Left page
    /// <summary>
    /// Left page listeners receive a ScriptableCard and a bool.
    /// </summary>
    public static void AddAddSpellBtnClickedInvokers(LeftPage invoker)
    {
        addSpellBtnClickedInvokers.Add(invoker);
        foreach (UnityAction<ScriptableCard, bool> listener in addSpellBtnClickedListeners)
        {
            invoker.AddAddSpellBtnClickedListener(listener);
        }
    }
    /// <summary>
    /// The listener is attached to every left page already registered, and to later ones through
    /// the invoker method.
    /// </summary>
    public static void AddAddSpellBtnClickedListeners(UnityAction<ScriptableCard, bool> listener)
    {
        addSpellBtnClickedListeners.Add(listener);
        foreach (LeftPage invoker in addSpellBtnClickedInvokers)
        {
            invoker.AddAddSpellBtnClickedListener(listener);
        }
    }
    /// <summary>
    /// As elsewhere, the removed page keeps its existing listeners.
    /// </summary>
    public static void RemoveAddSpellBtnClickedInvoker(LeftPage invoker)
    {
        addSpellBtnClickedInvokers.Remove(invoker);
    }
    #endregion
}
