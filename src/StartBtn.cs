/*
 * Click handler that plays the start sound and then switches to the deck form menu.
 */
using UnityEngine;

public class StartBtn : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
    }

    public void Clicking()
    {
        AudioManager.PlayOnce(AudioClipName.ClickStart);
        MenuManager.GoToMenu(MenuName.DeckForm);
    }
}
