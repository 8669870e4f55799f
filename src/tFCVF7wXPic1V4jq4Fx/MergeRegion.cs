namespace tFCVF7wXPic1V4jq4Fx
{
	/// <summary>
	/// A block of rows that is merged once smart markers are filled.
	/// </summary>
	internal class MergeRegion
	{
		internal MergeRegion(int count, int rowIndex)
		{
		}
	}
}
