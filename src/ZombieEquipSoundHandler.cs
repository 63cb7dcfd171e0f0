using SecureData;
using UnityEngine;

/// <summary>
/// Plays the lab's sound for equipping a zombie, one per zombie class.
/// </summary>
public class ZombieEquipSoundHandler : MonoBehaviour
{
    [SerializeField]
    private string m_soundGroup = "lab";

    /// <summary>
    /// Indexed by (int)eZombieType: BRUTE, MAULER, STALKER, IMMOLATOR.
    /// </summary>
    [SerializeField]
    private string[] m_equipSounds = { "sfx_brute_equip", "sfx_mauler_equip", "sfx_stalker_equip", "sfx_immolator_equip" };

    /// <summary>
    /// Plays the sound of a_type's class.
    /// </summary>
    public void PlayEquipSound(eZombieType a_type)
    {
        MasterAudio.PlaySound(m_soundGroup, 1f, null, 0f, m_equipSounds[(int)a_type]);
    }
}
