using UnityEngine;

public class DeleteData : MonoBehaviour
{
    private void Start()
    {
        // Wipes the save on Start and puts fresh defaults in the manager; the manager's Instance
        // must already exist.
        DataPersistanceManager.Instance.DeleteData();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
