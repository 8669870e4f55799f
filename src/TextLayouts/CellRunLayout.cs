using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using CellModel;

namespace TextLayouts
{
	/// <summary>
	/// Lays out the text runs of a cell and draws them into a graphics context.
	/// </summary>
	internal class CellRunLayout
	{
		/// <summary>
		/// Points per 96-DPI pixel: runs are measured in pixels, the page is laid out in points.
		/// </summary>
		private const float PointsPerPixel = 0.75f;

		private ArrayList runs;

		private MergedCell cell;

		private int row;

		private int column;

		private double[] scale;

		private bool reordered;

		/// <summary>
		/// The lines of the layout; each holds its pieces, width, height and ascent, in pixels.
		/// </summary>
		private ArrayList lines;

		private float width;

		private float height;

		/// <summary>
		/// The visitor that draws the page, which serves the fonts of the text.
		/// </summary>
		internal PageElementDrawing.DiagramVisitor ZCLR1leuv;

		internal CellRunLayout(ArrayList runs, MergedCell cell, int row, int column, double[] scale, bool reordered)
		{
			this.runs = runs ?? new ArrayList();
			this.cell = cell;
			this.row = row;
			this.column = column;
			this.scale = scale ?? new double[] { 1, 1 };
			this.reordered = reordered;
		}

		/// <summary>
		/// The height of the laid-out text on the page.
		/// </summary>
		internal float bjc
		{
			get
			{
				EnsureLayout();
				return height * PointsPerPixel * (float)scale[1];
			}
		}

		/// <summary>
		/// The width of the laid-out text on the page.
		/// </summary>
		internal float tXALpsZQr
		{
			get
			{
				EnsureLayout();
				return width * PointsPerPixel * (float)scale[0];
			}
		}

		/// <summary>
		/// Draws the lines into the context with the bottom of the text at y = 0 and its left at
		/// x = 0; lines are aligned with the cell's horizontal alignment.
		/// </summary>
		internal void SNpN66QNT(PageGroups.PageGroup context)
		{
			EnsureLayout();
			PageGroups.PageGroup text = new PageGroups.PageGroup();
			text.SetTransform(new Matrix(PointsPerPixel * (float)scale[0], 0f, 0f, PointsPerPixel * (float)scale[1], 0f, 0f));
			Aspose.Cells.TextAlignmentType alignment = cell == null ? Aspose.Cells.TextAlignmentType.Left : cell.method_15();
			float top = -height;
			foreach (Line line in lines)
			{
				float x = 0f;
				if (alignment == Aspose.Cells.TextAlignmentType.Right || reordered && alignment != Aspose.Cells.TextAlignmentType.Center)
				{
					x = width - line.Width;
				}
				else if (alignment == Aspose.Cells.TextAlignmentType.Center || alignment == Aspose.Cells.TextAlignmentType.CenterAcross)
				{
					x = (width - line.Width) / 2f;
				}
				float baseline = top + line.Ascent;
				foreach (RichTextRendering.TextRunPainter piece in line.Pieces)
				{
					PageGroups.PageGroup target = text;
					piece.Draw(ref target, new PointF(x, baseline));
					x += piece.Width;
				}
				top += line.Height;
			}
			context.SNpN66QNT(text);
		}

		private void EnsureLayout()
		{
			if (lines != null)
			{
				return;
			}
			lines = new ArrayList();
			float available = AvailableWidth();
			Line line = new Line();
			ArrayList pending = new ArrayList();
			foreach (Items.TextRun run in runs)
			{
				if (run.Kind == TextRuns.RunKind.LineBreak)
				{
					line = EndLine(Fill(line, pending, available), run);
					continue;
				}
				if (run.Kind == TextRuns.RunKind.Empty || run.Text == null)
				{
					continue;
				}
				if (run.Font == null && cell != null && cell.method_7() != null)
				{
					run.Font = cell.method_7().Font;
				}
				string[] parts = run.Text.Replace("\r", "").Split('\n');
				for (int i = 0; i < parts.Length; i++)
				{
					if (i > 0)
					{
						line = EndLine(Fill(line, pending, available), run);
					}
					if (parts[i].Length > 0)
					{
						pending.Add(Part(run, parts[i]));
					}
				}
			}
			line = Fill(line, pending, available);
			if (line.Pieces.Count > 0 || lines.Count == 0)
			{
				EndLine(line, null);
			}
			width = 0f;
			height = 0f;
			foreach (Line done in lines)
			{
				if (done.Width > width)
				{
					width = done.Width;
				}
				height += done.Height;
			}
		}

		/// <summary>
		/// Puts the pending runs of a paragraph on lines: where the cell wraps its text, the text
		/// layout context finds where each line breaks to fit the available width.
		/// </summary>
		private Line Fill(Line line, ArrayList pending, float available)
		{
			while (pending.Count > 0)
			{
				int runIndex = pending.Count - 1;
				int charIndex = int.MaxValue;
				SizeF size;
				float baseline;
				bool wrapped = available > 0f && new CellTextLayout.TextLayoutContext().BreakLine(((Items.TextRun)pending[0]).Font, available,
					pending, lines.Count == 0, false, out runIndex, out charIndex, out size, out baseline);
				if (!wrapped)
				{
					runIndex = pending.Count - 1;
					charIndex = int.MaxValue;
				}
				runIndex = System.Math.Max(runIndex, 0);
				for (int i = 0; i < runIndex; i++)
				{
					Items.TextRun whole = (Items.TextRun)pending[i];
					line.Add(Piece(whole, whole.Text), FontAscent(whole));
				}
				pending.RemoveRange(0, runIndex);
				Items.TextRun last = (Items.TextRun)pending[0];
				// A line takes at least one character, so a character wider than the cell stands
				// on a line of its own.
				int cut = System.Math.Min(System.Math.Max(charIndex, line.Pieces.Count == 0 ? 1 : 0), last.Text.Length);
				if (cut > 0)
				{
					line.Add(Piece(last, last.Text.Substring(0, cut)), FontAscent(last));
				}
				last.Text = last.Text.Substring(cut);
				if (last.Text.Length == 0)
				{
					pending.RemoveAt(0);
				}
				if (!wrapped)
				{
					break;
				}
				line = EndLine(line, last);
			}
			return line;
		}

		private Line EndLine(Line line, Items.TextRun run)
		{
			if (line.Pieces.Count == 0 && run != null)
			{
				// An empty line keeps the height of its run's font.
				RichTextRendering.TextRunPainter blank = Piece(run, " ");
				line.Height = blank.Height;
				line.Ascent = FontAscent(run);
			}
			lines.Add(line);
			return new Line();
		}

		private static RichTextRendering.TextRunPainter Piece(Items.TextRun run, string text)
		{
			return new RichTextRendering.TextRunPainter(Part(run, text));
		}

		private static Items.TextRun Part(Items.TextRun run, string text)
		{
			Items.TextRun piece = new Items.TextRun();
			piece.Text = text;
			piece.Font = run.Font;
			piece.Kind = run.Kind;
			return piece;
		}

		private static float FontAscent(Items.TextRun run)
		{
			Aspose.Cells.Font font = run.Font;
			FontStyle style = (font.IsBold ? FontStyle.Bold : FontStyle.Regular)
				| (font.IsItalic ? FontStyle.Italic : FontStyle.Regular);
			return Fonts.FontHandle.Create(font.Name, System.Math.Max(1f, font.Size), style).GetAscent();
		}

		/// <summary>
		/// The width, in pixels, that wrapped text may take: the columns of the cell less a pixel
		/// each side; 0 when the cell does not wrap its text.
		/// </summary>
		private float AvailableWidth()
		{
			if (cell == null || cell.method_7() == null || !cell.method_7().IsTextWrapped || cell.f3QvjQdxJ() == null)
			{
				return 0f;
			}
			Aspose.Cells.Cells cells = cell.f3QvjQdxJ().Worksheet.Cells;
			double inches = 0;
			for (int col = cell.method_24(); col < cell.method_24() + cell.method_27(); col++)
			{
				inches += cells.GetColumnWidthInch(col);
			}
			float available = (float)(inches * 96) - 2f;
			return available > 1f ? available : 1f;
		}

		private class Line
		{
			internal ArrayList Pieces = new ArrayList();

			internal float Width;

			internal float Height;

			internal float Ascent;

			internal void Add(RichTextRendering.TextRunPainter piece, float ascent)
			{
				Pieces.Add(piece);
				Width += piece.Width;
				if (piece.Height > Height)
				{
					Height = piece.Height;
				}
				if (ascent > Ascent)
				{
					Ascent = ascent;
				}
			}
		}
	}
}
