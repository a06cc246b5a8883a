/*
 * Keeps one persistent audio object: the first copy initialises AudioManager with a new
 * AudioSource and survives scene loads, and later copies destroy themselves.
 */
using UnityEngine;

public class GameAudioSource : MonoBehaviour
{
    private void Awake() {
        if(!AudioManager.Initialized)
        {
            AudioManager.Initialize(gameObject.AddComponent<AudioSource>());
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
