namespace App.Collections
{
	/// <summary>
	/// One key and value of a key-value list.
	/// </summary>
	internal class Entry
	{
		internal AlphaChannel Key;

		internal object Value;

		internal Entry()
		{
		}
	}
}
