using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Player can only select one among the buttons.
/// </summary>
public class ButtonSelector : MonoBehaviour
{
    private GameObject selection, confirm;

    // Start is called before the first frame update
    void Start()
    {
        selection = transform.Find("Selection").gameObject;
        confirm = transform.Find("Confirm").gameObject;
        selection.SetActive(true);
        confirm.SetActive(false);
    }

    public void ButtonDisable()
    {
        selection.SetActive(false);
        confirm.SetActive(true);
    }
}
