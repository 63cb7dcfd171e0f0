using UnityEngine;

/// <summary>
/// Plays the lab's sound for equipping a weapon or an armor.
/// </summary>
public class EquipmentEquipSoundHandler : MonoBehaviour
{
    [SerializeField]
    private string m_soundGroup = "lab";
    [SerializeField]
    private string m_weaponEquipSound = "sfx_weapon_equip";
    [SerializeField]
    private string m_armorEquipSound = "sfx_armor_equip";

    /// <summary>
    /// The weapon sound on the Weapons tab, the armor sound on any other.
    /// </summary>
    public void PlayEquipSound(eStoreTab a_tab)
    {
        MasterAudio.PlaySound(m_soundGroup, 1f, null, 0f, a_tab == eStoreTab.Weapons ? m_weaponEquipSound : m_armorEquipSound);
    }
}
