/*
 * Runs one battle scene. Start loads normal and boss enemy prefabs for three floors from
 * Resources, copies the player's deck, builds a hidden end-of-battle popup and subscribes the
 * handlers to EventManager. A start-new-battle event resets rewards, deals the opening hand and
 * spawns enemies. Card-used events move cards between the draw deck and the used deck. Enemy
 * deaths add up mana and exp until none remain, and buff events keep BurnReflection entries whose
 * rounds tick down per generated card. Update mirrors HP and deck size each frame and switches to
 * the loss screen once when the player dies.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// 戦闘画面を管理してくれるクラス
/// </summary>
public class BattleManager : MonoBehaviour
{
    /// <summary>
    /// 画面に出せる最大敵
    /// </summary>
    private int maxEnemiesNum = 3;

    /// <summary>
    /// ゲーム内に利用できる敵アセットのリスト
    /// </summary>
    private List<GameObject> enemiesPrefabLv1;
    /// <summary>
    /// The Lv2 and Lv3 lists serve floors 2 and 3 in StartNewBattle; each is filled in Start from
    /// its own Resources folder.
    /// </summary>
    private List<GameObject> enemiesPrefabLv2;
    private List<GameObject> enemiesPrefabLv3;
    /// <summary>
    /// The boss lists are used once CurrectStage exceeds GameManager.MaxStage, and every prefab in
    /// the chosen list is spawned.
    /// </summary>
    private List<GameObject> bossPrefabLv1;
    private List<GameObject> bossPrefabLv2;
    private List<GameObject> bossPrefabLv3;

    /// <summary>
    /// 画面内の敵のリスト
    /// </summary>
    private List<GameObject> currectEnemies;

    /// <summary>
    /// 画面敵位置を保存する
    /// </summary>
    private Vector3[] enemiesPosition;

    /// <summary>
    /// 今回のバトルで獲得できるマナ
    /// </summary>
    private int gainMana;
    
    /// <summary>
    /// 今回のバトルで獲得できる経験値
    /// </summary>
    private int gainExp;

    /// <summary>
    /// プレイヤーのゲットのためのプライベート変数
    /// </summary>
    private Player player;

    /// <summary>
    /// 現在使うデッキ
    /// </summary>
    private Deck currentDeck;
    
    /// <summary>
    /// 使ったデッキ
    /// </summary>
    private Deck usedDeck;

    /// <summary>
    /// バトルが終わる後に出るポップアップ
    /// </summary>
    private GameObject battleEndPopUpPrefab;

    /// <summary>
    /// ポップアップのBattleEndPopUp, テキスト変更できるために
    /// </summary>
    private BattleEndPopUp battleEndPopUp;

    /// <summary>
    /// 現在受けているバフのリスト
    /// </summary>
    private List<BuffWithValueRound> buffWithValueRoundsList;

    /// <summary>
    /// ゲーム画面キャンバス
    /// </summary>
    [SerializeField] private Canvas canvas;

    /// <summary>
    /// 手のスロット
    /// </summary>
    [SerializeField] private HandSlot handSlot;

    /// <summary>
    /// デッキスロット
    /// </summary>
    [SerializeField] private DeckSlot deckSlot;

    /// <summary>
    /// プレイヤーのHP画面
    /// </summary>
    [SerializeField] private HealthBar healthBar;

    /// <summary>
    /// プレイヤーのマナ画面
    /// </summary>
    [SerializeField] private ManaSlot manaSlot;

    /// <summary>
    /// 奥義ボタン
    /// </summary>
    [SerializeField] private ManaBurstBtn manaBurstBtn;

    /// <summary>
    /// プレイヤー現在受けてるバフの画面
    /// </summary>
    [SerializeField] private PlayerBuffArea playerBuffArea;

    /// <summary>
    /// プレイヤーのHPはゼロかどうか
    /// </summary>
    private bool playerDead;

    /// <summary>
    /// Gives currentDeck a value before Start, which replaces it with the player's deck.
    /// </summary>
    private void Awake()
    {
        currentDeck = new Deck();
    }

    // Start is called before the first frame update
    void Start()
    {
        // Shows the hand, deck, HP, mana and burst UI; EndBattle and OnPlayerDead hide this same
        // set.
        SetActiveInOnce(true);
        
        enemiesPrefabLv1 = new List<GameObject>();
        enemiesPrefabLv2 = new List<GameObject>();
        enemiesPrefabLv3 = new List<GameObject>();
        
        bossPrefabLv1 = new List<GameObject>();
        bossPrefabLv2 = new List<GameObject>();
        bossPrefabLv3 = new List<GameObject>();
        
        currectEnemies = new List<GameObject>();


        // Resources.LoadAll takes every GameObject under the folder, so a prefab placed there
        // joins the pool without code changes.
        string enemiePathLv1 = "Prefabs/Enemy/Lv1/";
        string enemiePathLv2 = "Prefabs/Enemy/Lv2/";
        string enemiePathLv3 = "Prefabs/Enemy/Lv3/";

        enemiesPrefabLv1.AddRange(Resources.LoadAll<GameObject>(enemiePathLv1));
        enemiesPrefabLv2.AddRange(Resources.LoadAll<GameObject>(enemiePathLv2));
        enemiesPrefabLv3.AddRange(Resources.LoadAll<GameObject>(enemiePathLv3));
        
        bossPrefabLv1.AddRange(Resources.LoadAll<GameObject>("Prefabs/Enemy/boss/Lv1/"));
        bossPrefabLv2.AddRange(Resources.LoadAll<GameObject>("Prefabs/Enemy/boss/Lv2/"));
        bossPrefabLv3.AddRange(Resources.LoadAll<GameObject>("Prefabs/Enemy/boss/Lv3/"));

        // Must run before any spawn, since both spawn methods read enemiesPosition.
        InitialEnemyPosition();
        

        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
        currentDeck = player.Deck.CopyDeck();
        // usedDeck starts empty and collects the names of played cards; it trades places with
        // currentDeck in UsedACard.
        usedDeck = new Deck();
        
        healthBar.SetMaxHealth(player.MaxHP, player.CurrentHP);
        handSlot.SetPlayer(player);

        // The popup is created once here and hidden; EndBattle shows it and BattleEndConfirmed
        // destroys it.
        battleEndPopUpPrefab = Instantiate(Resources.Load<GameObject>("Prefabs/BattleEndPopUp"), canvas.transform);
        battleEndPopUp = battleEndPopUpPrefab.GetComponent<BattleEndPopUp>();
        battleEndPopUpPrefab.SetActive(false);

        buffWithValueRoundsList = new List<BuffWithValueRound>();
        
        playerDead = false;
        
        // Subscribed last, after every list and deck these handlers use has been created.
        EventManager.AddStartNewBattleListeners(StartNewBattle);
        EventManager.AddCardUsedListeners(UsedACard);
        EventManager.AddEnemyAttackListeners(EnemyAttack);
        EventManager.AddEnemyDeathListeners(EnemyDeath);
        EventManager.AddBattleEndConfirmedListeners(BattleEndConfirmed);
        EventManager.AddBuffSelfListeners(BuffPlayer);
        EventManager.AddCardGeneratedListeners(CardGenerated);
    }
    
    /// <summary>
    /// 毎フレーム、HPと山札に反映する
    /// </summary>
    public void Update()
    {
        // Polled every frame rather than event-driven, so any change to CurrentHP or the deck
        // count shows on the next frame.
        healthBar.SetHealth(player.CurrentHP);
        deckSlot.SetDeckNum(currentDeck.TotalNum);

        // player.Dead stays true after death, so the playerDead flag keeps OnPlayerDead from
        // running again on later frames.
        if (!playerDead && player.Dead)
        {
            OnPlayerDead();
        }
    }

    /// <summary>
    /// Define the possible positions of enemies.
    /// </summary>
    private void InitialEnemyPosition()
    {
        // Positions are canvas-local, because spawned enemies are parented with worldPositionStays
        // false.
        float yPosition = 32.0f;

        enemiesPosition = new Vector3[maxEnemiesNum];
        // All three slots share the height; only x changes.
        enemiesPosition[0] = new Vector3(0.0f, yPosition);
        // Slots fill centre first: one enemy stands at x 0, two at 0 and -150, three at 0, -150
        // and 150.
        enemiesPosition[1] = new Vector3(-150.0f, yPosition);
        enemiesPosition[2] = new Vector3(150.0f, yPosition);
    }

    /// <summary>
    /// バトルを終了、成果を見せる
    /// </summary>
    private void EndBattle()
    {
        // The totals shown are what EnemyDeath added up; only mana is credited to the player here,
        // exp is only displayed.
        battleEndPopUpPrefab.SetActive(true);
        battleEndPopUp.SetManaText(gainMana);
        battleEndPopUp.SetExpText(gainExp);
        player.GainMana(gainMana);
        // Hides the hand and the other battle UI while the popup is up.
        SetActiveInOnce(false);
    }
    
    /// <summary>
    /// 複数のゲームオブジェクトを一斉にアクティブに変更する
    /// </summary>
    /// <param name="active">アクティブにする値</param>
    private void SetActiveInOnce(bool active)
    {
        handSlot.gameObject.SetActive(active);
        deckSlot.gameObject.SetActive(active);
        healthBar.gameObject.SetActive(active);
        manaSlot.gameObject.SetActive(active);
        manaBurstBtn.gameObject.SetActive(active);
    }
    
    /// <summary>
    /// バトルが終了する同時、スペースを避けるために
    /// </summary>
    private void BattleEndConfirmed()
    {
        // The popup is destroyed, not hidden; only Start creates one.
        Destroy(battleEndPopUpPrefab);

        // If another stage remains, return to Adventure; otherwise move to the next floor if one
        // exists and still return to Adventure; only when neither is possible go to Victory.
        MenuName nextMenu = MenuName.Adventure;
        if (!player.CanGoToNextStage())
        {
            if (!player.CanGoToNextFloor())
            {
                nextMenu = MenuName.Victory;
            }
            else
            {
                player.GoToNextFloor();
            }
        }
        MenuManager.GoToMenu(nextMenu);
    }

    /// <summary>
    /// Buff the player
    /// </summary>
    /// <param name="buff">つけるバフ</param>
    /// <param name="values">バフの値</param>
    /// <param name="round">ラウンド</param>
    private void BuffPlayer(BuffList buff, float values, int round)
    {
        // Expired buffs are dropped; a buff of a type still held is ignored, so its value and
        // rounds are not refreshed.
        buffWithValueRoundsList.RemoveAll(b => b.Round <= 0);
        foreach (BuffWithValueRound b in buffWithValueRoundsList)
        {
            if(b.Buff.Equals(buff))
                return;
        }
        
        BuffWithValueRound buffWithValueRound = new BuffWithValueRound(buff, values, round); 
        buffWithValueRoundsList.Add(buffWithValueRound);

        // Only fire cards already in hand get the component here; cards generated later get it in
        // CardGenerated with the entry's remaining rounds.
        if (buff == BuffList.BurnReflection)
        {
            foreach (GameObject hand in handSlot.Hands)
            {
                if (hand.GetComponent<Card>().Attribute == SpellAttribute.fire)
                {
                    BurnReflection burnReflection = hand.AddComponent<BurnReflection>();
                    burnReflection.SetInitial(values, round);
                }
            }
        }
    }
    
    /// <summary>
    /// 新しいバトルを始まり、カード、敵の生成
    /// </summary>
    private void StartNewBattle()
    {
        // Reset per battle because EnemyDeath only ever adds to these totals.
        gainMana = 0;
        gainExp = 0;

        // Shuffled before the opening hand is dealt from its top.
        currentDeck.Shuffle();
        handSlot.DrawInitial(currentDeck);

        // Stages up to MaxStage spawn random enemies, a higher stage spawns the current floor's
        // boss list; a floor outside 1 to 3 matches no case and spawns nothing.
        if (player.CurrectStage <= GameManager.MaxStage)
        {
            switch (player.CurrectFloor)
            {
                case 1:
                    SpawnRandomEnemies(player.CurrectFloor, enemiesPrefabLv1);
                    break;
                case 2:
                    SpawnRandomEnemies(player.CurrectFloor, enemiesPrefabLv2);
                    break;
                case 3:
                    SpawnRandomEnemies(player.CurrectFloor, enemiesPrefabLv3);
                    break;
            }
        }
        else
        {
            switch (player.CurrectFloor)
            {
                case 1:
                    SpawnBosses(player.CurrectFloor, bossPrefabLv1);
                    break;
                case 2:
                    SpawnBosses(player.CurrectFloor, bossPrefabLv2);
                    break;
                case 3:
                    SpawnBosses(player.CurrectFloor, bossPrefabLv3);
                    break;
            }
        }
    }

    /// <summary>
    /// スポーン、ランダムな敵
    /// </summary>
    /// <param name="Lv">プレイヤー現在階層</param>
    /// <param name="prefabs">ゲーム内の敵リスト</param>
    private void SpawnRandomEnemies(int Lv, List<GameObject> prefabs)
    {
        //画面内に生成される敵のアセット
        
        int numOfEnemies = Random.Range(0, maxEnemiesNum) + 1;

        // Integer Random.Range excludes its upper bound, so with maxEnemiesNum 3 it returns 0 to 2
        // and numOfEnemies is 1 to 3; enemy i stands at enemiesPosition[i].
        for (int index = 0; index < numOfEnemies; index++)
        {
            // Each enemy is drawn independently, so one prefab can appear more than once.
            GameObject enemie = Instantiate(prefabs[Random.Range(0, prefabs.Count)], enemiesPosition[index],
                Quaternion.identity);
            // worldPositionStays false keeps the spawn position as a local offset in the canvas;
            // SetAsFirstSibling makes the enemy the canvas's first child, so UI drawn later covers
            // it.
            enemie.transform.SetParent(GameObject.Find("Canvas").transform, false);
            enemie.transform.SetAsFirstSibling();
            currectEnemies.Add(enemie);
        }
    }
    
    /// <summary>
    /// スポーン、決まっている敵
    /// </summary>
    /// <param name="Lv">プレイヤー現在階層</param>
    /// <param name="prefabs">ゲーム内の敵リスト</param>
    private void SpawnBosses(int Lv, List<GameObject> prefabs)
    {
        //画面内に生成される敵のアセット

        int numOfEnemies = prefabs.Count;

        // Unlike SpawnRandomEnemies, every prefab in the list is spawned, prefab i at
        // enemiesPosition[i].
        for (int index = 0; index < numOfEnemies; index++)
        {
            GameObject enemie = Instantiate(prefabs[index], enemiesPosition[index],
                Quaternion.identity);
            enemie.transform.SetParent(GameObject.Find("Canvas").transform, false);
            enemie.transform.SetAsFirstSibling();
            currectEnemies.Add(enemie);
        }
    }

    /// <summary>
    /// カードを使用する後に、使われたカードを記録し、デッキを確認し、新しいカードを生成する。
    /// </summary>
    /// <param name="card">使われるカード</param>
    private void UsedACard(Card card)
    {
        // Only the card name is kept; the GameObject leaves the hand list next.
        usedDeck.AddCard(card.CardName);

        // The freed slot index is reused, so the replacement lands where the played card was.
        int index = handSlot.FindIndexAndRemoveCard(card.gameObject);
        handSlot.DrawACard(currentDeck, index);

        // Checked after the draw: when that draw took the last card, the shuffled used pile
        // becomes the draw deck and the emptied deck becomes the new used pile. Example: 0 cards
        // left and 8 used names give a currentDeck of 8 and an empty usedDeck.
        if (currentDeck.Empty)
        {
            usedDeck.Shuffle();
            Deck tempDeck = currentDeck;
            currentDeck = usedDeck;
            usedDeck = tempDeck;
        }

        // Refreshes the count at once instead of waiting for Update.
        deckSlot.SetDeckNum(currentDeck.TotalNum);
    }

    /// <summary>
    /// 敵が攻撃した時、プレイヤーにダメージを与える
    /// </summary>
    /// <param name="damage">ダメージ</param>
    private void EnemyAttack(int damage)
    {
        // HP changes on the player only; the bar follows in the next Update.
        player.GetDamaged(damage);
    }

    /// <summary>
    /// 敵が死んでいる時、対応するFP、収益を与えます。
    /// </summary>
    /// <param name="enemy">死んだ敵</param>
    private void EnemyDeath(GameObject enemy)
    {
        // Rewards come from the Enemy component of the dead object.
        gainMana += enemy.GetComponent<Enemy>().Mana;
        gainExp += enemy.GetComponent<Enemy>().Exp;
        
        currectEnemies.Remove(enemy);
        // When the last enemy is removed the battle ends and the popup shows the totals.
        if(currectEnemies.Count<=0)
            EndBattle();
    }
    
    /// <summary>
    /// バフ、カードを生成すると、その成果を変更する。
    /// </summary>
    /// <param name="card">生成されたカード</param>
    private void CardGenerated(GameObject card)
    {
        // Every listed buff ticks down once per generated card, whatever its attribute. Example,
        // BurnReflection at 2 rounds: a fire card gets the component with 2, the entry drops to 1
        // and the icon stays; the next fire card gets 1, the entry drops to 0 and the icon hides;
        // later cards get nothing and Round keeps falling.
        foreach (BuffWithValueRound buff in buffWithValueRoundsList)
        {
            if (buff.Buff == BuffList.BurnReflection)
            {
                // A fire card gets the buff only while rounds remain, with this entry's values and
                // rounds.
                if (buff.Round > 0 && card.GetComponent<Card>().Attribute == SpellAttribute.fire)
                {
                    BurnReflection burnReflection = card.AddComponent<BurnReflection>();
                    burnReflection.SetInitial(buff.Values, buff.Round);
                    
                    Debug.Log(buff.Round);
                    playerBuffArea.BurnReflectioning(true); //残りのバフを見せる
                }
                else
                {
                    playerBuffArea.BurnReflectioning(false);
                }
            }
            buff.OneRoundPass(); //残りのバフを－－する

            // The icon is set again after the tick so it shows whether rounds remain for the next
            // card.
            if (buff.Buff == BuffList.BurnReflection)
            {
                if (buff.Round > 0)
                {
                    playerBuffArea.BurnReflectioning(true); //残りのバフを見せる
                }
                else
                {
                    playerBuffArea.BurnReflectioning(false);
                }
            }
        }
    }
    
    /// <summary>
    /// プレイヤーのHPがゼロになった時、よみ
    /// </summary>
    private void OnPlayerDead()
    {
        // The loss popup is parented to the battle canvas; its Loss method sets timeScale back to
        // 1 when leaving.
        Instantiate(Resources.Load<GameObject>("Prefabs/LossPopUp"), canvas.transform);
        SetActiveInOnce(false);
        // timeScale is global, so everything on scaled time, the loss popup's fade included, runs
        // at 0.4 speed until reset.
        Time.timeScale = 0.4f;
        playerDead = true;
        Destroy(player.gameObject);
    }
}
