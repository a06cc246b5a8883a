/*
 * Shows a text tooltip that follows the mouse. Awake stores a single instance, and the static Show
 * and Hide wrappers forward to it. Each frame the tooltip moves to the cursor in its parent's
 * local space. Its anchored position is then clamped so that the background stays inside the
 * canvas width and height.
 */
using UnityEngine;
using TMPro;

public class Tooltip : MonoBehaviour
{
    private static Tooltip instance;
    [SerializeField] private Camera uiCamera;
    [SerializeField] private RectTransform canvasRect;
    private TextMeshProUGUI tooltipText;
    private RectTransform backgroundRect;

    private void Awake()
    {
        // The most recent Awake wins, and the static wrappers use whichever instance set this.
        instance = this;

        backgroundRect = transform.Find("Background").GetComponent<RectTransform>();
        tooltipText = transform.Find("Text").GetComponent<TextMeshProUGUI>();

        HideTooltip();
    }

    private void Update()
    {
        Vector2 localPoint;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(transform.parent.GetComponent<RectTransform>(), Input.mousePosition, uiCamera, out localPoint);
        transform.localPosition = localPoint;

        var anchoredPosition = GetComponent<RectTransform>().anchoredPosition;
        if (anchoredPosition.x + backgroundRect.rect.width > canvasRect.rect.width)
        {
            // For example, with a canvas 800 wide and a background 120 wide, x of 750 gives 870,
            // which exceeds 800, so x becomes 680.
            anchoredPosition.x = canvasRect.rect.width - backgroundRect.rect.width;
        }

        if (anchoredPosition.y + backgroundRect.rect.height > canvasRect.rect.height)
        {
            anchoredPosition.y = canvasRect.rect.height - backgroundRect.rect.height;
        }

        GetComponent<RectTransform>().anchoredPosition = anchoredPosition;
    }

    private void ShowTooltip(string tooltipString)
    {
        gameObject.SetActive(true);
        tooltipText.text = tooltipString;

        float paddingSize = 4f;

        // The width follows the text rect and the height follows the text's preferred height, each
        // with 4 units of padding added on both sides.
        Vector2 backgroundSize = new Vector2(tooltipText.GetComponent<RectTransform>().sizeDelta.x + paddingSize * 2f, tooltipText.preferredHeight + paddingSize * 2f);
        backgroundRect.sizeDelta = backgroundSize;
    }

    private void HideTooltip()
    {
        gameObject.SetActive(false);
    }


    public static void ShowTooltip_Static(string tooltipString)
    {
        instance.ShowTooltip(tooltipString);
    }

    public static void HideTooltip_Static()
    {
        instance.HideTooltip();
    }
}
