/*
 * Fades its image to transparent black over 0.5 seconds, then destroys itself when the timer
 * finishes.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// バトル入る時、アニメションを作る
/// </summary>
public class LoadingFade : MonoBehaviour
{
    /// <summary>
    /// プレファブの画像
    /// </summary>
    [SerializeField] private Image image;

    /// <summary>
    /// タイマー
    /// </summary>
    [SerializeField] private Timer timer;

    /// <summary>
    /// アニメションの時間
    /// </summary>
    private float time;

    private void Start()
    {
        time = 0.5f;
        timer.Duration = time;
        timer.Run();
    }
    
    void Update()
    {
        // Alpha drops by deltaTime/0.5 each frame, so a fully opaque image reaches 0 after 0.5
        // seconds.
        image.color = new Color(0, 0, 0, image.color.a - Time.deltaTime / time);
        if(timer.Finished)
            Destroy(gameObject);
    }
}
