/*
 * Keeps a shape record's id (in positionX), a flag word and a short type value (in layerOrder).
 * Each flag helper clears one bit with a mask and ORs it back in. Bit 0x40 is read as horizontal
 * flip, 0x80 as vertical flip and 0x100 as connector.
 */
using Aspose.Cells.Drawing;

namespace ShapeStyles
{
	internal class ShapeProperties
	{
		private int positionX;
		private int flags;
		private short layerOrder;

		/// <summary>
		/// layerOrder starts at 4095, while positionX and flags end up as x and flagValue.
		/// </summary>
		internal ShapeProperties(MsoDrawingType drawingType, int x, int flagValue)
		{
			positionX = 1025;
			flags = 2560;
			layerOrder = 4095;
			positionX = x;
			flags = flagValue;
		}

		/// <summary>
		/// Copies the type and the flags; the id in positionX stays this instance's.
		/// </summary>
		internal void CopyFrom(ShapeProperties source)
		{
			layerOrder = source.layerOrder;
			flags = source.flags;
		}

		internal int GetLayerOrder()
		{
			return layerOrder;
		}

		internal void SetLayerOrder(int value)
		{
			// Truncated to 16 bits; for example, 70000 becomes 4464.
			layerOrder = (short)value;
		}

		internal int GetPositionX()
		{
			return positionX;
		}

		internal void SetPositionX(int value)
		{
			positionX = value;
		}

		internal int GetFlags()
		{
			return flags;
		}

		internal void SetFlags(int value)
		{
			flags = value;
		}

		internal void SetFlag0(bool value)
		{
			// The mask -2 has every bit set except bit 0, so that bit is cleared and then set when
			// value is true. The other setters use -3, -17, -65 and -129 for bits 1, 4, 6 and 7.
			flags &= -2;
			flags |= (value ? 1 : 0);
		}

		internal void SetFlag1(bool value)
		{
			flags &= -3;
			flags |= (value ? 2 : 0);
		}

		internal void SetFlag4(bool value)
		{
			flags &= -17;
			flags |= (value ? 16 : 0);
		}

		public bool GetFlag7()
		{
			return (flags & 0x80) != 0;
		}

		public void SetFlag7(bool value)
		{
			flags &= -129;
			flags |= (value ? 128 : 0);
		}

		public bool GetFlag6()
		{
			return (flags & 0x40) != 0;
		}

		public void SetFlag6(bool value)
		{
			flags &= -65;
			flags |= (value ? 64 : 0);
		}

		internal int GetDefaultSpacing()
		{
			return 8;
		}

		/// <summary>
		/// The size of the record's body: the shape id and the flags.
		/// </summary>
		internal int GetSize()
		{
			return GetDefaultSpacing();
		}

		/// <summary>
		/// The shape id (kept as positionX).
		/// </summary>
		internal int GetShapeId()
		{
			return positionX;
		}

		internal void SetId(int value)
		{
			positionX = value;
		}

		/// <summary>
		/// The shape type written in the record header (kept as layerOrder).
		/// </summary>
		internal int GetShapeType()
		{
			return layerOrder;
		}

		internal void SetShapeType(short value)
		{
			layerOrder = value;
		}

		internal void method_1(short value)
		{
			SetShapeType(value);
		}

		internal void method_5(int value)
		{
			SetFlags(value);
		}

		internal void SetFlipHorizontal(bool value)
		{
			SetFlag6(value);
		}

		internal void SetFlipVertical(bool value)
		{
			SetFlag7(value);
		}

		internal bool IsFlippedHorizontally()
		{
			return GetFlag6();
		}

		internal bool IsFlippedVertically()
		{
			return GetFlag7();
		}

		/// <summary>
		/// Whether the shape is a connector (flag 0x100).
		/// </summary>
		internal bool IsConnector
		{
			get { return (flags & 0x100) != 0; }
		}
	}
}
