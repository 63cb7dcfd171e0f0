using RG.POPUP;

/// <summary>
/// The Google game services popup ("GoogleService"), which the home screen opens for a signed-in
/// player.
/// </summary>
public class GoogleServices : PopUp
{
}
