/*
 * Caches the size and edges of the canvas tagged "Canvas", measured from its centre. Every public
 * getter first compares the cached width and height with the canvas RectTransform and reruns
 * Initialize when either differs, so callers read values that match the current rect without
 * refreshing it themselves.
 */
using UnityEngine;

public static class CanvasUtils
{
    private static float canvasWidth;
    private static float canvasHeight;
  
    private static float canvasLeft;
    private static float canvasRight;
    private static float canvasTop;
    private static float canvasBottom;
    public static float CanvasLeft {
        get {
            CheckCanvasSizeChanged();
            return canvasLeft;
        }
    }
    public static float CanvasRight {
        get {
            CheckCanvasSizeChanged();
            return canvasRight;
        }
    }
    public static float CanvasTop {
        get {
            CheckCanvasSizeChanged();
            return canvasTop;
        }
    }
    public static float CanvasBottom {
        get {
            CheckCanvasSizeChanged();
            return canvasBottom;
        }
    }
    public static float CanvasWidth {
        get {
            CheckCanvasSizeChanged();
            return canvasWidth;
        }
    }
    public static float CanvasHeight {
        get {
            CheckCanvasSizeChanged();
            return canvasHeight;
        }
    }
    


    /// <summary>
    /// The static initializer sets this, so an object tagged "Canvas" must exist when the class is
    /// first used.
    /// </summary>
    private static Canvas canvas = GameObject.FindGameObjectWithTag("Canvas").GetComponent<Canvas>();


    public static void Initialize()
    {
        canvasWidth = canvas.GetComponent<RectTransform>().rect.width;
        canvasHeight = canvas.GetComponent<RectTransform>().rect.height;

        // The edges are symmetric about the origin: a rect 800 wide and 600 high gives left -400,
        // right 400, top 300 and bottom -300.
        canvasLeft = -canvasWidth / 2;
        canvasRight = canvasWidth / 2;
        canvasTop = canvasHeight / 2;
        canvasBottom = -canvasHeight / 2;
    }

    private static void CheckCanvasSizeChanged()
    {
        // This is an exact float comparison, so any change to either dimension recomputes all six
        // cached values.
        if (canvasWidth != canvas.GetComponent<RectTransform>().rect.width || 
            canvasHeight != canvas.GetComponent<RectTransform>().rect.height)
        {
            Initialize();
        }
    }
}
