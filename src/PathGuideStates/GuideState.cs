using System;

namespace PathGuideStates
{
	/// <summary>
	/// The state of one guide value of a shape path: the bounds it stands for, and whether it has
	/// been evaluated.
	/// </summary>
	[Flags]
	internal enum GuideState
	{
		None = 0,
		Left = 1,
		Top = 2,
		Right = 4,
		Bottom = 8,
		Evaluated = 16
	}
}
