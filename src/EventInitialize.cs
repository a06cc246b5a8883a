/*
 * Spawns one randomly chosen event prefab at scene start, then polls the tagged player each frame.
 * The first time Dead is seen, it shows a loss popup under the Canvas, slows time and destroys the
 * player.
 */
using System.Collections.Generic;
using UnityEngine;

public class EventInitialize : MonoBehaviour
{
    [SerializeField]
    private List<GameObject> events;
    private Canvas canvas;

    private bool playerDead;
    private Player player;

    // Start is called before the first frame update
    void Start()
    {
        // The integer Range excludes its upper bound, so the index runs 0 to Count-1; an empty
        // list throws here.
        Instantiate(events[Random.Range(0, events.Count)]);
        player = GameObject.FindWithTag("Player").GetComponent<Player>();
        playerDead = false;
        canvas = GameObject.Find("Canvas").GetComponent<Canvas>();
    }

    // Update is called once per frame
    void Update()
    {
        if(!playerDead && player.Dead)
        {
            OnPlayerDead();
        }
    }
    private void OnPlayerDead()
    {
        Instantiate(Resources.Load<GameObject>("Prefabs/LossPopUp"), canvas.transform);
        Time.timeScale = 0.4f;
        // Setting the flag stops Update from spawning another popup on later frames.
        playerDead = true;
        Destroy(player.gameObject);
    }
}
