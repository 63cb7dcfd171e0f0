using SecureData;

/// <summary>
/// Sunshine won in the gacha: QuantitativeValue is added to the player's and saved.
/// </summary>
public class GachaItemSunShine : GachaItemBase
{
	public override void UseThisGachaItem()
	{
		SunShineSystem l_sunShine = GameManager.Instance.PlayerProfile.SunShine;
		l_sunShine.Collected += QuantitativeValue;
		l_sunShine.SaveStats();
	}
}
