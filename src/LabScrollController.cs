using SecureData;
using UnityEngine;

/// <summary>
/// This class controls the scroll view of the pool for weapons,armor and zombies
/// it positions a chosen item at the left edge and resets the scroll
/// </summary>
public class LabScrollController : MonoBehaviour
{
    [SerializeField]
    UICenterOnChild m_centerOnChild;//center child to be animated
    [SerializeField]
    UIGrid m_grid;//grid in which the children are placed
    [SerializeField]
    SpringPanel m_springPanel;//spring panel to be animated

    int m_totalCards;//total child
    BetterList<Transform> m_itemsPool;//child pool

    UIScrollView m_scrollView;
    LabClassSelector m_classSelector;
    GameObject m_centerGO;
    float m_startX;

    #region Properties
    public int TotalCards
    {
        get { return m_totalCards; }
        set { m_totalCards = value; }
    }
    public BetterList<Transform> GridItemsTransform
    {
        set { m_itemsPool = value; }
    }
#endregion
   /// <summary>
   /// The item pool is taken from the grid's current children, so call this after the cards are in
   /// the grid.
   /// </summary>
   public void InitScrollController(BetterList<Transform> a_gridItemsTransform, UIScrollView a_scrollView, LabClassSelector a_classSelector)
   {
       m_itemsPool = m_grid.GetChildList();
       m_scrollView = a_scrollView;
       m_classSelector = a_classSelector;
   }
        public void ReLeft()
    {
        m_centerOnChild.ReLeft();
    }
    /// <summary>
    /// Set the child on the left edge after a short delay
    /// </summary>
    /// <param name="a_centerGameObject"></param>
    public void SetCenterOnChild(GameObject a_centerGameObject)
    {
        if (a_centerGameObject != null)
        {
            m_centerGO = a_centerGameObject;
            // Invoke finds the method by its name string, so renaming SetChildOnLeft stops this
            // call. m_centerGO is read when the invoke fires, so the last object passed within the
            // 0.1 s wins.
            Invoke("SetChildOnLeft", 0.1f);
        }
    }
    #region anim functions
    void SetChildOnLeft()
    {
        m_centerOnChild.LeftOn(m_centerGO.transform);
    }
    #endregion

    public void ResetScroll()
    {
        if (m_scrollView != null)
        {
            // Zeroes the view position and the panel clip offset before ResetPosition.
            m_scrollView.transform.localPosition = Vector3.zero;

            if (m_scrollView.panel != null)
            {
                m_scrollView.panel.clipOffset = Vector2.zero;
            }
            m_scrollView.ResetPosition();
        }
        m_centerOnChild.ReLeft();

        if (m_springPanel != null)
        {
            // A zero target and strength keep a running spring from pulling the view away from the
            // reset position.
            m_springPanel.target = Vector3.zero;
            m_springPanel.strength = 0;
        }
    }
}
