using System.Drawing;
using System.Runtime.InteropServices;
using App.Styling;
using ChartElementKind;

namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// A gradient fill of a cell or a shape: its type, angle and stops.
	/// </summary>
	/// <remarks>
	/// A gradient is held two ways, as the files give it: as stops with a linear or a path shade
	/// (the package markup), and as the older one-colour, two-colour or preset shading with a
	/// style and a variant (cell formats and binary drawings). Where only stops were given, the
	/// older form is taken from them.
	/// </remarks>
	[ComVisible(true)]
	public class GradientFill
	{
		/// <summary>
		/// Whether the shade turns with the shape.
		/// </summary>
		internal bool KcN24miI0;

		/// <summary>
		/// The shade: a LinearGradientSettings or a GradientFillRect (a path shade); null for none.
		/// </summary>
		internal object JZfyj27F6;

		private WorksheetCollection worksheets;

		private FillFormat parent;

		private GradientStopCollection gradientStops = new GradientStopCollection();

		private GradientFillRect tileRect;

		// The older form, set by lYOSYE11G.
		private bool hasShading;

		private GradientColorType colorType;

		private CellColor color1;

		private CellColor color2;

		private double degree;

		private GradientStyleType styleType = GradientStyleType.Unknown;

		private int variant = 1;

		private GradientPresetType presetType = GradientPresetType.Unknown;

		internal GradientFill(WorksheetCollection worksheets, FillFormat parent)
		{
			this.worksheets = worksheets;
			this.parent = parent;
		}

		/// <summary>
		/// Gets the stops of the gradient.
		/// </summary>
		public GradientStopCollection GradientStops
		{
			get { return this.gradientStops; }
		}

		/// <summary>
		/// Gets whether the gradient runs along a line or out of a rectangle.
		/// </summary>
		public GradientFillType FillType
		{
			get { return this.IsPath ? GradientFillType.Rectangle : GradientFillType.Linear; }
		}

		/// <summary>
		/// Gets the angle of a linear gradient in degrees (the markup keeps 60000ths of a degree).
		/// </summary>
		public double Angle
		{
			get { return this.IsLinear() ? this.GetLinearShade().Angle / 60000.0 : 0.0; }
		}

		internal object Shading
		{
			get { return this.JZfyj27F6; }
			set { this.JZfyj27F6 = value; }
		}

		internal bool IsPath
		{
			get { return this.JZfyj27F6 is GradientFillRect; }
		}

		internal bool IsLinear()
		{
			return this.JZfyj27F6 is LinearGradientSettings;
		}

		internal LinearGradientSettings method_1()
		{
			return this.JZfyj27F6 as LinearGradientSettings;
		}

		internal LinearGradientSettings GetLinearShade()
		{
			return this.method_1();
		}

		internal GradientFillRect method_2()
		{
			return this.JZfyj27F6 as GradientFillRect;
		}

		internal GradientFillRect GetPathShade()
		{
			return this.method_2();
		}

		/// <summary>
		/// The rectangle a path gradient fills out from.
		/// </summary>
		internal GradientFillRect GetFillToRect()
		{
			return this.method_2();
		}

		/// <summary>
		/// The rectangle the gradient is tiled in; null for none.
		/// </summary>
		internal GradientFillRect GetTileRect()
		{
			return this.tileRect;
		}

		/// <summary>
		/// The tile rectangle, made where there is none yet.
		/// </summary>
		internal GradientFillRect method_3()
		{
			if (this.tileRect == null)
			{
				this.tileRect = new GradientFillRect();
			}
			return this.tileRect;
		}

		/// <summary>
		/// Sets the older form of the gradient: its colours, the degree of a one-colour shade,
		/// the style and the variant.
		/// </summary>
		internal void lYOSYE11G(GradientColorType colorType, CellColor color1, double degree, CellColor color2, GradientStyleType styleType, int variant)
		{
			this.hasShading = true;
			this.colorType = colorType;
			this.color1 = color1;
			this.degree = degree;
			this.color2 = color2;
			this.styleType = styleType;
			this.variant = variant;
		}

		/// <summary>
		/// Gives a cell style this two-colour gradient.
		/// </summary>
		internal void jNxurbDbS(Style style, Workbook workbook)
		{
			style.SetTwoColorGradient(ToColor(this.color1, workbook), ToColor(this.color2, workbook), this.styleType, this.variant);
		}

		/// <summary>
		/// One colour, two colours or preset colours; a gradient given by stops alone has two
		/// colours where it has two stops, else its own (preset) colours.
		/// </summary>
		internal GradientColorType GetColorType()
		{
			if (this.hasShading)
			{
				return this.colorType;
			}
			return this.gradientStops.Count == 2 ? GradientColorType.TwoColors : GradientColorType.PresetColors;
		}

		internal Color GetColor1()
		{
			if (this.hasShading)
			{
				return ToColor(this.color1, this.GetWorkbook());
			}
			return this.gradientStops.Count == 0 ? Color.Empty : ToColor(this.gradientStops[0].ColorValue, this.GetWorkbook());
		}

		internal Color GetColor2()
		{
			if (this.hasShading)
			{
				return ToColor(this.color2, this.GetWorkbook());
			}
			int count = this.gradientStops.Count;
			return count == 0 ? Color.Empty : ToColor(this.gradientStops[count - 1].ColorValue, this.GetWorkbook());
		}

		/// <summary>
		/// How dark or light a one-colour shade runs, 0 to 1.
		/// </summary>
		internal double GetDegree()
		{
			return this.degree;
		}

		internal GradientStyleType GetStyleType()
		{
			return this.styleType;
		}

		internal int GetVariant()
		{
			return this.variant;
		}

		internal GradientPresetType GetPresetType()
		{
			return this.presetType;
		}

		private Workbook GetWorkbook()
		{
			if (this.worksheets != null)
			{
				return this.worksheets.GetWorkbook();
			}
			return this.parent == null ? null : this.parent.GetWorkbook();
		}

		private static Color ToColor(CellColor color, Workbook workbook)
		{
			return color == null ? Color.Empty : color.ToDrawingColor(workbook);
		}
	}
}
