using UnityEngine;
using UnityEngine.UI;

public class SoundButton : MonoBehaviour
{
    private Button imageBtn;
    private GameObject slider;

    // Start is called before the first frame update
    void Start()
    {
        // Needs children named Image and Slider; the slider starts hidden.
        imageBtn = gameObject.transform.Find("Image").GetComponent<Button>();
        slider = gameObject.transform.Find("Slider").gameObject;
        slider.SetActive(false);

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnClickDisplaySlider()
    {
        slider.SetActive(!slider.activeSelf);
    }

}
