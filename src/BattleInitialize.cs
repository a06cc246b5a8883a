/*
 * Delays the start-new-battle event by a timer lasting one frame's deltaTime, then invokes it
 * once. The component registers with EventManager as an invoker in Start and unregisters when
 * destroyed.
 */
using UnityEngine;
using UnityEngine.Events;

public class BattleInitialize : MonoBehaviour
{
    private StartNewBattleEvent startNewBattleEvent = new StartNewBattleEvent();
    private Timer startNewBattleTimer;
    private bool hasRun;

    private void Start() {
        startNewBattleTimer = gameObject.AddComponent<Timer>();
        // The duration is the previous frame's length, so the event fires on a later frame rather
        // than during Start.
        startNewBattleTimer.Duration = Time.deltaTime;
        startNewBattleTimer.Run();
        hasRun = false;
        
        EventManager.AddStartNewBattleInvokers(this);
    }

    private void Update() 
    {
        if(startNewBattleTimer.Finished && !hasRun)
        {
            startNewBattleEvent.Invoke();
            // Prevents Update from invoking again on later frames while the timer stays finished.
            hasRun = true;
        }    
    }

    private void OnDestroy() {
        EventManager.RemoveStartNewBattleInvoker(this);
    }

    public void AddStartNewBattleListener(UnityAction listener) {startNewBattleEvent.AddListener(listener);}

}
