/*
 * Holds four inspector-set positions: initial, selected and two end positions.
 */
using UnityEngine;

public class Position : MonoBehaviour {
	public Vector3 m_initialPos;
	public Vector3 m_selectPos;
	public Vector3 m_endPos1;
	public Vector3 m_endPos2;
}
