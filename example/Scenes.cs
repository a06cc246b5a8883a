using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static Example.Prefabs;

namespace Example
{
    /// <summary>The scenes, built in code when the game loads them.</summary>
    public static class Scenes
    {
        public static void Register()
        {
            SceneManager.AddBuilder("StartMenu", StartMenu);
            SceneManager.AddBuilder("ChoosingMagic", ChoosingMagic);
            SceneManager.AddBuilder("Adventure", Adventure);
            SceneManager.AddBuilder("Battle", Battle);
            SceneManager.AddBuilder("Victory", Victory);
            SceneManager.AddBuilder("Event", Event);
            SceneManager.AddBuilder("Pool", Pool);
        }

        /// <summary>Main Camera, GameAudioSource and Canvas, then the PlayerSpawner; returns the Canvas.</summary>
        private static GameObject Common(AudioClipName music, bool spawner = true)
        {
            GameObject camera = new GameObject("Main Camera", typeof(Camera), typeof(AudioSource), typeof(GameInitializer), typeof(SetBGM));
            camera.tag = "MainCamera";
            camera.GetComponent<SetBGM>().Set("bgm", music);
            new GameObject("GameAudioSource", typeof(GameAudioSource));
            GameObject canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas));
            canvas.tag = "Canvas";
            ((RectTransform)canvas.transform).sizeDelta = new Vector2(960, 540);
            if (spawner) new GameObject("PlayerSpawner", typeof(PlayerSpawner)).GetComponent<PlayerSpawner>().Set("player", PlayerPrefab);
            return canvas;
        }

        private static void SoundButton(GameObject canvas)
        {
            GameObject sound = UI("SoundButton", canvas, typeof(SoundButton));
            Clickable("Image", sound, sound.GetComponent<SoundButton>().OnClickDisplaySlider, typeof(Image));
            Slider slider = UI("Slider", sound, typeof(Slider)).GetComponent<Slider>();
            slider.value = 1;
            slider.onValueChanged.AddListener(GameObject.Find("Main Camera").GetComponent<SetBGM>().OnSlideBGMChange);
        }

        private static void InstructionBtn(GameObject canvas)
        {
            InstructionBtn button = With<InstructionBtn>("InstructionBtn", canvas).Set("instruction", InstructionPrefab);
            OnClick(button.gameObject, button.InstructionPopup);
        }

        private static void StartMenu()
        {
            GameObject canvas = Common(AudioClipName.UnderTheMoon);
            GameObject manager = new GameObject("GameManager", typeof(GameManager), typeof(DataPersistanceManager));
            manager.tag = "GameManager";
            manager.GetComponent<DataPersistanceManager>().Set("fileName", "data.game");
            StartBtn start = With<StartBtn>("StartBtn", canvas);
            OnClick(start.gameObject, start.Clicking);
            ContinueBtn continueBtn = With<ContinueBtn>("ContinueBtn", canvas);
            OnClick(continueBtn.gameObject, continueBtn.Clicking);
            SoundButton(canvas);
            InstructionBtn(canvas);
        }

        private static GameObject Card(CardNames spell) => Resources.Load<GameObject>("Prefabs/SpellCard/Fire/" + spell);

        private static ManaSlot ManaSlot(GameObject canvas)
        {
            ManaSlot mana = With<ManaSlot>("ManaSlot", canvas);
            Text("RemainText", mana.gameObject, "");
            return mana;
        }

        private static ManaBurstBtn ManaBurstBtn(GameObject canvas)
        {
            ManaBurstBtn burst = UI("ManaBurstBtn", canvas, typeof(Image), typeof(ManaBurstBtn)).GetComponent<ManaBurstBtn>()
                .Set("unSelectedSprite", Sprite("ManaBurst")).Set("selectedSprite", Sprite("ManaBurstSelected"));
            burst.GetComponent<Image>().sprite = Sprite("ManaBurst");
            OnClick(burst.gameObject, burst.ChangingSelected);
            return burst;
        }

        private static void ChoosingMagic()
        {
            GameObject canvas = Common(AudioClipName.HappyDay);
            ManaSlot(canvas);
            ManaBurstBtn(canvas);

            LeftPage left = With<LeftPage>("LeftPage", canvas).Set("cardToDisplay", Card(CardNames.Fireball));
            GameObject unlock = Clickable("UnlockBtn", left.gameObject, left.UnlockSpell);
            GameObject buttons = UI("BtnSet", left.gameObject);
            Clickable("AddBtn", buttons, left.AddSpellBtnClicked);
            Clickable("MinusBtn", buttons, left.MinusSpellBtnClicked);
            left.Set("unlockBtn", unlock).Set("btnSet", buttons).Set("unlockCostText", Text("UnlockCost", unlock, ""));

            GameObject right = UI("RightPage", canvas);
            foreach (CardNames spell in Enum.GetValues(typeof(CardNames)))
            {
                ChoosingButton choosing = UI(spell.ToString(), right, typeof(Image), typeof(ChoosingButton)).GetComponent<ChoosingButton>()
                    .Set("spellPrefab", Card(spell));
                choosing.GetComponent<Image>().sprite = Sprite(spell.ToString());
                OnClick(choosing.gameObject, choosing.OnClick);
            }

            SelectedSlot slot = With<SelectedSlot>("SelectedSlot", canvas).Set("spellAreaPrefab", SpellArea).Set("transparent", Sprite("Transparent"));
            slot.Set("deckCostText", Text("DeckCost", slot.gameObject, ""));
            Clickable("ConfirmBtn", slot.gameObject, slot.ConfirmBtnClick);
            AddLimitBtn addLimit = With<AddLimitBtn>("AddLimitBtn", slot.gameObject).Set("slot", slot);
            OnClick(addLimit.gameObject, slot.AddLimitBtnClick);

            Tooltip tooltip = With<Tooltip>("Tooltip", canvas)
                .Set("uiCamera", GameObject.Find("Main Camera").GetComponent<Camera>()).Set("canvasRect", (RectTransform)canvas.transform);
            UI("Background", tooltip.gameObject);
            ((RectTransform)Text("Text", tooltip.gameObject, "").transform).sizeDelta = new Vector2(200, 20);
        }

        private static LevelLoader.LoaderWithAnimator Transition(string name, GameObject loader, params Type[] components)
        {
            GameObject go = UI(name, loader, components);
            return new LevelLoader.LoaderWithAnimator { gameObject = go, animator = go.AddComponent<Animator>() };
        }

        private static void Adventure()
        {
            GameObject canvas = Common(AudioClipName.InTheDungeon);
            new GameObject("SavingOnLoaded", typeof(SavingOnLoaded));
            LevelLoader loader = new GameObject("LevelLoader", typeof(LevelLoader)).GetComponent<LevelLoader>();
            loader.tag = "LevelLoader";
            LevelLoader.LoaderWithAnimator crossfade = Transition("Crossfade", loader.gameObject);
            LevelLoader.LoaderWithAnimator circleWipe = Transition("CircleWipe", loader.gameObject, typeof(Image), typeof(Timer), typeof(CircleAnimation));
            CircleAnimation circle = circleWipe.gameObject.GetComponent<CircleAnimation>()
                .Set("background", circleWipe.gameObject.GetComponent<Image>()).Set("timer", circleWipe.gameObject.GetComponent<Timer>());
            circle.Duration = loader.transitionTime;
            circleWipe.animator.onTrigger.AddListener(circle.Run);
            loader.Set("crossfade", crossfade).Set("circleWipe", circleWipe).Set("circlefade", Transition("Circlefade", loader.gameObject));
            loader.transition = crossfade.animator;

            UI("Background", canvas, typeof(Image), typeof(Background)).GetComponent<Image>().sprite = Sprite("Dungeon");
            Text("StageText", canvas, "").gameObject.AddComponent<StageText>();
            With<AdvantageCardRandom>("AdvantageCards", canvas)
                .Set("advCardTypeNPercents", new List<AdvantageCardRandom.AdvCardTypeNPercent>
                {
                    new AdvantageCardRandom.AdvCardTypeNPercent { card = PathCards[AdvCardType.Battle], percentage = 60, type = AdvCardType.Battle },
                    new AdvantageCardRandom.AdvCardTypeNPercent { card = PathCards[AdvCardType.Event], percentage = 25, type = AdvCardType.Event },
                    new AdvantageCardRandom.AdvCardTypeNPercent { card = PathCards[AdvCardType.Pool], percentage = 15, type = AdvCardType.Pool },
                })
                .Set("bossCard", PathCards[AdvCardType.Boss]);
            OpenSpellBookBtn spellBook = With<OpenSpellBookBtn>("OpenSpellBookBtn", canvas).Set("levelLoader", loader);
            OnClick(spellBook.gameObject, spellBook.Clicked);
            InstructionBtn(canvas);
            GameObject tutorialBtn = UI("TutorialBtn", canvas);
            Tutorial tutorial = With<Tutorial>("Tutorial", canvas);
            Text("Text", tutorial.gameObject, "Pick a path card to go on. Open the spell book to change your deck.");
            OnClick(tutorialBtn, tutorial.OpenTutorial);

            StoryPopup story = With<StoryPopup>("StoryPopup", canvas);
            story.Set("text", Text("Text", story.gameObject, ""));
            story.StageWithTextList = new List<StoryPopup.StageWithText>
            {
                new StoryPopup.StageWithText { Stage = 1, Text = "The dungeon gate opens. Choose a path, young fire mage." },
                new StoryPopup.StageWithText { Stage = 10, Text = "A dragon waits behind the last door." },
            };
            Clickable("CloseBtn", story.gameObject, story.CloseThePopup);
            SoundButton(canvas);
        }

        private static void Battle()
        {
            GameObject canvas = Common(AudioClipName.Battle);
            new GameObject("BattleInitialize", typeof(BattleInitialize));
            UI("Background", canvas, typeof(Image), typeof(Background)).GetComponent<Image>().sprite = Sprite("BattleField");
            BattleManager manager = With<BattleManager>("BattleManager", canvas);
            HandSlot hand = With<HandSlot>("HandSlot", canvas);
            ((RectTransform)hand.transform).sizeDelta = new Vector2(600, 150);
            hand.transform.localPosition = new Vector3(0, -180);
            DeckSlot deck = With<DeckSlot>("DeckSlot", canvas);
            Text("RemainText", deck.gameObject, "");
            HealthBar health = UI("HealthBar", canvas, typeof(Slider)).AddComponent<HealthBar>();
            Text("HealthText", health.gameObject, "");
            ManaSlot mana = ManaSlot(canvas);
            ManaBurstBtn burst = ManaBurstBtn(canvas);
            PlayerBuffArea buffs = With<PlayerBuffArea>("PlayerBuffArea", canvas)
                .Set("transparentSprite", Sprite("Transparent")).Set("burnReflectionSprite", Sprite("BurnReflection"));
            List<Image> icons = new List<Image>();
            for (int i = 0; i < 3; i++)
            {
                icons.Add(With<Image>("Buff" + i, buffs.gameObject));
                icons[i].sprite = Sprite("Transparent");
            }
            buffs.Set("buffImage", icons);
            manager.Set("canvas", canvas.GetComponent<Canvas>()).Set("handSlot", hand).Set("deckSlot", deck).Set("healthBar", health)
                .Set("manaSlot", mana).Set("manaBurstBtn", burst).Set("playerBuffArea", buffs);
            GameObject fade = UI("LoadingFade", canvas, typeof(Image), typeof(Timer), typeof(LoadingFade));
            fade.GetComponent<Image>().color = new Color(0, 0, 0);
            fade.GetComponent<LoadingFade>().Set("image", fade.GetComponent<Image>()).Set("timer", fade.GetComponent<Timer>());
        }

        private static void Victory()
        {
            GameObject canvas = Common(AudioClipName.HappyDay, spawner: false);
            new GameObject("DeleteData", typeof(DeleteData));
            Text("Text", canvas, "The dragon is slain and the dungeon is cleared: you win!");
        }

        private static void Event()
        {
            Common(AudioClipName.SomethingHappen);
            new GameObject("EventInitialize", typeof(EventInitialize)).GetComponent<EventInitialize>()
                .Set("events", new List<GameObject> { ErrorPoolPrefab, SpringPrefab });
        }

        private static void Pool()
        {
            GameObject canvas = Common(AudioClipName.HappyDay);
            ButtonSelector pool = With<ButtonSelector>("Pool", canvas);
            GameObject selection = UI("Selection", pool.gameObject);
            TextMeshProUGUI result = Text("ResultText", pool.gameObject, "A pool of light: drink to heal, or draw on its mana.");
            foreach (PlayerReactedBtn button in new PlayerReactedBtn[] { With<HealButton>("HealBtn", selection), With<ManaButton>("ManaBtn", selection) })
            {
                OnClick(button.Set("text", result).gameObject, button.Clicking);
                OnClick(button.gameObject, pool.ButtonDisable);
            }
            OKBtn ok = With<OKBtn>("OKBtn", UI("Confirm", pool.gameObject));
            OnClick(ok.gameObject, ok.Clicking);
        }
    }
}
