using UnityEngine;

public class OKBtn : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Clicking()
    {
        MenuManager.GoToMenu(MenuName.Adventure);
    }

}
