using System.Collections;

namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// The stops of a gradient fill.
	/// </summary>
	public class GradientStopCollection : CollectionBase
	{
		/// <summary>
		/// Gets the stop at the index.
		/// </summary>
		public GradientStop this[int index]
		{
			get { return (GradientStop)this.InnerList[index]; }
		}

		/// <summary>
		/// Adds a stop at the end and returns its index.
		/// </summary>
		internal int dhh(GradientStop stop)
		{
			return this.InnerList.Add(stop);
		}
	}
}
