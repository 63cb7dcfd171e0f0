// Stands in for NGUI (Tasharen): TweenTransform, which moves its object from one transform's place, turn and scale
// to another's.
using UnityEngine;

/// <summary>Tweens position, rotation and scale from 'from' (or where the object started) to 'to'.</summary>
public class TweenTransform : UITweener
{
    public Transform from;
    public Transform to;

    /// <summary>Makes the object a child of 'to' when it arrives.</summary>
    public bool parentWhenFinished = false;

    Transform mTrans;
    Vector3 mPos;
    Quaternion mRot;
    Vector3 mScale;

    protected override void OnUpdate(float a_factor, bool a_isFinished)
    {
        if (to == null) return;
        if (mTrans == null)
        {
            mTrans = transform;
            mPos = mTrans.position;
            mRot = mTrans.rotation;
            mScale = mTrans.localScale;
        }
        Vector3 l_pos = from != null ? from.position : mPos;
        Quaternion l_rot = from != null ? from.rotation : mRot;
        Vector3 l_scale = from != null ? from.localScale : mScale;
        mTrans.position = l_pos * (1f - a_factor) + to.position * a_factor;
        mTrans.localScale = l_scale * (1f - a_factor) + to.localScale * a_factor;
        mTrans.rotation = Blend(l_rot, to.rotation, a_factor);
        if (parentWhenFinished && a_isFinished) mTrans.parent = to;
    }

    /// <summary>The turn a_t of the way from a_a to a_b (normalised blend along the shorter way).</summary>
    static Quaternion Blend(Quaternion a_a, Quaternion a_b, float a_t)
    {
        float l_sign = Quaternion.Dot(a_a, a_b) < 0f ? -1f : 1f;
        float l_x = a_a.x + (l_sign * a_b.x - a_a.x) * a_t;
        float l_y = a_a.y + (l_sign * a_b.y - a_a.y) * a_t;
        float l_z = a_a.z + (l_sign * a_b.z - a_a.z) * a_t;
        float l_w = a_a.w + (l_sign * a_b.w - a_a.w) * a_t;
        float l_len = Mathf.Sqrt(l_x * l_x + l_y * l_y + l_z * l_z + l_w * l_w);
        return new Quaternion(l_x / l_len, l_y / l_len, l_z / l_len, l_w / l_len);
    }
}
