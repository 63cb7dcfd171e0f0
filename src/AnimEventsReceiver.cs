using UnityEngine;

/// <summary>
/// Receives the animation events of a fighter's character for its character controller.
/// </summary>
public class AnimEventsReceiver : MonoBehaviour
{
	public CharacterController MyCharController { get; set; }
}
