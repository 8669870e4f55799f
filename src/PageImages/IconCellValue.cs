using System.Drawing;
using System.IO;

namespace PageImages
{
	/// <summary>
	/// An image placed on a page, such as a cell's picture or a conditional format icon.
	/// </summary>
	internal class IconCellValue : Elements.DiagramElement
	{
		internal PointF Location;

		internal SizeF Size;

		/// <summary>
		/// The encoded image.
		/// </summary>
		internal Stream ImageData;

		/// <summary>
		/// An image of the given size at a location, read from the stream.
		/// </summary>
		internal static IconCellValue bkk(PointF location, SizeF size, Stream imageData)
		{
			IconCellValue value = new IconCellValue();
			value.Location = location;
			value.Size = size;
			value.ImageData = imageData;
			if (imageData != null && imageData.CanSeek)
			{
				imageData.Position = 0;
			}
			return value;
		}

		/// <summary>
		/// The rectangle the image takes, as a clip path.
		/// </summary>
		internal PagePaths.PagePath R0xR4lFA3
		{
			get { return new PagePaths.PagePath(new RectangleF(Location, Size)); }
		}

		public override void Accept(PageElementDrawing.DiagramVisitor visitor)
		{
			visitor.VisitIconCellValue(this);
		}
	}
}
