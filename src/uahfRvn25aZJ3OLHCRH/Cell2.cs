namespace uahfRvn25aZJ3OLHCRH
{
	/// <summary>
	/// A string value of a cell or name, with its rich-text runs.
	/// </summary>
	internal class Cell2
	{
		internal Cell2()
		{
		}

		internal Cell2(string text, int index)
		{
		}
	}
}
