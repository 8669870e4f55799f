namespace df
{
	/// <summary>
	/// The rich text runs of a chart label, in order.
	/// </summary>
	internal class RunList
	{
	}
}
