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
			return ((GradientStop2)x).oKdpnQj6d().CompareTo(((GradientStop2)y).oKdpnQj6d());
		}
	}
}
