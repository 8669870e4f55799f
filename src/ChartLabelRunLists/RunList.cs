using System.Collections;

namespace ChartLabelRunLists
{
	/// <summary>
	/// The rich text runs of a chart label, in order.
	/// </summary>
	internal class RunList
	{
		private ArrayList runs = new ArrayList();

		internal int Count
		{
			get { return runs.Count; }
		}

		internal ChartLabelTextRuns.TextRun this[int index]
		{
			get { return (ChartLabelTextRuns.TextRun)runs[index]; }
		}

		internal void Add(ChartLabelTextRuns.TextRun run)
		{
			runs.Add(run);
		}
	}
}
