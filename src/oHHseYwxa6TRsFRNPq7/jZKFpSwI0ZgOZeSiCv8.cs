namespace oHHseYwxa6TRsFRNPq7
{
	/// <summary>
	/// Opens the streams of the resources that the engine ships with.
	/// </summary>
	internal static class jZKFpSwI0ZgOZeSiCv8
	{
	}
}
