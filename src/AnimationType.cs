using UnityEngine;

/// <summary>
/// Sits on each item of a grid that PlayAnimation tweens in. Its tween moves the item from an
/// offset to its place in the grid; items further down the grid start further out, so they arrive
/// one after another.
/// </summary>
public class AnimationType : MonoBehaviour
{
	/// <summary>
	/// The tween that brings the item in (a TweenPosition).
	/// </summary>
	public UITweener m_Tweener;

	/// <summary>
	/// Start offset of the first item; item i starts (i + 1) times this far from its place.
	/// </summary>
	[SerializeField]
	private Vector3 m_offset = new Vector3(400f, 0f, 0f);

	private Vector3 m_place;

	private bool m_isPlaceSet;

	/// <summary>
	/// Sets the tween to run from the item's offset start to its place. Without animation the item
	/// is put straight in its place.
	/// </summary>
	public void SetTweenPosition(int a_index, bool a_isAnimated)
	{
		if (!m_isPlaceSet)
		{
			m_place = transform.localPosition;
			m_isPlaceSet = true;
		}

		TweenPosition l_tween = m_Tweener as TweenPosition;
		if (l_tween != null)
		{
			l_tween.from = m_place + m_offset * (a_index + 1);
			l_tween.to = m_place;
		}

		if (!a_isAnimated)
		{
			m_Tweener.enabled = false;
			transform.localPosition = m_place;
		}
	}
}
