namespace fApXOLfW47np5v6bYnx
{
	/// <summary>
	/// The extended record of one conditional format rule.
	/// </summary>
	internal class ConditionalFormatCellRecord : Biff2.BiffRecord
	{
	}
}
