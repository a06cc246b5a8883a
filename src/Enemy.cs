/*
 * An enemy fighter whose stats scale with the player's stage, which counts used cards down to its
 * attacks and takes damage and debuffs from card events. Start raises MaxHP and MaxMp before
 * base.Start copies them into current values, then registers the enemy with EventManager and
 * subscribes it to card-used, attack and debuff events. Its current MP is its attack value. When
 * HP reaches zero, a Timer drives a shake-and-fade in Update; once the timer finishes the object
 * is destroyed, and OnDestroy raises the death event.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;

public class Enemy : Characters, IDropHandler
{
    EnemyAttackEvent attackEvent = new EnemyAttackEvent();
    EnemyDeathEvent enemyDeathEvent = new EnemyDeathEvent();
    [SerializeField]
    private int attackPerRound;
    [SerializeField]
    private int mana;
    [SerializeField]
    private int exp;

    private TextMeshProUGUI lifeText;
    private TextMeshProUGUI attackTurnLeftText;
    private TextMeshProUGUI AttackValueText;

    private int attackCountDown;
    private bool debuffed;
    private bool deathed;
    private bool playingAttackAnimation;
    private bool enlarged;
    private bool attackSE;
    private float enlargedPerSec = 1.0f;

    private GameObject damagedPopUp;

    private Player player;

    private Timer deathAnimationTimer;

    private float deathDuration;
    private float deathShakeSpeed;
    private float deathShakeAmount;

    private bool deathSE;

    private Vector3 originalPosition;

    protected override void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
        // Stage scaling happens before base.Start; e.g. stage 7 adds 7 HP and 7 / 5 = 1 MP with
        // integer division.
        MaxHP += player.CurrectStage;
        MaxMp += player.CurrectStage / 5;

        base.Start();
        lifeText = transform.Find("Life").GetComponent<TextMeshProUGUI>();
        attackTurnLeftText = transform.Find("AttackTurnImage/AttackTurnLeft").GetComponent<TextMeshProUGUI>();
        AttackValueText  = transform.Find("AttackValueImage/AttackValueText").GetComponent<TextMeshProUGUI>();

        // The attack badge shows current MP, which is the value the attack event sends.
        AttackValueText.text = currentMP.ToString();
        lifeText.text = currentHP.ToString() + "/" +  MaxHP;

        attackCountDown = attackPerRound;

        attackTurnLeftText.text = attackCountDown.ToString();

        damagedPopUp = Resources.Load<GameObject>("Prefabs/DamagedValues");

        deathed = false;
        playingAttackAnimation = false;
        enlarged = false;
        attackSE = false;
        deathAnimationTimer = gameObject.AddComponent<Timer>();

        deathShakeSpeed = 5.0f;
        deathShakeAmount = 0.25f;
        deathDuration = 1.0f;
        deathSE = false;

        // The timer length also sets the fade rate in PlayDeathAnimation.
        deathAnimationTimer.Duration = deathDuration;

        originalPosition = transform.position;

        debuffed = false;

        EventManager.AddEnemyAttackInvokers(this);
        EventManager.AddEnemyDeathInvokers(this);
        EventManager.AddCardUsedListeners(CardUsed);
        EventManager.AddAttackTargetedEnemyListeners(AttackTargetedEnemy);
        EventManager.AddAttackAllEnemiesListeners(AttackAllEnemies);
        EventManager.AddDebuffTargetedEnemyListeners(DebuffTargetedEnemy);
        // DebuffActived is subscribed directly to the all-enemies debuff, so every enemy takes
        // that debuff without a target check.
        EventManager.AddDebuffAllEnemiesListeners(DebuffActived);
    }

    protected override void Update()
    {
        base.Update();

        if(deathAnimationTimer.Running)
        {
            PlayDeathAnimation();
        }

        // When the one-second death timer is done the enemy is removed, and OnDestroy then raises
        // the death event.
        if(deathAnimationTimer.Finished)
        {
            Destroy(gameObject);
            EventManager.RemoveEnemyAttackInvoker(this);
        }

        if(playingAttackAnimation)
        {
            PlayAttackAnimationInUpdate();
        }

        // After an attack pulse enlarged stays true, so the countdown text is rewritten every
        // frame until the next attack resets it.
        if(enlarged && !playingAttackAnimation)
        {
            attackTurnLeftText.text = attackCountDown.ToString();
        }
    }

    public void OnDrop(PointerEventData eventData)
    {
    }

    private void OnDestroy()
    {
        enemyDeathEvent.Invoke(this.gameObject);
        EventManager.RemoveEnemyAttackInvoker(this);
        EventManager.RemoveEnemyDeathInvoker(this);
    }

    private void PlayDeathAnimation()
    {
        // Removing the Enemies tag means later card drops no longer treat this enemy as a target.
        transform.tag = TagsName.Untagged.ToString();

        Vector3 position = transform.position;
        // Shakes horizontally around the start position by at most 0.25 units, at about 0.8 cycles
        // per second.
        position.x = Mathf.Sin(Time.time * deathShakeSpeed) * deathShakeAmount + originalPosition.x;
        transform.position = position;
        Color color = transform.GetComponent<Image>().color;
        // Alpha falls by deathDuration per second, so with 1.0 a fully opaque enemy is about
        // transparent when the one-second timer ends.
        color.a -= deathDuration * Time.deltaTime;
        transform.GetComponent<Image>().color = color;

        if(!deathSE)
        {
            deathSE = true;
            AudioManager.PlayOnce(AudioClipName.EnemyDead);
        }
    }

    /// <summary>
    /// Pulses the enemy: scale grows by 1 per second until both axes reach 1.25, then shrinks back
    /// to exactly 1 and ends, about half a second in all; the sound plays once per pulse.
    /// </summary>
    private void PlayAttackAnimationInUpdate()
    {
        if(!attackSE)
        {
            AudioManager.PlayOnce(AudioClipName.EnemyAttack);
            attackSE = true;
        }

        if(!enlarged)
        {
            transform.localScale += new Vector3(enlargedPerSec * Time.deltaTime, enlargedPerSec * Time.deltaTime);
        }

        if(transform.localScale.x >= 1.25f && transform.localScale.y >= 1.25f)
        {
            enlarged = true;
        }

        if(enlarged)
        {
            transform.localScale -= new Vector3(enlargedPerSec * Time.deltaTime, enlargedPerSec * Time.deltaTime);

            if(transform.localScale.x <= 1.0f || transform.localScale.y <= 1.0f)
            {
                transform.localScale = new Vector3(1,1,1);
                playingAttackAnimation = false;
            }
        }
    }

    private void ResetPlayAttackAnimation()
    {
        playingAttackAnimation = false;
        enlarged = false;
        attackSE = false;
    }

    public void Attacked(int damage)
    {
        // HP is lowered before the checks, so overkill such as 14 damage on 10 HP goes to -4 and
        // is then clamped to 0.
        currentHP -= damage;

        // No damage popup once the enemy is already dying.
        if (!deathed)
        {
            GameObject newDamagedPopUp = Instantiate(damagedPopUp);
            newDamagedPopUp.GetComponent<DamagedValues>().SetValues(damage);
            newDamagedPopUp.transform.SetParent(this.transform, false);
        }
        if (currentHP <= 0)
        {
            // Further hits while dying don't restart the timer.
            if(!deathAnimationTimer.Running)
            {
                deathAnimationTimer.Run();
            }

            currentHP = 0;
            deathed = true;
            
        }

        lifeText.text = currentHP.ToString() + "/" + MaxHP;
    }

    public bool Death
    {
        get { return deathed; }
    }

    /// <summary>
    /// Each used card counts down one turn. E.g. with attackPerRound 3, the third card triggers an
    /// attack with current MP and the count restarts at 3; dying enemies keep counting but don't
    /// attack.
    /// </summary>
    private void CardUsed(Card card)
    {
        attackCountDown--;
        attackTurnLeftText.text = attackCountDown.ToString();
        if (attackCountDown <= 0 && !deathed)
        {
            ResetPlayAttackAnimation();
            playingAttackAnimation = true;
            attackEvent.Invoke(currentMP);
            attackCountDown = attackPerRound;
        }
    }

    private void AttackTargetedEnemy(GameObject gameObject, int damage)
    {
        if(gameObject == this.gameObject)
        {
            Attacked(damage);
        }
    }

    /// <summary>
    /// Every subscribed enemy takes the hit, including one that is already dying.
    /// </summary>
    private void AttackAllEnemies(int damage)
    {
        Attacked(damage);
    }

    private void DebuffTargetedEnemy(GameObject gameObject, DebuffList debuff, float debuffValues, int debuffRound)
    {
        if(gameObject == this.gameObject)
        {
            DebuffActived(debuff, debuffValues, debuffRound);
        }
    }

    /// <summary>
    /// Only the first debuff sticks until Debuffed is set back to false; the value is truncated to
    /// int for the Burn component.
    /// </summary>
    private void DebuffActived(DebuffList debuff, float debuffValues, int debuffRound)
    {
        if(!debuffed)
        {
           debuffed = true;
           switch (debuff)
            {
                case DebuffList.Burn:
               this.gameObject.AddComponent<Burn>().SetInitial(debuffRound, (int)debuffValues);
               break;
            }
        }
    }

    public void AddEnemyAttackListeners(UnityEngine.Events.UnityAction<int> listener)
    {
        attackEvent.AddListener(listener);
    }

    public void AddEnemyDeathListeners(UnityEngine.Events.UnityAction<GameObject> listener)
    {
        enemyDeathEvent.AddListener(listener);
    }

    public int Mana
    {
        get{ return mana; }
    }

    public int Exp
    {
        get{ return exp; }
    }

    public bool Debuffed
    {
        get{ return debuffed; }
        set{ debuffed = value; }
    }
}
