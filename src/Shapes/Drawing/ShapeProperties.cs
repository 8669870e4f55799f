/*
 * Reads a shape's drawing settings from the PropertyBag returned by its anchor data's option
 * table, calling GetPropertyBag again on every read. Each getter asks the bag for one numeric
 * property id and supplies a default for when the shape does not set it. The position, width and
 * line-width getters divide the stored integer by the EMU-per-point constant, so they return
 * points.
 */
using Shapes.Properties;
using System.Drawing;

namespace Shapes.Drawing
{
	internal class ShapeProperties
	{
		private Aspose.Cells.Drawing.Shape shape;

		public ShapeProperties(Aspose.Cells.Drawing.Shape shape)
		{
			this.shape = shape;
		}

		internal PropertyBag GetPropertyBag()
		{
			return shape.GetAnchorData().OptionTable();
		}

		internal double GetLineWidth()
		{
			// When the id is absent, the default is divided too, so the fallback also comes back
			// in points.
			return (double)GetPropertyBag().GetIntValue(645, 457200) / DrawingUnitConstants.DesignatorStrings.EmuPerPoint;
		}

		internal Color GetFillColor()
		{
			return GetPropertyBag().GetColorValue(647, Color.Empty);
		}

		internal bool IsLockAspectRatio()
		{
			// GetFlag reports bit 3 only if its partner bit 19 is set, otherwise false.
			return GetPropertyBag().GetFlag(703, 3, false);
		}

		internal bool IsLocked()
		{
			return GetPropertyBag().GetFlag(703, 2, false);
		}

		internal double GetLeftMargin()
		{
			// The stored integer is 16.16 fixed point, turned into whole plus fraction.
			return GetPropertyBag().GetFloatValue(704, 0f);
		}

		internal double GetTopMargin()
		{
			return GetPropertyBag().GetFloatValue(705, 0f);
		}

		internal double GetPositionX()
		{
			return (double)GetPropertyBag().GetIntValue(715, 1250000) / DrawingUnitConstants.DesignatorStrings.EmuPerPoint;
		}

		internal double GetPositionY()
		{
			return (double)GetPropertyBag().GetIntValue(716, -1250000) / DrawingUnitConstants.DesignatorStrings.EmuPerPoint;
		}

		internal double GetWidthEmu()
		{
			return (double)GetPropertyBag().GetIntValue(717, 9000000) / DrawingUnitConstants.DesignatorStrings.EmuPerPoint;
		}

		internal int GetShadowDistance()
		{
			return GetPropertyBag().GetIntValue(723, 50000);
		}

		internal int GetShadowAngle()
		{
			return GetPropertyBag().GetIntValue(724, 0);
		}

		internal bool IsGrouped()
		{
			return GetPropertyBag().GetFlag(767, 0, false);
		}
	}
}
