namespace uEhMFWRPi6ZT7FkKioA
{
	/// <summary>
	/// Writes the header record of a sheet part.
	/// </summary>
	internal class SheetHeaderWriter : Kvt7D05LfOiETBonIxH.RecordBase
	{
		internal SheetHeaderWriter()
		{
		}
	}
}
