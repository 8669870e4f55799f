/*
 * Writes a worksheet's drawing layer (shapes, form controls, groups, chart substreams and shape
 * text) as records into a little-endian stream. WriteShapes walks the top-level shapes and hands
 * groups to WriteGroup, which recurses, controls to WriteControl, and everything else to
 * WriteShape. Only the first shape written receives first=true, which lets DrawingRecordWriter
 * compute a starting index from the whole collection. WriteShape writes a drawing record and a
 * shape record, then WriteShapeByType adds text records or the chart substream. After all shapes,
 * a trailing byte block from the drawing context is written, split into 8224-byte pieces when
 * larger.
 */
using System.Collections;
using Aspose.Cells;
using Aspose.Cells.Drawing;
using Aspose.Cells.Pivot;
using BiffStreams;
using CellAreas;
using Excel.ShapeRecords;
using ChartSubstreamWriting;
using DrawingRecordWriting;
using RecordChunks;
using Resources2;
using RichTextFormatting;
using Runtime3;
using Spreadsheet.Biff.Writers;
using tI7KrWAu8oiGkpTAkfD;
using ContinueRecords;

namespace WorksheetDrawingExport
{
	/// <summary>
	/// Exports the drawings:
	/// Shapes and charts.
	/// </summary>
	internal class WorksheetDrawingWriter
	{
		private WorksheetCollection worksheets;
		private Worksheet worksheet;
		private ShapeCollection shapes;
		private LittleEndianWriter writer;
		/// <summary>
		/// Set only when the sheet has at least one chart at construction, so it stays null on
		/// chart-free sheets; WriteShapeByType uses it for chart shapes.
		/// </summary>
		private ChartSubstreamWriter chartWriter;
		/// <summary>
		/// Handed to every shape's drawing record; WriteGroup removes its last entry once a group's
		/// children are written.
		/// </summary>
		private ArrayList groupStack;

		/// <summary>
		/// Constructor.
		/// </summary>
		internal WorksheetDrawingWriter(WorksheetCollection sheets, Worksheet sheet, ShapeCollection shapes,
			LittleEndianWriter stream)
		{
			Bootstrap.Initialize();

			this.worksheets = sheets;
			this.worksheet = sheet;
			this.shapes = shapes;
			this.writer = stream;

			this.groupStack = new ArrayList();

			if (sheet.Charts.Count != 0)
				this.chartWriter = new ChartSubstreamWriter(sheets, sheet.Index, sheet.Charts, stream);

		}

		/// <summary>
		/// Exports the drawings.
		/// </summary>
		internal void WriteShapes()
		{
			if (FeatureFlags.iew(7088))
			{
				// Anchor data is prepared for every shape in the collection, including grouped
				// shapes that the loop below skips, before any record is written.
				foreach (Shape current in shapes)
					current.GetAnchorData().blq();

				bool first = true;

				foreach (Shape shape in shapes)
				{
					// Grouped shapes are skipped here because WriteGroup writes them right after
					// their group.
					if (shape.IsInGroup())
						continue;

					if (shape.IsGroup)
						WriteGroup((GroupShape)shape, first);
					else if (shape.IsControl())
						WriteControl(shape, first);
					else
						WriteShape(shape, first);

					//Only the first shape needs this, so turn off.
					first = false;
				}

				if (shapes.GetDrawingContext().i2PuxPf0v() != null && shapes.GetDrawingContext().i2PuxPf0v().gaa != null)
				{
					byte[] byte1 = shapes.GetDrawingContext().i2PuxPf0v().gaa;

					// A block of up to 8224 bytes goes out as a single record: id 236, a 16-bit
					// length, then the bytes.
					if (byte1.Length <= 8224)
					{
						writer.WriteUInt16((ushort)236);
						writer.WriteUInt16((ushort)byte1.Length);
						writer.WriteAllBytes(byte1);
					}
					else
					{
						int index = 0;
						int size = 0;

						DrawingRecordWriter drawingRecord = new DrawingRecordWriter();

						// size holds the remainder on each test. With 20000 bytes, chunks of 8224
						// are written at offsets 0 and 8224; the loop then stops with 3552 left,
						// and those bytes are written after the loop.
						while ((size = byte1.Length - index) > 8224)
						{
							drawingRecord.gae(byte1, index, 8224);
							drawingRecord.R5I7ckirP(writer);
							index += 8224;
						}

						drawingRecord.gae(byte1, index, size);
						drawingRecord.R5I7ckirP(writer);
					}
				}
			}

		}

		internal void WriteGroup(GroupShape group, bool first)
		{
			WriteShape(group, first);

			// Children never get first=true, since the group itself took that role.
			first = false;

			Shape[] array = group.GetGroupedShapes();

			foreach (Shape f in array)
			{
				if (f.IsGroup)
					WriteGroup((GroupShape)f, first);
				else
					WriteShape(f, first);
			}

			// Runs only after all nested children, so each level removes its own entry in reverse
			// order of nesting.
			groupStack.RemoveAt(groupStack.Count - 1);
		}

		internal void WriteControl(Shape shape, bool first)
		{
			if (FeatureFlags.iew(7092))
			{
				DrawingRecordWriter obj = new DrawingRecordWriter();

				int index = 0;

				// Only the first shape gets an index computed from the collection; otherwise it
				// stays 0.
				if (first)
					index = obj.FdBVBjarm(shapes, shape);

				ComboBox comboBox = (ComboBox)shape;

				if (comboBox.method_69() is AutoFilter)
				{
					AutoFilter autoFilter = (AutoFilter)comboBox.method_69();

					ushort filterRow = autoFilter.GetDropDownRow();

					int startCol = autoFilter.method_7().StartColumn;

					ShapeRecordWriter shapeRecord = new ShapeRecordWriter();

					int obj_id = shape.GetObjectId();

					// One control record pair per filter column span. If the drop-down row and
					// startCol fall inside a merged area, endCol jumps past that area, capped at
					// the filter's end plus one. Example: filter columns 2..6 with columns 3..4
					// merged on that row gives spans starting at 2, 3, 5 and 6.
					while (startCol <= autoFilter.method_7().EndColumn)
					{
						int endCol = startCol + 1;

						Cells cells = worksheet.Cells;

						for (int m = 0; m < cells.GetMergedAreas().Count; m++)
						{
							CellArea mergedArea = cells.GetMergedAreas().GetCellArea(m);

							if (filterRow >= mergedArea.StartRow &&
								filterRow <= mergedArea.EndRow &&
								startCol >= mergedArea.StartColumn &&
								startCol <= mergedArea.EndColumn)
							{
								if (mergedArea.EndColumn > autoFilter.method_7().EndColumn)
									endCol = autoFilter.method_7().EndColumn + 1;
								else
									endCol = mergedArea.EndColumn + 1;

								break;
							}
						}

						ShapeStyles.ShapeProperties properties = comboBox.GetAnchorData().GetFlipState();

						// The shape id is bumped before each record pair, and obj_id rises with
						// each pair, so every emitted control gets its own ids.
						properties.SetId(properties.GetShapeId() + 1);

						obj.ZkDqKkGUO(comboBox, index, filterRow, startCol, endCol);
						obj.R5I7ckirP(writer);

						shapeRecord.WriteShapeRecord(shape, obj_id++);
						shapeRecord.WriteRecordTo(writer);

						// Reset so only the first record pair carries the computed index.
						index = 0;

						if (startCol == 255)
							break;

						startCol = endCol;
					}

				}
				else if (comboBox.method_69() is ValidationCollection)
				{
					string activeCell = comboBox.GetWorksheet().ActiveCell;

					int actRow = 0;
					int actColumn = 0;

					// The active cell name becomes indexes; the column is narrowed to a byte for
					// the record.
					CellsHelper.CellNameToIndex(activeCell, out actRow, out actColumn);

					obj.Y3RK5hQvK(comboBox, index, actRow, (byte)actColumn);

					obj.R5I7ckirP(writer);

					ShapeRecordWriter shapeRecord = new ShapeRecordWriter();

					shapeRecord.WriteShapeRecord(shape, shape.GetObjectId());
					shapeRecord.WriteRecordTo(writer);
				}
				else if (comboBox.method_69() is PivotTable)
				{
					PivotTable pivotTable = (PivotTable)comboBox.method_69();

					ushort uiCol = (ushort)pivotTable.FirstRow;
					// Each page-field control spans from this column to the next one; the column
					// is narrowed to a byte.
					byte ucCol = (byte)(pivotTable.FirstColumn + 1);

					ShapeRecordWriter shapeRecord = new ShapeRecordWriter();

					int obj_id = shape.GetObjectId();

					PivotFieldCollection pfc = pivotTable.PageFields;

					for (int j = 0; j < pfc.Count; j++)
					{
						// The page fields sit in the rows just above the pivot table. With 3
						// fields and FirstRow 10, the rows are 6, 7 and 8.
						uiCol = (ushort)(pivotTable.FirstRow - 1 - (pfc.Count - j));

						ShapeStyles.ShapeProperties properties = comboBox.GetAnchorData().GetFlipState();

						properties.SetId(properties.GetShapeId() + 1);

						obj.ZkDqKkGUO(comboBox, index, uiCol, ucCol, (byte)(ucCol + 1));

						obj.R5I7ckirP(writer);

						shapeRecord.WriteShapeRecord(shape, obj_id++);
						shapeRecord.WriteRecordTo(writer);

						index = 0;

						if (ucCol == 255)
							break;
					}
				}
			}
		}

		internal void WriteShape(Shape shape, bool first)
		{
			DrawingRecordWriter objRecord = new DrawingRecordWriter();

			int index = 0;

			if (first)
				index = objRecord.FdBVBjarm(shapes, shape);

			objRecord.AbFBMPiYt(shape, index, groupStack);
			objRecord.R5I7ckirP(writer);

			ShapeRecordWriter shapeRecord = new ShapeRecordWriter();

			shapeRecord.WriteShape(shape);
			shapeRecord.WriteRecordTo(writer);

			// Only shapes with a text body, and charts, get further records after the shape
			// record.
			if (shape.HasTextBody() || shape.MsoDrawingType == MsoDrawingType.Chart)
				WriteShapeByType(shape);

		}

		internal void WriteShapeByType(Shape shape)
		{
			if (FeatureFlags.iew(7096))
			{
				switch (shape.MsoDrawingType)
				{
					case MsoDrawingType.CellsDrawing:
						WriteShapeText(shape, ((CellsDrawing)shape).GetTextBody());
						break;

					case MsoDrawingType.Comment:
						WriteShapeText(shape, ((CommentShape)shape).method_69().GetTextBody());
						break;

					case MsoDrawingType.Rectangle:
						WriteShapeText(shape, ((RectangleShape)shape).GetTextBody());
						break;

					case MsoDrawingType.Oval:
						WriteShapeText(shape, ((Oval)shape).GetTextBody());
						break;

					case MsoDrawingType.Arc:
						WriteShapeText(shape, ((ArcShape)shape).GetTextBody());
						break;
					case MsoDrawingType.Chart:
						chartWriter.pCbTgZQpt(((ChartShape)shape).GetChart());
						break;

					case MsoDrawingType.TextBox:
						WriteShapeText(shape, ((TextBox)shape).GetTextBody());
						break;

					case MsoDrawingType.Button:
						WriteShapeText(shape, ((Button)shape).GetTextBody());
						break;

					case MsoDrawingType.CheckBox:
						WriteShapeText(shape, ((CheckBox)shape).GetTextBody());
						break;

					case MsoDrawingType.RadioButton:
						WriteShapeText(shape, ((RadioButton)shape).GetTextBody());
						break;
					case MsoDrawingType.GroupBox:
						WriteShapeText(shape, ((GroupBox)shape).GetTextBody());
						break;

					case MsoDrawingType.Label:
						WriteShapeText(shape, ((Label)shape).GetTextBody());
						break;

					// These types write nothing beyond the drawing and shape records.
					case MsoDrawingType.Picture:
					case MsoDrawingType.Polygon:
					case MsoDrawingType.DialogBox:
					case MsoDrawingType.Spinner:
					case MsoDrawingType.ScrollBar:
					case MsoDrawingType.ListBox:
						break;
					default:
						break;
				}
			}
		}

		internal void WriteShapeText(Shape shape, CommentTextBody text)
		{
			if (FeatureFlags.iew(7100))
				return;

			DrawingRecordWriter objRecord = new DrawingRecordWriter();

			objRecord.lnTZfAJch();
			objRecord.R5I7ckirP(writer);

			TextObjectRecord textObject = new TextObjectRecord();

			// num is the body-text length, 0 when the text is null or empty; with 0, no continue
			// records follow.
			ushort num = 0;

			if (text.GetBodyText() != null && text.GetBodyText() != "")
				num = (ushort)text.GetBodyText().Length;

			int num2 = text.GetRunFontIndex();

			// The returned list is written later by the continue record, after the body string.
			ArrayList arrayList = textObject.WriteTextObject(shape, text, num2, num);

			textObject.Write(writer);

			if (num == 0)
				return;

			// The string goes out first and then the list from WriteTextObject, each flushed with
			// its own Write call.
			ContinueRecord continueRecord = new ContinueRecord();

			continueRecord.WriteString(text.GetBodyText(), writer);
			continueRecord.Write(writer);
			continueRecord.WriteRecords(arrayList);
			continueRecord.Write(writer);
		}
	}
}
