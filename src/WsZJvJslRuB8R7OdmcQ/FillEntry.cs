namespace WsZJvJslRuB8R7OdmcQ
{
	/// <summary>
	/// One extension entry of a style: its property and its value.
	/// </summary>
	internal class FillEntry
	{
		internal FillEntry()
		{
		}
	}
}
