/*
 * Prepares one worksheet for HTML export. On construction it renders the sheet's shapes, either to
 * image files or to byte arrays in the writer's attribute table. It then works out the last row
 * and column to emit, groups neighbouring columns with matching entries, and sorts the sheet's
 * merged areas, hyperlinks and in-sheet link targets. Rows are built through CreateRowContext,
 * which hands each row the merged areas, hyperlinks, link targets and shape anchors that touch it
 * and drops those already passed, so rows must be requested in ascending order. Column pixel
 * widths are read once per column and cached in a table shared by the extent, grouping and
 * width-sum code.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using App.Caching;
using Aspose.Cells;
using Aspose.Cells.Charts;
using Aspose.Cells.Drawing;
using Aspose.Cells.Rendering;
using CellAreas;
using Drawing.Anchors;
using HtmlWorkbookExport;
using HtmlWriting;
using HtmlWriterHelpers;
using ShapeEntryComparison;
using HyperlinkComparison;
using CellAreaComparison;

namespace WorksheetHtmlExport
{
	internal class SheetExporter
	{
		private Worksheet worksheet;

		/// <summary>
		/// Merged areas sorted by CellAreaComparer; null when the sheet has none, shrunk by
		/// AssignMergedAreas as rows move past them, and set to null once empty.
		/// </summary>
		private ArrayList mergedAreas;

		/// <summary>
		/// Sheet hyperlinks sorted by HyperlinkComparer; null when there are none or once every one
		/// lies above the rows already handed out.
		/// </summary>
		private ArrayList hyperlinks;

		/// <summary>
		/// Areas on this sheet that the exporter's hyperlinks resolve to, sorted by
		/// CellAreaComparer; stays null when none resolve here.
		/// </summary>
		private ArrayList linkTargets;

		/// <summary>
		/// Anchors carrying an image name for exported shapes, sorted by ShapeEntryComparer; null
		/// when the sheet has no shapes, and emptied to null by AssignShapes.
		/// </summary>
		private ArrayList shapeAnchors;

		/// <summary>
		/// Zero-based last row to emit: the largest of the data rows, the last row record, the last
		/// merged area and the shape bottoms.
		/// </summary>
		private int lastRow;

		private int lastColumn;

		/// <summary>
		/// CacheEntry runs built by BuildColumnGroups, one per stretch of consecutive matching
		/// columns from 0 to lastColumn.
		/// </summary>
		private ArrayList columnGroups;

		private HtmlWorkbookExporter exporter;

		/// <summary>
		/// Column index to pixel width, filled lazily by GetColumnWidth.
		/// </summary>
		private Hashtable columnWidths;

		/// <summary>
		/// Key prefix passed on to each row renderer and used in the attribute keys for image
		/// bytes.
		/// </summary>
		private string imagePathPrefix;

		/// <summary>
		/// Gathers what the rows of one sheet need: the shapes (saving their pictures), the last
		/// row and column, the column groups, the merged areas, the links and the cells that
		/// links point at. The shapes come first, since they widen the sheet's extent.
		/// </summary>
		internal SheetExporter(HtmlWorkbookExporter exporter, Worksheet worksheet, HtmlWriter writer, string path, string keyPrefix, string reserved1, string reserved2, HtmlSaveOptions options)
		{
			this.exporter = exporter;
			this.worksheet = worksheet;
			this.imagePathPrefix = keyPrefix;
			// Must exist before CollectShapes and ComputeLastColumn run, since ComputeLastColumn
			// measures text overflow through GetColumnWidth, which writes into this table.
			this.columnWidths = new Hashtable();
			this.columnGroups = new ArrayList();
			this.CollectShapes(writer, path, keyPrefix, reserved1, reserved2, options);
			// The extent is computed after the shapes are gathered but reads the shape container
			// directly, so shapes that failed to render still widen it.
			this.lastRow = this.ComputeLastRow();
			this.lastColumn = this.ComputeLastColumn();
			// Needs lastColumn, so it must follow ComputeLastColumn.
			this.BuildColumnGroups();
			this.CollectMergedAreas();
			this.CollectHyperlinks();
			this.CollectLinkTargets();
		}

		internal Worksheet GetSheet()
		{
			return this.worksheet;
		}

		internal int LastColumnIndex()
		{
			return this.lastColumn;
		}

		internal int LastRowIndex()
		{
			return this.lastRow;
		}

		/// <summary>
		/// Walks every top-level shape and, when an image name can be had, adds a ShapeAnchor
		/// holding the shape, its container position and that name. With an ExportObjectListener,
		/// the listener's string result is the name and nothing is rendered here. Without one, the
		/// drawing type decides how the image is produced, and the resolved base path is put in
		/// front of the name. Shapes inside groups are skipped; a group shape is rendered whole in
		/// the Group case.
		/// </summary>
		private void CollectShapes(HtmlWriter writer, string path, string keyPrefix, string reserved1, string reserved2, HtmlSaveOptions options)
		{
			ShapeCollection shapeCollection = this.worksheet.GetShapeContainer();
			if (shapeCollection != null && shapeCollection.Count != 0)
			{
				string text = "";
				IExportObjectListener exportObjectListener = this.exporter.GetSaveOptions().ExportObjectListener;
				if (exportObjectListener == null)
				{
					// The base path is resolved only when there is no listener; with a listener,
					// text stays empty and the listener's names are used as given.
					text = this.exporter.ResolveBasePath(path);
				}
				this.shapeAnchors = new ArrayList();
				Hashtable oleObjIdMap = this.exporter.GetImages();
				for (int i = 0; i < shapeCollection.Count; i++)
				{
					Shape shape = shapeCollection[i];
					if (!shape.IsInGroup())
					{
						string text2 = null;
						if (exportObjectListener != null)
						{
							object obj = exportObjectListener.ExportObject(new ExportObjectEvent(shape));
							if (obj != null && obj is string)
							{
								text2 = (string)obj;
							}
						}
						else
						{
							switch (shape.MsoDrawingType)
							{
							// Arcs, polygons and unlisted types get no name, so no anchor is
							// recorded for them.
							case MsoDrawingType.Arc:
								break;
							case MsoDrawingType.Oval:
							{
								Oval oval = (Oval)shape;
								// The name is Image, the sheet name, _index_ and the ToString text
								// of the chosen ImageFormat; ToSafeFileName then cleans it. It
								// carries no dotted extension.
								text2 = "Image" + this.worksheet.Name + "_" + Convert.ToString(i) + "_" + this.GetFormatName(options.ExportChartImageFormat);
								text2 = HtmlWriterHelper.ToSafeFileName(text2);
								this.SaveShapeImage(writer, oval, options, text, keyPrefix, text2);
								// The anchor keeps the path-qualified name, while the file itself
								// is written under exporter.BasePath.
								text2 = text + text2;
								break;
							}
							case MsoDrawingType.Chart:
							{
								Chart chart = ((ChartShape)shape).GetChart();
								Bitmap bitmap;
								try
								{
									bool flag3 = false;
									// A chart with no area formatting is given a white custom fill
									// just for rendering, then set back to None after ToImage.
									bool flag4 = chart.ChartArea.Area.Formatting == FormattingType.None;
									if (flag4)
									{
										flag3 = true;
										chart.ChartArea.Area.Formatting = FormattingType.Custom;
										chart.ChartArea.Area.ForegroundColor = Color.White;
									}
									bitmap = chart.ToImage();
									if (flag3)
									{
										chart.ChartArea.Area.Formatting = FormattingType.None;
									}
									// A chart that renders to null or throws is skipped: continue
									// moves on to the next shape without recording an anchor.
									if (bitmap == null)
									{
										continue;
									}
								}
								catch
								{
									continue;
								}
								text2 = "ChartImage" + this.worksheet.Name + "_" + Convert.ToString(i) + "_" + this.GetFormatName(options.ExportChartImageFormat);
								text2 = HtmlWriterHelper.ToSafeFileName(text2);
								// For HTML the bitmap is saved to a file under BasePath, unless
								// images are embedded as Base64. For other save formats the chart
								// is rendered again into a stream and its bytes are stored in
								// writer.Attributes.
								if (writer.SaveFormat == SaveFormat.Html)
								{
									if (!this.exporter.GetSaveOptions().ExportImagesAsBase64)
									{
										Directory.CreateDirectory(this.exporter.BasePath);
										string text3 = this.exporter.BasePath + text2;
										bitmap.Save(text3, options.ExportChartImageFormat);
									}
								}
								else
								{
									MemoryStream memoryStream = new MemoryStream();
									ImageOrPrintOptions imageOrPrintOptions = new ImageOrPrintOptions();
									imageOrPrintOptions.ChartImageType = options.ExportChartImageFormat;
									imageOrPrintOptions.ImageFormat = options.ExportChartImageFormat;
									bool flag5 = chart.ChartArea.Area.Formatting == FormattingType.None;
									if (flag5)
									{
										chart.ChartArea.Area.Formatting = FormattingType.Custom;
										chart.ChartArea.Area.ForegroundColor = Color.White;
									}
									chart.ToImage(memoryStream, imageOrPrintOptions);
									if (flag5)
									{
										chart.ChartArea.Area.Formatting = FormattingType.None;
									}
									byte[] value = memoryStream.ToArray();
									// The key is keyPrefix, then the base path with colons
									// removed, then the file name; SaveShapeImage and
									// SaveOptionImage build their keys the same way.
									writer.Attributes.Add(keyPrefix + text.Replace(":", "") + text2, value);
								}
								text2 = text + text2;
								break;
							}
							case MsoDrawingType.Group:
							{
								ImageOrPrintOptions imageOrPrintOptions2 = new ImageOrPrintOptions();
								Bitmap bitmap2;
								try
								{
									bitmap2 = shape.ToImage(imageOrPrintOptions2);
									if (bitmap2 == null)
									{
										continue;
									}
								}
								catch
								{
									continue;
								}
								// Group images get no format suffix and are always JPEG, whatever
								// ExportChartImageFormat says.
								text2 = "GroupShapeImage" + this.worksheet.Name + "_" + Convert.ToString(i) + "_";
								text2 = HtmlWriterHelper.ToSafeFileName(text2);
								if (writer.SaveFormat == SaveFormat.Html)
								{
									if (!this.exporter.GetSaveOptions().ExportImagesAsBase64)
									{
										Directory.CreateDirectory(this.exporter.BasePath);
										string text4 = this.exporter.BasePath + text2;
										bitmap2.Save(text4, ImageFormat.Jpeg);
									}
								}
								else
								{
									MemoryStream memoryStream2 = new MemoryStream();
									ImageOrPrintOptions imageOrPrintOptions3 = new ImageOrPrintOptions();
									imageOrPrintOptions3.ChartImageType = ImageFormat.Jpeg;
									imageOrPrintOptions3.ImageFormat = ImageFormat.Jpeg;
									shape.ToImage(memoryStream2, imageOrPrintOptions3);
									byte[] value2 = memoryStream2.ToArray();
									writer.Attributes.Add(keyPrefix + text.Replace(":", "") + text2, value2);
								}
								text2 = text + text2;
								break;
							}
							case MsoDrawingType.Polygon:
								break;
							case MsoDrawingType.CellsDrawing:
							{
								CellsDrawing cellsDrawing = (CellsDrawing)shape;
								text2 = "ShapeImage" + this.worksheet.Name + "_" + Convert.ToString(i) + "_" + this.GetFormatName(options.ExportChartImageFormat);
								text2 = HtmlWriterHelper.ToSafeFileName(text2);
								this.SaveShapeImage(writer, cellsDrawing, options, text, keyPrefix, text2);
								text2 = text + text2;
								break;
							}
							case MsoDrawingType.OleObject:
								if (oleObjIdMap != null && oleObjIdMap.Count > 0)
								{
									// OLE objects are not rendered here. Their name comes from the
									// exporter's image table, keyed by the object id minus one,
									// and a missing entry leaves the shape without an anchor.
									object obj2 = oleObjIdMap[((OleObject)shape).GetObjectId() - 1];
									if (obj2 != null)
									{
										text2 = (string)obj2;
									}
								}
								break;
							case MsoDrawingType.Picture:
								if (oleObjIdMap != null && oleObjIdMap.Count > 0)
								{
									// Same lookup as for OLE objects, keyed by method_70 minus
									// one.
									object obj3 = oleObjIdMap[((Picture)shape).method_70() - 1];
									if (obj3 != null)
									{
										text2 = (string)obj3;
									}
								}
								break;
							case MsoDrawingType.CheckBox:
								// The check box name comes from SaveOptionImage, which renders a
								// PNG.
								text2 = text + this.SaveOptionImage(writer, keyPrefix, text, shape, i);
								break;
							case MsoDrawingType.RadioButton:
							{
								RadioButton radioButton = (RadioButton)shape;
								text2 = "RadioButton" + this.worksheet.Name + "_" + Convert.ToString(i) + "_" + this.GetFormatName(options.ExportChartImageFormat);
								text2 = HtmlWriterHelper.ToSafeFileName(text2);
								this.SaveShapeImage(writer, radioButton, options, text, keyPrefix, text2);
								text2 = text + text2;
								break;
							}
							default:
								break;
							}
						}
						// Only shapes that got a name are anchored; i is the shape's position in
						// the full container, counting the grouped shapes skipped above.
						if (text2 != null)
						{
							this.shapeAnchors.Add(new ShapeAnchor(shape, i, text2));
						}
					}
				}
				int count = this.shapeAnchors.Count;
				ShapeAnchor[] array = new ShapeAnchor[count];
				for (int j = 0; j < count; j++)
				{
					ShapeAnchor value3 = (ShapeAnchor)this.shapeAnchors[j];
					array[j] = value3;
				}
				// The anchors are copied to an array for Array.Sort with ShapeEntryComparer, then
				// back into a fresh ArrayList, because AssignShapes walks this list in order.
				IComparer comparer = new ShapeEntryComparer();
				Array.Sort(array, comparer);
				this.shapeAnchors = new ArrayList(count);
				for (int k = 0; k < count; k++)
				{
					this.shapeAnchors.Add(array[k]);
				}
			}
		}

		/// <summary>
		/// Renders a shape using ExportChartImageFormat. For HTML it writes the file under
		/// BasePath; with Base64 embedding it renders nothing, and a null bitmap writes nothing.
		/// For other formats the bytes go into writer.Attributes under keyPrefix, directoryPrefix
		/// without colons, and fileName.
		/// </summary>
		private void SaveShapeImage(HtmlWriter writer, Shape shape, HtmlSaveOptions options, string directoryPrefix, string keyPrefix, string fileName)
		{
			if (writer.SaveFormat == SaveFormat.Html)
			{
				if (options.ExportImagesAsBase64)
				{
					return;
				}
				Directory.CreateDirectory(this.exporter.BasePath);
				string text = this.exporter.BasePath + fileName;
				ImageOrPrintOptions imageOrPrintOptions = new ImageOrPrintOptions();
				imageOrPrintOptions.ChartImageType = options.ExportChartImageFormat;
				imageOrPrintOptions.ImageFormat = options.ExportChartImageFormat;
				Bitmap bitmap = shape.ToImage(imageOrPrintOptions);
				if (bitmap == null)
				{
					return;
				}
				bitmap.Save(text, options.ExportChartImageFormat);
			}
			else
			{
				MemoryStream memoryStream = new MemoryStream();
				ImageOrPrintOptions imageOrPrintOptions2 = new ImageOrPrintOptions();
				imageOrPrintOptions2.ChartImageType = options.ExportChartImageFormat;
				imageOrPrintOptions2.ImageFormat = options.ExportChartImageFormat;
				shape.ToImage(memoryStream, imageOrPrintOptions2);
				byte[] value = memoryStream.ToArray();
				writer.Attributes.Add(keyPrefix + directoryPrefix.Replace(":", "") + fileName, value);
			}
		}

		/// <summary>
		/// Supplies the file-name suffix for a format as the ImageFormat's ToString text.
		/// </summary>
		private string GetFormatName(ImageFormat imageFormat)
		{
			return imageFormat.ToString();
		}

		/// <summary>
		/// Renders a shape as PNG and returns its cleaned file name (OptionsImage, the sheet name,
		/// _index and .png), or null when rendering throws or yields null. Storage follows the same
		/// split as the chart case: a file for HTML, attribute bytes otherwise.
		/// </summary>
		private string SaveOptionImage(HtmlWriter writer, string keyPrefix, string directoryPrefix, Shape shape, int index)
		{
			ImageOrPrintOptions imageOrPrintOptions = new ImageOrPrintOptions();
			imageOrPrintOptions.ImageFormat = ImageFormat.Png;
			string text = "OptionsImage" + this.worksheet.Name + "_" + Convert.ToString(index) + ".png";
			text = HtmlWriterHelper.ToSafeFileName(text);
			Bitmap bitmap;
			try
			{
				bitmap = shape.ToImage(imageOrPrintOptions);
				if (bitmap == null)
				{
					return null;
				}
			}
			catch
			{
				return null;
			}
			if (writer.SaveFormat == SaveFormat.Html)
			{
				if (!this.exporter.GetSaveOptions().ExportImagesAsBase64)
				{
					Directory.CreateDirectory(this.exporter.BasePath);
					string text2 = this.exporter.BasePath + text;
					bitmap.Save(text2, ImageFormat.Png);
				}
			}
			else
			{
				MemoryStream memoryStream = new MemoryStream();
				ImageOrPrintOptions imageOrPrintOptions2 = new ImageOrPrintOptions();
				imageOrPrintOptions2.ChartImageType = ImageFormat.Png;
				imageOrPrintOptions2.ImageFormat = ImageFormat.Png;
				shape.ToImage(memoryStream, imageOrPrintOptions2);
				byte[] value = memoryStream.ToArray();
				writer.Attributes.Add(keyPrefix + directoryPrefix.Replace(":", "") + text, value);
			}
			return text;
		}

		/// <summary>
		/// Takes the largest of the highest data row, the index of the last row record, the end row
		/// of the last merged area in the collection, and every shape's LowerRightRow. Only the
		/// last merged area is read, so its order in the collection matters. Example: data to row
		/// 10, last row record 12, last merged area ending at 8 and a shape reaching row 20 give
		/// 20.
		/// </summary>
		private int ComputeLastRow()
		{
			Cells cells = this.worksheet.Cells;
			int num = cells.GetMaxRowIndex(0);
			if (cells.Rows.Count > 0)
			{
				int rowIndex = cells.Rows.GetRowByIndex(cells.Rows.Count - 1).index;
				if (rowIndex > num)
				{
					num = rowIndex;
				}
			}
			CellAreaCollection mergedCells = this.worksheet.Cells.GetMergedAreas();
			if (mergedCells != null && mergedCells.Count > 0)
			{
				CellArea cellArea = mergedCells.GetCellArea(mergedCells.Count - 1);
				if (num < cellArea.EndRow)
				{
					num = cellArea.EndRow;
				}
			}
			ShapeCollection shapeCollection = this.worksheet.GetShapeContainer();
			if (shapeCollection != null && shapeCollection.Count > 0)
			{
				for (int i = 0; i < shapeCollection.Count; i++)
				{
					Shape shape = shapeCollection[i];
					int lowerRightRow = shape.LowerRightRow;
					if (lowerRightRow > num)
					{
						num = lowerRightRow;
					}
				}
			}
			return num;
		}

		/// <summary>
		/// Starts from the highest data column. For each row it scans cells from the right and
		/// stops at the first cell that holds a value or has a style differing from the default. An
		/// unwrapped string cell counts with the column its text overflows into; other cells count
		/// with their own column. The end columns of merged areas and each shape's LowerRightColumn
		/// can widen the result further.
		/// </summary>
		private int ComputeLastColumn()
		{
			Cells cells = this.worksheet.Cells;
			int columnIndex = cells.GetMaxColumnIndex(0);
			int i = 0;
			while (i < cells.Rows.Count)
			{
				Row rowByIndex = cells.Rows.GetRowByIndex(i);
				for (int j = rowByIndex.GetCellCount() - 1; j >= 0; j--)
				{
					Cell cellByIndex = rowByIndex.GetCellByIndex(j);
					Style style = cellByIndex.GetSharedStyle();
					if (cellByIndex.Type != CellValueType.IsNull)
					{
						int column = cellByIndex.Column;
						if (!style.IsTextWrapped && cellByIndex.Type == CellValueType.IsString)
						{
							string stringValue = cellByIndex.StringValue;
							int num = 0;
							if (cellByIndex.IsRichText())
							{
								ArrayList runs = cellByIndex.GetRuns();
								for (int k = 0; k < runs.Count; k++)
								{
									Items.TextRun run = (Items.TextRun)runs[k];
									// Each run's measured width is also stored back on the run.
									run.Width = this.exporter.GetRenderContext().MeasureRun(run.Font, run.Text);
									num += run.Width;
								}
							}
							else
							{
								num = this.exporter.GetRenderContext().MeasureText(cellByIndex.GetSharedStyle(), stringValue);
							}
							int num2 = 0;
							// Adds column widths from the cell's own column until the sum passes
							// the text width plus 5 pixels, and takes that column. Example: 150 px
							// of text and 64 px columns from column 2 give sums of 64, 128 and
							// 192, which passes 155, so column 4. If column 255 is reached first,
							// the cell's own column stays.
							for (int l = column; l <= 255; l++)
							{
								num2 += this.GetColumnWidth(l);
								if (num2 > num + 5)
								{
									column = l;
									break;
								}
							}
						}
						if (columnIndex < column)
						{
							columnIndex = column;
						}
						// Only the rightmost non-null cell of a row is considered; break ends this
						// row's scan.
						break;
					}
					// An empty cell still counts when its style differs from the workbook default,
					// so formatted blank cells widen the table.
					if (style != null && HtmlWriterHelper.IsStyleChanged(style, this.exporter.GetDefaultStyle()))
					{
						if (columnIndex < cellByIndex.Column)
						{
							columnIndex = cellByIndex.Column;
						}
						break;
					}
				}
				i++;
			}
			CellAreaCollection mergedCells = this.worksheet.Cells.GetMergedAreas();
			if (mergedCells != null)
			{
				for (int m = 0; m < mergedCells.Count; m++)
				{
					CellArea cellArea = mergedCells.GetCellArea(m);
					if (columnIndex < cellArea.EndColumn)
					{
						columnIndex = cellArea.EndColumn;
					}
				}
			}
			ShapeCollection shapeCollection = this.worksheet.GetShapeContainer();
			if (shapeCollection != null && shapeCollection.Count > 0)
			{
				int num3 = 0;
				for (int n = 0; n < shapeCollection.Count; n++)
				{
					Shape shape = shapeCollection[n];
					num3 = shape.LowerRightColumn;
					if (num3 > columnIndex)
					{
						columnIndex = num3;
					}
				}
			}
			return columnIndex;
		}

		/// <summary>
		/// Describes a column for grouping: Lifetime holds its style index, Style its shown style
		/// and Priority its pixel width. Hidden columns, or ones where method_14 is true, get
		/// IsLocked and width 0. IsDefault is set only for style index 15 with the standard pixel
		/// width, which matches what CreateDefaultColumnEntry produces.
		/// </summary>
		private CacheEntry CreateColumnEntry(Column column)
		{
			CacheEntry entry = new CacheEntry();
			entry.ColumnIndex = column.Index;
			entry.Lifetime = column.GetStyleIndex();
			entry.Style = column.GetShownStyle();
			entry.Priority = this.GetColumnWidth(column.Index);
			if (column.IsHidden || column.method_14())
			{
				entry.IsLocked = true;
				entry.Priority = 0;
			}
			if (column.GetStyleIndex() == 15 && entry.Priority == this.worksheet.Cells.StandardWidthPixels)
			{
				entry.IsDefault = true;
			}
			return entry;
		}

		private CacheEntry CreateDefaultColumnEntry(int index)
		{
			return new CacheEntry
			{
				ColumnIndex = index,
				Lifetime = 15,
				Style = this.worksheet.Workbook.DefaultStyle,
				Priority = this.worksheet.Cells.StandardWidthPixels,
				IsDefault = true
			};
		}

		/// <summary>
		/// qj1L5l5M9 gives the position of the column's record, or -1 when it has none, in which
		/// case a default entry is built.
		/// </summary>
		private CacheEntry GetColumnEntry(int index)
		{
			int num = this.worksheet.Cells.Columns.qj1L5l5M9(index);
			if (num == -1)
			{
				return this.CreateDefaultColumnEntry(index);
			}
			Column columnByIndex = this.worksheet.Cells.Columns.GetColumnByIndex(num);
			return this.CreateColumnEntry(columnByIndex);
		}

		/// <summary>
		/// Groups columns 0 through lastColumn into runs. Each column's entry is compared by
		/// Matches with the first entry of the current run; a match raises that entry's Version,
		/// otherwise the run is stored and a new one begins. Example: entries A A B yield two
		/// groups, the first with Version raised once. The last open run is added after the loop.
		/// </summary>
		private void BuildColumnGroups()
		{
			CacheEntry current = null;
			for (int i = 0; i <= this.lastColumn; i++)
			{
				CacheEntry next = this.GetColumnEntry(i);
				if (current != null && current.Matches(next))
				{
					current.Version++;
				}
				else
				{
					if (current != null)
					{
						this.columnGroups.Add(current);
					}
					current = next;
				}
			}
			if (current != null)
			{
				this.columnGroups.Add(current);
			}
		}

		internal ArrayList GetColumnGroups()
		{
			return this.columnGroups;
		}

		/// <summary>
		/// Sum of the pixel widths of columns 0 through lastColumn inclusive, as a long.
		/// </summary>
		internal long GetTotalWidth()
		{
			long num = 0L;
			for (int i = 0; i <= this.lastColumn; i++)
			{
				num += this.GetColumnWidth(i);
			}
			return num;
		}

		/// <summary>
		/// Copies the hyperlinks from ajs into an array, sorts it with HyperlinkComparer and stores
		/// the result as an ArrayList, or null when there are none.
		/// </summary>
		private void CollectHyperlinks()
		{
			HyperlinkCollection hyperlinkCollection = this.worksheet.Cells.ajs();
			int count = hyperlinkCollection.Count;
			if (count == 0)
			{
				this.hyperlinks = null;
				return;
			}
			Hyperlink[] array = new Hyperlink[count];
			for (int i = 0; i < count; i++)
			{
				Hyperlink value = hyperlinkCollection[i];
				array[i] = value;
			}
			IComparer comparer = new HyperlinkComparer();
			Array.Sort(array, comparer);
			this.hyperlinks = new ArrayList(count);
			for (int j = 0; j < count; j++)
			{
				this.hyperlinks.Add(array[j]);
			}
		}

		/// <summary>
		/// Keeps the target areas of those exporter-wide hyperlinks that TryResolveLink resolves to
		/// this sheet, matched by sheet name. Only the first num slots are filled, so the sort
		/// covers just that range; when nothing resolves here the field stays unset.
		/// </summary>
		private void CollectLinkTargets()
		{
			ArrayList pageHyperlinks = this.exporter.GetHyperlinks();
			int count = pageHyperlinks.Count;
			if (count == 0)
			{
				this.linkTargets = null;
				return;
			}
			CellArea[] array = new CellArea[count];
			int num = 0;
			for (int i = 0; i < count; i++)
			{
				string text = null;
				Hyperlink hyperlink = (Hyperlink)pageHyperlinks[i];
				CellArea cellArea;
				if (HtmlWriterHelper.TryResolveLink(this.exporter.Workbook.Worksheets, hyperlink, out text, out cellArea) && text == this.worksheet.Name)
				{
					array[num++] = cellArea;
				}
			}
			if (num == 0)
			{
				return;
			}
			IComparer comparer = new CellAreaComparer();
			Array.Sort(array, 0, num, comparer);
			this.linkTargets = new ArrayList(num);
			for (int j = 0; j < num; j++)
			{
				this.linkTargets.Add(array[j]);
			}
		}

		/// <summary>
		/// Builds a sorted copy of the merged areas, or null when there are none; AssignMergedAreas
		/// consumes it row by row.
		/// </summary>
		private void CollectMergedAreas()
		{
			CellAreaCollection mergedCells = this.worksheet.Cells.GetMergedAreas();
			int count = mergedCells.Count;
			if (count == 0)
			{
				this.mergedAreas = null;
				return;
			}
			CellArea[] array = new CellArea[count];
			for (int i = 0; i < count; i++)
			{
				CellArea cellArea = mergedCells.GetCellArea(i);
				array[i] = cellArea;
			}
			IComparer comparer = new CellAreaComparer();
			Array.Sort(array, comparer);
			this.mergedAreas = new ArrayList(count);
			for (int j = 0; j < count; j++)
			{
				this.mergedAreas.Add(array[j]);
			}
		}

		/// <summary>
		/// Gives the row every merged area whose rows include it. Areas ending above the row are
		/// removed from the field, so a removed area is never offered again and rows must come in
		/// ascending order. Example: with areas on rows 0-1 and 3-5, row 4 removes the first and
		/// receives the second. The field becomes null when all areas are gone.
		/// </summary>
		private void AssignMergedAreas(SheetHtmlExport.SheetRowRenderer row)
		{
			if (this.mergedAreas == null)
			{
				return;
			}
			int index = row.GetRowIndex();
			int count = this.mergedAreas.Count;
			row.MergedAreas = new ArrayList(count);
			ArrayList arrayList = new ArrayList(count);
			for (int i = 0; i < count; i++)
			{
				CellArea cellArea = (CellArea)this.mergedAreas[i];
				if (index >= cellArea.StartRow && index <= cellArea.EndRow)
				{
					row.MergedAreas.Add(cellArea);
				}
				else
				{
					// This break stops the scan at the first area starting below the row, so the
					// list's sort order decides which later areas are still seen.
					if (index < cellArea.StartRow)
					{
						break;
					}
					if (index > cellArea.EndRow)
					{
						arrayList.Add(cellArea);
					}
				}
			}
			for (int j = 0; j < arrayList.Count; j++)
			{
				this.mergedAreas.Remove(arrayList[j]);
			}
			if (this.mergedAreas.Count == 0)
			{
				this.mergedAreas = null;
			}
		}

		/// <summary>
		/// Uses the same row filter and pruning as AssignMergedAreas, applied to link target areas
		/// and written to AnchorAreas.
		/// </summary>
		private void AssignLinkTargets(SheetHtmlExport.SheetRowRenderer row)
		{
			if (this.linkTargets == null)
			{
				return;
			}
			int index = row.GetRowIndex();
			int count = this.linkTargets.Count;
			row.AnchorAreas = new ArrayList(count);
			ArrayList arrayList = new ArrayList(count);
			for (int i = 0; i < count; i++)
			{
				CellArea cellArea = (CellArea)this.linkTargets[i];
				if (index >= cellArea.StartRow && index <= cellArea.EndRow)
				{
					row.AnchorAreas.Add(cellArea);
				}
				else
				{
					if (index < cellArea.StartRow)
					{
						break;
					}
					if (index > cellArea.EndRow)
					{
						arrayList.Add(cellArea);
					}
				}
			}
			for (int j = 0; j < arrayList.Count; j++)
			{
				this.linkTargets.Remove(arrayList[j]);
			}
			if (this.linkTargets.Count == 0)
			{
				this.linkTargets = null;
			}
		}

		/// <summary>
		/// Uses the same filter and pruning on each hyperlink's Area rows; a link covering rows 2-4
		/// goes to rows 2, 3 and 4 and is dropped when row 5 is processed.
		/// </summary>
		private void AssignHyperlinks(SheetHtmlExport.SheetRowRenderer row)
		{
			if (this.hyperlinks == null)
			{
				return;
			}
			int index = row.GetRowIndex();
			int count = this.hyperlinks.Count;
			row.Hyperlinks = new ArrayList(count);
			ArrayList arrayList = new ArrayList(count);
			for (int i = 0; i < count; i++)
			{
				Hyperlink hyperlink = (Hyperlink)this.hyperlinks[i];
				CellArea area = hyperlink.Area;
				if (index >= area.StartRow && index <= area.EndRow)
				{
					row.Hyperlinks.Add(hyperlink);
				}
				else
				{
					if (index < area.StartRow)
					{
						break;
					}
					if (index > area.EndRow)
					{
						arrayList.Add(hyperlink);
					}
				}
			}
			for (int j = 0; j < arrayList.Count; j++)
			{
				this.hyperlinks.Remove(arrayList[j]);
			}
			if (this.hyperlinks.Count == 0)
			{
				this.hyperlinks = null;
			}
		}

		/// <summary>
		/// Compares the row index with each anchor's GetLeftColumn value and reads row.MergedAreas,
		/// so it must run after AssignMergedAreas. An anchor whose value is below the index is
		/// removed. One above it is kept for later rows, unless a merged area of this row covers
		/// it; then it is given to this row now and removed. With no merged areas on the row, the
		/// scan stops at the first anchor above the index.
		/// </summary>
		private void AssignShapes(SheetHtmlExport.SheetRowRenderer row)
		{
			if (this.shapeAnchors == null)
			{
				return;
			}
			int index = row.GetRowIndex();
			int count = this.shapeAnchors.Count;
			row.ShapeAnchors = new ArrayList(count);
			ArrayList arrayList = new ArrayList(count);
			for (int i = 0; i < count; i++)
			{
				ShapeAnchor anchor = (ShapeAnchor)this.shapeAnchors[i];
				if (index == anchor.GetLeftColumn())
				{
					row.ShapeAnchors.Add(anchor);
				}
				else if (index < anchor.GetLeftColumn())
				{
					if (row.MergedAreas == null)
					{
						break;
					}
					for (int j = 0; j < row.MergedAreas.Count; j++)
					{
						CellArea cellArea = (CellArea)row.MergedAreas[j];
						if (cellArea.StartRow <= anchor.GetLeftColumn() && cellArea.EndRow >= anchor.GetLeftColumn() && cellArea.StartColumn <= anchor.GetTopRow() && cellArea.EndColumn >= anchor.GetTopRow())
						{
							arrayList.Add(anchor);
							row.ShapeAnchors.Add(anchor);
						}
					}
				}
				else if (index > anchor.GetLeftColumn())
				{
					arrayList.Add(anchor);
				}
			}
			for (int k = 0; k < arrayList.Count; k++)
			{
				this.shapeAnchors.Remove(arrayList[k]);
			}
			if (this.shapeAnchors.Count == 0)
			{
				this.shapeAnchors = null;
			}
		}

		/// <summary>
		/// Builds the renderer for one row and hands it its share of the collected lists;
		/// AssignShapes goes last because it reads the merged areas just assigned. Each call
		/// consumes entries that have been passed.
		/// </summary>
		internal SheetHtmlExport.SheetRowRenderer CreateRowContext(Row row, int index)
		{
			SheetHtmlExport.SheetRowRenderer renderer = new SheetHtmlExport.SheetRowRenderer(this.exporter, this, row, index, this.exporter.GetSaveOptions(), this.imagePathPrefix);
			this.AssignMergedAreas(renderer);
			this.AssignHyperlinks(renderer);
			this.AssignLinkTargets(renderer);
			this.AssignShapes(renderer);
			return renderer;
		}

		/// <summary>
		/// The end column is exclusive: start 1 and end 3 sum columns 1 and 2, and start equal to
		/// end gives 0.
		/// </summary>
		internal int GetWidthSum(int startColumn, int endColumn)
		{
			int num = 0;
			for (int i = startColumn; i < endColumn; i++)
			{
				num += this.GetColumnWidth(i);
			}
			return num;
		}

		/// <summary>
		/// Same value as GetTotalWidth.
		/// </summary>
		internal long GetTableWidth() => this.GetTotalWidth();

		/// <summary>
		/// Asks the cells collection only on the first request for a column and caches the result,
		/// so width changes made afterwards are not seen here.
		/// </summary>
		internal int GetColumnWidth(int column)
		{
			object obj = this.columnWidths[column];
			if (obj != null)
			{
				return (int)obj;
			}
			int num = this.worksheet.Cells.GetColumnWidthPixel(column);
			this.columnWidths[column] = num;
			return num;
		}
	}
}
