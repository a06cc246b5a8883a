/*
 * A UI card that, once clicked, slides to the centre of its parent and then grows to enlargeFactor
 * times its starting size. Subclasses poll the movingFinished and enlargeFinished flags each frame
 * to react once each phase ends, and clicking also clears the player's saved card list.
 */
using UnityEngine;

public class AdvantageCard : MonoBehaviour
{
    private bool moving = false;
    protected bool movingFinished = false;
    protected bool enlargeFinished = false;
    private RectTransform rt;
    private Vector2 size;
    [SerializeField] private float enlargeFactor;
    [SerializeField] private AdvCardType type;

    private LevelLoader levelLoader;
    Player player;

    protected virtual void Start()
    {
        levelLoader = GameObject.FindGameObjectWithTag(TagsName.LevelLoader.ToString()).GetComponent<LevelLoader>();
        player = GameObject.FindGameObjectWithTag(TagsName.Player.ToString()).GetComponent<Player>();

        moving = false;
        movingFinished = false;
        enlargeFinished = false;

        rt = GetComponent<RectTransform>();
        size = rt.sizeDelta;
    }

    protected virtual void Update()
    {
        if(moving && !movingFinished)
        {
            // Each frame closes 10% of the remaining distance, so the card slows as it nears the
            // centre and never lands exactly on it.
            transform.localPosition = Vector2.Lerp(transform.localPosition, new Vector3(0,0,0), 0.1f);
            // Casting to int truncates toward zero, so any x and y within 1 unit of 0 count as
            // arrived, and the card is then snapped onto the centre.
            if((int)transform.localPosition.x == 0 && (int)transform.localPosition.y == 0)
            {
                transform.localPosition = new Vector3(0,0,0);
                moving = false;
                movingFinished = true;
            }
        }

        if(movingFinished && !enlargeFinished)
        {
            // Adds (factor - 1) times the size cached in Start per second. With factor 2 and width
            // 100, the width grows by 100 per second and passes 200 after about one second.
            rt.sizeDelta += (enlargeFactor - 1) * Time.deltaTime * size;
            if(rt.sizeDelta.x >= enlargeFactor * size.x && rt.sizeDelta.y>= enlargeFactor * size.y)
            {
                enlargeFinished = true;
            }
        }
    }

    public virtual void Clicking()
    {
        if(!moving)
        {
            moving = true;
        }
        transform.SetAsLastSibling();

        // Emptying this list makes AdvantageCardRandom draw a fresh hand on its next Start instead
        // of rebuilding this one.
        player.currectAdvCard.Clear();
    }

    protected float EnlargeFactor {get {return enlargeFactor;}}
    protected float EnlargeSpeed {get {return enlargeFactor;}}

    protected LevelLoader TheLevelLoader {get {return levelLoader;}}

    public AdvCardType Type {get {return type;}}
}
