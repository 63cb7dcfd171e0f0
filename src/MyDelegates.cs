/// <summary>
/// The game's shared callback shapes.
/// </summary>
public class MyDelegates
{
	/// <summary>
	/// A callback with no arguments.
	/// </summary>
	public delegate void DelegateVoid();

	/// <summary>
	/// A callback with one argument.
	/// </summary>
	public delegate void DelegateVoidSingleParam<T>(T a_param);

	/// <summary>
	/// A callback with two arguments.
	/// </summary>
	public delegate void DelegateVoidDualParam<T1, T2>(T1 a_param1, T2 a_param2);

	/// <summary>
	/// A callback with five arguments.
	/// </summary>
	public delegate void DelegateVoidPentaParam<T1, T2, T3, T4, T5>(T1 a_param1, T2 a_param2, T3 a_param3, T4 a_param4, T5 a_param5);
}
