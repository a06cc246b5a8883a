using UnityEngine;

/// <summary>
/// Counts scaled time in its own Update; Finished stays true once a run has ended.
/// </summary>
public class Timer : MonoBehaviour
{
    private float duration;
    private float elapsed;
    private bool running;
    private bool finished;

    public float Duration
    {
        set { duration = value; }
    }

    public bool Running
    {
        get { return running; }
    }

    public bool Finished
    {
        get { return finished; }
    }

    /// <summary>
    /// A duration of 0 does nothing.
    /// </summary>
    public void Run()
    {
        if (duration > 0)
        {
            elapsed = 0;
            running = true;
            finished = false;
        }
    }

    public bool RunningTo(float seconds)
    {
        return (running || finished) && elapsed >= seconds;
    }

    private void Update()
    {
        if (running)
        {
            elapsed += Time.deltaTime;
            if (elapsed >= duration)
            {
                running = false;
                finished = true;
            }
        }
    }
}
