using UnityEngine;

public class SavingOnLoaded : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Rescan before saving so objects in the newly loaded scene are included.
        DataPersistanceManager.Instance.FindDataPersistenceObjects();
        DataPersistanceManager.Instance.SaveGame();
    }

    // Update is called once per frame
    void Update()
    {
    }
}
