using System.Runtime.CompilerServices;
using Aspose.Cells;
using Aspose.Cells.Drawing;
using CellStyleIndexing;

namespace StyleForwarding
{
	internal class LightDataWriter : ColumnIndexMap
	{
		/// <summary>
		/// The writer of a save whose cells come from a light-cells provider; the strings of the
		/// workbook's table come before those that the written cells add.
		/// </summary>
		internal LightDataWriter(WorkbookPackageWriting.WorkbookPackager packager, LightCellsDataProvider dataProvider)
		{
			this.packager = packager;
			this.dataProvider = dataProvider;
			this.BaseCount = packager.Workbook.Worksheets.SharedStrings.GetItemCount();
		}

		/// <summary>
		/// Passes each style and its index to the packager's part writer, unchanged.
		/// </summary>
		internal override void ApplyStyle(Style style, int index)
		{
			this.packager.PartWriter.RegisterStyle(style, index);
		}

		private WorkbookPackageWriting.WorkbookPackager packager;

		private LightCellsDataProvider dataProvider;
	}
}
