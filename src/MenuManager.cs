/*
 * Maps each MenuName value to a scene name and loads it with SceneManager.LoadScene, which
 * replaces the current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public static class MenuManager
{
    public static void GoToMenu(MenuName name)
    {
        switch (name)
        {
            case MenuName.Battle:
                SceneManager.LoadScene("Battle");
                break;

            case MenuName.Adventure:
                SceneManager.LoadScene("Adventure");
                break;

            case MenuName.Pool:
                SceneManager.LoadScene("Pool");
                break;

            case MenuName.Event:
                SceneManager.LoadScene("Event");
                break;

            case MenuName.DeckForm:
                // DeckForm loads the scene named ChoosingMagic, so the enum name and the scene
                // name differ here.
                SceneManager.LoadScene("ChoosingMagic");
                break;

            case MenuName.Main:
                SceneManager.LoadScene("StartMenu");
                break;

            case MenuName.Victory:
                SceneManager.LoadScene("Victory");
                break;

            // Any unlisted MenuName value loads nothing and returns silently.
            default:
                return;
        }
    }
}
