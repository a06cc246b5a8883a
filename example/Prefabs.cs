using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Example
{
    /// <summary>The prefabs and blank placeholders for missing art and sound, built in code.</summary>
    public static class Prefabs
    {
        public static GameObject PlayerPrefab { get; private set; }
        public static GameObject InstructionPrefab { get; private set; }
        public static GameObject SpellArea { get; private set; }
        public static GameObject ErrorPoolPrefab { get; private set; }
        public static GameObject SpringPrefab { get; private set; }
        public static Dictionary<AdvCardType, GameObject> PathCards { get; } = new Dictionary<AdvCardType, GameObject>();
        private static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();

        public static void Build()
        {
            foreach (string clip in Enum.GetNames(typeof(AudioClipName)))
            {
                Resources.Register("SE/" + clip, new AudioClip { name = clip });
            }

            PlayerPrefab = Engine.Asset("Player", typeof(Player));
            PlayerPrefab.tag = "Player";
            PlayerPrefab.GetComponent<Player>().Set("maxHP", 50).Set("maxMP", 0);

            InstructionPrefab = Engine.Asset("Instruction", typeof(RectTransform), typeof(Instruction));
            Instruction instruction = InstructionPrefab.GetComponent<Instruction>();
            instruction.Set("pages", new System.Collections.Generic.List<GameObject>
            {
                Text("Page1", InstructionPrefab, "Build a deck of 20 spells in the spell book.").gameObject,
                Text("Page2", InstructionPrefab, "Pick a path card: a battle, an event or a pool.").gameObject,
                Text("Page3", InstructionPrefab, "Drag a spell onto an enemy to cast it. Mana Burst makes it stronger.").gameObject,
            });
            instruction.Set("leftPointer", Clickable("Left", InstructionPrefab, instruction.GoToPreviousPage));
            instruction.Set("rightPointer", Clickable("Right", InstructionPrefab, instruction.GoToNextPage));
            Clickable("Close", InstructionPrefab, instruction.Close);

            Resources.Register("Materials/GlowAppear", new Material { name = "GlowAppear" });
            foreach (CardNames spell in Enum.GetValues(typeof(CardNames)))
            {
                SpellCard(spell);
            }
            SpellArea = Engine.Asset("SpellArea", typeof(RectTransform), typeof(Image));
            PathCard<Advantage_Battle>("BattleCard", AdvCardType.Battle);
            PathCard<Advantage_Event>("EventCard", AdvCardType.Event);
            PathCard<Advantage_Pool>("PoolCard", AdvCardType.Pool);
            PathCard<Advantage_Boss>("BossCard", AdvCardType.Boss);

            Enemy("Prefabs/Enemy/Lv1/Slime", 12, 3, 3, 20, 5);
            Enemy("Prefabs/Enemy/Lv1/Goblin", 18, 5, 4, 30, 8);
            Enemy("Prefabs/Enemy/boss/Lv1/Dragon", 60, 10, 3, 100, 50);
            GameObject damage = Engine.Asset("DamagedValues", typeof(RectTransform), typeof(TextMeshProUGUI), typeof(DamagedValues));
            Resources.Register("Prefabs/DamagedValues", damage);

            GameObject battleEnd = Engine.Asset("BattleEndPopUp", typeof(RectTransform), typeof(BattleEndPopUp));
            Resources.Register("Prefabs/BattleEndPopUp", battleEnd);
            Text("Mana", battleEnd, "");
            Text("ItemList", battleEnd, "");
            Clickable("ConfirmBtn", battleEnd, battleEnd.GetComponent<BattleEndPopUp>().ClickConfirm);

            GameObject loss = Engine.Asset("LossPopUp", typeof(RectTransform), typeof(LossPopUp));
            Resources.Register("Prefabs/LossPopUp", loss);
            UI("Image", loss, typeof(Image)).GetComponent<Image>().sprite = Sprite("GameOver");
            Text("Text", loss, "You have fallen. The save is gone.");
            Clickable("Button", loss, loss.GetComponent<LossPopUp>().Loss);

            ErrorPoolPrefab = Engine.Asset("ErrorPoolEvent", typeof(RectTransform), typeof(Canvas), typeof(ErrorPoolEvent), typeof(ButtonSelector));
            ErrorPoolEvent errorPool = ErrorPoolPrefab.GetComponent<ErrorPoolEvent>();
            ButtonSelector selector = ErrorPoolPrefab.GetComponent<ButtonSelector>();
            errorPool.Set("currentEventTemp", Resources.Load<EventTemp>("Events/ErrorPool")).Set("textArea", Text("Text", ErrorPoolPrefab, ""));
            GameObject analyze = UI("AnalyzeArea", ErrorPoolPrefab);
            errorPool.Set("analyzeArea", analyze).Set("detailBtn", Clickable("DetailBtn", analyze, errorPool.OnClickAnalyze).GetComponent<Button>())
                .Set("requiredManaText", Text("RequiredMana", analyze, ""));
            GameObject selection = UI("Selection", ErrorPoolPrefab);
            OnClick(Clickable("EndureBtn", selection, errorPool.GetDamage), selector.ButtonDisable);
            OnClick(Clickable("AbsorbBtn", selection, errorPool.TurnHealthToMP), selector.ButtonDisable);
            Clickable("LeaveBtn", UI("Confirm", ErrorPoolPrefab), errorPool.Leaving);

            SpringPrefab = Engine.Asset("SpringEvent", typeof(RectTransform), typeof(Canvas), typeof(ButtonSelector));
            TextMeshProUGUI text = Text("Text", SpringPrefab, "A clear spring glows in the dark. Something big sleeps beside it.");
            selection = UI("Selection", SpringPrefab);
            TouchBtn touch = With<TouchBtn>("TouchBtn", selection).Set("text", text);
            OnClick(touch.gameObject, touch.Clicking);
            OnClick(touch.gameObject, SpringPrefab.GetComponent<ButtonSelector>().ButtonDisable);
            GoToBattle fight = With<GoToBattle>("FightBtn", selection);
            OnClick(fight.gameObject, fight.GoBattle);
            OKBtn ok = With<OKBtn>("OKBtn", UI("Confirm", SpringPrefab));
            OnClick(ok.gameObject, ok.Clicking);
        }

        private static void Enemy(string path, int hp, int mp, int attackPerRound, int mana, int exp)
        {
            string name = path.Substring(path.LastIndexOf('/') + 1);
            GameObject enemy = Engine.Asset(name, typeof(RectTransform), typeof(Image), typeof(Enemy), typeof(Animator));
            enemy.tag = "Enemies";
            ((RectTransform)enemy.transform).sizeDelta = new Vector2(120, 120);
            enemy.GetComponent<Image>().sprite = Sprite(name);
            enemy.GetComponent<Enemy>().Set("maxHP", hp).Set("maxMP", mp).Set("attackPerRound", attackPerRound).Set("mana", mana).Set("exp", exp);
            enemy.GetComponent<Animator>().behaviours.AddRange(new StateMachineBehaviour[]
            {
                ScriptableObject.CreateInstance<StateRandom>(), ScriptableObject.CreateInstance<StateRandomOffset>(),
            });
            Text("Life", enemy, "");
            Text("AttackTurnLeft", UI("AttackTurnImage", enemy, typeof(Image)), "");
            Text("AttackValueText", UI("AttackValueImage", enemy, typeof(Image)), "");
            Resources.Register(path, enemy);
        }

        private static void PathCard<T>(string name, AdvCardType type) where T : AdvantageCard
        {
            GameObject card = Engine.Asset(name, typeof(RectTransform), typeof(Image), typeof(T));
            ((RectTransform)card.transform).sizeDelta = new Vector2(140, 200);
            card.GetComponent<Image>().sprite = Sprite(name);
            OnClick(card, card.GetComponent<T>().Set("enlargeFactor", 1.5f).Set("type", type).Clicking);
            PathCards[type] = card;
        }

        /// <summary>A blank placeholder sprite, named after what it stands for.</summary>
        public static Sprite Sprite(string name)
        {
            if (!sprites.TryGetValue(name, out Sprite sprite) || sprite == null) sprites[name] = sprite = new Sprite { name = name };
            return sprite;
        }

        private static void SpellCard(CardNames spell)
        {
            ScriptableCard data = Resources.Load<ScriptableCard>("ScriptableObjects/Fire/" + spell);
            data.cardSprite = Sprite(spell.ToString());
            data.backgroundSprite = Sprite("CardBackground");
            data.backgroundSpriteManaBursted = Sprite("CardBackgroundBursted");
            GameObject card = Engine.Asset(spell.ToString(), typeof(RectTransform), typeof(CanvasGroup), typeof(Card));
            ((RectTransform)card.transform).sizeDelta = new Vector2(100, 140);
            card.GetComponent<Card>().Set("scriptableCard", data);
            Resources.Register("Prefabs/SpellCard/Fire/" + spell, card);
            UI("Background", card, typeof(Image));
            UI("SpellImage", card, typeof(Image));
            Text("Title", card, "");
            Text("Description", card, "");
            Text("Text", UI("Mana", card), "");
        }

        /// <summary>A UI object under parent, with these components.</summary>
        public static GameObject UI(string name, GameObject parent, params Type[] components)
        {
            GameObject go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(parent.transform, false);
            foreach (Type type in components)
            {
                go.AddComponent(type);
            }
            return go;
        }

        public static T With<T>(string name, GameObject parent) where T : Component => UI(name, parent, typeof(T)).GetComponent<T>();

        public static TextMeshProUGUI Text(string name, GameObject parent, string text)
        {
            TextMeshProUGUI label = With<TextMeshProUGUI>(name, parent);
            label.text = text;
            return label;
        }

        /// <summary>A UI object with a Button that calls action.</summary>
        public static GameObject Clickable(string name, GameObject parent, UnityAction action, params Type[] components)
        {
            GameObject go = UI(name, parent, components);
            OnClick(go, action);
            return go;
        }

        public static void OnClick(GameObject go, UnityAction action) =>
            (go.GetComponent<Button>() ?? go.AddComponent<Button>()).onClick.AddListener(action);
    }
}
