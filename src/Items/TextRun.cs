using System.Collections;

namespace Items
{
	/// <summary>
	/// One run of a cell's rich text: its text, its font and its kind.
	/// </summary>
	internal class TextRun
	{
		internal string Text;

		internal Aspose.Cells.Font Font;

		internal TextRuns.RunKind Kind;

		/// <summary>
		/// The measured width of the run, as the exporters store it.
		/// </summary>
		internal int Width;

		internal string CnLNKiM8i
		{
			get { return Text; }
			set { Text = value; }
		}

		internal string fTCF23FIH
		{
			get { return Text; }
			set { Text = value; }
		}

		internal Aspose.Cells.Font dkI98XJLd
		{
			get { return Font; }
			set { Font = value; }
		}

		internal Aspose.Cells.Font dvz
		{
			get { return Font; }
			set { Font = value; }
		}

		internal int Go4brKGQV
		{
			get { return Width; }
			set { Width = value; }
		}

		/// <summary>
		/// Splits the text of a rich string into its runs, one TextRun with its text and font for
		/// each font setting of the string.
		/// </summary>
		internal static ArrayList Split(Spreadsheet.RichText.CellRichText value, Aspose.Cells.Cell cell, Aspose.Cells.Workbook workbook)
		{
			ArrayList result = new ArrayList();
			string text = value.Text ?? "";
			ArrayList settings = value.GetFontSettings(workbook.Worksheets, cell);
			if (settings == null)
			{
				return result;
			}
			foreach (Aspose.Cells.FontSetting setting in settings)
			{
				int start = System.Math.Max(0, System.Math.Min(setting.StartIndex, text.Length));
				int length = System.Math.Max(0, System.Math.Min(setting.Length, text.Length - start));
				TextRun run = new TextRun();
				run.Text = text.Substring(start, length);
				run.Font = setting.Font;
				result.Add(run);
			}
			return result;
		}
	}
}
