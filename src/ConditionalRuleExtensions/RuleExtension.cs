namespace ConditionalRuleExtensions
{
	/// <summary>
	/// The extension part of a conditional format rule: its formulas and style.
	/// </summary>
	internal class RuleExtension
	{
		private readonly byte[] data;

		/// <param name="data">The bytes of the extension as the rule record holds them.</param>
		internal RuleExtension(byte[] data)
		{
			this.data = data ?? new byte[0];
		}

		/// <summary>
		/// The differential format of a style: the modified parts of the style in the layout that
		/// StyleRecords.StyleRecord builds (change flags, options, then the number, font,
		/// alignment, border, fill and protection blocks that are set).
		/// </summary>
		internal RuleExtension(Aspose.Cells.Style style)
			: this(new StyleRecords.StyleRecord(style).Data)
		{
		}

		internal byte[] GetData()
		{
			return data;
		}

		internal int GetLength()
		{
			return data.Length;
		}
	}
}
