/// <summary>
/// The buy and equip buttons of the zombie bio: the store panel of the zombie stats screen
/// without its bio button, since the bio is already shown.
/// </summary>
public class LabZombieBioToggleController : ZombieStatsScreenToggleController
{
    /// <summary>
    /// Wires the buttons of a_currentState to the bio's equip and buy handlers.
    /// </summary>
    public void RegisterEvent(eStoreItemState a_currentState, UIEventListener.VoidDelegate a_equipDelegate,
        UIEventListener.VoidDelegate a_hardClicked, UIEventListener.VoidDelegate a_softClicked)
    {
        RegisterEvent(a_currentState, null, a_equipDelegate, a_hardClicked, a_softClicked);
    }
}
