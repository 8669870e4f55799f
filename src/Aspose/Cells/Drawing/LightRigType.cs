using System.Runtime.InteropServices;

namespace Aspose.Cells.Drawing
{
	[ComVisible(true)]
	public enum LightRigType
	{
		ThreePoint,
		LegacyFlat1,
		LegacyFlat2,
		LegacyFlat3,
		LegacyFlat4,
		LegacyNormal1,
		LegacyNormal2,
		LegacyNormal3,
		LegacyNormal4,
		LegacyHarsh1,
		LegacyHarsh2,
		LegacyHarsh3,
		LegacyHarsh4,
		Balanced,
		Soft,
		Harsh,
		Flood,
		Contrasting,
		Morning,
		Sunrise,
		Sunset,
		Chilly,
		Freezing,
		Flat,
		TwoPoint,
		Glow,
		BrightRoom
	}
}
