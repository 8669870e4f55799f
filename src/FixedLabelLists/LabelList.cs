namespace FixedLabelLists
{
	/// <summary>
	/// A fixed list of labels.
	/// </summary>
	internal class LabelList
	{
		internal readonly string[] Labels;

		internal LabelList(string[] labels)
		{
			Labels = labels;
		}
	}
}
