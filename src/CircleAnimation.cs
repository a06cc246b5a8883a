/*
 * Fills a radial image from empty to full over Duration seconds while its timer runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class CircleAnimation : MonoBehaviour
{
    [SerializeField] private Image background;
    [SerializeField] private Timer timer;
    private float time;

    private void Awake() {
        background.fillAmount = 0f;
    }

    public float Duration
    {
        get{return time;}
        set
        {
            time = value;
            // Keeps the fill rate and the timer's length in step, so this must be set before Run.
            timer.Duration = value;
        }
    }

    public bool Finished { get {return timer.Finished;}}

    public void Run()
    {
        timer.Run();
    }

    private void Update() {
        if(timer.Running)
        {
            // Adds this frame's share of the duration. At 0.5 seconds and 60 fps it adds about
            // 0.033 per frame, reaching 1 as the timer ends.
            background.fillAmount += Time.deltaTime / time;
        }
    }
}
