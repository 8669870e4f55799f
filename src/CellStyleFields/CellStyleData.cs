/*
 * Holds alignment, protection, border line style and display flags for a cell style as plain
 * fields with no logic.
 */
using Aspose.Cells;

namespace CellStyleFields
{
	/// <summary>
	/// Indent and IndentLevel are separate fields, and nothing here keeps them in step. There is
	/// one line style field per edge plus one diagonal.
	/// </summary>
	internal class CellStyleData
	{
		internal int Indent;

		internal bool WrapText;

		internal TextAlignmentType HorizontalAlignment;

		internal TextAlignmentType VerticalAlignment;

		internal int Rotation;

		internal bool ShrinkToFit;

		internal int IndentLevel;

		internal bool Locked;

		internal bool Hidden;

		internal bool Justified;

		internal bool Merged;

		internal bool Quoted;

		internal short LeftLineStyle;

		internal short RightLineStyle;

		internal short TopLineStyle;

		internal short BottomLineStyle;

		internal short DiagonalLineStyle;

		internal short ReadingOrder;

		internal TextDirectionType TextDirection;

		internal bool ShadowVisible;

		internal bool ShowGridlines;

		internal bool ShowHeaders;

		internal bool ShowTotals;

		internal bool ShowBanding;

		internal bool ShowFilter;
	}
}
