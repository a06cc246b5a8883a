/*
 * Runs a multi-page instruction panel. Start hides every page and shows the first, and the page
 * methods move one step while keeping a single page active. Update hides the left arrow on the
 * first page and the right arrow on the last, and Close destroys the panel.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Blocked all events behind.
/// </summary>
public class Instruction : MonoBehaviour
{
    [SerializeField]
    private List<GameObject> pages;
    [SerializeField]
    private GameObject leftPointer, rightPointer;
    private int pageIndex;

    // Start is called before the first frame update
    void Start()
    {
        foreach(GameObject page in pages)
        {
            page.SetActive(false);
        }

        pageIndex = 0;
        // An empty pages list throws here.
        pages[pageIndex].SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        #region Left Right btn active
        if (pageIndex == 0)
        {
            leftPointer.SetActive(false);
        }
        else
        {
            leftPointer.SetActive(true);
        }

        // With a single page, both arrows are hidden, since index 0 is both first and last.
        if (pageIndex == pages.Count - 1)
        {
            rightPointer.SetActive(false);
        }
        else
        {
            rightPointer.SetActive(true);
        }
        #endregion
    }

    #region Other functions
    public void GoToNextPage()
    {
        // Keeps the index within 0 to Count-1; with three pages at index 2 the call does nothing.
        if(pageIndex < pages.Count - 1)
        {
            pages[pageIndex].SetActive(false);
            pageIndex++;
            pages[pageIndex].SetActive(true);
        }
    }

    public void GoToPreviousPage()
    {
        if (pageIndex > 0)
        {
            pages[pageIndex].SetActive(false);
            pageIndex--;
            pages[pageIndex].SetActive(true);
        }
    }

    public void Close()
    {
        Destroy(gameObject);
    }
    #endregion
}
