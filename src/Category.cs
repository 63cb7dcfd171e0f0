/// <summary>
/// Whether a store product is a free offer (the free tab) or is paid for.
/// </summary>
public enum Category
{
	FREE,
	PAID
}
