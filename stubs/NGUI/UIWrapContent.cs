// Stands in for NGUI (Tasharen): UIWrapContent, which keeps a row (or column) of children in a loop under a scroll
// view: a child that scrolls more than half the row away from the view's middle moves to the other end.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Lays its children itemSize apart along the scroll view's direction and wraps them round as it scrolls.</summary>
public class UIWrapContent : MonoBehaviour
{
    /// <summary>The distance between children.</summary>
    public int itemSize = 100;

    Transform mTrans;
    UIPanel mPanel;
    UIScrollView mScroll;
    bool mHorizontal = false;
    List<Transform> mChildren = new List<Transform>();

    protected virtual void Start()
    {
        if (!CacheScrollView()) return;
        Collect();
        mChildren.Sort(mHorizontal ? (System.Comparison<Transform>)UIGrid.SortHorizontal : UIGrid.SortVertical);
        ResetChildPositions();
        WrapContent();
    }

    void LateUpdate()
    {
        WrapContent();
    }

    /// <summary>Orders the children by name and lays them out again from the start.</summary>
    public void SortAlphabetically()
    {
        if (!CacheScrollView()) return;
        Collect();
        mChildren.Sort(UIGrid.SortByName);
        ResetChildPositions();
    }

    bool CacheScrollView()
    {
        mTrans = transform;
        mPanel = null;
        for (Transform l_t = mTrans; l_t != null && mPanel == null; l_t = l_t.parent) mPanel = l_t.GetComponent<UIPanel>();
        mScroll = mPanel != null ? mPanel.GetComponent<UIScrollView>() : null;
        if (mScroll == null) return false;
        if (mScroll.movement == UIScrollView.Movement.Horizontal) mHorizontal = true;
        else if (mScroll.movement == UIScrollView.Movement.Vertical) mHorizontal = false;
        else return false;
        return true;
    }

    void Collect()
    {
        mChildren.Clear();
        for (int l_i = 0; l_i < mTrans.childCount; ++l_i) mChildren.Add(mTrans.GetChild(l_i));
    }

    void ResetChildPositions()
    {
        for (int l_i = 0; l_i < mChildren.Count; ++l_i)
        {
            mChildren[l_i].localPosition = mHorizontal ? new Vector3(l_i * itemSize, 0f, 0f) : new Vector3(0f, -l_i * itemSize, 0f);
        }
    }

    /// <summary>Moves each child that is more than half the row from the view's middle to the other end.</summary>
    public void WrapContent()
    {
        if (mScroll == null || mChildren.Count == 0) return;
        float l_extents = itemSize * mChildren.Count * 0.5f;
        Vector3[] l_corners = mPanel.worldCorners;
        Vector3 l_center = mTrans.InverseTransformPoint((l_corners[0] + l_corners[2]) * 0.5f);
        for (int l_i = 0; l_i < mChildren.Count; ++l_i)
        {
            Transform l_t = mChildren[l_i];
            if (l_t == null) continue;
            Vector3 l_pos = l_t.localPosition;
            float l_distance = mHorizontal ? l_pos.x - l_center.x : l_pos.y - l_center.y;
            float l_shift = l_distance < -l_extents ? 2f * l_extents : (l_distance > l_extents ? -2f * l_extents : 0f);
            if (l_shift == 0f) continue;
            if (mHorizontal) l_pos.x += l_shift;
            else l_pos.y += l_shift;
            l_t.localPosition = l_pos;
        }
    }
}
