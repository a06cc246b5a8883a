using UnityEngine;

public class SetBGM : MonoBehaviour
{
    [SerializeField]
    private AudioClipName bgm;
    // Start is called before the first frame update
    void Start()
    {
        // Starts the chosen music when the scene loads.
        AudioManager.PlayAsBGM(bgm);
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Receives the value of the volume slider.
    /// </summary>
    public void OnSlideBGMChange(float bgmLoud)
    {
        AudioManager.ChangeBGMLoud(bgmLoud);
    }
}
