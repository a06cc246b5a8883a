/*
 * Exposes fixed floor and stage limits and keeps one tagged manager object alive across scene
 * loads.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    private static int maxFloor = 1;
    private static int maxStage = 10;

    public static void Initialize()
    {

    }

    public static int MaxFloor {
        get {
            return maxFloor;

        }
    }

    public static int MaxStage {
        get {
            return maxStage;
        }
    }

    private void Start()
    {
        // More than one object with the manager tag means another copy is present, so this one is
        // scheduled for destruction.
        if (GameObject.FindGameObjectsWithTag(TagsName.GameManager.ToString()).Length > 1)
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }

    private void Update()
    {
        
    }

    private void OnDestroy()
    {
        
    }

}
