// Stands in for the Unity engine: ScriptableObject (data assets), filled from JSON by the Resources stand-in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>A data asset, read from its JSON file; Awake and OnEnable run on creation.</summary>
    public class ScriptableObject : Object
    {
        private static readonly Dictionary<string, Type> m_typesByName = new Dictionary<string, Type>();

        #region JSON (Resources stand-in)

        /// <summary>The class named by the JSON's "m_Script" key when it derives from a_base, else null.</summary>
        internal static Type ScriptTypeOf(string a_json, Type a_base)
        {
            string l_name;
            try
            {
                using (JsonDocument l_doc = JsonDocument.Parse(a_json))
                {
                    JsonElement l_script;
                    if (l_doc.RootElement.ValueKind != JsonValueKind.Object || !l_doc.RootElement.TryGetProperty("m_Script", out l_script)) return null;
                    l_name = l_script.GetString();
                }
            }
            catch (JsonException)
            {
                return null;
            }
            Type l_type;
            if (!m_typesByName.TryGetValue(l_name, out l_type))
            {
                // Unity links a ScriptableObject asset to its class through the script's GUID, but
                // this stub matches the "m_Script" name against the types in its own assembly. A
                // full-name match wins over a simple-name match, and among simple-name matches the
                // first type scanned is kept. The result is cached per name, including null when
                // nothing matches, so each name scans the assembly only once.
                foreach (Type l_each in typeof(ScriptableObject).Assembly.GetTypes())
                {
                    if (l_each.FullName == l_name || (l_type == null && l_each.Name == l_name)) l_type = l_each;
                }
                m_typesByName[l_name] = l_type;
            }
            return l_type != null && a_base.IsAssignableFrom(l_type) && !l_type.IsAbstract ? l_type : null;
        }

        /// <summary>An instance of the type with its public and [SerializeField] fields read from the JSON
        /// (field names as keys; lists, arrays, nested classes; enums by name; assets by Resources path).</summary>
        internal static ScriptableObject FromJson(Type a_type, string a_json)
        {
            ScriptableObject l_so = (ScriptableObject)Activator.CreateInstance(a_type, true);
            using (JsonDocument l_doc = JsonDocument.Parse(a_json))
            {
                Fill(l_so, l_doc.RootElement);
            }
            EngineLoop.CallMessage(l_so, "Awake", null, false);
            EngineLoop.CallMessage(l_so, "OnEnable", null, false);
            return l_so;
        }

        private static void Fill(object a_target, JsonElement a_json)
        {
            for (Type l_type = a_target.GetType(); l_type != null && l_type != typeof(ScriptableObject) && l_type != typeof(object); l_type = l_type.BaseType)
            {
                foreach (FieldInfo l_field in l_type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    JsonElement l_value;
                    if (!IsSerialized(l_field) || !a_json.TryGetProperty(l_field.Name, out l_value)) continue;
                    l_field.SetValue(a_target, Read(l_value, l_field.FieldType));
                }
            }
        }

        private static object Read(JsonElement a_json, Type a_type)
        {
            if (a_json.ValueKind == JsonValueKind.Null) return a_type.IsValueType ? Activator.CreateInstance(a_type) : null;
            if (a_type == typeof(string)) return a_json.ValueKind == JsonValueKind.String ? a_json.GetString() : a_json.GetRawText();
            // Unity stores enum fields in its asset files as integers, but this stub also accepts
            // a member name, matched case-insensitively, and Enum.Parse throws for a name that is
            // not defined.
            if (a_type.IsEnum) return a_json.ValueKind == JsonValueKind.String ? Enum.Parse(a_type, a_json.GetString(), true) : Enum.ToObject(a_type, a_json.GetInt64());
            if (a_type == typeof(bool)) return a_json.ValueKind == JsonValueKind.String ? bool.Parse(a_json.GetString()) : a_json.GetBoolean();
            if (a_type.IsPrimitive || a_type == typeof(decimal))
            {
                string l_text = a_json.ValueKind == JsonValueKind.String ? a_json.GetString() : a_json.GetRawText();
                return Convert.ChangeType(double.Parse(l_text, System.Globalization.CultureInfo.InvariantCulture), a_type, System.Globalization.CultureInfo.InvariantCulture);
            }
            if (typeof(Object).IsAssignableFrom(a_type)) return a_json.ValueKind == JsonValueKind.String ? Resources.Load(a_json.GetString(), a_type) : null;
            if (a_type.IsArray)
            {
                Type l_element = a_type.GetElementType();
                Array l_array = Array.CreateInstance(l_element, a_json.GetArrayLength());
                int l_i = 0;
                foreach (JsonElement l_item in a_json.EnumerateArray()) l_array.SetValue(Read(l_item, l_element), l_i++);
                return l_array;
            }
            if (a_type.IsGenericType && a_type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList l_list = (IList)Activator.CreateInstance(a_type);
                foreach (JsonElement l_item in a_json.EnumerateArray()) l_list.Add(Read(l_item, a_type.GetGenericArguments()[0]));
                return l_list;
            }
            MethodInfo l_implicit = FindImplicit(a_type, a_json);
            if (l_implicit != null) return l_implicit.Invoke(null, new object[] { Read(a_json, l_implicit.GetParameters()[0].ParameterType) });
            object l_value = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(a_type);
            if (a_type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
            {
                l_value = Activator.CreateInstance(a_type, true);
            }
            Fill(l_value, a_json);
            return l_value;
        }

        /// <summary>An implicit conversion into a_type from a JSON scalar's type (for wrapper types such as obscured values).</summary>
        private static MethodInfo FindImplicit(Type a_type, JsonElement a_json)
        {
            if (a_json.ValueKind == JsonValueKind.Object || a_json.ValueKind == JsonValueKind.Array) return null;
            foreach (MethodInfo l_method in a_type.GetMethods(BindingFlags.Static | BindingFlags.Public))
            {
                if (l_method.Name != "op_Implicit" || l_method.ReturnType != a_type) continue;
                Type l_from = l_method.GetParameters()[0].ParameterType;
                bool l_fits = a_json.ValueKind == JsonValueKind.String ? l_from == typeof(string)
                    : a_json.ValueKind == JsonValueKind.Number ? (l_from.IsPrimitive && l_from != typeof(bool))
                    : l_from == typeof(bool);
                if (l_fits) return l_method;
            }
            return null;
        }

        #endregion
    }
}
