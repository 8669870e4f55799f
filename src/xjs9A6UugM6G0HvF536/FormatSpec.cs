namespace xjs9A6UugM6G0HvF536
{
	/// <summary>
	/// The format of a subtotal label.
	/// </summary>
	internal class FormatSpec
	{
		internal FormatSpec()
		{
		}
	}
}
