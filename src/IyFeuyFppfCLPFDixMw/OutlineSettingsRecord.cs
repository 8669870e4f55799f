namespace IyFeuyFppfCLPFDixMw
{
	/// <summary>
	/// The outline record of a sheet: the space its row and column outline buttons take and their level counts.
	/// </summary>
	internal class OutlineSettingsRecord : Biff2.BiffRecord
	{
	}
}
