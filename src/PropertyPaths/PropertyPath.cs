using System.Collections;
using System.Reflection;

namespace PropertyPaths
{
	/// <summary>
	/// Reads a value through a dotted member path.
	/// </summary>
	internal static class PropertyPath
	{
		private const BindingFlags MemberFlags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase;

		/// <summary>
		/// Follows the members of path from value, one after another (a public property or field,
		/// or a key of a dictionary); null as soon as one is missing.
		/// </summary>
		internal static object GetValue(string[] path, object value)
		{
			for (int i = 0; i < path.Length && value != null; i++)
			{
				value = GetMember(value, path[i]);
			}
			return value;
		}

		/// <summary>
		/// The value of one member of an object; null when it has none of that name.
		/// </summary>
		internal static object GetMember(object value, string name)
		{
			IDictionary dictionary = value as IDictionary;
			if (dictionary != null)
			{
				return dictionary.Contains(name) ? dictionary[name] : null;
			}
			PropertyInfo property = value.GetType().GetProperty(name, MemberFlags);
			if (property != null && property.CanRead && property.GetIndexParameters().Length == 0)
			{
				return property.GetValue(value, null);
			}
			FieldInfo field = value.GetType().GetField(name, MemberFlags);
			return field != null ? field.GetValue(value) : null;
		}
	}
}
