// Stands in for the Unity engine: the script attributes (editor and serialization hints).
using System;

namespace UnityEngine
{
    /// <summary>Serializes a private field (Instantiate copies it; Resources fills it from JSON).</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    /// <summary>Hides a field in the inspector.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    /// <summary>Base of the inspector drawing attributes.</summary>
    [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public abstract class PropertyAttribute : Attribute
    {
    }

    /// <summary>Limits a number field to a range in the inspector.</summary>
    public sealed class RangeAttribute : PropertyAttribute
    {
        public readonly float min;
        public readonly float max;

        public RangeAttribute(float a_min, float a_max)
        {
            min = a_min;
            max = a_max;
        }
    }

    /// <summary>AddComponent first adds the components named here when missing.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public Type m_Type1;

        public RequireComponent(Type a_requiredComponent)
        {
            m_Type0 = a_requiredComponent;
        }

        public RequireComponent(Type a_requiredComponent, Type a_requiredComponent2)
        {
            m_Type0 = a_requiredComponent;
            m_Type1 = a_requiredComponent2;
        }
    }

    /// <summary>Places a script in the editor's component menu.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string a_menuName)
        {
            componentMenu = a_menuName;
        }

        public string componentMenu { get; private set; }
    }

    /// <summary>Runs a script in the editor too.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }
}
