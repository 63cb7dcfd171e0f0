/*
 * Pooled instance that remembers its starting local transform, activates at a requested position
 * and returns to that state when its timer ends. Init records the rest state and subscribes
 * ResetObject to a DeactivateInTime component. Allocate places and activates the object and may
 * start the timer. ResetObject restores and deactivates it, which makes IsAvailable true again for
 * PoolManager. TRAIL objects switch their SmoothTrail emission with these transitions.
 */
using PigeonCoopToolkit.Effects.Trails;
using UnityEngine;

public class PoolObject : MonoBehaviour
{
    public bool  m_keepRotationFixed           = false;
    public bool  m_keepPositionFixed           = false;
    public bool  m_keepParentOnReset           = false;
    public bool  m_setToParentRotation           = false;

    public PoolManager.ePoolType m_myType;

    public int Key { get; set; }

    private Vector3 m_localPos = Vector3.zero;
    private Vector3 m_localScale = Vector3.zero;
    private Vector3 m_localRot = Vector3.zero;
    private Transform m_parent = null;
    private Vector3 m_offset = Vector3.zero;

    private DeactivateInTime m_timeScript = null;
    public SmoothTrail m_trailEffect = null;

    //n.b makes sure the object is inactive.
    public void Init(int _key)
    {
        Key = _key;
        // The local transform captured here is the rest state ResetObject returns to. The local
        // position also becomes the world offset used by SetConstantRotation.
        m_localPos = transform.localPosition;
        m_localRot = transform.localEulerAngles;
        m_localScale = transform.localScale;
        m_offset = transform.localPosition;

        m_timeScript = gameObject.GetComponent<DeactivateInTime>();

        if (null == m_timeScript)
        {
            m_timeScript = gameObject.AddComponent<DeactivateInTime>();
        }
        // Timer expiry calls ResetObject, so a timed allocation frees itself. OnDestroy removes
        // this subscription.
        m_timeScript.CallBack += ResetObject;
        SetActiveObject(false);
    }

    //Keep the ojects rotation fixed and position position as well as transfrom. Note m_keepRotationFixed & m_keepPositionFixed has to be true for this
    void Update()
    {
        if (m_keepRotationFixed)
        {
            SetConstantRotation();
        }
    }

    public void Allocate(Vector3 _position, GameObject _parent = null, float _activeduration = 0)
    {
        // With m_keepRotationFixed the object is not reparented. The parent is only stored so
        // SetConstantRotation can follow its position each frame. Otherwise _position becomes
        // local to the new parent. Without any parent it acts as a world position, unless an
        // earlier parent was kept on reset.
        if (null != _parent && !m_keepRotationFixed)
        {
            this.transform.parent = _parent.transform;
        }
        else if (null != _parent)
        {
            m_parent = _parent.transform;
        }

        transform.localPosition = _position;

        if(null != _parent && m_setToParentRotation)
        {
            transform.localRotation = Quaternion.identity;
        }


        SetActiveObject(true);
        // The timer starts only for a positive duration while the object is active in the
        // hierarchy. A duration of 0 leaves the object active until ResetObject or a disable call.
        if(_activeduration >0 && gameObject.activeInHierarchy)
        {
            m_timeScript.Duration = _activeduration;
            m_timeScript.EnableTimer();
        }
        
        ResetType(true);
    }

    public void ResetObject()
    {
        // m_keepParentOnReset leaves the object attached to its last parent across reuses.
        if(!m_keepParentOnReset)
        {
            this.transform.parent = null;
            m_parent = null;
        }

       transform.localPosition = m_localPos;
       transform.localEulerAngles = m_localRot;
       transform.localScale = m_localScale;
     SetActiveObject(false);
        ResetType(false);
    }

    //Reset type  MoveType.
    private void ResetType(bool _status)
    {
        switch (m_myType)
        {
            case PoolManager.ePoolType.PARTICLE:
                ToggleParticleSystem(_status);
                break;
            case PoolManager.ePoolType.TRAIL:
                ToggleTrails(_status);
                break;
        }
    }

    #region TRAIL
    private void ToggleParticleSystem(bool _toggleStatus)
    {       
    }
    //Toggle trail system if trail system is attached.
    private void ToggleTrails(bool _toggle)
    {
        if (null == m_trailEffect)
        {
            m_trailEffect = gameObject.GetComponentInChildren<SmoothTrail>();
        }

        if (null != m_trailEffect)
        {
            m_trailEffect.Emit = _toggle;
        }
    }
    #endregion

    #region Utility
    public bool IsAvailable()
    {
        // Availability means inactive in the hierarchy, so an object under an inactive parent also
        // counts as free.
        return !gameObject.activeInHierarchy;
    }

    void OnDestroy()
    {
        if (null != m_timeScript)
        {
            m_timeScript.CallBack -= ResetObject;
        }
    }

    public void SetActiveObject(bool _status)
    {
        gameObject.SetActive(_status);
        // Direct children are toggled as well, while deeper descendants follow through their
        // parents' active state.
        foreach (Transform child in gameObject.transform)
            child.gameObject.SetActive(_status);
    }

    private void SetConstantRotation()
    {
        transform.localEulerAngles = m_localRot;
        transform.eulerAngles = m_localRot;

        if(null != m_parent)
        {
            // The offset is added in world space and ignores the parent's rotation. Example: a
            // parent at (1, 0, 0) with offset (0, 2, 0) puts the object at (1, 2, 0).
            transform.position = m_parent.transform.position + m_offset;
        }
    }
    #endregion
}
