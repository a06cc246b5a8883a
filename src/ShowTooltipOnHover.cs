using UnityEngine;
using UnityEngine.EventSystems;

public class ShowTooltipOnHover : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public string tooltipText;
    private bool entered;

    // Start is called before the first frame update
    void Start()
    {
        entered = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Shown again every frame while hovered, so the tooltip stays up even if something else
        // hides it.
        if (entered)
        {
            Tooltip.ShowTooltip_Static(tooltipText);
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        entered = true;
        Tooltip.ShowTooltip_Static(tooltipText);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        entered = false;
        Tooltip.HideTooltip_Static();
    }
}
