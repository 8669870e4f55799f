using System;
using System.Collections;

using Aspose.Cells.Drawing;

using Runtime3;
using Resources2;
using NumericTextParsing;
using RecordPlacement;

namespace Aspose.Cells
{
	/// <summary>
	/// Represents all the cell note in a worksheet.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class CommentCollection : System.Collections.CollectionBase
	{
		//worksheet that the comment collection belongs to.
		private Worksheet worksheet;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="worksheet"></param>
		internal CommentCollection(Worksheet worksheet)
		{
			Bootstrap.Initialize();
			this.worksheet = worksheet;
		}

		internal Worksheet GetWorksheet()
		{
			return worksheet;
		}

		/// <summary>
		/// The list that holds the comments.
		/// </summary>
		internal ArrayList GetItems()
		{
			return InnerList;
		}

		
		/// <summary>
		/// Gets the index of the comment with the specified row and column index.
		/// </summary>
		/// <param name="row">The row index of the note.</param>
		/// <param name="column">The column index of the note.</param>
		/// <returns>The index of the note.</returns>
		public int Add(int row, int column)
		{
			// Ranges are checked only when the flag is off. The duplicate search below still runs
			// either way.
			if (!FeatureFlags.iew(7104))
				NumericText.olcDW2MrK(row, column);

			// A cell holds at most one note, so the index of an existing note is returned instead
			// of adding a second.
			for (int i = 0; i < InnerList.Count; i++)
			{
				Comment c = (Comment)InnerList[i];

				if (row == c.Row && column == c.Column)
					return i;
			}

			Comment comment = new Comment(this, row, column);

			comment.hk9Nbaptb();

			InnerList.Add(comment);

			worksheet.Shapes.CvoxSeTcn(comment.CommentShape);

			return InnerList.Count - 1;
		}

		
		/// <summary>
		/// Gets the index of the comment with the specified cell name.
		/// </summary>
		/// <param name="cellName">The cell name of the note.</param>
		/// <returns>The index of the note.</returns>
		public int Add(string cellName)
		{
			//Obtains the cell's row and column index.
			int row, column;
			CellsHelper.CellNameToIndex(cellName, out row, out column);

			//Adds the note.
			return Add(row, column);
		}

		/// <summary>
		/// Unlike Add, this does not check for an existing note at the cell, so a caller can create
		/// a duplicate.
		/// </summary>
		internal int AddFromCellName(string cellName)
		{

			int row;
			int column;
			CellsHelper.CellNameToIndex(cellName, out row, out column);

			Comment comment = new Comment(this, row, column);

			comment.hk9Nbaptb();

			InnerList.Add(comment);

			worksheet.Shapes.CvoxSeTcn(comment.CommentShape);

			return InnerList.Count - 1;
		}

		
		/// <summary>
		/// Gets a note by its index in the collection.
		/// </summary>
		public Comment this[int index]
		{
			get
			{

				return ((Comment)InnerList[index]);
			}
		}

		
		/// <summary>
		/// Gets the note by its cell name.
		/// </summary>
		public Comment this[string cellName]
		{
			get
			{
				//Obtains the cell's row and column index.
				int row, column;
				CellsHelper.CellNameToIndex(cellName, out row, out column);

				for (int i = 0; i < InnerList.Count; i++)
				{
					Comment c = (Comment)InnerList[i];

					if (row == c.Row && column == c.Column)
						return c;
				}

				return null;
			}
		}

		
		/// <summary>
		/// Gets the note by its row and column indexes.
		/// </summary>
		public Comment this[int row, int column]
		{
			get
			{
				NumericText.olcDW2MrK(row, column);

				for (int i = 0; i < InnerList.Count; i++)
				{
					Comment c = (Comment)InnerList[i];

					if (row == c.Row && column == c.Column)
						return c;
				}

				return null;
			}
		}


		internal void AddComment(Comment comment)
		{
			InnerList.Add(comment);
		}

		internal void KajZ6me8u(Comment comment)
		{
			AddComment(comment);
		}

		internal void RemoveComment(Comment comment)
		{
			InnerList.Remove(comment);
		}

		/// <summary>
		/// Removes the note at the specified cell name from the worksheet.
		/// </summary>
		/// <param name="cellName">Cell name indicating where the note exists.</param>
		public void RemoveAt(string cellName)
		{
			//Calculates the row and column index.
			int row, column;
			CellsHelper.CellNameToIndex(cellName, out row, out column);

			//Removes the note at the calculated row and column indexes.
			for (int i = 0; i < Count; i++)
			{
				Comment comment = this[i];
				// Removal goes through the sheet's shapes, which is expected to take the note out
				// of this list as well.
				if (comment.Row == row && comment.Column == column)
					worksheet.Shapes.Remove(comment.CommentShape);
			
			}
		}

		/// <summary>
		/// Removes the note at the specified row and column index.
		/// </summary>
		/// <param name="row">Row index where the note exists.</param>
		/// <param name="column">Column index where the note exists.</param>
		public void RemoveAt(int row, int column)
		{
			//Removes the note at the calculated row and column indexes.
			for (int i = 0; i < Count; i++)
			{
				Comment comment = this[i];
				if (comment.Row == row && comment.Column == column)
					worksheet.Shapes.Remove(comment.CommentShape);
			}

		}

		
		/// <summary>
		/// Clears all the notes in the collection.
		/// </summary>
		public void Clear()
		{
			InnerList.Clear();

			//Removes all the comments' shape.
			ShapeCollection si = worksheet.Shapes;
			// Runs backward so that removing at i doesn't shift shapes that have not been checked
			// yet.
			for (int i = si.Count - 1; i >= 0; i--)
			{
				if (si[i].MsoDrawingType == MsoDrawingType.Comment)
					si.yOPDtlRah(i);
			}
		}

		internal void CopyComments(Range source, Range destination, bool transpose)
		{
			if (FeatureFlags.iew(7108))
			{
				//Remove the comments in the destination range.
				for (int i = 0; i < Count; i++)
				{
					Comment c1 = this[i];
					if (c1.Row >= destination.GetCellArea().StartRow &&
							c1.Row <= destination.GetCellArea().EndRow &&
							c1.Column >= destination.GetCellArea().StartColumn &&
							c1.Column <= destination.GetCellArea().EndColumn)
					{
						this.GetWorksheet().Shapes.Remove(c1.CommentShape);

						// Steps back on the assumption that removing the shape also drops the note
						// from this list, so the next note moves into slot i.
						i--;
					}
				}

				//Copies the comments in the source range, then pastes them into the destination range.
				for (int i = 0; i < source.Worksheet.Comments.Count; i++)
				{
					Comment comment = source.Worksheet.Comments[i];
					if (comment.Row >= source.GetCellArea().StartRow && comment.Row <= source.GetCellArea().EndRow && comment.Column >= source.GetCellArea().StartColumn && comment.Column <= source.GetCellArea().EndColumn)
					{
						int rowDiff = comment.Row - source.GetCellArea().StartRow;
						int columnDiff = comment.Column - source.GetCellArea().StartColumn;

						// When transposing, the row and column offsets inside the range are
						// swapped. A note at offset (1, 3) lands at (3, 1).
						if (transpose)
						{
							int tmp;
							tmp = rowDiff;
							rowDiff = columnDiff;
							columnDiff = tmp;
						}

						// Add returns the existing index if a note is already there, so its
						// content is overwritten instead of duplicated.
						int index = this.Add(destination.GetCellArea().StartRow + rowDiff, destination.GetCellArea().StartColumn + columnDiff);
						Comment c2 = this[index];
						c2.AOL92bmbO(comment);
					}
				}
			}
		}

		internal void CopyColumnComments(CommentCollection source, int sourceColumn, int destColumn, int columnCount)
		{
			if (FeatureFlags.iew(7112))
			{
				//Remove the comments in the destination range.
				int sourceEndColumn = sourceColumn + columnCount - 1;
				int endColumn = destColumn + columnCount - 1;


				for (int i = 0; i < Count; i++)
				{
					Comment c1 = (Comment)InnerList[i];
					if (c1.Column >= destColumn && c1.Column <= endColumn)
					{
						worksheet.Shapes.Remove(c1.CommentShape);

						i--;
					}
				}

				//Copies the comments in the source range, then pastes them into the destination range.
				int sourceComCount = source.Count;
				// The count is taken up front, so notes added to this collection while copying
				// within the same sheet are not copied again.
				for (int i = 0; i < sourceComCount; i++)
				{
					Comment comment = (Comment)source.InnerList[i];
					if (comment.Column >= sourceColumn && comment.Column <= sourceEndColumn)
					{
						int columnDiff = comment.Column - sourceColumn;

						int index = this.Add(comment.Row, destColumn + columnDiff);
						Comment c2 = this[index];
						c2.GetTextBody().CopyFrom(comment.GetTextBody());
					}
				}
			}
		}

		internal void ShiftRows(int startRow, int rowOffset)
		{
			if (FeatureFlags.iew(7116))
				return;

			if (rowOffset == 0)
				return;

			for (int i = 0; i < Count; i++)
			{
				Comment comment = this[i];

				if (startRow <= comment.Row)
				{
					// When shrinking, notes inside the deleted rows are removed. With startRow 5
					// and offset -2, rows 5 and 6 go.
					if (rowOffset < 0 && comment.Row >= startRow && comment.Row < startRow - rowOffset)
					{
						RemoveAt(i);
						this.worksheet.Shapes.Remove(comment.CommentShape);
						i--;
						continue;
					}

					// 1048575 is the last row index, so an overflowing shift fails before anything
					// is moved.
					if (comment.Row + rowOffset > (1024 * 1024 - 1))
					{
						throw new CellsException(ExceptionType.Limitation, FeatureFlags.IUuZohKNx(228882));
					}

					comment.KajZ6me8u(comment.Row + rowOffset);

					if (comment.CommentShape.Placement == PlacementType.MoveAndSize)
					{
						// Measures the height between startRow and the shifted row, then moves the
						// shape's top by that amount.
						int length = comment.CommentShape.GetRowDeltaPixels(startRow, 0, rowOffset < 0 ? (startRow - rowOffset) : (startRow + rowOffset), 0);

						if (rowOffset < 0)
						{
							comment.CommentShape.GetAnchorData().GetChildPlacement().SetTop(comment.CommentShape.GetAnchorData().GetChildPlacement().GetTop() - length);
						}
						else
						{
							comment.CommentShape.GetAnchorData().GetChildPlacement().SetTop(comment.CommentShape.GetAnchorData().GetChildPlacement().GetTop() + length);
						}
					}
				}
			}

		}
		internal void ShiftColumns(int startColumn, int columnOffset)
		{
			if (FeatureFlags.iew(7120))
				return;

			if (columnOffset == 0)
				return;

			for (int i = 0; i < Count; i++)
			{
				Comment comment = this[i];

				if (startColumn <= comment.Column)
				{
					// Notes in the deleted columns are removed, but the loop does not continue, so
					// the rest of this pass still runs.
					if (columnOffset < 0 && startColumn - columnOffset > comment.Column)
					{
						RemoveAt(i);
						this.worksheet.Shapes.Remove(comment.CommentShape);
						i--;
					}

					// 16383 is the last column index.
					if (comment.Column + columnOffset > 16383)
					{
						throw new CellsException(ExceptionType.Limitation, FeatureFlags.IUuZohKNx(229002));
					}

					comment.I6OuiW0yj(comment.Column + columnOffset);

					if (comment.CommentShape.Placement == PlacementType.MoveAndSize)
					{
						int length = comment.CommentShape.GetColumnDeltaPixels(startColumn, 0, columnOffset < 0 ? (startColumn - columnOffset) : (startColumn + columnOffset), 0);

						if (columnOffset < 0)
						{
							comment.CommentShape.GetAnchorData().GetChildPlacement().SetLeft(comment.CommentShape.GetAnchorData().GetChildPlacement().GetLeft() - length);
						}
						else
						{
							comment.CommentShape.GetAnchorData().GetChildPlacement().SetLeft(comment.CommentShape.GetAnchorData().GetChildPlacement().GetLeft() + length);
						}

					}
				}
			}

		}

		
		/// <summary>
		/// Shifts the comments.
		/// </summary>
		internal void ShiftComments(CellArea area, int shift, ShiftType type)
		{
			switch (type)
			{
				case ShiftType.Down:
					ShiftDown(area, shift, type);
					break;
				case ShiftType.Left:
					ShiftLeft(area, shift, type);
					break;

				case ShiftType.None:
					break;

				case ShiftType.Right:
					ShiftRight(area, shift, type);
					break;

				case ShiftType.Up:
					ShiftUp(area, shift, type);
					break;
			}
		}

		private void ShiftLeft(CellArea area, int shift, ShiftType type)
		{
			if (FeatureFlags.iew(7124))
				return;
			for (int i = 0; i < Count; i++)
			{
				Comment comment = this[i];
				int row = comment.Row;
				int col = comment.Column;
				if (row >= area.StartRow && row <= area.EndRow && col >= area.StartColumn)
				{
					// Notes inside the cleared area are deleted. Notes to its right move left by
					// shift columns.
					if (col <= area.EndColumn)
					{
						worksheet.Shapes.Remove(comment.CommentShape);


						i--;
						continue;
					}
					else
					{
						comment.I6OuiW0yj(comment.Column - shift);
					}
					int left = comment.CommentShape.UpperLeftColumn;
					left -= shift;
					// The anchor is clamped at column 0 so a large shift can't make it negative.
					if (left < 0)
						left = 0;
					comment.CommentShape.UpperLeftColumn = left;

				}
			}
		}

		private void ShiftUp(CellArea area, int shift, ShiftType type)
		{
			if (FeatureFlags.iew(7128))
				return;
			for (int i = 0; i < Count; i++)
			{
				Comment comment = this[i];
				int row = comment.Row;
				int col = comment.Column;
				if (col >= area.StartColumn && col <= area.EndColumn && row >= area.StartRow)
				{
					// Notes in the cleared rows are deleted, and notes below move up.
					if (row <= area.EndRow)
					{
						worksheet.Shapes.Remove(comment.CommentShape);


						i--;
						continue;
					}
					else
					{
						comment.KajZ6me8u(row - shift);
					}
					int top = comment.CommentShape.UpperLeftRow;
					top -= shift;
					if (top < 0)
						top = 0;
					comment.CommentShape.UpperLeftRow = top;

				}
			}
		}

		private void ShiftRight(CellArea area, int shift, ShiftType type)
		{
			if (FeatureFlags.iew(7132))
			{
				for (int i = 0; i < Count; i++)
				{
					Comment comment = this[i];
					if (comment.Row >= area.StartRow && comment.Row <= area.EndRow && comment.Column >= area.StartColumn)
					{
						comment.I6OuiW0yj(comment.Column + shift);

						if (comment.CommentShape.Placement == PlacementType.MoveAndSize)
						{
							// The width of the inserted columns moves the shape's left edge along
							// with the note.
							int length = comment.CommentShape.GetColumnDeltaPixels(area.StartColumn, 0, area.StartColumn + shift, 0);
							comment.CommentShape.GetAnchorData().GetChildPlacement().SetLeft(comment.CommentShape.GetAnchorData().GetChildPlacement().GetLeft() + length);
						}
					}
				}
			}

		}

		private void ShiftDown(CellArea area, int shift, ShiftType type)
		{
			if (FeatureFlags.iew(7136))
				return;
			for (int i = 0; i < Count; i++)
			{
				Comment comment = this[i];
				if (comment.Row >= area.StartRow && comment.Column >= area.StartColumn && comment.Column <= area.EndColumn)
				{
					comment.KajZ6me8u(comment.Row + shift);

					if (comment.CommentShape.Placement == PlacementType.MoveAndSize)
					{
						// Uses the height of the inserted rows, measured from area.StartRow.
						int length = comment.CommentShape.GetRowDeltaPixels(area.StartRow, 0, area.StartRow + shift, 0);

						comment.CommentShape.GetAnchorData().GetChildPlacement().SetTop(comment.CommentShape.GetAnchorData().GetChildPlacement().GetTop() + length);
					}
				}
			}
		}
	}
}
