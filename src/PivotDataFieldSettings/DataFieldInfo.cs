using Aspose.Cells;
using Aspose.Cells.Pivot;

namespace PivotDataFieldSettings
{
	/// <summary>
	/// The summary settings of a data field: its function, display format and base field and item.
	/// </summary>
	internal class DataFieldInfo
	{
		/// <summary>
		/// The data field that these settings belong to.
		/// </summary>
		internal PivotField bhh;

		/// <summary>
		/// The summary function.
		/// </summary>
		internal ConsolidationFunction UH3OGF7Nn = ConsolidationFunction.Sum;

		/// <summary>
		/// How the values are shown.
		/// </summary>
		internal PivotFieldDataDisplayFormat jlBlUujTK = PivotFieldDataDisplayFormat.Normal;

		/// <summary>
		/// The base field and base item that the display format compares against.
		/// </summary>
		internal int chihnSfSD;
		internal int OqXptaWdg;

		/// <summary>
		/// The number format index of the values, and its format string.
		/// </summary>
		internal short Yd9krBOKn;
		internal string UGJM5589e;

		/// <summary>
		/// The caption of the data field; null when it has none.
		/// </summary>
		internal string wQEwmYBBp;

		internal string bhj()
		{
			return this.wQEwmYBBp;
		}

		internal string GetName()
		{
			return this.wQEwmYBBp;
		}

		internal PivotField Field
		{
			get { return this.bhh; }
		}

		internal ConsolidationFunction Function
		{
			get { return this.UH3OGF7Nn; }
		}

		internal PivotFieldDataDisplayFormat DisplayFormat
		{
			get { return this.jlBlUujTK; }
		}

		internal int SubtotalValue
		{
			get { return this.chihnSfSD; }
		}

		internal short BaseItemIndex
		{
			get { return (short)this.OqXptaWdg; }
		}

		internal int NumberFormatId
		{
			get { return this.Yd9krBOKn; }
		}
	}
}
