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
