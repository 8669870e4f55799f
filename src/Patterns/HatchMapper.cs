using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using Aspose.Cells;
using Spreadsheet.Ranges;

namespace Patterns
{
	/// <summary>
	/// Helpers of sheet rendering and printing: hatch styles of cell patterns, paper sizes, print
	/// areas and text widths.
	/// </summary>
	internal static class HatchMapper
	{
		#region Patterns

		/// <summary>
		/// The hatch style that draws a cell fill pattern.
		/// </summary>
		internal static HatchStyle ncvNJrB6V(BackgroundType pattern)
		{
			switch (pattern)
			{
				case BackgroundType.Gray75:
					return HatchStyle.Percent75;
				case BackgroundType.Gray50:
					return HatchStyle.Percent50;
				case BackgroundType.Gray25:
					return HatchStyle.Percent25;
				case BackgroundType.Gray12:
					return HatchStyle.Percent10;
				case BackgroundType.Gray6:
					return HatchStyle.Percent05;
				case BackgroundType.HorizontalStripe:
					return HatchStyle.DarkHorizontal;
				case BackgroundType.VerticalStripe:
					return HatchStyle.DarkVertical;
				case BackgroundType.ReverseDiagonalStripe:
					return HatchStyle.DarkUpwardDiagonal;
				case BackgroundType.DiagonalStripe:
					return HatchStyle.DarkDownwardDiagonal;
				case BackgroundType.DiagonalCrosshatch:
					return HatchStyle.SmallCheckerBoard;
				case BackgroundType.ThickDiagonalCrosshatch:
					return HatchStyle.OutlinedDiamond;
				case BackgroundType.ThinHorizontalStripe:
					return HatchStyle.LightHorizontal;
				case BackgroundType.ThinVerticalStripe:
					return HatchStyle.LightVertical;
				case BackgroundType.ThinReverseDiagonalStripe:
					return HatchStyle.LightUpwardDiagonal;
				case BackgroundType.ThinDiagonalStripe:
					return HatchStyle.LightDownwardDiagonal;
				case BackgroundType.ThinHorizontalCrosshatch:
					return HatchStyle.SmallGrid;
				case BackgroundType.ThinDiagonalCrosshatch:
					return HatchStyle.DiagonalCross;
				default:
					return HatchStyle.Percent50;
			}
		}

		/// <summary>
		/// True when the style looks different from the default style on paper: it has borders,
		/// or a fill that the default style does not have.
		/// </summary>
		internal static bool HRSbkOl8i(Style style, Style defaultStyle)
		{
			if (style == null)
			{
				return false;
			}
			if (style.HasBorders() && (defaultStyle == null || !defaultStyle.HasBorders()))
			{
				return true;
			}
			if (style.Pattern == BackgroundType.None)
			{
				return false;
			}
			if (defaultStyle == null || defaultStyle.Pattern != style.Pattern)
			{
				return true;
			}
			return style.ForegroundColor.ToArgb() != defaultStyle.ForegroundColor.ToArgb()
				|| style.BackgroundColor.ToArgb() != defaultStyle.BackgroundColor.ToArgb();
		}

		/// <summary>
		/// The colour a custom number format gives the value: the colour named in brackets in the
		/// format's section for the value (positive; negative; zero), else the colour passed in.
		/// </summary>
		internal static Color AKmWeNLTx(double value, string format, Color color)
		{
			ArrayList sections = SplitSections(format);
			string section = (string)sections[0];
			if (value < 0 && sections.Count > 1)
			{
				section = (string)sections[1];
			}
			else if (value == 0 && sections.Count > 2)
			{
				section = (string)sections[2];
			}
			int start = section.IndexOf('[');
			while (start >= 0)
			{
				int end = section.IndexOf(']', start);
				if (end < 0)
				{
					break;
				}
				string name = section.Substring(start + 1, end - start - 1).Trim().ToLowerInvariant();
				for (int i = 0; i < ColorNames.Length; i++)
				{
					if (name == ColorNames[i])
					{
						return NamedColors[i];
					}
				}
				start = section.IndexOf('[', end);
			}
			return color;
		}

		private static ArrayList SplitSections(string format)
		{
			ArrayList sections = new ArrayList();
			int begin = 0;
			bool quoted = false;
			for (int i = 0; i < format.Length; i++)
			{
				char ch = format[i];
				if (ch == '"')
				{
					quoted = !quoted;
				}
				else if (ch == '\\')
				{
					i++;
				}
				else if (ch == ';' && !quoted)
				{
					sections.Add(format.Substring(begin, i - begin));
					begin = i + 1;
				}
			}
			sections.Add(format.Substring(Math.Min(begin, format.Length)));
			return sections;
		}

		/// <summary>
		/// The eight colours a number format names (black, blue, cyan, green, magenta, red,
		/// white, yellow).
		/// </summary>
		private static readonly string[] ColorNames = new string[]
		{
			"black", "blue", "cyan", "green", "magenta", "red", "white", "yellow"
		};

		private static readonly Color[] NamedColors = new Color[]
		{
			Color.FromArgb(0, 0, 0), Color.FromArgb(0, 0, 255), Color.FromArgb(0, 255, 255),
			Color.FromArgb(0, 255, 0), Color.FromArgb(255, 0, 255), Color.FromArgb(255, 0, 0),
			Color.FromArgb(255, 255, 255), Color.FromArgb(255, 255, 0)
		};

		#endregion

		#region Paper

		/// <summary>
		/// The paper width and height of the page setup, in inches, turned for landscape.
		/// </summary>
		internal static void GetPaperSize(PageSetup pageSetup, out double width, out double height)
		{
			int code = (int)pageSetup.PaperSize;
			int index = Array.IndexOf(PaperCodes, code);
			if (index < 0)
			{
				index = 0;
			}
			width = PaperInches[index * 2];
			height = PaperInches[index * 2 + 1];
			if (pageSetup.Orientation == PageOrientationType.Landscape)
			{
				double turned = width;
				width = height;
				height = turned;
			}
		}

		internal static void ywtY5CmD8(PageSetup pageSetup, out double width, out double height)
		{
			GetPaperSize(pageSetup, out width, out height);
		}

		/// <summary>
		/// The paper size codes of the file formats whose sizes are known; the first (letter)
		/// serves unknown codes.
		/// </summary>
		private static readonly int[] PaperCodes = new int[]
		{
			1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 27, 28, 34, 37, 70
		};

		/// <summary>
		/// Width and height in inches of each code: letter, letter small, tabloid, ledger, legal,
		/// statement, executive, A3, A4, A4 small, A5, B4, B5, folio, quarto, 10x14, 11x17, note,
		/// envelopes #9, #10, DL, C5, B5 and Monarch, and A6.
		/// </summary>
		private static readonly double[] PaperInches = new double[]
		{
			8.5, 11, 8.5, 11, 11, 17, 17, 11, 8.5, 14, 5.5, 8.5, 7.25, 10.5,
			297 / 25.4, 420 / 25.4, 210 / 25.4, 297 / 25.4, 210 / 25.4, 297 / 25.4, 148 / 25.4, 210 / 25.4,
			250 / 25.4, 353 / 25.4, 176 / 25.4, 250 / 25.4, 8.5, 13, 215 / 25.4, 275 / 25.4, 10, 14, 11, 17,
			8.5, 11, 3.875, 8.875, 4.125, 9.5, 110 / 25.4, 220 / 25.4, 162 / 25.4, 229 / 25.4,
			176 / 25.4, 250 / 25.4, 3.875, 7.5, 105 / 25.4, 148 / 25.4
		};

		/// <summary>
		/// The size of the printable part of the paper, inside the margins, in points.
		/// </summary>
		internal static void duj(Worksheet worksheet, out double width, out double height, double paperWidth, double paperHeight)
		{
			PageSetup pageSetup = worksheet.PageSetup;
			width = (paperWidth - pageSetup.LeftMarginInch - pageSetup.RightMarginInch) * 72;
			height = (paperHeight - pageSetup.TopMarginInch - pageSetup.BottomMarginInch) * 72;
			if (width < 0)
			{
				width = 0;
			}
			if (height < 0)
			{
				height = 0;
			}
		}

		/// <summary>
		/// The horizontal and vertical scale of the printed sheet: the page setup's zoom, or for
		/// fit-to-pages the largest scale (at most 1) at which the printed rows and columns, with
		/// the repeated titles on each page, fit the pages wide and tall.
		/// </summary>
		internal static double[] wljV9dU4X(Worksheet sheet, double contentWidth, double contentHeight,
			int firstColumn, int lastColumn, int firstRow, int lastRow,
			int titleFirstRow, int titleLastRow, int titleFirstColumn, int titleLastColumn)
		{
			PageSetup pageSetup = sheet.PageSetup;
			if (pageSetup.IsPercentScale)
			{
				double zoom = pageSetup.Zoom > 0 ? pageSetup.Zoom / 100.0 : 1.0;
				return new double[] { zoom, zoom };
			}
			Cells cells = sheet.Cells;
			double scale = 1.0;
			int pagesWide = pageSetup.FitToPagesWide;
			if (pagesWide > 0 && contentWidth > 0)
			{
				double width = 0;
				for (int column = firstColumn; column <= lastColumn; column++)
				{
					width += cells.GetColumnWidthInch(column) * 72;
				}
				double titles = 0;
				if (titleFirstColumn >= 0)
				{
					for (int column = titleFirstColumn; column <= titleLastColumn; column++)
					{
						titles += cells.GetColumnWidthInch(column) * 72;
					}
				}
				width += titles * (pagesWide - 1);
				if (width > 0)
				{
					scale = Math.Min(scale, contentWidth * pagesWide / width);
				}
			}
			int pagesTall = pageSetup.FitToPagesTall;
			if (pagesTall > 0 && contentHeight > 0)
			{
				double height = 0;
				for (int row = firstRow; row <= lastRow; row++)
				{
					height += cells.GetRowHeightInch(row) * 72;
				}
				double titles = 0;
				if (titleFirstRow >= 0)
				{
					for (int row = titleFirstRow; row <= titleLastRow; row++)
					{
						titles += cells.GetRowHeightInch(row) * 72;
					}
				}
				height += titles * (pagesTall - 1);
				if (height > 0)
				{
					scale = Math.Min(scale, contentHeight * pagesTall / height);
				}
			}
			return new double[] { scale, scale };
		}

		/// <summary>
		/// The width and height, in points, of the printed row and column headings: the heading
		/// column is as wide as the number of the last row plus a margin, the heading row as high
		/// as a line of the font.
		/// </summary>
		internal static SizeF Z7S2p8E5L(int lastRow, Aspose.Cells.Font font, double[] scale)
		{
			Size text = FontFaceMetrics.LoadedFont.MeasureTextBox(font.Name, font.Size, (lastRow + 1).ToString(), GetFontStyle(font));
			float width = (text.Width + 8) * 0.75f * (float)scale[0];
			float height = (text.Height + 2) * 0.75f * (float)scale[1];
			return new SizeF(width, height);
		}

		#endregion

		#region Print ranges

		/// <summary>
		/// The first row that holds something to print: a value, a visible style or a merged area
		/// with content; 0 when there is none.
		/// </summary>
		internal static int hU7jenrt7(Worksheet worksheet, ArrayList cellAreas)
		{
			int first = -1;
			Cells cells = worksheet.Cells;
			Style defaultStyle = worksheet.Workbook.DefaultStyle;
			for (int index = 0; index < cells.Count; index++)
			{
				Cell cell = cells.pgyvkqntG(index);
				if (cell.Type != CellValueType.IsNull || HRSbkOl8i(cell.GetSharedStyle(), defaultStyle))
				{
					first = cell.Row;
					break;
				}
			}
			if (cellAreas != null)
			{
				foreach (CellAreaBounds area in cellAreas)
				{
					if (first < 0 || area.StartRow < first)
					{
						first = area.StartRow;
					}
				}
			}
			return first < 0 ? 0 : first;
		}

		/// <summary>
		/// The first column that holds something to print, as hU7jenrt7 finds the first row.
		/// </summary>
		internal static int L1efJIcMA(Worksheet worksheet, ArrayList cellAreas)
		{
			int first = -1;
			Cells cells = worksheet.Cells;
			Style defaultStyle = worksheet.Workbook.DefaultStyle;
			for (int index = 0; index < cells.Count; index++)
			{
				Cell cell = cells.pgyvkqntG(index);
				if ((first < 0 || cell.Column < first)
					&& (cell.Type != CellValueType.IsNull || HRSbkOl8i(cell.GetSharedStyle(), defaultStyle)))
				{
					first = cell.Column;
				}
			}
			if (cellAreas != null)
			{
				foreach (CellAreaBounds area in cellAreas)
				{
					if (first < 0 || area.StartColumn < first)
					{
						first = area.StartColumn;
					}
				}
			}
			return first < 0 ? 0 : first;
		}

		/// <summary>
		/// The column where text of the width (in pixels) that starts in the column ends: columns
		/// are taken to the right, or to the left when leftwards is set, until their widths reach
		/// the text width.
		/// </summary>
		internal static int dyL0mxjUS(Cells cells, int column, int textWidth, bool leftwards)
		{
			int width = 0;
			int current = column;
			while (true)
			{
				width += cells.GetColumnWidthPixel(current);
				if (width >= textWidth)
				{
					return current;
				}
				if (leftwards ? current <= 0 : current >= 16383)
				{
					return current;
				}
				current += leftwards ? -1 : 1;
			}
		}

		/// <summary>
		/// The areas of a print area text such as "Sheet1!$A$1:$C$9,$E:$F,$3:$4". Whole columns
		/// get rows -1, whole rows get columns -1.
		/// </summary>
		internal static ArrayList q9k6DP7K8(string printArea, Worksheet worksheet)
		{
			ArrayList areas = new ArrayList();
			foreach (string part in printArea.Split(','))
			{
				string reference = part.Trim();
				int sheetEnd = reference.LastIndexOf('!');
				if (sheetEnd >= 0)
				{
					reference = reference.Substring(sheetEnd + 1);
				}
				reference = reference.Replace("$", "");
				if (reference.Length == 0)
				{
					continue;
				}
				string[] ends = reference.Split(':');
				int startRow, startColumn, endRow, endColumn;
				if (!ParseReference(ends[0], out startRow, out startColumn))
				{
					continue;
				}
				if (ends.Length < 2 || !ParseReference(ends[1], out endRow, out endColumn))
				{
					endRow = startRow;
					endColumn = startColumn;
				}
				CellArea area = new CellArea();
				area.StartRow = Math.Min(startRow, endRow);
				area.EndRow = Math.Max(startRow, endRow);
				area.StartColumn = Math.Min(startColumn, endColumn);
				area.EndColumn = Math.Max(startColumn, endColumn);
				areas.Add(area);
			}
			return areas;
		}

		/// <summary>
		/// Reads "B7", "B" (row -1) or "7" (column -1) as zero-based indexes.
		/// </summary>
		private static bool ParseReference(string reference, out int row, out int column)
		{
			row = -1;
			column = -1;
			int split = 0;
			while (split < reference.Length && char.IsLetter(reference[split]))
			{
				split++;
			}
			string letters = reference.Substring(0, split);
			string digits = reference.Substring(split);
			if (letters.Length == 0 && digits.Length == 0)
			{
				return false;
			}
			if (letters.Length > 0)
			{
				column = CellsHelper.ColumnNameToIndex(letters.ToUpperInvariant());
			}
			if (digits.Length > 0)
			{
				int number;
				if (!int.TryParse(digits, out number))
				{
					return false;
				}
				row = number - 1;
			}
			return true;
		}

		/// <summary>
		/// The rows repeated at the top of every page (the page setup's title rows, widened to the
		/// merged areas that cross them), or -1 and -1.
		/// </summary>
		internal static void iA7XGHeSj(Worksheet sheet, ArrayList cellAreas, ref int firstRow, ref int lastRow)
		{
			firstRow = -1;
			lastRow = -1;
			string titles = sheet.PageSetup.PrintTitleRows;
			if (titles == null || titles.Length == 0)
			{
				return;
			}
			ArrayList areas = q9k6DP7K8(titles, sheet);
			if (areas.Count == 0)
			{
				return;
			}
			CellArea area = (CellArea)areas[0];
			if (area.StartRow < 0)
			{
				return;
			}
			firstRow = area.StartRow;
			lastRow = area.EndRow;
			if (cellAreas != null)
			{
				foreach (CellAreaBounds merged in cellAreas)
				{
					if (merged.StartRow <= lastRow && merged.EndRow >= firstRow)
					{
						firstRow = Math.Min(firstRow, merged.StartRow);
						lastRow = Math.Max(lastRow, merged.EndRow);
					}
				}
			}
		}

		/// <summary>
		/// The columns repeated at the left of every page, as iA7XGHeSj finds the rows.
		/// </summary>
		internal static void sNdG6nQVm(Worksheet sheet, ArrayList cellAreas, ref int firstColumn, ref int lastColumn)
		{
			firstColumn = -1;
			lastColumn = -1;
			string titles = sheet.PageSetup.PrintTitleColumns;
			if (titles == null || titles.Length == 0)
			{
				return;
			}
			ArrayList areas = q9k6DP7K8(titles, sheet);
			if (areas.Count == 0)
			{
				return;
			}
			CellArea area = (CellArea)areas[0];
			if (area.StartColumn < 0)
			{
				return;
			}
			firstColumn = area.StartColumn;
			lastColumn = area.EndColumn;
			if (cellAreas != null)
			{
				foreach (CellAreaBounds merged in cellAreas)
				{
					if (merged.StartColumn <= lastColumn && merged.EndColumn >= firstColumn)
					{
						firstColumn = Math.Min(firstColumn, merged.StartColumn);
						lastColumn = Math.Max(lastColumn, merged.EndColumn);
					}
				}
			}
		}

		#endregion

		#region Text

		/// <summary>
		/// The width in pixels that the text takes in the font at the scale, turned by the
		/// rotation angle in degrees.
		/// </summary>
		internal static int P86vuKo8i(string text, Aspose.Cells.Font font, double scale, int rotation)
		{
			if (text == null || text.Length == 0)
			{
				return 0;
			}
			Size size = FontFaceMetrics.LoadedFont.MeasureTextBox(font.Name, font.Size, text, GetFontStyle(font));
			double width = size.Width;
			if (rotation != 0 && rotation != 255)
			{
				double angle = rotation * Math.PI / 180;
				width = Math.Abs(size.Width * Math.Cos(angle)) + Math.Abs(size.Height * Math.Sin(angle));
			}
			return (int)Math.Ceiling(width * scale);
		}

		private static FontStyle GetFontStyle(Aspose.Cells.Font font)
		{
			return (font.IsBold ? FontStyle.Bold : FontStyle.Regular)
				| (font.IsItalic ? FontStyle.Italic : FontStyle.Regular);
		}

		#endregion
	}
}
