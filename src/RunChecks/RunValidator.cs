using System.Collections;

namespace RunChecks
{
	/// <summary>
	/// Tells whether the text runs of a cell need reordering before layout.
	/// </summary>
	internal static class RunValidator
	{
		/// <summary>
		/// True when any run holds a right-to-left character (Hebrew, Arabic and the scripts and
		/// presentation forms written right to left).
		/// </summary>
		internal static bool bxt(ArrayList runs)
		{
			if (runs == null)
			{
				return false;
			}
			foreach (Items.TextRun run in runs)
			{
				if (run.Text == null)
				{
					continue;
				}
				foreach (char ch in run.Text)
				{
					if (IsRightToLeft(ch))
					{
						return true;
					}
				}
			}
			return false;
		}

		internal static bool IsRightToLeft(char ch)
		{
			return ch >= '\u0590' && ch <= '\u08FF'
				|| ch >= '\uFB1D' && ch <= '\uFDFF'
				|| ch >= '\uFE70' && ch <= '\uFEFF';
		}
	}
}
