using System.Collections;

namespace df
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

		internal rjwbpdCLdXNbJgwuFlZ.TextRun this[int index]
		{
			get { return (rjwbpdCLdXNbJgwuFlZ.TextRun)runs[index]; }
		}

		internal void Add(rjwbpdCLdXNbJgwuFlZ.TextRun run)
		{
			runs.Add(run);
		}
	}
}
