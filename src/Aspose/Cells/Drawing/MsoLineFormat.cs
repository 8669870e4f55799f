using System.Drawing;
using ShapePropertyValueKinds;
using Shapes.Properties;

namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// The line format of a shape.
	/// </summary>
	/// <remarks>
	/// The settings live in the shape's drawing properties, where the binary writer finds them:
	/// colour 448, opacity 449 (16.16), width 459 (EMU), compound style 461, dashing 462,
	/// arrowheads 464 to 469 and the line flag (bit 3 of 511).
	/// </remarks>
	public class MsoLineFormat
	{
		// The compound styles and dash styles in the order of the enums, as drawing property values.
		private static readonly int[] CompoundValues = { 0, 1, 3, 2, 4 };

		private static readonly int[] DashValues = { 0, 6, 8, 4, 7, 9, 5, 2 };

		private Shape shape;

		internal MsoLineFormat(Shape shape)
		{
			this.shape = shape;
		}

		/// <summary>
		/// The drawing properties of the shape.
		/// </summary>
		internal PropertyBag GetProperties()
		{
			return this.shape.GetShapeRecord().GetProperties();
		}

		internal bool HasProperty(PropertyId id)
		{
			return this.GetProperties().Contains((ushort)id);
		}

		public bool IsVisible
		{
			get { return this.GetProperties().GetFlag(511, 3, true); }
			set { this.GetProperties().SetFlag(511, 3, value); }
		}

		public Color ForeColor
		{
			get { return this.GetProperties().GetColorValue((ushort)PropertyId.LineColor, Color.Black); }
			set { this.GetProperties().SetValue((ushort)PropertyId.LineColor, ObjectDataKind.Color, value); }
		}

		/// <summary>
		/// The opacity, from 0 (clear) to 1.
		/// </summary>
		internal double GetOpacity()
		{
			return this.GetProperties().GetFloatValue((ushort)PropertyId.LineOpacity, 1f);
		}

		internal void SetTransparency(double transparency)
		{
			this.GetProperties().SetFloatValue((ushort)PropertyId.LineOpacity, (float)(1.0 - transparency));
		}

		/// <summary>
		/// The width in points.
		/// </summary>
		public double Weight
		{
			get { return this.GetProperties().GetIntValue(459, 9525) / 12700.0; }
			set { this.GetProperties().SetValue(459, ObjectDataKind.Integer, (int)(value * 12700.0 + 0.5)); }
		}

		public MsoLineStyle Style
		{
			get
			{
				int index = System.Array.IndexOf(CompoundValues, this.GetProperties().GetIntValue(461, 0));
				return index < 0 ? MsoLineStyle.Single : (MsoLineStyle)index;
			}
			set { this.GetProperties().SetValue(461, ObjectDataKind.Integer, CompoundValues[(int)value]); }
		}

		public MsoLineDashStyle DashStyle
		{
			get
			{
				int index = System.Array.IndexOf(DashValues, this.GetProperties().GetIntValue(462, 0));
				return index < 0 ? MsoLineDashStyle.Solid : (MsoLineDashStyle)index;
			}
			set { this.GetProperties().SetValue(462, ObjectDataKind.Integer, DashValues[(int)value]); }
		}

		internal void method_3(MsoLineDashStyle value)
		{
			this.DashStyle = value;
		}

		internal void dkv(MsoLineDashStyle value)
		{
			this.DashStyle = value;
		}

		#region Arrowheads

		internal MsoArrowheadStyle GetBeginArrowheadStyle()
		{
			return (MsoArrowheadStyle)this.GetProperties().GetIntValue(464, 0);
		}

		internal void SetBeginArrowheadStyle(MsoArrowheadStyle value)
		{
			this.GetProperties().SetValue(464, ObjectDataKind.Integer, (int)value);
		}

		internal MsoArrowheadStyle GetEndArrowheadStyle()
		{
			return (MsoArrowheadStyle)this.GetProperties().GetIntValue(465, 0);
		}

		internal void SetEndArrowheadStyle(MsoArrowheadStyle value)
		{
			this.GetProperties().SetValue(465, ObjectDataKind.Integer, (int)value);
		}

		internal MsoArrowheadWidth GetBeginArrowheadWidth()
		{
			return (MsoArrowheadWidth)this.GetProperties().GetIntValue(466, 1);
		}

		internal void SetBeginArrowheadWidth(MsoArrowheadWidth value)
		{
			this.GetProperties().SetValue(466, ObjectDataKind.Integer, (int)value);
		}

		internal MsoArrowheadLength GetBeginArrowheadLength()
		{
			return (MsoArrowheadLength)this.GetProperties().GetIntValue(467, 1);
		}

		internal void SetBeginArrowheadLength(MsoArrowheadLength value)
		{
			this.GetProperties().SetValue(467, ObjectDataKind.Integer, (int)value);
		}

		internal MsoArrowheadWidth GetEndArrowheadWidth()
		{
			return (MsoArrowheadWidth)this.GetProperties().GetIntValue(468, 1);
		}

		internal void SetEndArrowheadWidth(MsoArrowheadWidth value)
		{
			this.GetProperties().SetValue(468, ObjectDataKind.Integer, (int)value);
		}

		internal MsoArrowheadLength GetEndArrowheadLength()
		{
			return (MsoArrowheadLength)this.GetProperties().GetIntValue(469, 1);
		}

		internal void SetEndArrowheadLength(MsoArrowheadLength value)
		{
			this.GetProperties().SetValue(469, ObjectDataKind.Integer, (int)value);
		}

		#endregion
	}
}
