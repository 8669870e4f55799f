namespace Aspose.Cells
{
	/// <summary>
	/// The value and the number format found when a text is parsed.
	/// </summary>
	internal class ParseResult
	{
		private CellValueType valueType = CellValueType.IsNull;
		private object value;
		private string format;
		private string currencySymbol;
		private string percentText;

		internal ParseResult()
		{
		}

		/// <summary>
		/// Clears the result before another text is parsed.
		/// </summary>
		internal void O2ONKxWjY()
		{
			valueType = CellValueType.IsNull;
			value = null;
			format = null;
			currencySymbol = null;
			percentText = null;
		}

		internal void SetValue(CellValueType type, object value)
		{
			this.valueType = type;
			this.value = value;
		}

		internal object GetValue() => value;

		internal CellValueType GetValueType() => valueType;

		/// <summary>
		/// The number format that shows the value as it was written.
		/// </summary>
		internal void SetFormat(string value) => format = value;

		internal void UtCu8LIJ4(string value) => format = value;

		internal string GetFormat() => format;

		internal string method_3() => format;

		/// <summary>
		/// The currency symbol found in the text, null when there was none.
		/// </summary>
		internal void SetCurrencySymbol(string value) => currencySymbol = value;

		internal string method_5() => currencySymbol;

		/// <summary>
		/// The percent sign as the text wrote it, null when there was none.
		/// </summary>
		internal void SetPercentText(string value) => percentText = value;

		internal string method_7() => percentText;
	}
}
