namespace dl
{
	/// <summary>
	/// Writes the record of one border set.
	/// </summary>
	internal class WiakM5RUSYsu6TCgaxJ : Kvt7D05LfOiETBonIxH.RecordBase
	{
		internal WiakM5RUSYsu6TCgaxJ()
		{
		}
	}
}
