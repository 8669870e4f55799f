using System.Runtime.InteropServices;

namespace Aspose.Cells.Drawing
{
	[ComVisible(true)]
	public enum BevelPresetType
	{
		None,
		Circle,
		RelaxedInset,
		Slope,
		Cross,
		Angle,
		SoftRound,
		Convex,
		CoolSlant,
		Divot,
		Riblet,
		HardEdge,
		ArtDeco
	}
}
