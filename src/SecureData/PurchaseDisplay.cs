namespace SecureData
{
	/// <summary>
	/// The older name of the lab's purchase display values, which LabOptionsController compares
	/// with MenuConfig.m_purchaseDisplay.
	/// </summary>
	public static class PurchaseDisplay
	{
		/// <summary>
		/// Purchases off: only owned content is listed, so the pack tab and the sale tags are hidden.
		/// </summary>
		public const eStorePurchaseStatus DISABLE = eStorePurchaseStatus.RAWCONTENT;
	}
}
