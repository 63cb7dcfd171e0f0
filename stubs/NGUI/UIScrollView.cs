// Stands in for NGUI (Tasharen): UIScrollView. There is no dragging; momentum set by the game moves the view each
// frame and dies down, and when it has stopped the view's UICenterOnChild settles on a child (as on a drag's end).
using UnityEngine;

/// <summary>Moves its panel's content (its own position, with the panel's clipOffset the other way).</summary>
[RequireComponent(typeof(UIPanel))]
public class UIScrollView : MonoBehaviour
{
    /// <summary>The ways the view may move.</summary>
    public enum Movement
    {
        Horizontal,
        Vertical,
        Unrestricted,
    }

    public Movement movement = Movement.Horizontal;

    /// <summary>How fast momentum dies down.</summary>
    public float dampenStrength = 9f;

    /// <summary>Set by the UICenterOnChild under the view.</summary>
    public UICenterOnChild centerOnChild;

    UIPanel mPanel;
    Vector3 mMomentum = Vector3.zero;
    bool mShouldMove = false;
    Vector3 mStartPosition;
    Vector2 mStartClipOffset;

    /// <summary>The panel the view moves.</summary>
    public UIPanel panel
    {
        get { return mPanel; }
    }

    /// <summary>The speed the view moves at, dying down each frame.</summary>
    public Vector3 currentMomentum
    {
        get { return mMomentum; }
        set
        {
            mMomentum = value;
            mShouldMove = true;
        }
    }

    /// <summary>Whether it moves sideways.</summary>
    public bool canMoveHorizontally
    {
        get { return movement == Movement.Horizontal || movement == Movement.Unrestricted; }
    }

    /// <summary>Whether it moves up and down.</summary>
    public bool canMoveVertically
    {
        get { return movement == Movement.Vertical || movement == Movement.Unrestricted; }
    }

    void Awake()
    {
        mPanel = GetComponent<UIPanel>();
        if (mPanel == null) mPanel = gameObject.AddComponent<UIPanel>();
        mStartPosition = transform.localPosition;
        mStartClipOffset = mPanel.clipOffset;
    }

    /// <summary>Stops the view and puts its content back where it started.</summary>
    public void ResetPosition()
    {
        mMomentum = Vector3.zero;
        transform.localPosition = mStartPosition;
        mPanel.clipOffset = mStartClipOffset;
    }

    /// <summary>Moves the content by a_relative (local units).</summary>
    public void MoveRelative(Vector3 a_relative)
    {
        transform.localPosition += a_relative;
        Vector2 l_offset = mPanel.clipOffset;
        l_offset.x -= a_relative.x;
        l_offset.y -= a_relative.y;
        mPanel.clipOffset = l_offset;
    }

    void LateUpdate()
    {
        if (mMomentum.magnitude > 0.0001f)
        {
            Vector3 l_offset = NGUIMath.SpringDampen(ref mMomentum, dampenStrength, Time.unscaledDeltaTime);
            if (!canMoveHorizontally) l_offset.x = 0f;
            if (!canMoveVertically) l_offset.y = 0f;
            l_offset.z = 0f;
            MoveRelative(l_offset);
        }
        else if (mShouldMove)
        {
            mMomentum = Vector3.zero;
            SpringPanel l_spring = GetComponent<SpringPanel>();
            if (l_spring != null && l_spring.enabled) return;
            mShouldMove = false;
            if (centerOnChild != null && centerOnChild.enabled) centerOnChild.Recenter();
        }
    }
}
