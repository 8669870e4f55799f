namespace LevelMapping
{
	/// <summary>
	/// One stage of a level mapper.
	/// </summary>
	internal class Stage
	{
		/// <summary>
		/// The value a text stands for in this stage: the number it holds (0 for a text that is
		/// not a number).
		/// </summary>
		internal double QCxuy0QAC(string text)
		{
			double value;
			return double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value) ? value : 0.0;
		}
	}
}
