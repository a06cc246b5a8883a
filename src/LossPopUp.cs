/*
 * Game-over popup. Start plays the game-over sound, stops the background music, makes the child
 * image and text transparent, hides the button and starts a one-second timer. Update fades both in
 * while the timer runs and shows the button from the three-quarter point; Loss restores normal
 * time and returns to the main menu.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class LossPopUp : MonoBehaviour
{
    /// <summary>
    /// プレファブの画像
    /// </summary>
    private Image image;

    /// <summary>
    /// プレファブのテキスト
    /// </summary>
    private TextMeshProUGUI textMeshProUGUI;

    /// <summary>
    /// 画像の色
    /// </summary>
    private Color imageColor;

    /// <summary>
    /// テキストの色
    /// </summary>
    private Color textColor;

    /// <summary>
    /// プレファブのボタン
    /// </summary>
    private Button button;

    /// <summary>
    /// ゲームオーバー表す画面の実行時間
    /// </summary>
    private float time;

    /// <summary>
    /// 上の時間を管理するタイマー
    /// </summary>
    private Timer timer;

    // Start is called before the first frame update
    void Start()
    {
        AudioManager.PlayOnce(AudioClipName.GameOver);
        AudioManager.StopTheBackgound();
        

        image = transform.Find("Image").GetComponent<Image>();
        textMeshProUGUI = transform.Find("Text").GetComponent<TextMeshProUGUI>();
        button = transform.Find("Button").GetComponent<Button>();

        imageColor = image.color;
        textColor = textMeshProUGUI.color;

        imageColor.a = 0;
        textColor.a = 0;

        image.color = imageColor;
        textMeshProUGUI.color = textColor;

        time = 1;

        timer = gameObject.AddComponent<Timer>();
        timer.Duration = time;
        timer.Run();
        
        
        button.gameObject.SetActive(false);
    }

    void Update()
    {
        if (timer.Running)
        {
            // Alpha rises by deltaTime/time each frame, reaching about 1 after time seconds of
            // scaled time; BattleManager sets timeScale to 0.4 before creating this popup.
            imageColor.a += Time.deltaTime / time;
            textColor.a += Time.deltaTime / time;

            image.color = imageColor;
            textMeshProUGUI.color = textColor;
        }

        if (timer.RunningTo(time/4*3))
        {
            button.gameObject.SetActive(true);
        }
    }

    public void Loss()
    {
        // timeScale is global, so it is reset before leaving or the slow motion would carry into
        // the menu.
        Time.timeScale = 1.0f;
        MenuManager.GoToMenu(MenuName.Main);
    }
}
