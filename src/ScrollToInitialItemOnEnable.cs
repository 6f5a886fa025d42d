/*
 * Each time it is enabled, waits 0.1 seconds and then scrolls its list to the first item, using a
 * UIScrollList on the same object if none is set.
 */
using UnityEngine;

public class ScrollToInitialItemOnEnable : MonoBehaviour
{
    public UIScrollList mScrollList;

    private void OnEnable()
    {
        Invoke("Scroll", 0.1f);
    }

    private void Scroll()
    {
        if (mScrollList == null)
        {
            mScrollList = GetComponent<UIScrollList>();
        }
        if (mScrollList != null)
        {
            mScrollList.ScrollToItem(0, 0.1f);
        }
    }
}
