using UnityEngine;

/// <summary>
/// Switches straight to the battle menu when called, with no transition.
/// </summary>
public class GoToBattle : MonoBehaviour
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
    /// Intended as a UI button target.
    /// </summary>
    public void GoBattle() { MenuManager.GoToMenu(MenuName.Battle); }
}
