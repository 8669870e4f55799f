using Aspose.Cells;

namespace ConditionalFormatEntries
{
	/// <summary>
	/// One rule of a conditional format as the binary workbook record writes it: the rule, the
	/// index of its group, its index among the group's older-style rules, its differential format
	/// and the formula that stands for a rule kind the older records do not know.
	/// </summary>
	internal class ConditionalFormatEntry
	{
		private int collectionIndex;
		private FormatCondition condition;
		private int ruleIndex;

		/// <summary>
		/// The differential format of the rule, in the layout the records take.
		/// </summary>
		internal ConditionalRuleExtensions.RuleExtension Extension;

		/// <summary>
		/// The settings of the rule's format that the differential format cannot hold (colours
		/// outside the palette, gradients, large indents), or null when there are none.
		/// </summary>
		internal CellStyleRecords.StyleRecordList Styles;

		/// <summary>
		/// The formula of a text, blank, error or date rule, written as a formula rule.
		/// </summary>
		internal byte[] FormulaOverride;

		internal ConditionalFormatEntry(int collectionIndex, Aspose.Cells.FormatCondition condition, int ruleIndex)
		{
			this.collectionIndex = collectionIndex;
			this.condition = condition;
			this.ruleIndex = ruleIndex;
			Style style = condition.Style;
			if (style != null)
			{
				this.Extension = new ConditionalRuleExtensions.RuleExtension(style);
				CellStyleRecords.StyleRecordList list = new CellStyleRecords.StyleRecordList();
				list.FillFromStyle(style);
				if (list.Count > 0)
				{
					this.Styles = list;
				}
			}
			switch (condition.Type)
			{
				case FormatConditionType.ContainsText:
				case FormatConditionType.NotContainsText:
				case FormatConditionType.BeginsWith:
				case FormatConditionType.EndsWith:
				case FormatConditionType.ContainsBlanks:
				case FormatConditionType.NotContainsBlanks:
				case FormatConditionType.ContainsErrors:
				case FormatConditionType.NotContainsErrors:
				case FormatConditionType.TimePeriod:
					condition.PrepareFormulas();
					this.FormulaOverride = condition.GetFormula1Data();
					break;
			}
		}

		internal FormatCondition Condition
		{
			get { return this.condition; }
		}

		/// <summary>
		/// The index of the rule's group.
		/// </summary>
		internal int AiHoroWuP
		{
			get { return this.collectionIndex; }
		}

		/// <summary>
		/// Whether the rule can be written as an older-style rule: a cell value or formula rule,
		/// or a rule that has a formula standing for it.
		/// </summary>
		internal bool method_0()
		{
			return this.condition.Type == FormatConditionType.CellValue
				|| this.condition.Type == FormatConditionType.Expression
				|| this.FormulaOverride != null;
		}

		/// <summary>
		/// Whether an older-style rule needs the extension record as well: for its rule kind, for
		/// not stopping when true, or for format settings the older record cannot hold.
		/// </summary>
		internal bool method_1()
		{
			return this.FormulaOverride != null || !this.condition.StopIfTrue || this.Styles != null;
		}

		/// <summary>
		/// The index of the rule among its group's older-style rules.
		/// </summary>
		internal int GetRuleIndex()
		{
			return this.ruleIndex;
		}

		/// <summary>
		/// The size of the format block: its 4-byte size, the differential format and the extra
		/// settings (6 header bytes, their count and the entries), or two empty bytes when there
		/// is neither.
		/// </summary>
		internal int GetStyleLength()
		{
			int length = 0;
			if (this.Extension != null)
			{
				length += this.Extension.GetLength();
			}
			if (this.Styles != null)
			{
				length += 8 + FillRecords.FillRecordWriter.ComputeFillSize(this.Styles);
			}
			return 4 + (length > 0 ? length : 2);
		}
	}
}
