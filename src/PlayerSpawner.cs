/*
 * Creates the player prefab on Awake only when no Player-tagged object exists, so the persisted
 * player is not duplicated.
 */
using UnityEngine;

public class PlayerSpawner : MonoBehaviour
{
    [SerializeField] private GameObject player;
    private void Awake()
    {
        if (GameObject.FindGameObjectsWithTag(nameof(TagsName.Player)).Length < 1)
        {
            Instantiate(player);
        }
    }
    // Update is called once per frame
    void Update()
    {
    }
}
