namespace SheetHeaderWriting
{
	/// <summary>
	/// Writes the header record of a sheet part.
	/// </summary>
	internal class SheetHeaderWriter : BinaryPartRecords.RecordBase
	{
		internal SheetHeaderWriter()
		{
			RecordType = 159;
		}

		/// <summary>
		/// The two counts of the header (the binary loader reads the first as the number of
		/// strings that follow).
		/// </summary>
		internal void QSnNf1Eyw(int first, int second)
		{
			byte[] data = new byte[8];
			System.Array.Copy(System.BitConverter.GetBytes(first), 0, data, 0, 4);
			System.Array.Copy(System.BitConverter.GetBytes(second), 0, data, 4, 4);
			Data = data;
		}
	}
}
