using UnityEngine;

/// <summary>
/// The pre-fight screen's animation of the energy and gear durability a fight uses. The screen
/// holds it; its look lives in the scene.
/// </summary>
public class BattleUseConsumtionAnimController : MonoBehaviour
{
}
