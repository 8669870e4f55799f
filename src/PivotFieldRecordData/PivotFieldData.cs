using Aspose.Cells.Pivot;

namespace PivotFieldRecordData
{
	/// <summary>
	/// The data that a pivot field's binary record is written from: the field, its name and item counts.
	/// </summary>
	internal class PivotFieldData
	{
		private PivotField field;

		/// <summary>
		/// The field's subtotals, one PivotFieldSubtotalType bit each.
		/// </summary>
		internal ushort Subtotals;

		/// <summary>
		/// The field's name; null when it has none.
		/// </summary>
		internal string Name;

		internal PivotFieldData(PivotField field)
		{
			this.field = field;
		}

		internal PivotField Field
		{
			get { return this.field; }
		}

		internal ushort Flags
		{
			get { return this.Subtotals; }
		}

		/// <summary>
		/// The number of subtotals that the field shows.
		/// </summary>
		internal short CountSubtotals()
		{
			short count = 0;
			for (int bits = this.Subtotals; bits != 0; bits >>= 1)
			{
				if ((bits & 1) != 0)
					count++;
			}
			return count;
		}
	}
}
