namespace daSEyNFkCUNTPwA8rYN
{
	/// <summary>
	/// The print scaling record of a sheet's page setup.
	/// </summary>
	internal class PrintScaleRecord : Biff2.BiffRecord
	{
	}
}
