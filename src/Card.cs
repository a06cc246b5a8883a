/*
 * Turns a ScriptableCard asset into a playable, draggable card. Start copies the asset's values
 * and fills the UI children. It also registers the card with EventManager as the source of its
 * attack, debuff, buff, used, dropped-wrongly and generated events, and subscribes the card to
 * mana-burst and card-used events. Dropping it over an object tagged Enemies, with enough mana if
 * bursted, fires one effect event per card type, raises the used event and destroys the card; any
 * other drop snaps it back. Bursting swaps the background, shows the mana cost and changes damage,
 * and a used card unbursts this one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;

public class Card : DragDrop
{

    /// <summary>
    /// Each card owns its own event instances; the Add...Listener methods below attach listeners to
    /// them, and Start hands the card to EventManager as their invoker.
    /// </summary>
    CardUsedEvent cardUsedEvent = new CardUsedEvent();
    CardDropOnWrongPlaceEvent cardDropOnWrongPlaceEvent = new CardDropOnWrongPlaceEvent();
    AttackTargetedEnemyEvent attackTargetedEnemyEvent = new AttackTargetedEnemyEvent();
    AttackAllEnemiesEvent attackAllEnemiesEvent = new AttackAllEnemiesEvent();
    BuffSelfEvent buffSelfEvent = new BuffSelfEvent();
    DebuffTargetedEnemyEvent debuffTargetedEnemyEvent = new DebuffTargetedEnemyEvent();
    DebuffAllEnemiesEvent debuffAllEnemiesEvent = new DebuffAllEnemiesEvent();
    CardGeneratedEvent cardGeneratedEvent = new CardGeneratedEvent();

    [SerializeField]
    private ScriptableCard scriptableCard;
    private Image backgroundImage;
    private Image cardImage;
    private TextMeshProUGUI title;
    private TextMeshProUGUI description;

    private GameObject manaCost;
    private TextMeshProUGUI manaCostText;

    private Sprite backgroundSprite;
    private Sprite backgroundSpriteManaBursted;
    private Sprite cardSprite;
    private CardNames cardName;
    private string nameToDisplay;

    /// <summary>
    /// Kept as a float so repeated multiply and divide steps keep fractions; it is truncated to int
    /// wherever it is shown or sent.
    /// </summary>
    protected float damage;
    /// <summary>
    /// Unmodified damage that ManaBurstedAddDamage restores when the card is unbursted.
    /// </summary>
    protected int orignalDamage;
    private SpellAttribute spellAttribute;
    private TargetedEnemy targetedEnemy;
    private List<CardType> cardType;
    private int burstedCost;
    private DebuffList debuff;
    private BuffList buff;
    private int effectRound;
    private int effectValue;

    private ManaBurstedEffect manaBurstedEffect;
    private float burstedValue;

    /// <summary>
    /// Burst state last applied by ManaBursted; OnEndDrag uses it to decide whether mana must be
    /// paid.
    /// </summary>
    private bool isBursted;

    /// <summary>
    /// Captured in Start; a failed drop moves the card back here.
    /// </summary>
    private Vector3 originalPostion;
    private Player player;

    protected virtual void Start()
    {
        backgroundImage = transform.Find("Background").GetComponent<Image>();
        cardImage = transform.Find("SpellImage").GetComponent<Image>();
        title = transform.Find("Title").GetComponent<TextMeshProUGUI>();
        description = transform.Find("Description").GetComponent<TextMeshProUGUI>();

        manaCost = transform.Find("Mana").gameObject;
        manaCostText = manaCost.transform.Find("Text").GetComponent<TextMeshProUGUI>();

        player = GameObject.FindGameObjectWithTag(TagsName.Player.ToString()).GetComponent<Player>();

        backgroundSprite = scriptableCard.backgroundSprite;
        backgroundSpriteManaBursted = scriptableCard.backgroundSpriteManaBursted;
        cardSprite = scriptableCard.cardSprite;
        cardName = scriptableCard.cardName;
        nameToDisplay = scriptableCard.nameToDisplay;
        // Damage includes the player's current MP at the moment Start runs, e.g. asset damage 5
        // with CurrentMp 3 gives 8; later MP changes don't update it.
        damage = scriptableCard.damage + player.CurrentMp;
        orignalDamage = scriptableCard.damage + player.CurrentMp;
        spellAttribute = scriptableCard.spellAttribute;
        targetedEnemy = scriptableCard.targetedEnemy;
        cardType = new List<CardType>(scriptableCard.cardType);
        burstedCost = scriptableCard.burstedCost;
        debuff = scriptableCard.debuffList;
        buff = scriptableCard.buffList;
        effectRound = scriptableCard.effectRound;
        effectValue = scriptableCard.effectValue;
        manaBurstedEffect = scriptableCard.manaBurstedEffect;
        burstedValue = scriptableCard.burstedValue;

        backgroundImage.sprite = backgroundSprite;
        cardImage.sprite = cardSprite;
        title.text = nameToDisplay;
        manaCostText.text = burstedCost.ToString();
        gameObject.AddComponent<GlowAppear>();

        // The mana-cost badge stays hidden until ManaBursted(true) shows it.
        manaCost.SetActive(false);

        originalPostion = transform.position;

        SetDamageText();

        // Registers this card as the source of each of its events; OnDestroy undoes these same
        // registrations.
        EventManager.AddCardUsedInvokers(this);
        EventManager.AddCardDropOnWrongPlaceInvokers(this);
        EventManager.AddAttackTargetedEnemyInvokers(this);
        EventManager.AddAttackAllEnemiesInvokers(this);
        EventManager.AddDebuffTargetedEnemyInvokers(this);
        EventManager.AddDebuffAllEnemiesInvokers(this);
        EventManager.AddCardGeneratedInvokers(this);
        EventManager.AddBuffSelfInvokers(this);

        // The card also listens: a burst toggle calls ManaBursted, and a card-used event unbursts
        // this card.
        EventManager.AddManaBurstedListeners(ManaBursted);
        EventManager.AddCardUsedListeners(OtherCardUsed);

        // Announces the new card with its GameObject once everything above is set up.
        cardGeneratedEvent.Invoke(this.gameObject);
    }

    protected virtual void Update()
    {

    }

    /// <summary>
    /// Scans the objects under the pointer in order; the first one tagged Enemies becomes the
    /// target.
    /// </summary>
    public override void OnEndDrag(PointerEventData eventData)
    {
        base.OnEndDrag(eventData);

        foreach(GameObject gameOb in eventData.hovered)
        {
            // A bursted card needs ManaAmount of at least burstedCost; otherwise no hovered object
            // qualifies and the card falls through to the snap-back, e.g. cost 3 with 2 mana
            // returns the card.
            if(!isBursted || player.ManaAmount >= burstedCost)
            {
                if (gameOb.CompareTag(TagsName.Enemies.ToString()))
                {
                    if (isBursted)
                    {
                        // Mana is paid only for a bursted play, and only once a valid target is
                        // found.
                        player.UsedMana(burstedCost);
                    }

                    // Effects fire before the used event, and the return stops any further hovered
                    // object from being processed.
                    ActiveCard(gameOb);
                    cardUsedEvent.Invoke(this);
                    Destroy(gameObject);
                    return;
                }
            }
        }
        
        // Reached when nothing hovered was a valid target.
        transform.position = originalPostion;
        cardDropOnWrongPlaceEvent.Invoke();
    }

    /// <summary>
    /// Removes the card from every invoker list it joined in Start.
    /// </summary>
    private void OnDestroy()
    {
        EventManager.RemoveCardUsedInvoker(this);
        EventManager.RemoveCardDropOnWrongPlaceInvoker(this);
        EventManager.RemoveAttackTargetedEnemyInvoker(this);
        EventManager.RemoveAttackAllEnemiesInvoker(this);
        EventManager.RemoveCardGeneratedInvoker(this);
        EventManager.RemoveDebuffTargetedEnemyInvoker(this);
        EventManager.RemoveDebuffAllEnemiesInvoker(this);
        EventManager.RemoveBuffSelfInvoker(this);
    }

    /// <summary>
    /// Runs one effect per entry in the card's type list, in list order, all against the same
    /// dropped-on object; Healing has an empty body.
    /// </summary>
    private void ActiveCard(GameObject gameOb)
    {
        foreach (CardType cardType in this.cardType)
        {
            switch (cardType)
            {
                case CardType.Attack:
                    Attacking(gameOb);
                    break;
                case CardType.Buff:
                    Buffing(gameOb);
                    break;
                case CardType.Debuff:
                    Debuffing(gameOb);
                    break;
                case CardType.Healing:
                    Healing(gameOb);
                    break;
            }
        }
    }

    private void Attacking(GameObject gameOb)
    {
        switch (targetedEnemy)
        {
            case TargetedEnemy.Targeted:
                // Damage is truncated here, e.g. 12.6 becomes 12.
                attackTargetedEnemyEvent.Invoke(gameOb, (int)damage);
                break;
            case TargetedEnemy.All:
                attackAllEnemiesEvent.Invoke((int)damage);
                break;
        }
    }

    private void Healing(GameObject gameOb)
    {

    }

    private void Buffing(GameObject gameOb)
    {
        // The buff goes to the player whatever object the card was dropped on.
        buffSelfEvent.Invoke(buff, effectValue, effectRound);
    }

    private void Debuffing(GameObject gameOb)
    {
        switch (targetedEnemy)
        {
            case TargetedEnemy.Targeted:
                debuffTargetedEnemyEvent.Invoke(gameOb, debuff, effectValue, effectRound);
                break;
            case TargetedEnemy.All:
                debuffAllEnemiesEvent.Invoke( debuff, effectValue, effectRound);
                break;
        }
    }

    /// <summary>
    /// Rebuilds the description from scratch from target, type list and current damage. For
    /// example, a Targeted card with Attack and a Burn debuff, damage 8, effectValue 3 and
    /// effectRound 2, reads "Targeted enemy take 8 damages and gain Burn(3 / 2)." with 8 and Burn
    /// wrapped in red colour tags.
    /// </summary>
    protected void SetDamageText()
    {
        description.text = "";

        switch (targetedEnemy)
        {
            case TargetedEnemy.Targeted:
                description.text += "Targeted enemy ";
                break;
            case TargetedEnemy.All:
                description.text += "All enemies ";
                break;
        }

        // needAnd puts " and " between parts once an earlier part has been written.
        bool needAnd = false;

        if(cardType.Contains(CardType.Attack))
        {
            description.text += "take <color=red>" + ((int)damage).ToString() + "</color> damages";
            needAnd = true;
        }

        if(cardType.Contains(CardType.Debuff))
        {
            if(needAnd)
            {
                description.text += " and ";
            }

            // Only Burn has text; other debuffs add nothing after the separator.
            switch (debuff)
            {
                case DebuffList.Burn:
                    description.text += "gain <color=red>Burn</color>(" + effectValue.ToString() + " / " + effectRound.ToString() + ")";
                    break;
            }

            needAnd = true;
        }

        // Healing adds only the separator, with no text of its own.
        if(cardType.Contains(CardType.Healing))
        {
            if(needAnd)
            {
                description.text += " and ";
            }

            needAnd = true;
        }

        if(cardType.Contains(CardType.Buff))
        {
            if(needAnd)
            {
                description.text += " and ";
            }

            // Only BurnReflection has text here.
            switch (buff)
            {
                case BuffList.BurnReflection:
                    description.text += "<color=orange>Burn Reflection</color> To Self";
                    break;
            }
        }

        description.text += ".";
    }

    /// <summary>
    /// Multiplies or divides only when the burst state actually flipped, so repeated calls with the
    /// same state don't compound. E.g. damage 8 with factor 1.5: bursting gives 12, unbursting
    /// returns 8.
    /// </summary>
    protected void ManaBurstedIncreaseDamageByMultiply(bool isBursted, float factor, bool burstChanged)
    {
        if(burstChanged)
        {
            if (isBursted)
            {
                damage *= factor;
            }
            else
            {
                damage /= factor;
            }
        }
    }

    /// <summary>
    /// This changes the card's own copy of the type list, so the asset and other cards keep theirs.
    /// </summary>
    private void ManaBurstedAddDamage(bool isBursted, float damage)
    {
        if(isBursted && !cardType.Contains(CardType.Attack))
        {
            cardType.Add(CardType.Attack);
            this.damage = (int)damage;
        }
        else if (!isBursted)
        {
            // Only unbursting removes Attack and restores the original damage.
            cardType.Remove(CardType.Attack);
            this.damage = orignalDamage;
        }
    }

    public void SetBackground(bool isBursted)
    {
        if(isBursted)
        {
            backgroundImage.sprite = backgroundSpriteManaBursted;
        }
        else
        {
            backgroundImage.sprite = backgroundSprite;
        }
    }

    public void SetPlayer(Player player)
    {
        this.player = player;
    }

    public ScriptableCard ScriptableCard
    {
        get{ return scriptableCard; }
    }

    /// <summary>
    /// Applies a timed multiplier. With rounds left it multiplies once, unless applied says the
    /// multiplier is already in place; at zero rounds it divides, undoing it. E.g. damage 8 with
    /// factor 2: round 3 not applied gives 16, and round 0 gives 8. The description is refreshed on
    /// every call.
    /// </summary>
    public void AddDamageByMultiply(int round, float factor, bool applied)
    {
        if(round > 0)
        {
            if(!applied)
            {
                damage *= factor;
            }
        }
        else
        {
            damage /= factor;
        }

        SetDamageText();
    }

    public void CancelGlowAppear()
    {
        Destroy(transform.GetComponent<GlowAppear>());
    }

    protected virtual void ManaBursted(bool isBursted)
    {
        // Computed before the field is overwritten, so the multiply effect can tell a real toggle
        // from a repeat.
        bool burstChanged = !(this.isBursted == isBursted);

        this.isBursted = isBursted;

        manaCost.SetActive(isBursted);
        // Cost text turns red when the player can't afford the burst and white when they can;
        // unbursting leaves the colour as it is, since the badge is hidden.
        if (isBursted && player.ManaAmount < burstedCost)
        {
            manaCostText.color = Color.red;
        }
        else if(isBursted && player.ManaAmount >= burstedCost)
        {
            manaCostText.color = Color.white;
        }

        SetBackground(isBursted);

        // Only these two burst effects change damage; AddDamage runs on every call and relies on
        // its own checks for repeats.
        switch (manaBurstedEffect)
        {
            case ManaBurstedEffect.IncreaseDamageByMultiply:
                ManaBurstedIncreaseDamageByMultiply(isBursted, burstedValue, burstChanged);
                break;
            case ManaBurstedEffect.AddDamage:
                ManaBurstedAddDamage(isBursted, burstedValue);
                break;
        }

        // Refreshed last so the text shows the damage and types left by the burst effect.
        SetDamageText();
    }

    /// <summary>
    /// A card-used event resets this card to unbursted, restoring its damage and hiding the mana
    /// cost.
    /// </summary>
    private void OtherCardUsed(Card card)
    {
        ManaBursted(false);
    }

    public void AddCardUsedListener(UnityEngine.Events.UnityAction<Card> listener)
    {
        cardUsedEvent.AddListener(listener);
    }

    public void AddCardDropOnWrongPlaceListener(UnityEngine.Events.UnityAction listener)
    {
        cardDropOnWrongPlaceEvent.AddListener(listener);
    }

    public void AddAttackTargetedEnemyEvent(UnityEngine.Events.UnityAction<GameObject,int> listener)
    {
        attackTargetedEnemyEvent.AddListener(listener);
    }

    public void AddAttackAllEnemiesEvent(UnityEngine.Events.UnityAction<int> listener)
    {
        attackAllEnemiesEvent.AddListener(listener);
    }

    public void AddBuffSelfEvent(UnityEngine.Events.UnityAction<BuffList, float, int> listener)
    {
        buffSelfEvent.AddListener(listener);
    }

    public void AddDebuffTargetedEnemyEvent(UnityEngine.Events.UnityAction<GameObject, DebuffList, float, int> listener)
    {
        debuffTargetedEnemyEvent.AddListener(listener);
    }

    public void AddDebuffAllEnemiesEvent(UnityEngine.Events.UnityAction<DebuffList, float, int> listener)
    {
        debuffAllEnemiesEvent.AddListener(listener);
    }

    public void AddCardGeneratedListener(UnityEngine.Events.UnityAction<GameObject> listener)
    {
        cardGeneratedEvent.AddListener(listener);
    }

    /// <summary>
    /// Returns the live list, so callers who change it change the card's types.
    /// </summary>
    public List<CardType> Type
    {
        get { return cardType; }
    }

    public TargetedEnemy Target
    {
        get { return targetedEnemy; }
    }
    
    public int Damage
    {
        get { return (int)damage; }
    }

    public CardNames CardName
    {
        get { return cardName; }
    }

    /// <summary>
    /// The setter changes only the flag and leaves background, badge and damage alone, unlike
    /// ManaBursted. Because ManaBursted compares against this flag, setting it first makes a
    /// following ManaBursted with the same value skip the multiply effect.
    /// </summary>
    public bool IsBursted
    {
        get { return isBursted; }
        set { isBursted = value; }
    }
    
    public SpellAttribute Attribute{
        get{ return spellAttribute;}
    }
}
