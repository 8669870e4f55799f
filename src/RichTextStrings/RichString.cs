using System.Collections;

namespace RichTextStrings
{
	/// <summary>
	/// A string value of a cell or name, with its rich-text runs.
	/// </summary>
	internal class RichString
	{
		/// <summary>
		/// The text.
		/// </summary>
		internal string mICNcajAJ;

		/// <summary>
		/// The index of the string in its table.
		/// </summary>
		internal int StringIndex;

		internal RichString()
		{
		}

		internal RichString(string text, int index)
		{
			this.mICNcajAJ = text;
			this.StringIndex = index;
		}

		internal string valueString
		{
			get { return this.mICNcajAJ; }
		}

		internal string Text
		{
			get { return this.mICNcajAJ; }
		}

		/// <summary>
		/// Whether the string carries formatting runs.
		/// </summary>
		internal bool IsRichText()
		{
			return this is Spreadsheet.RichText.CellRichText;
		}

		internal bool method_1()
		{
			return this.IsRichText();
		}

		/// <summary>
		/// Puts a list of runs (FontSetting) in order against the text they format.
		/// </summary>
		internal static class RunListNormalizer
		{
			/// <summary>
			/// Sorts the runs by their first character, drops those that begin past the text,
			/// cuts each at the next run or at the end of the text, and fills the holes after a run
			/// with runs in the given font (made as shape-text runs when inShape is set).
			/// </summary>
			internal static void cnsZcMBPg(ArrayList runs, int textLength, Aspose.Cells.Font font, bool inShape)
			{
				if (runs == null)
				{
					return;
				}
				ArrayList sorted = new ArrayList();
				foreach (Aspose.Cells.FontSetting run in runs)
				{
					if (run.StartIndex >= textLength)
					{
						continue;
					}
					int at = sorted.Count;
					while (at > 0 && ((Aspose.Cells.FontSetting)sorted[at - 1]).StartIndex > run.StartIndex)
					{
						at--;
					}
					sorted.Insert(at, run);
				}
				runs.Clear();
				for (int i = 0; i < sorted.Count; i++)
				{
					Aspose.Cells.FontSetting run = (Aspose.Cells.FontSetting)sorted[i];
					int limit = (i + 1 < sorted.Count) ? ((Aspose.Cells.FontSetting)sorted[i + 1]).StartIndex : textLength;
					if (run.StartIndex + run.Length > limit)
					{
						run.Tw6N0I2t9(limit - run.StartIndex);
					}
					if (run.Length <= 0)
					{
						continue;
					}
					runs.Add(run);
					int end = run.StartIndex + run.Length;
					if (end < limit)
					{
						Aspose.Cells.FontSetting gap = new Aspose.Cells.FontSetting(end, limit - end, run.cgw, inShape);
						if (font != null)
						{
							gap.Font.CopyFrom(font);
						}
						runs.Add(gap);
					}
				}
			}
		}
	}
}
