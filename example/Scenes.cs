using System;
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

        private static void ManaSlot(GameObject canvas) => Text("RemainText", UI("ManaSlot", canvas, typeof(ManaSlot)), "");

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
    }
}
