using System.Collections;

namespace Aspose.Cells.Pivot
{
	/// <summary>
	/// The conditional formats of a pivot table.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class PivotFormatConditionCollection : CollectionBase
	{
		private PivotTable table;

		internal PivotFormatConditionCollection(PivotTable table)
		{
			this.table = table;
		}

		public PivotFormatCondition this[int index]
		{
			get { return (PivotFormatCondition)InnerList[index]; }
		}

		/// <summary>
		/// Adds a new conditional format and returns its index.
		/// </summary>
		internal int Add()
		{
			return InnerList.Add(new PivotFormatCondition());
		}

		/// <summary>
		/// Whether one of the table's formats has a rule (the sheet's rule of the same priority)
		/// that only the extension section can hold: a data bar or an icon set.
		/// </summary>
		internal bool HasExtensionConditions()
		{
			foreach (FormatConditionCollection formats in RuleCollections())
			{
				for (int i = 0; i < formats.Count; i++)
				{
					FormatConditionType type = formats[i].Type;
					if (IsTableRule(formats[i]) && (type == FormatConditionType.DataBar || type == FormatConditionType.IconSet))
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Whether a conditional format of the sheet that holds one of the table's rules has
		/// extended formats.
		/// </summary>
		internal bool HasExtensionFormats()
		{
			foreach (FormatConditionCollection formats in RuleCollections())
			{
				if (formats.HasExtendedFormats(true))
				{
					return true;
				}
			}
			return false;
		}

		// The conditional formats of the table's sheet that hold a rule of one of the table's formats.
		private ArrayList RuleCollections()
		{
			ArrayList result = new ArrayList();
			ConditionalFormattingCollection sheetFormats = this.table.ParentCollection.ParentSheet.ConditionalFormattings;
			for (int i = 0; i < sheetFormats.Count; i++)
			{
				FormatConditionCollection formats = sheetFormats[i];
				for (int j = 0; j < formats.Count; j++)
				{
					if (IsTableRule(formats[j]))
					{
						result.Add(formats);
						break;
					}
				}
			}
			return result;
		}

		private bool IsTableRule(FormatCondition rule)
		{
			for (int i = 0; i < Count; i++)
			{
				if (this[i].RuleId == rule.Priority)
				{
					return true;
				}
			}
			return false;
		}
	}
}
