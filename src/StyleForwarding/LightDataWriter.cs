using System.Runtime.CompilerServices;
using Aspose.Cells;
using Aspose.Cells.Drawing;
using XObPKxfnwRXUno0GYFO;

namespace StyleForwarding
{
	internal class LightDataWriter : ColumnIndexMap
	{
		/// <summary>
		/// Passes each style and its index to the packager's part writer, unchanged.
		/// </summary>
		internal override void ApplyStyle(Style style, int index)
		{
			this.packager.PartWriter.RegisterStyle(style, index);
		}

		private SpreadsheetExport4.WorkbookPackager packager;
	}
}
