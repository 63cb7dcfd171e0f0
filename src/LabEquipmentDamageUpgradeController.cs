using UnityEngine;

/// <summary>
/// The damage upgrade panel of a weapon's stats screen, as the weapon tutorial's last phase holds it.
/// </summary>
public class LabEquipmentDamageUpgradeController : MonoBehaviour
{
}
