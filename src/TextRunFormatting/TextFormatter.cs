using System.Collections;
using Items;
using TextRuns;

namespace TextRunFormatting
{
	/// <summary>
	/// Prepares the text runs of a cell for layout.
	/// </summary>
	internal static class TextFormatter
	{
		/// <summary>
		/// Splits every run at its line feeds into text runs with line-break runs between them,
		/// drops carriage returns, and leaves runs without text out.
		/// </summary>
		internal static void SplitLineBreaks(ArrayList runs)
		{
			ArrayList result = new ArrayList();
			foreach (TextRun run in runs)
			{
				if (run.Kind != RunKind.Text || run.Text == null)
				{
					if (run.Kind == RunKind.LineBreak)
					{
						result.Add(run);
					}
					continue;
				}
				string[] parts = run.Text.Replace("\r", "").Split('\n');
				for (int i = 0; i < parts.Length; i++)
				{
					if (i > 0)
					{
						result.Add(NewRun(run, "", RunKind.LineBreak));
					}
					if (parts[i].Length > 0)
					{
						result.Add(NewRun(run, parts[i], RunKind.Text));
					}
				}
			}
			runs.Clear();
			runs.AddRange(result);
		}

		/// <summary>
		/// Prepares the runs of a right-aligned number or date: it is drawn on one line, so line
		/// feeds and carriage returns are dropped instead of breaking the line.
		/// </summary>
		internal static void DropLineBreaks(ArrayList runs)
		{
			ArrayList result = new ArrayList();
			foreach (TextRun run in runs)
			{
				if (run.Kind != RunKind.Text || run.Text == null)
				{
					continue;
				}
				string text = run.Text.Replace("\r", "").Replace("\n", "");
				if (text.Length > 0)
				{
					result.Add(NewRun(run, text, RunKind.Text));
				}
			}
			runs.Clear();
			runs.AddRange(result);
		}

		private static TextRun NewRun(TextRun source, string text, RunKind kind)
		{
			TextRun run = new TextRun();
			run.Text = text;
			run.Font = source.Font;
			run.Kind = kind;
			return run;
		}
	}
}
