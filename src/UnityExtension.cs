using System;

/// <summary>
/// The game's inspector extensions.
/// </summary>
public class UnityExtension
{
	/// <summary>
	/// Marks a field that holds an optional module of the named type; with a_isRequired the inspector
	/// asks for it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class ModularAttribute : Attribute
	{
		public ModularAttribute(string a_typeName, bool a_isRequired)
		{
		}
	}
}
