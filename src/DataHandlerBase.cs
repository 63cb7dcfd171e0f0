/// <summary>
/// Base of the classes that keep one object's saved flags under fixed keys. The values go
/// through DataUtility, so every data handler shares one store.
/// </summary>
public abstract class DataHandlerBase
{
}
