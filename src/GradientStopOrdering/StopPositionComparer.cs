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
			return ((GradientStop2)x).WcFrBPw4j().CompareTo(((GradientStop2)y).WcFrBPw4j());
		}
	}
}
