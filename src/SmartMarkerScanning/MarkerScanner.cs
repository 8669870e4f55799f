using System.Collections;
using Aspose.Cells;

namespace SmartMarkerScanning
{
	/// <summary>
	/// Finds the smart markers in the cells of a workbook's sheets.
	/// </summary>
	internal class MarkerScanner
	{
		private WorksheetCollection worksheets;

		internal MarkerScanner(WorksheetCollection worksheets)
		{
			this.worksheets = worksheets;
		}

		/// <summary>
		/// The fields that the markers of all sheets name, each once, in sheet and cell order: a
		/// marker's text after its two-character prefix, without its options in parentheses.
		/// </summary>
		internal string[] GetFieldNames()
		{
			ArrayList names = new ArrayList();
			string prefix = Resources2.FeatureFlags.GetString(248426);
			for (int s = 0; s < this.worksheets.Count; s++)
			{
				RowCollection rows = this.worksheets[s].Cells.Rows;
				for (int r = 0; r < rows.Count; r++)
				{
					Row row = rows.GetRowByIndex(r);
					for (int c = 0; c < row.GetCellCount(); c++)
					{
						Cell cell = row.GetCellByIndex(c);
						if (cell.GetValueKind() != CellKinds.CellErrorCode.Text)
						{
							continue;
						}
						string text = cell.StringValue;
						if (text == null || !text.StartsWith(prefix) || text.Length <= 2)
						{
							continue;
						}
						string name = text.Substring(2);
						int options = name.IndexOf('(');
						if (options > 0)
						{
							name = name.Substring(0, options);
						}
						name = name.Trim();
						if (name.Length != 0 && !names.Contains(name))
						{
							names.Add(name);
						}
					}
				}
			}
			return (string[])names.ToArray(typeof(string));
		}
	}
}
