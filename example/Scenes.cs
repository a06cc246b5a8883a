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
    }
}
