namespace LkL8L1Fz1yvHBVmo75F
{
	/// <summary>
	/// The record of a sheet's tab colour.
	/// </summary>
	internal class TabColorRecord : Biff2.BiffRecord
	{
		internal TabColorRecord(int colorIndex, App.Styling.CellColor color)
		{
		}
	}
}
