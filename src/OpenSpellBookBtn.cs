using UnityEngine;

public class OpenSpellBookBtn : MonoBehaviour
{
    [SerializeField]
    private LevelLoader levelLoader;

    public void Clicked()
    {
        // Persistence objects are found again before saving, so the objects in the current scene
        // are included.
        DataPersistanceManager.Instance.FindDataPersistenceObjects();
        DataPersistanceManager.Instance.SaveGame();

        // The wipe style must be chosen before the animated load begins.
        levelLoader.UsingCircleWipe();
        levelLoader.LoadLevelWithAnimation(MenuName.DeckForm);
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
