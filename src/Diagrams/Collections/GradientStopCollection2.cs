using System.Collections;
using System.Drawing;
using kz;

namespace Diagrams.Collections
{
	/// <summary>
	/// Stops are kept in the order they were added. The brush factory sorts them when it builds the
	/// brush, and positions are percentages.
	/// </summary>
	internal class GradientStopCollection2 : CollectionBase
	{
		public GradientStop2 GetStop(int index)
		{
			return (GradientStop2)base.InnerList[index];
		}

		public void AddStop(Color color, float position)
		{
			GradientStop2 stop = new GradientStop2();
			stop.D0ZZgGOkn(color);
			stop.cRX8axjkA(position);
			base.InnerList.Add(stop);
		}

		public GradientStopCollection2()
		{
		}
	}
}
