using System.Collections;
using System.Text;

namespace Runs
{
	/// <summary>
	/// Reorders the text runs of a cell whose text needs reordering before layout.
	/// </summary>
	internal class RunCollector
	{
		/// <summary>
		/// Puts the runs of each line into visual order for right-to-left text: the runs of a line
		/// are reversed, and within a run each stretch of right-to-left characters is reversed
		/// while left-to-right stretches (numbers, Latin words) keep their order.
		/// </summary>
		internal void MKWZeekNU(ArrayList runs)
		{
			ArrayList result = new ArrayList();
			ArrayList line = new ArrayList();
			foreach (Items.TextRun run in runs)
			{
				if (run.Kind == TextRuns.RunKind.LineBreak)
				{
					line.Reverse();
					result.AddRange(line);
					result.Add(run);
					line.Clear();
					continue;
				}
				if (run.Text != null)
				{
					run.Text = Reorder(run.Text);
				}
				line.Add(run);
			}
			line.Reverse();
			result.AddRange(line);
			runs.Clear();
			runs.AddRange(result);
		}

		private static string Reorder(string text)
		{
			// Stretches are collected in logical order, then written in reverse, each
			// right-to-left stretch with its characters reversed.
			ArrayList stretches = new ArrayList();
			StringBuilder current = new StringBuilder();
			bool currentRtl = false;
			foreach (char ch in text)
			{
				bool rtl = RunChecks.RunValidator.IsRightToLeft(ch) || char.IsWhiteSpace(ch) && currentRtl;
				if (current.Length > 0 && rtl != currentRtl)
				{
					stretches.Add(Finish(current.ToString(), currentRtl));
					current.Length = 0;
				}
				currentRtl = rtl;
				current.Append(ch);
			}
			if (current.Length > 0)
			{
				stretches.Add(Finish(current.ToString(), currentRtl));
			}
			stretches.Reverse();
			return string.Concat((string[])stretches.ToArray(typeof(string)));
		}

		private static string Finish(string stretch, bool rtl)
		{
			if (!rtl)
			{
				return stretch;
			}
			char[] chars = stretch.ToCharArray();
			System.Array.Reverse(chars);
			return new string(chars);
		}
	}
}
