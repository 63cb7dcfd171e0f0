/// <summary>
/// How a store transaction ended.
/// </summary>
public enum TransactionResult
{
	Successful,
	Failed,
	Cancelled
}
