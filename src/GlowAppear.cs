/*
 * Plays a one-second reveal of a card. It puts the loaded GlowAppear material on the background
 * and spell images, then raises that material's _Appear float from zero each frame while a Timer
 * runs. When the timer reports the halfway point it shows the title and description. When the
 * timer finishes it clears the materials and removes both the timer and this component. Start
 * creates the timer that Update reads.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class GlowAppear : MonoBehaviour
{
    private float appearTime = 1f;
    private Material appearMaterial;
    private Image backgroundImage;
    private Image cardImage;

    private TextMeshProUGUI title;
    private TextMeshProUGUI description;

    private float appear;
    private Timer appearTimer;

    void Start()
    {
        appear = 0f;
        appearMaterial = Resources.Load<Material>("Materials/GlowAppear");
        backgroundImage = transform.Find("Background").GetComponent<Image>();
        cardImage = transform.Find("SpellImage").GetComponent<Image>();

        title = transform.Find("Title").GetComponent<TextMeshProUGUI>();
        description = transform.Find("Description").GetComponent<TextMeshProUGUI>();

        title.gameObject.SetActive(false);
        description.gameObject.SetActive(false);

        backgroundImage.material = appearMaterial;
        cardImage.material = appearMaterial;

        appearTimer = gameObject.AddComponent<Timer>();
        appearTimer.Duration = appearTime;

        appearMaterial.SetFloat("_Appear", appear);
        appearTimer.Run();
    }

    private void Update()
    {
        if (appearTimer.Running)
        {
            // Each frame adds deltaTime divided by appearTime, so after one second _Appear totals
            // roughly 1.
            appear += Time.deltaTime / appearTime;
            appearMaterial.SetFloat("_Appear", appear);
        }

        if (appearTimer.RunningTo(appearTime / 2))
        {
            title.gameObject.SetActive(true);
            description.gameObject.SetActive(true);
        }

        if (appearTimer.Finished)
        {
            backgroundImage.material = null;
            cardImage.material = null;
            Destroy(appearTimer);
            Destroy(this);
        }   
    }
}
