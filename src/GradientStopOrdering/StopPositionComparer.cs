using System.Collections;
using DxnOoWZoLxadwUI87CH;

namespace GradientStopOrdering
{
	/// <summary>
	/// Orders gradient stops by their position.
	/// </summary>
	internal class StopPositionComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			return ((ColorStop)x).StopPosition().CompareTo(((ColorStop)y).StopPosition());
		}
	}
}
