using System.Collections;

namespace Diagrams.Gradients
{
	/// <summary>
	/// Orders gradient stops by position.
	/// </summary>
	internal class GradientStopComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			return ((ColorStop)x).GetPosition().CompareTo(((ColorStop)y).GetPosition());
		}
	}
}
