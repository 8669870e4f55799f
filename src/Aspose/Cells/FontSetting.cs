using System.Runtime.InteropServices;

namespace Aspose.Cells
{
	/// <summary>
	/// The font of a run of characters in a cell, a comment or a shape text.
	/// </summary>
	[ComVisible(true)]
	public class FontSetting
	{
		private int startIndex;
		private int length;
		internal WorksheetCollection cgw;
		private bool isInShape;
		private Font font;

		internal FontSetting(int startIndex, int length, WorksheetCollection worksheets, bool isInShape)
		{
			this.startIndex = startIndex;
			this.length = length;
			this.cgw = worksheets;
			this.isInShape = isInShape;
		}

		public int StartIndex
		{
			get { return startIndex; }
		}

		public int Length
		{
			get { return length; }
		}

		internal void Tw6N0I2t9(int value) => length = value;

		/// <summary>
		/// The font of the run, made on first use; a run in a shape text starts from the drawing
		/// defaults.
		/// </summary>
		public Font Font
		{
			get
			{
				if (font == null)
					font = new Font(cgw, this, isInShape);
				return font;
			}
		}

		/// <summary>
		/// The run's font, or null while nothing has asked for one.
		/// </summary>
		internal Font GetFontIfSet() => font;

		internal Font GetFontOrNull() => font;

		internal void SetFont(Font value) => font = value;

		/// <summary>
		/// Takes the font settings of another run.
		/// </summary>
		internal void CopyFrom(FontSetting source)
		{
			if (source.font != null)
				Font.CopyFrom(source.font);
		}
	}
}
