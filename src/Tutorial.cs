/*
 * Adds a click-to-close Button to itself and starts hidden. Opening reactivates it and makes it
 * the last sibling, so it renders above its siblings.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tutorial : MonoBehaviour
{
    private Button button; 

    public void Awake()
    {
        button = gameObject.AddComponent<Button>();
        button.transition = Selectable.Transition.None;
        button.onClick.AddListener(CloseTutorial);

        CloseTutorial();
    }

    public void CloseTutorial()
    {
        gameObject.SetActive(false);
    }

    public void OpenTutorial()
    {
        gameObject.SetActive(true);
        gameObject.transform.SetAsLastSibling();
    }
}
