/*
 * Gradient fill settings: Angle is write-only, GradientStops is read-only, and origin and color
 * position are set through methods.
 */
namespace GradientFillModel
{
	internal interface IGradientFill
	{
		float Angle
		{
			set;
		}

		GradientFillStopLists.GradientFillStops GradientStops { get; }

		void SetOrigin(GradientOrigins.GradientOrigin value);

		void SetColorPosition(GradientColorPositions.GradientColorPosition value);
	}
}
