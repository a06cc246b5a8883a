/*
 * Plays a scene-transition animation and then changes menu. Each UsingX method activates its own
 * loader object, hides the other two and makes its animator the current transition.
 * LoadLevelWithAnimation then fires that animator's Start trigger, waits transitionTime seconds,
 * advances the player's stage and calls MenuManager.GoToMenu.
 */
using System.Collections;
using UnityEngine;

public class LevelLoader : MonoBehaviour // 站台(Loader)相關 Loader做跳轉場景用
{
    [System.Serializable]
    public class LoaderWithAnimator
    {
        public GameObject gameObject;
        public Animator animator;
    }

    public float transitionTime = 1f;
    [SerializeField] private LoaderWithAnimator crossfade;
    [SerializeField] private LoaderWithAnimator circleWipe;
    [SerializeField] private LoaderWithAnimator circlefade;
    public Animator transition;
    private Player player;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag(nameof(TagsName.Player)).GetComponent<Player>();

    }

    // Update is called once per frame
    void Update()
    {
    }

    public void UsingCrossfade()
    {
        crossfade.gameObject.SetActive(true);
        circleWipe.gameObject.SetActive(false);
        circlefade.gameObject.SetActive(false);
        transition = crossfade.animator;
    }

    public void UsingCircleWipe()
    {
        crossfade.gameObject.SetActive(false);
        circleWipe.gameObject.SetActive(true);
        circlefade.gameObject.SetActive(false);
        transition = circleWipe.animator;
    }

    public void UsingCirclefade()
    {
        crossfade.gameObject.SetActive(false);
        circleWipe.gameObject.SetActive(false);
        circlefade.gameObject.SetActive(true);
        transition = circlefade.animator;
    }

    public void LoadLevelWithAnimation(MenuName name)
    {
        StartCoroutine(LoadLevel(name));
    }

    IEnumerator LoadLevel(MenuName name)
    {
        // transition must be set, through a UsingX method or the Inspector, before this runs;
        // otherwise there is no animator to trigger.
        transition.SetTrigger("Start");
        yield return new WaitForSeconds(transitionTime);
        // Each animated level load counts as one stage advance, bumping the player's stage before
        // the menu changes.
        player.GoToNextStage();
        MenuManager.GoToMenu(name);
    }
}
