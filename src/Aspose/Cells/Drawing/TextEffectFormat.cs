namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// The text effect of a shape.
	/// </summary>
	public class TextEffectFormat
	{
		private Shape shape;

		private string text = "";

		private string fontName;

		private int fontSize = 36;

		private bool fontBold;

		private bool fontItalic;

		private bool hasFontShadow;

		private double characterSpacing = 1.0;

		internal TextEffectFormat(Shape shape)
		{
			this.shape = shape;
		}

		/// <summary>
		/// The text drawn by the effect.
		/// </summary>
		public string Text
		{
			get { return this.text; }
			set { this.text = value == null ? "" : value; }
		}

		/// <summary>
		/// The font name, or null to use the text's own font.
		/// </summary>
		public string FontName
		{
			get { return this.fontName; }
			set { this.fontName = value; }
		}

		/// <summary>
		/// The font size in points.
		/// </summary>
		public int FontSize
		{
			get { return this.fontSize; }
			set { this.fontSize = value; }
		}

		public bool FontBold
		{
			get { return this.fontBold; }
			set { this.fontBold = value; }
		}

		public bool FontItalic
		{
			get { return this.fontItalic; }
			set { this.fontItalic = value; }
		}

		internal bool HasFontShadow()
		{
			return this.hasFontShadow;
		}

		/// <summary>
		/// The spacing between characters, as a fraction of the normal spacing (1 is normal).
		/// </summary>
		internal double GetCharacterSpacing()
		{
			return this.characterSpacing;
		}

		/// <summary>
		/// The preset text shape of the effect: the shape's own preset.
		/// </summary>
		internal AutoShapeType GetPresetShape()
		{
			return this.shape.AutoShapeType;
		}

		/// <summary>
		/// The markup name of a preset text shape, or null for a preset that is not a text shape.
		/// </summary>
		internal static string GetPresetName(AutoShapeType presetShape)
		{
			if (!App.CellFormatting.EnumConverters.IsTextAutoShapeType(presetShape))
			{
				return null;
			}
			return App.CellFormatting.EnumConverters.GetAutoShapeTypeName(presetShape);
		}
	}
}
