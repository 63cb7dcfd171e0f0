using RG.POPUP;

/// <summary>
/// The redeem screen's one-button message popup ("Redeem_SingletxtPopup"), shown when the code
/// cannot be sent: the plug-in's one-button message in the redeem screen's look.
/// </summary>
public class RedeemScreen_OneBtnPopup : PopUpMessageOneBtn
{
}
