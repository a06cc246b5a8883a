/*
 * Builds the hand of advantage cards under this object. Below the maximum stage it either rebuilds
 * the hand from the player's currectAdvCard list or draws one to three new cards by weight and
 * records their types there. On the maximum stage it shows only the boss card. Cards are placed
 * side by side using x offsets chosen by how many cards were meant to be shown.
 */
using System.Collections.Generic;
using UnityEngine;

public class AdvantageCardRandom : MonoBehaviour
{
    [System.Serializable]
    public class AdvCardTypeNPercent
    {
        public GameObject card;
        public float percentage;
        public AdvCardType type;
    }

    [SerializeField] private List<AdvCardTypeNPercent> advCardTypeNPercents;
    [SerializeField] private GameObject bossCard;
    private List<GameObject> cards;
    private List<float[]> width;
    /// <summary>
    /// Horizontal offsets for each hand size; Start stores them in a list indexed by card count
    /// minus one.
    /// </summary>
    private float[] widthForThree = new float[]{-160, 0, 160};
    private float[] widthForTwo = new float[]{-80, 80};
    private float[] widthForOne = new float[]{0};

    private Player player;
    int numCard;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag(TagsName.Player.ToString()).GetComponent<Player>();
        width = new List<float[]>();
        width.Add(widthForOne);
        width.Add(widthForTwo);
        width.Add(widthForThree);

        cards = new List<GameObject>();
        if(player.CurrectStage < GameManager.MaxStage)
        {
            Debug.Log("Player Adv Card: " + player.currectAdvCard.Count);
            if(player.currectAdvCard.Count == 0)
            {
                // The int overload excludes the upper bound, so this yields 1, 2 or 3.
                numCard = Random.Range(1, 4);
                RandomWithWeight(numCard);
            }
            else
            {
                numCard = player.currectAdvCard.Count;
                // A saved type that matches several entries adds one card per match, so cards are
                // rebuilt only through advCardTypeNPercents.
                foreach(AdvCardType type in player.currectAdvCard)
                {
                    foreach(AdvCardTypeNPercent info in advCardTypeNPercents)
                    {
                        if(type.Equals(info.type))
                        {
                            cards.Add(Instantiate(info.card));
                        }
                    }
                }
                Debug.Log("Player Adv Card in lop: " + player.currectAdvCard.Count);
            }
            // Offsets are picked by numCard, but the loop runs over the cards actually created,
            // which can be fewer when a draw picks nothing.
            float[] width = this.width[numCard - 1];
            for(int i = 0; i < cards.Count; i++)
            {
                cards[i].transform.SetParent(gameObject.transform, false);
                cards[i].transform.SetLocalPositionAndRotation(
                    new Vector3(width[i], cards[i].transform.localPosition.y, cards[i].transform.localPosition.z),
                    Quaternion.identity);
            }
        }
        else
        {
            cards.Add(Instantiate(bossCard));
            cards[0].transform.SetParent(gameObject.transform, false);
            cards[0].transform.SetLocalPositionAndRotation(
                    new Vector3(widthForOne[0], cards[0].transform.localPosition.y, cards[0].transform.localPosition.z),
                    Quaternion.identity);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void RandomWithWeight()
    {
        // The weights act as consecutive bands over 0 to 100. With percentages 50, 30 and 20 and a
        // = 65, 65 - 50 = 15 stays non-negative, and 15 - 30 = -15 picks the second entry. If the
        // weights sum to less than 100, a high draw passes every band and adds no card.
        float a = Random.Range(0f, 100f);

        foreach(AdvCardTypeNPercent obj in advCardTypeNPercents)
        {
                    a -= obj.percentage ;
                    if (a < 0)
                    {
                        cards.Add(Instantiate(obj.card));
                        // Recording the type lets a later Start rebuild this same hand while the
                        // list stays non-empty.
                        player.currectAdvCard.Add(obj.type);
                        return;
                    }
        }
    }

    void RandomWithWeight(int times)
    {
        for(int i = 0; i < times; i++)
        {
            RandomWithWeight();
        }
    }
}
