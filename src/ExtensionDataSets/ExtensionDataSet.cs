using System.Collections;
using ExtensionDataKeys;

namespace ExtensionDataSets
{
	/// <summary>
	/// Extension data that a part keeps to write back unchanged.
	/// </summary>
	internal class ExtensionDataSet
	{
		// The values kept, by their key.
		private Hashtable items = new Hashtable();

		// The XML of the extension of a shape, kept as read.
		private string xml;

		internal ExtensionDataSet()
		{
		}

		internal Hashtable Items => items;

		internal string Xml
		{
			get { return xml; }
			set { xml = value; }
		}

		/// <summary>
		/// Keeps a value under its key, in place of one kept before.
		/// </summary>
		internal void Set(ExtensionKey key, object value)
		{
			items[key] = value;
		}

		internal void SetOption(ExtensionKey key, object value) => Set(key, value);

		internal void tIpNrcHcq(ExtensionKey key, object value) => Set(key, value);

		/// <summary>
		/// The value kept under the key, or null.
		/// </summary>
		internal object GetValue(ExtensionKey key)
		{
			return items[key];
		}

		internal object GetOption(ExtensionKey key) => GetValue(key);

		internal object dnc(ExtensionKey key) => GetValue(key);
	}
}
