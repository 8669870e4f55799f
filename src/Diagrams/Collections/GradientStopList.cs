/*
 * Keeps gradient color stops in insertion order with duplicates allowed; GradientBrushFactory
 * sorts them only when it builds a blend, and positions are percentages.
 */
using System.Collections;
using System.Drawing;
using kz;

namespace Diagrams.Collections
{
	internal class GradientStopList : CollectionBase
	{
		public ColorStop GetStop(int index)
		{
			return (ColorStop)base.InnerList[index];
		}

		public void AddStop(Color color, float position)
		{
			ColorStop stop = new ColorStop();
			stop.SetColor(color);
			stop.SetPosition(position);
			base.InnerList.Add(stop);
		}

		public GradientStopList()
		{
		}
	}
}
