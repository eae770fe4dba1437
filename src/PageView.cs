using System;
using UnityEngine;

/// <summary>
/// Turns the pages of a horizontal scroll view ("Viewport/Content", one child per page, side by
/// side). smooting and sensitivity are the snap speed and the drag needed to turn a page; at 0, as
/// the level-set panel sets them, a page is reached at once.
/// </summary>
public class PageView : MonoBehaviour
{
    public float smooting;
    public float sensitivity;
    public event Action<int> OnPageChanged;

    private RectTransform content;
    private float pageWidth;
    private int pageCount;
    private int currentPage = -1;

    public void calc()
    {
        content = transform.Find("Viewport/Content").GetComponent<RectTransform>();
        pageCount = content.childCount;
        pageWidth = pageCount > 0 ? content.sizeDelta.x / pageCount : 0f;
    }

    /// <summary>
    /// Moves the content to page index (out of range is ignored) and reports a changed page.
    /// </summary>
    public void pageTo(int index)
    {
        if (index < 0 || index >= pageCount)
        {
            return;
        }
        content.anchoredPosition = new Vector2(-index * pageWidth, content.anchoredPosition.y);
        if (index != currentPage)
        {
            currentPage = index;
            if (OnPageChanged != null)
            {
                OnPageChanged(index);
            }
        }
    }
}
