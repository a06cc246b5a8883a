using UnityEngine;

/// <summary>
/// No record data, just go to select deck page.
/// </summary>
public class ContinueBtn : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// The click sound plays before the scene load, which replaces the current scene.
    /// </summary>
    public void Clicking()
    {
        AudioManager.PlayOnce(AudioClipName.ClickStart);
        MenuManager.GoToMenu(MenuName.DeckForm);
    }
}
