namespace lfaixCdvClBR5df8E10
{
	/// <summary>
	/// Extension data that a part keeps to write back unchanged.
	/// </summary>
	internal class ExtensionDataSet
	{
		internal ExtensionDataSet()
		{
		}
	}
}
