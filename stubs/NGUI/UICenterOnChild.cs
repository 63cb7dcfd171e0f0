// Stands in for NGUI (Tasharen): UICenterOnChild, which springs its scroll view so that one of its children sits in
// the middle of the view, plus the game's own edits to it: ReLeft and LeftOn, which bring a child's left side to the
// view's left edge instead.
using UnityEngine;

/// <summary>Springs the scroll view above it so a chosen child is centred (or, with ReLeft/LeftOn, at the left edge).</summary>
public class UICenterOnChild : MonoBehaviour
{
    /// <summary>The shape of the onCenter callback: the child chosen (or null).</summary>
    public delegate void OnCenterCallback(GameObject centeredObject);

    /// <summary>The strength of the spring that moves the view.</summary>
    public float springStrength = 8f;

    /// <summary>Given to the spring: called when the view has arrived.</summary>
    public SpringPanel.OnFinished onFinished;

    /// <summary>Called with the child chosen, as soon as it is chosen.</summary>
    public OnCenterCallback onCenter;

    UIScrollView mScrollView;
    GameObject mCenteredObject;

    void Start()
    {
        Recenter();
    }

    void OnEnable()
    {
        if (mScrollView != null)
        {
            mScrollView.centerOnChild = this;
            Recenter();
        }
    }

    bool FindScrollView()
    {
        if (mScrollView == null)
        {
            for (Transform l_t = transform; l_t != null && mScrollView == null; l_t = l_t.parent) mScrollView = l_t.GetComponent<UIScrollView>();
            if (mScrollView == null)
            {
                Debug.LogWarning(GetType() + " requires " + typeof(UIScrollView) + " on a parent object in order to work");
                enabled = false;
                return false;
            }
            mScrollView.centerOnChild = this;
        }
        return mScrollView.panel != null;
    }

    /// <summary>Centres the active child nearest the middle of the view.</summary>
    public void Recenter()
    {
        if (!FindScrollView() || transform.childCount == 0) return;
        Vector3 l_center = ViewPoint(false);
        SpringTo(Closest(l_center, false), l_center, false);
    }

    /// <summary>Centres a_target.</summary>
    public void CenterOn(Transform a_target)
    {
        if (FindScrollView()) SpringTo(a_target, ViewPoint(false), false);
    }

    /// <summary>Brings the active child whose left side is nearest the view's left edge to that edge.</summary>
    public void ReLeft()
    {
        if (!FindScrollView() || transform.childCount == 0) return;
        Vector3 l_left = ViewPoint(true);
        SpringTo(Closest(l_left, true), l_left, true);
    }

    /// <summary>Brings a_target's left side to the view's left edge.</summary>
    public void LeftOn(Transform a_target)
    {
        if (FindScrollView()) SpringTo(a_target, ViewPoint(true), true);
    }

    /// <summary>The middle of the view, or the middle of its left edge (world space).</summary>
    Vector3 ViewPoint(bool a_leftEdge)
    {
        Vector3[] l_corners = mScrollView.panel.worldCorners;
        return a_leftEdge ? (l_corners[0] + l_corners[1]) * 0.5f : (l_corners[0] + l_corners[2]) * 0.5f;
    }

    /// <summary>The point of a child brought to the view point: its position, or its left side (world space).</summary>
    static Vector3 ChildPoint(Transform a_child, bool a_leftEdge)
    {
        Vector3 l_pos = a_child.position;
        UIWidget l_widget = a_leftEdge ? a_child.GetComponent<UIWidget>() : null;
        if (l_widget != null) l_pos.x -= l_widget.width * 0.5f * a_child.lossyScale.x;
        return l_pos;
    }

    Transform Closest(Vector3 a_point, bool a_leftEdge)
    {
        float l_min = float.MaxValue;
        Transform l_closest = null;
        Transform l_trans = transform;
        for (int l_i = 0; l_i < l_trans.childCount; ++l_i)
        {
            Transform l_t = l_trans.GetChild(l_i);
            if (!l_t.gameObject.activeInHierarchy) continue;
            float l_dist = (ChildPoint(l_t, a_leftEdge) - a_point).sqrMagnitude;
            if (l_dist < l_min)
            {
                l_min = l_dist;
                l_closest = l_t;
            }
        }
        return l_closest;
    }

    void SpringTo(Transform a_target, Vector3 a_viewPoint, bool a_leftEdge)
    {
        if (a_target != null)
        {
            mCenteredObject = a_target.gameObject;
            Transform l_panelTrans = mScrollView.panel.transform;
            Vector3 l_offset = l_panelTrans.InverseTransformPoint(ChildPoint(a_target, a_leftEdge)) - l_panelTrans.InverseTransformPoint(a_viewPoint);
            if (!mScrollView.canMoveHorizontally) l_offset.x = 0f;
            if (!mScrollView.canMoveVertically) l_offset.y = 0f;
            l_offset.z = 0f;
            SpringPanel.Begin(mScrollView.panel.gameObject, l_panelTrans.localPosition - l_offset, springStrength).onFinished = onFinished;
        }
        else mCenteredObject = null;

        if (onCenter != null) onCenter(mCenteredObject);
    }
}
