using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using ShapePropertyValueKinds;
using Shapes.Properties;

namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// Reads and sets the fill of a shape through its drawing properties.
	/// </summary>
	/// <remarks>
	/// The properties are those of the fill set of a binary drawing: 0x180 the fill type, 0x181
	/// and 0x183 the fore and back colours with their opacities at 0x182 and 0x184, 0x186 the
	/// picture, 0x18B the angle, 0x18C the focus, 0x18D to 0x190 the rectangle the shade fills
	/// to, 0x197 the shade colours and 0x19C the shade type. Opacities and angles are 16.16 fixed
	/// point; binary values carry the complex flags in their id.
	/// </remarks>
	internal class MsoFillFormatHelper
	{
		private PropertyBag properties;

		internal MsoFillFormatHelper(PropertyBag properties)
		{
			this.properties = properties;
		}

		internal void SetFillKind(ShapeFillKinds.FillKind kind)
		{
			this.properties.SetValue(0x180, ObjectDataKind.Integer, (int)kind);
		}

		internal Color ForeColor
		{
			get { return this.properties.GetColorValue(0x181, Color.Empty); }
			set { this.properties.SetValue(0x181, ObjectDataKind.Color, value); }
		}

		/// <summary>
		/// The transparency of the fore colour, 0 (opaque) to 1; stored as its opacity.
		/// </summary>
		internal double Transparency
		{
			get { return 1.0 - this.properties.GetIntValue(0x182, 0x10000) / 65536.0; }
			set { this.properties.SetValue(0x182, ObjectDataKind.Integer, (int)((1.0 - value) * 65536.0 + 0.5)); }
		}

		internal Color BackColor
		{
			get { return this.properties.GetColorValue(0x183, Color.Empty); }
			set { this.properties.SetValue(0x183, ObjectDataKind.Color, value); }
		}

		/// <summary>
		/// The back colour as a stored value: a colour, or a modifier of the fore colour.
		/// </summary>
		internal void SetBackColorValue(int value)
		{
			this.properties.SetValue(0x183, ObjectDataKind.Integer, value);
		}

		/// <summary>
		/// The opacity of the back colour, 0 to 1.
		/// </summary>
		internal void SetBackOpacity(double opacity)
		{
			this.properties.SetValue(0x184, ObjectDataKind.Integer, (int)(opacity * 65536.0 + 0.5));
		}

		/// <summary>
		/// The picture of a pattern, texture or picture fill.
		/// </summary>
		internal void SetBlipData(byte[] data)
		{
			this.properties.SetValue(0xC186, ObjectDataKind.Binary, data);
		}

		/// <summary>
		/// The angle of a linear shade, in degrees.
		/// </summary>
		internal void SetAngle(float angle)
		{
			this.properties.SetFloatValue(0x18B, angle);
		}

		/// <summary>
		/// Where the last colour of the shade lies, as a fraction (1 at the far end, 0.5 in the
		/// middle); stored as a signed percent. A value past 2^31 / 100 is a negative percent given
		/// as an unsigned number.
		/// </summary>
		internal void SetFocus(float focus)
		{
			long percent = (long)Math.Round(focus * 100.0);
			this.properties.SetValue(0x18C, ObjectDataKind.Integer, (int)(uint)(percent & 0xFFFFFFFFL));
		}

		internal void SetToLeft(int value)
		{
			this.properties.SetValue(0x18D, ObjectDataKind.Integer, value);
		}

		internal void SetToTop(int value)
		{
			this.properties.SetValue(0x18E, ObjectDataKind.Integer, value);
		}

		internal void SetToRight(int value)
		{
			this.properties.SetValue(0x18F, ObjectDataKind.Integer, value);
		}

		internal void SetToBottom(int value)
		{
			this.properties.SetValue(0x190, ObjectDataKind.Integer, value);
		}

		/// <summary>
		/// The colours of the shade: an array of colour and 16.16 position pairs.
		/// </summary>
		internal void SetShadeColors(byte[] colors)
		{
			this.properties.SetValue(0xC197, ObjectDataKind.Binary, colors);
		}

		internal void SetShadeType(int value)
		{
			this.properties.SetValue(0x19C, ObjectDataKind.Integer, value);
		}

		/// <summary>
		/// The colours of a preset gradient. The engine names no preset (GradientPresetType holds
		/// only Unknown, a gradient of the user's own colours), so there are none to give.
		/// </summary>
		internal static byte[] GetPresetColors(GradientPresetType type)
		{
			return null;
		}

		/// <summary>
		/// The picture of a pattern: an 8 by 8 bitmap of the pattern, black on white, as the
		/// pattern's hatch draws it; null for a solid fill.
		/// </summary>
		internal static byte[] GetPatternBitmap(FillPattern pattern)
		{
			HatchStyle hatch;
			string name = pattern.ToString();
			if (pattern == FillPattern.Solid)
			{
				return null;
			}
			if (name.StartsWith("Gray"))
			{
				name = "Percent" + name.Substring(4).PadLeft(2, '0');
			}
			try
			{
				hatch = (HatchStyle)Enum.Parse(typeof(HatchStyle), name);
			}
			catch (ArgumentException)
			{
				return null;
			}
			using (Bitmap bitmap = new Bitmap(8, 8, PixelFormat.Format24bppRgb))
			{
				using (Graphics graphics = Graphics.FromImage(bitmap))
				using (HatchBrush brush = new HatchBrush(hatch, Color.Black, Color.White))
				{
					graphics.FillRectangle(brush, 0, 0, 8, 8);
				}
				using (MemoryStream stream = new MemoryStream())
				{
					bitmap.Save(stream, ImageFormat.Bmp);
					return stream.ToArray();
				}
			}
		}
	}
}
