/*
 * Awake calls each static subsystem's Initialize in sequence, with the event manager last.
 */
using UnityEngine;

public class GameInitializer : MonoBehaviour
{
    private void Awake()
    {
        GameManager.Initialize();
        CanvasUtils.Initialize();
        ConfigurationUtils.Initialize();

        SpellDatabase.Initialize();

        EventManager.Initialize();
    }
}
