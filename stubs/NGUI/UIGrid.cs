// Stands in for NGUI (Tasharen): UIGrid, which lays its children out in rows or columns of fixed cells.
using UnityEngine;

/// <summary>Lays out its (active) children in cells of cellWidth x cellHeight, maxPerLine to a line (0: one line),
/// from the top left: x grows to the right and y downwards.</summary>
public class UIGrid : UIWidgetContainer
{
    /// <summary>Whether lines run across (Horizontal) or down (Vertical).</summary>
    public enum Arrangement
    {
        Horizontal,
        Vertical,
    }

    /// <summary>The order the children take.</summary>
    public enum Sorting
    {
        None,
        Alphabetic,
        Horizontal,
        Vertical,
    }

    /// <summary>The shape of the onReposition callback.</summary>
    public delegate void OnReposition();

    public Arrangement arrangement = Arrangement.Horizontal;
    public Sorting sorting = Sorting.None;
    public int maxPerLine = 0;
    public float cellWidth = 200f;
    public float cellHeight = 200f;

    /// <summary>Leaves inactive children out of the layout and of GetChildList.</summary>
    public bool hideInactive = true;

    /// <summary>Called after each layout.</summary>
    public OnReposition onReposition;

    protected virtual void Start()
    {
        Reposition();
        enabled = false;
    }

    protected virtual void Update()
    {
        enabled = false;
    }

    /// <summary>The children in layout order (without the inactive ones when hideInactive).</summary>
    public BetterList<Transform> GetChildList()
    {
        Transform l_trans = transform;
        BetterList<Transform> l_list = new BetterList<Transform>();
        for (int l_i = 0; l_i < l_trans.childCount; ++l_i)
        {
            Transform l_t = l_trans.GetChild(l_i);
            if (!hideInactive || NGUITools.GetActive(l_t.gameObject)) l_list.Add(l_t);
        }
        if (sorting == Sorting.Alphabetic) l_list.Sort(SortByName);
        else if (sorting == Sorting.Horizontal) l_list.Sort(SortHorizontal);
        else if (sorting == Sorting.Vertical) l_list.Sort(SortVertical);
        return l_list;
    }

    /// <summary>The child at a_index in GetChildList, or null.</summary>
    public Transform GetChild(int a_index)
    {
        BetterList<Transform> l_list = GetChildList();
        return a_index < l_list.size ? l_list[a_index] : null;
    }

    /// <summary>Lays the children out now, then calls onReposition.</summary>
    public virtual void Reposition()
    {
        BetterList<Transform> l_list = GetChildList();
        int l_x = 0;
        int l_y = 0;
        for (int l_i = 0; l_i < l_list.size; ++l_i)
        {
            Transform l_t = l_list[l_i];
            float l_depth = l_t.localPosition.z;
            l_t.localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * l_x, -cellHeight * l_y, l_depth)
                : new Vector3(cellWidth * l_y, -cellHeight * l_x, l_depth);
            if (++l_x >= maxPerLine && maxPerLine > 0)
            {
                l_x = 0;
                ++l_y;
            }
        }
        if (onReposition != null) onReposition();
    }

    /// <summary>Orders by name.</summary>
    public static int SortByName(Transform a_a, Transform a_b) { return string.Compare(a_a.name, a_b.name); }

    /// <summary>Orders left to right.</summary>
    public static int SortHorizontal(Transform a_a, Transform a_b) { return a_a.localPosition.x.CompareTo(a_b.localPosition.x); }

    /// <summary>Orders top to bottom.</summary>
    public static int SortVertical(Transform a_a, Transform a_b) { return a_b.localPosition.y.CompareTo(a_a.localPosition.y); }
}
