using System.Drawing;
using System.Runtime.InteropServices;
using System.Collections;

namespace Aspose.Cells.Drawing
{
	using Aspose.Cells;

	/// <summary>
	/// Represents the rectangle shape.
	/// </summary>
	[ComVisibleAttribute(true)]
	public class RectangleShape : Shape
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		internal RectangleShape(ShapeCollection shapeCollection) : 
			base(shapeCollection, MsoDrawingType.Rectangle,shapeCollection)
		{
		}

		/// <summary>
		/// Gets font setting object of the specified text.
		/// </summary>
		/// <param name="startIndex">The start index to specify the text.</param>
		/// <param name="length">The length of the specified text.</param>
		/// <returns>The font setting object </returns>
		public FontSetting Characters(int startIndex, int length)
		{
			// Returns a font setting for the range, adding one when none exists yet.
			return GetTextBody().GetOrAddFontSetting(startIndex, length);
		}


		/// <summary>
		/// Gets the font setting objects of the text.
		/// </summary>
		/// <returns>An ArrayList of font setting objects.</returns>
		public ArrayList GetCharacters()
		{
			// The list holds the font settings already on the text and may be empty.
			return GetTextBody().GetFontSettings();
		}

		internal void CopyFrom(RectangleShape rect, CopyOptions opts)
		{
			// A rectangle copies only base shape state.
			this.CopyBaseFrom(rect, opts);
		}
	}
}
