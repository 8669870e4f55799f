using System.Runtime.InteropServices;

namespace Aspose.Cells
{
	[ComVisible(true)]
	public enum StyleModifyFlag
	{
		Indent,
		FontColor,
		CellShading,
		ForegroundColor,
		BackgroundColor,
		Borders,
		LeftBorder,
		RightBorder,
		TopBorder,
		BottomBorder,
		Diagonal,
		HorizontalAlignment,
		VerticalAlignment,
		FontFamily,
		FontWeight,
		FontItalic,
		FontUnderline,
		FontStrike,
		FontScript,
		FontName,
		FontSize,
		NumberFormat,
		Font,
		AlignmentSettings,
		Locked,
		WrapText,
		Rotation,
		ShrinkToFit,
		TextDirection,
		DiagonalDownBorder,
		DiagonalUpBorder,
		Pattern,
		HideFormula
	}
}
