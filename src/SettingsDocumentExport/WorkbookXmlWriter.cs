using System.Collections;
using System.Xml;


namespace SettingsDocumentExport
{
	internal class WorkbookXmlWriter
	{
		private ExcelExport.WorkbookExporter exporter;
		private Aspose.Cells.Workbook workbook;
		private System.Xml.XmlTextWriter writer;
		internal WorkbookXmlWriter(ExcelExport.WorkbookExporter owner)
		{
			exporter = owner;
			workbook = owner.Workbook;
		}
		/// <summary>
		/// Writes the whole settings document. It opens the root element with its namespace
		/// declarations, writes the book views, then closes the elements, ends the document and
		/// flushes the writer. The elements must be closed in the reverse of the order they were
		/// opened.
		/// </summary>
		internal void WriteDocument(System.Collections.ArrayList entries, Packaging.PackageArchive archive)
		{
			// When this flag is set, nothing is written and no entry is added to the list.
			if (Resources2.FeatureFlags.IsSet(23900)) return;
			// The entry list must already exist, because this method adds the part's name and type
			// pair to it before writing any XML.
			writer = WorkbookExport.WorkbookExporter.CreateXmlEntry(Resources2.FeatureFlags.GetString(639480), archive);
			Pairs.StringPair entry = new Pairs.StringPair(Resources2.FeatureFlags.GetString(639508), Resources2.FeatureFlags.GetString(639528));
			entries.Add((object)entry);
			writer.WriteStartDocument();
			writer.WriteStartElement(Resources2.FeatureFlags.GetString(639556));
			writer.WriteAttributeString(Resources2.FeatureFlags.GetString(639608), Resources2.FeatureFlags.GetString(639622), (string)null, Resources2.FeatureFlags.GetString(639638));
			writer.WriteAttributeString(Resources2.FeatureFlags.GetString(639738), Resources2.FeatureFlags.GetString(639752), (string)null, Resources2.FeatureFlags.GetString(639766));
			writer.WriteAttributeString(Resources2.FeatureFlags.GetString(639826), Resources2.FeatureFlags.GetString(639840), (string)null, Resources2.FeatureFlags.GetString(639856));
			writer.WriteAttributeString(Resources2.FeatureFlags.GetString(639956), Resources2.FeatureFlags.GetString(639970), (string)null, Resources2.FeatureFlags.GetString(639980));
			writer.WriteAttributeString(Resources2.FeatureFlags.GetString(640050), Resources2.FeatureFlags.GetString(640066), (string)null, Resources2.FeatureFlags.GetString(640084));
			writer.WriteStartElement(Resources2.FeatureFlags.GetString(640094));
			WriteBookViews();
			writer.WriteEndElement();
			writer.WriteEndElement();
			writer.WriteEndDocument();
			writer.Flush();
		}
		internal void WriteBookViews()
		{
			writer.WriteStartElement(Resources2.FeatureFlags.GetString(640128));
			writer.WriteAttributeString(Resources2.FeatureFlags.GetString(640176), Resources2.FeatureFlags.GetString(640192), (string)null, Resources2.FeatureFlags.GetString(640204));
			WriteBookView();
			writer.WriteEndElement();
		}
		internal void WriteBookView()
		{
			writer.WriteStartElement(Resources2.FeatureFlags.GetString(640242));
			writer.WriteAttributeString(Resources2.FeatureFlags.GetString(640306), Resources2.FeatureFlags.GetString(640322), (string)null, Resources2.FeatureFlags.GetString(640334));
			WriteViewSettings();
			writer.WriteEndElement();
		}
		internal void WriteViewSettings()
		{
			// When this flag is clear, the view settings element is omitted completely, and the
			// book view stays empty.
			if (Resources2.FeatureFlags.IsSet(23904))
			{
				writer.WriteStartElement(Resources2.FeatureFlags.GetString(640348));
				WriteSetting(Resources2.FeatureFlags.GetString(640408), Resources2.FeatureFlags.GetString(640424), Resources2.FeatureFlags.GetString(640440));
				WriteSheets();
				// The settings that apply to the whole document are taken from the active sheet,
				// so they are written after every sheet's entry. ActiveSheetIndex must be a valid
				// index into Worksheets or the lookup fails.
				Aspose.Cells.Worksheet activeSheet = workbook.Worksheets[workbook.Worksheets.ActiveSheetIndex];
				WriteSetting(Resources2.FeatureFlags.GetString(640454), Resources2.FeatureFlags.GetString(640480), activeSheet.Name);
				WriteSetting(Resources2.FeatureFlags.GetString(640496), Resources2.FeatureFlags.GetString(640540), (activeSheet.IsPageBreakPreview) ? Resources2.FeatureFlags.GetString(640572) : Resources2.FeatureFlags.GetString(640558));
				WriteSetting(Resources2.FeatureFlags.GetString(640584), Resources2.FeatureFlags.GetString(640616), (activeSheet.DisplayZeros) ? Resources2.FeatureFlags.GetString(640648) : Resources2.FeatureFlags.GetString(640634));
				WriteSetting(Resources2.FeatureFlags.GetString(640660), Resources2.FeatureFlags.GetString(640702), (activeSheet.IsRowColumnHeadersVisible) ? Resources2.FeatureFlags.GetString(640734) : Resources2.FeatureFlags.GetString(640720));
				WriteSetting(Resources2.FeatureFlags.GetString(640746), Resources2.FeatureFlags.GetString(640766), (activeSheet.IsGridlinesVisible) ? Resources2.FeatureFlags.GetString(640798) : Resources2.FeatureFlags.GetString(640784));
				// An empty tab colour writes a fixed setting. Otherwise the value is masked with &
				// 16777215 to keep only the low 24 bits, dropping alpha. For example, an ARGB of
				// 0xFF336699 becomes 0x336699, or 3368601.
				if (activeSheet.GetGridlineColor().IsEmpty) WriteSetting(Resources2.FeatureFlags.GetString(640810), Resources2.FeatureFlags.GetString(640832), Resources2.FeatureFlags.GetString(640844)); else WriteSetting(Resources2.FeatureFlags.GetString(640864), Resources2.FeatureFlags.GetString(640886), XmlValues.XmlValueConverter.FormatInt32(activeSheet.GetGridlineColor().ToArgb() & 16777215));
				WriteSetting(Resources2.FeatureFlags.GetString(640898), Resources2.FeatureFlags.GetString(640926), (workbook.Settings.ShowTabs) ? Resources2.FeatureFlags.GetString(640958) : Resources2.FeatureFlags.GetString(640944));
				WriteSetting(Resources2.FeatureFlags.GetString(640970), Resources2.FeatureFlags.GetString(641022), XmlValues.XmlValueConverter.FormatInt32(workbook.Settings.SheetTabBarWidth));
				// In page break preview, both zoom settings receive the sheet's Zoom value.
				if (activeSheet.IsPageBreakPreview)
				{
					WriteSetting(Resources2.FeatureFlags.GetString(641032), Resources2.FeatureFlags.GetString(641064), Resources2.FeatureFlags.GetString(641082));
					WriteSetting(Resources2.FeatureFlags.GetString(641094), Resources2.FeatureFlags.GetString(641116), XmlValues.XmlValueConverter.FormatInt32(activeSheet.Zoom));
					WriteSetting(Resources2.FeatureFlags.GetString(641126), Resources2.FeatureFlags.GetString(641164), XmlValues.XmlValueConverter.FormatInt32(activeSheet.Zoom));
				}
				// This setting is written only when outlines are hidden, so when it is absent the
				// reader's default applies.
				if (!activeSheet.IsOutlineShown) WriteSetting(Resources2.FeatureFlags.GetString(641174), Resources2.FeatureFlags.GetString(641216), Resources2.FeatureFlags.GetString(641234));
				writer.WriteEndElement();
			}
		}
		internal void WriteSheets()
		{
			writer.WriteStartElement(Resources2.FeatureFlags.GetString(641248));
			writer.WriteAttributeString(Resources2.FeatureFlags.GetString(641308), Resources2.FeatureFlags.GetString(641324), (string)null, Resources2.FeatureFlags.GetString(641336));
			// Sheets are written in collection order, one entry per worksheet.
			for (int index = 0; index < workbook.Worksheets.Count; index++) WriteSheet(workbook.Worksheets[index]);
			writer.WriteEndElement();
		}
		internal void WriteSheet(Aspose.Cells.Worksheet sheet)
		{
			// When this flag is set, the sheet is skipped, and no element is opened for it, so the
			// element nesting stays balanced.
			if (Resources2.FeatureFlags.IsSet(23908)) return;
			writer.WriteStartElement(Resources2.FeatureFlags.GetString(641352));
			writer.WriteAttributeString(Resources2.FeatureFlags.GetString(641412), Resources2.FeatureFlags.GetString(641428), (string)null, sheet.Name);
			string activeCell = sheet.ActiveCell;
			int row, column;
			// The cursor position is written only when ActiveCell differs from the sentinel
			// string. This keeps CellNameToIndex from being called on it. The column is written
			// before the row.
			if (activeCell != Resources2.FeatureFlags.GetString(641440))
			{
				Aspose.Cells.CellsHelper.CellNameToIndex(activeCell, out row, out column);
				WriteSetting(Resources2.FeatureFlags.GetString(641448), Resources2.FeatureFlags.GetString(641482), XmlValues.XmlValueConverter.FormatInt32(column));
				WriteSetting(Resources2.FeatureFlags.GetString(641492), Resources2.FeatureFlags.GetString(641526), XmlValues.XmlValueConverter.FormatInt32(row));
			}
			Aspose.Cells.PaneCollection panes = sheet.GetPanes();
			if (panes != null)
			{
				// The split mode starts at 1, for a plain split, and becomes 2 when method_13
				// reports frozen panes. All three branches below emit this same value.
				short splitMode = 1;
				if (sheet.IsPanesFrozen()) splitMode = 2;
				// There are three branches. A zero method_4 covers a split along one axis only, a
				// zero method_6 covers the other axis, and the final branch covers both. Each
				// branch writes only the pane codes from method_0 that can occur in its layout.
				if (panes.method_4() == 0)
				{
					WriteSetting(Resources2.FeatureFlags.GetString(641536), Resources2.FeatureFlags.GetString(641578), XmlValues.XmlValueConverter.FormatInt16(splitMode));
					WriteSetting(Resources2.FeatureFlags.GetString(641592), Resources2.FeatureFlags.GetString(641630), Resources2.FeatureFlags.GetString(641644));
					// The unfrozen width is converted with (v * 4 / 60f + 0.5) and truncated,
					// which rounds to the nearest whole unit. For example, 300 gives 300 * 4 / 60
					// = 20, plus 0.5 is 20.5, and truncation leaves 20. A value of 307 gives
					// 20.97, which rounds to 20 as well.
					if (sheet.IsPanesFrozen()) WriteSetting(Resources2.FeatureFlags.GetString(641650), Resources2.FeatureFlags.GetString(641700), XmlValues.XmlValueConverter.FormatInt32(panes.cez())); else WriteSetting(Resources2.FeatureFlags.GetString(641710), Resources2.FeatureFlags.GetString(641760), XmlValues.XmlValueConverter.FormatInt32((int)(panes.method_6() * 4 / 60f + 0.5)));
					WriteSetting(Resources2.FeatureFlags.GetString(641770), Resources2.FeatureFlags.GetString(641816), Resources2.FeatureFlags.GetString(641826));
					switch (panes.method_0())
					{
						case 1:
							WriteSetting(Resources2.FeatureFlags.GetString(641832), Resources2.FeatureFlags.GetString(641868), Resources2.FeatureFlags.GetString(641882));
							break;
						case 3:
							WriteSetting(Resources2.FeatureFlags.GetString(641888), Resources2.FeatureFlags.GetString(641924), Resources2.FeatureFlags.GetString(641938));
							break;
					}
				}
				else if (panes.method_6() == 0)
				{
					WriteSetting(Resources2.FeatureFlags.GetString(641944), Resources2.FeatureFlags.GetString(641986), Resources2.FeatureFlags.GetString(642000));
					WriteSetting(Resources2.FeatureFlags.GetString(642006), Resources2.FeatureFlags.GetString(642044), XmlValues.XmlValueConverter.FormatInt16(splitMode));
					WriteSetting(Resources2.FeatureFlags.GetString(642058), Resources2.FeatureFlags.GetString(642108), Resources2.FeatureFlags.GetString(642118));
					// This applies the same rounding conversion as the width branch, but to the
					// other split dimension, method_4. It is used only when the sheet is not
					// frozen; frozen sheets write the raw cez or nCWgOF89p value instead.
					if (sheet.IsPanesFrozen()) WriteSetting(Resources2.FeatureFlags.GetString(642124), Resources2.FeatureFlags.GetString(642170), XmlValues.XmlValueConverter.FormatInt32(panes.nCWgOF89p())); else WriteSetting(Resources2.FeatureFlags.GetString(642180), Resources2.FeatureFlags.GetString(642226), XmlValues.XmlValueConverter.FormatInt32((int)(panes.method_4() * 4 / 60f + 0.5)));
					switch (panes.method_0())
					{
						case 2:
							WriteSetting(Resources2.FeatureFlags.GetString(642236), Resources2.FeatureFlags.GetString(642272), Resources2.FeatureFlags.GetString(642286));
							break;
						case 3:
							WriteSetting(Resources2.FeatureFlags.GetString(642292), Resources2.FeatureFlags.GetString(642328), Resources2.FeatureFlags.GetString(642342));
							break;
					}
				}
				else
				{
					WriteSetting(Resources2.FeatureFlags.GetString(642348), Resources2.FeatureFlags.GetString(642390), XmlValues.XmlValueConverter.FormatInt16(splitMode));
					WriteSetting(Resources2.FeatureFlags.GetString(642404), Resources2.FeatureFlags.GetString(642442), XmlValues.XmlValueConverter.FormatInt16(splitMode));
					if (sheet.IsPanesFrozen())
					{
						WriteSetting(Resources2.FeatureFlags.GetString(642456), Resources2.FeatureFlags.GetString(642506), XmlValues.XmlValueConverter.FormatInt32(panes.cez()));
						WriteSetting(Resources2.FeatureFlags.GetString(642516), Resources2.FeatureFlags.GetString(642562), XmlValues.XmlValueConverter.FormatInt32(panes.nCWgOF89p()));
					}
					else
					{
						WriteSetting(Resources2.FeatureFlags.GetString(642572), Resources2.FeatureFlags.GetString(642622), XmlValues.XmlValueConverter.FormatInt32((int)(panes.method_6() * 4 / 60f + 0.5)));
						WriteSetting(Resources2.FeatureFlags.GetString(642632), Resources2.FeatureFlags.GetString(642678), XmlValues.XmlValueConverter.FormatInt32((int)(panes.method_4() * 4 / 60f + 0.5)));
					}
					switch (panes.method_0())
					{
						case 0:
							WriteSetting(Resources2.FeatureFlags.GetString(642688), Resources2.FeatureFlags.GetString(642724), Resources2.FeatureFlags.GetString(642738));
							break;
						case 1:
							WriteSetting(Resources2.FeatureFlags.GetString(642744), Resources2.FeatureFlags.GetString(642780), Resources2.FeatureFlags.GetString(642794));
							break;
						case 2:
							WriteSetting(Resources2.FeatureFlags.GetString(642800), Resources2.FeatureFlags.GetString(642836), Resources2.FeatureFlags.GetString(642850));
							break;
						case 3:
							WriteSetting(Resources2.FeatureFlags.GetString(642856), Resources2.FeatureFlags.GetString(642892), Resources2.FeatureFlags.GetString(642906));
							break;
					}
				}
				WriteSetting(Resources2.FeatureFlags.GetString(642912), Resources2.FeatureFlags.GetString(642940), XmlValues.XmlValueConverter.FormatInt32(sheet.FirstVisibleColumn));
				WriteSetting(Resources2.FeatureFlags.GetString(642950), Resources2.FeatureFlags.GetString(642976), XmlValues.XmlValueConverter.FormatInt32(sheet.FirstVisibleRow));
				if (sheet.IsPanesFrozen())
				{
					// On a frozen sheet, the second pane's first column and row are derived from
					// the first visible cell plus the split size. For example, first column 5 with
					// a split of 3 gives 8.
					WriteSetting(Resources2.FeatureFlags.GetString(642986), Resources2.FeatureFlags.GetString(643016), XmlValues.XmlValueConverter.FormatInt32(sheet.FirstVisibleColumn + panes.method_6()));
					WriteSetting(Resources2.FeatureFlags.GetString(643026), Resources2.FeatureFlags.GetString(643058), XmlValues.XmlValueConverter.FormatInt32(sheet.FirstVisibleRow + panes.method_4()));
				}
				else
				{
					// On an unfrozen split, the second pane position comes straight from the pane
					// collection rather than from the first visible cell.
					WriteSetting(Resources2.FeatureFlags.GetString(643068), Resources2.FeatureFlags.GetString(643098), XmlValues.XmlValueConverter.FormatInt32(panes.cez()));
					WriteSetting(Resources2.FeatureFlags.GetString(643108), Resources2.FeatureFlags.GetString(643140), XmlValues.XmlValueConverter.FormatInt32(panes.nCWgOF89p()));
				}
			}
			else
			{
				WriteSetting(Resources2.FeatureFlags.GetString(643150), Resources2.FeatureFlags.GetString(643178), XmlValues.XmlValueConverter.FormatInt32(sheet.FirstVisibleColumn));
				WriteSetting(Resources2.FeatureFlags.GetString(643188), Resources2.FeatureFlags.GetString(643214), Resources2.FeatureFlags.GetString(643224));
				WriteSetting(Resources2.FeatureFlags.GetString(643230), Resources2.FeatureFlags.GetString(643260), Resources2.FeatureFlags.GetString(643270));
				WriteSetting(Resources2.FeatureFlags.GetString(643276), Resources2.FeatureFlags.GetString(643308), XmlValues.XmlValueConverter.FormatInt32(sheet.FirstVisibleRow));
			}
			// These settings are written for every sheet, whether or not it has panes.
			WriteSetting(Resources2.FeatureFlags.GetString(643318), Resources2.FeatureFlags.GetString(643338), Resources2.FeatureFlags.GetString(643352));
			WriteSetting(Resources2.FeatureFlags.GetString(643358), Resources2.FeatureFlags.GetString(643380), XmlValues.XmlValueConverter.FormatInt32(sheet.Zoom));
			WriteSetting(Resources2.FeatureFlags.GetString(643390), Resources2.FeatureFlags.GetString(643428), XmlValues.XmlValueConverter.FormatInt32(sheet.Zoom));
			WriteSetting(Resources2.FeatureFlags.GetString(643438), Resources2.FeatureFlags.GetString(643476), (sheet.IsGridlinesVisible) ? Resources2.FeatureFlags.GetString(643500) : Resources2.FeatureFlags.GetString(643494));
			writer.WriteEndElement();
		}
		/// <summary>
		/// Writes a single setting element carrying name and type attributes and a text value. The
		/// writer escapes the value's text.
		/// </summary>
		internal void WriteSetting(string name, string type, string value)
		{
			writer.WriteStartElement(Resources2.FeatureFlags.GetString(643506));
			writer.WriteAttributeString(Resources2.FeatureFlags.GetString(643546), Resources2.FeatureFlags.GetString(643562), (string)null, name);
			writer.WriteAttributeString(Resources2.FeatureFlags.GetString(643574), Resources2.FeatureFlags.GetString(643590), (string)null, type);
			writer.WriteString(value);
			writer.WriteEndElement();
		}
	}
}
