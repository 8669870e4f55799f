/*
 * Pairs a name with a long value that is read only through GetValue.
 */
namespace NamedValues
{
	internal class NamedParameter
	{
		internal string Name;
		private long value;
		internal bool IsCopy;
		public long GetValue()
		{
			return this.value;
		}
		internal NamedParameter(string name, long value)
		{
			this.Name = name;
			this.value = value;
		}
		/// <summary>
		/// Copies the name and value, and marks the result with IsCopy.
		/// </summary>
		internal NamedParameter(NamedParameter source)
		{
			this.Name = source.Name;
			this.value = source.GetValue();
			this.IsCopy = true;
		}
	}
}
