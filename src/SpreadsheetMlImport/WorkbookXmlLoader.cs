using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using App.CellFormatting;
using Aspose.Cells;
using ChartFormatting;
using Ranges;
using Biff.SelectionLists;
using ValidationType = Aspose.Cells.ValidationType;

namespace SpreadsheetMlImport
{
	internal class WorkbookXmlLoader
	{
		private string workbookNs;

		private string excelNs;

		private string ssNs;

		private string webNs;

		private string htmlNs;

		private string dataTypeNs;

		private Workbook workbook;

		private int paletteIndex = 55;

		private Hashtable styleIndexes = new Hashtable();

		public void Load(Stream stream, Workbook workbook)
		{
			XmlTextReader reader = null;
			try
			{
				this.styleIndexes = new Hashtable();
				long position = stream.Position;
				reader = XmlReaderFactoryHost.XmlReaderFactory.CreateReader(stream);
				if (this.InitReader(workbook, reader))
				{
					this.ReadWorksheetNames(reader, workbook);
					stream.Position = position;
					reader = XmlReaderFactoryHost.XmlReaderFactory.CreateReader(stream);
					this.InitReader(workbook, reader);
					this.ReadWorkbook(reader);
				}
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
			}
		}

		private bool InitReader(Workbook workbook, XmlTextReader reader)
		{
			this.workbook = workbook;
			XmlNameTable nameTable = reader.NameTable;
			reader.WhitespaceHandling = WhitespaceHandling.Significant;
			this.workbookNs = nameTable.Add("urn:schemas-microsoft-com:office:spreadsheet");
			this.excelNs = nameTable.Add("urn:schemas-microsoft-com:office:excel");
			this.ssNs = nameTable.Add("urn:schemas-microsoft-com:office:spreadsheet");
			this.webNs = nameTable.Add("urn:schemas-microsoft-com:office:web");
			this.htmlNs = nameTable.Add("http://www.w3.org/TR/REC-html40");
			this.dataTypeNs = nameTable.Add("http://www.w3.org/TR/REC-html40");
			bool result;
			try
			{
				reader.MoveToContent();
			}
			catch
			{
				result = false;
				return result;
			}
			if (reader.NodeType != XmlNodeType.Element || reader.LocalName != "Workbook")
			{
				this.ThrowInvalidContent(null, reader.LineNumber);
			}
			return true;
		}

		[Attributes.MarkerAttribute(true)]
		private void ReadWorksheetNames(XmlTextReader reader, Workbook workbook)
		{
			workbook.Worksheets.Clear();
			if (reader.IsEmptyElement)
			{
				return;
			}
			reader.Read();
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element)
				{
					reader.Skip();
				}
				else if (reader.LocalName == "Worksheet")
				{
					string text = null;
					if (reader.HasAttributes)
					{
						while (reader.MoveToNextAttribute())
						{
							if (reader.LocalName == "Name")
							{
								text = reader.Value;
							}
						}
					}
					if (text == null)
					{
						this.ThrowInvalidContent("Worksheet without name", reader.LineNumber);
					}
					if (reader.IsEmptyElement)
					{
						return;
					}
					reader.Skip();
					Worksheet worksheet = workbook.Worksheets[workbook.Worksheets.Add()];
					worksheet.SetName(text);
				}
				else
				{
					reader.Skip();
				}
			}
		}

		private void ReadWorkbook(XmlTextReader reader)
		{
			if (reader.IsEmptyElement)
			{
				return;
			}
			reader.Read();
			WorkbookStateHost.WorkbookImportState.Reset();
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element)
				{
					reader.Skip();
				}
				else if (reader.LocalName == "DocumentProperties")
				{
					this.ReadDocumentProperties(reader);
				}
				else if (reader.LocalName == "CustomDocumentProperties")
				{
					this.ReadCustomDocumentProperties(reader);
				}
				else if (reader.LocalName == "ExcelWorkbook")
				{
					this.ReadWorkbookOptions(reader);
				}
				else if (reader.LocalName == "Styles")
				{
					this.ReadStyles(reader);
				}
				else if (reader.LocalName == "Names")
				{
					this.ReadNames(reader, this.workbook);
				}
				else if (reader.LocalName == "Worksheet")
				{
					this.ReadWorksheet(reader);
				}
				else if (reader.LocalName == "OfficeDocumentSettings")
				{
					this.ReadOfficeDocumentSettings(reader);
				}
				else
				{
					reader.Skip();
				}
			}
		}

		[Attributes.MarkerAttribute(true)]
		private void ReadOfficeDocumentSettings(XmlTextReader reader)
		{
			if (reader.IsEmptyElement)
			{
				reader.Skip();
				return;
			}
			reader.Read();
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.MoveToContent();
				if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "Style")
				{
					this.ReadColors(reader);
				}
				else
				{
					reader.Skip();
				}
			}
			reader.ReadEndElement();
		}

		[Attributes.MarkerAttribute(true)]
		private void ReadColors(XmlTextReader reader)
		{
			if (reader.IsEmptyElement)
			{
				reader.Skip();
				return;
			}
			reader.Read();
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.MoveToContent();
				if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "Interior")
				{
					this.ReadColor(reader);
				}
				else
				{
					reader.Skip();
				}
			}
			reader.ReadEndElement();
		}

		[Attributes.MarkerAttribute(true)]
		private void ReadColor(XmlTextReader reader)
		{
			if (reader.IsEmptyElement)
			{
				reader.Skip();
				return;
			}
			string text = null;
			string text2 = null;
			reader.Read();
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element)
				{
					reader.Skip();
				}
				else if (reader.LocalName == "Index")
				{
					text = reader.ReadElementString();
				}
				else if (reader.LocalName == "Color")
				{
					text2 = reader.ReadElementString();
				}
				else
				{
					reader.Skip();
				}
			}
			reader.ReadEndElement();
			if (text == null || text2 == null)
			{
				return;
			}
			try
			{
				if (text2[0] == '#')
				{
					text2 = text2.Substring(1);
				}
				Color color = EnumConverters.ParseColor(text2);
				int index = int.Parse(text);
				this.workbook.ChangePalette(color, index);
			}
			catch
			{
			}
		}

		private void ReadNames(XmlTextReader reader, Workbook workbook)
		{
			if (reader.IsEmptyElement)
			{
				reader.Skip();
				return;
			}
			reader.Read();
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element)
				{
					reader.Skip();
				}
				else if (reader.LocalName == "NamedRange" && reader.HasAttributes)
				{
					string text = null;
					string text2 = null;
					while (reader.MoveToNextAttribute())
					{
						if (reader.LocalName == "Name")
						{
							text = reader.Value;
						}
						else if (reader.LocalName == "RefersTo")
						{
							text2 = FormulaHost.FormulaConverter.ConvertR1C1(reader.Value, -1, -1);
						}
					}
					if (text != null && text2 != null)
					{
						int index = workbook.Worksheets.Names.AddName(-1, text);
						Name name = workbook.Worksheets.Names[index];
						name.RefersTo = text2;
					}
					reader.MoveToElement();
					reader.Skip();
				}
			}
			reader.ReadEndElement();
		}

		private void ReadDocumentProperties(XmlTextReader reader)
		{
			if (reader.IsEmptyElement)
			{
				reader.Skip();
				return;
			}
			reader.Read();
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element)
				{
					reader.Skip();
					continue;
				}
				int i = 0;
				while (i < RangeHost.RangeParser.DocumentPropertyNames.Length && reader.LocalName != RangeHost.RangeParser.DocumentPropertyNames[i])
				{
					i++;
				}
				if (i == RangeHost.RangeParser.DocumentPropertyNames.Length)
				{
					this.ThrowUnsupportedElement(reader.LineNumber, reader.LocalName);
					continue;
				}
				string value = reader.ReadElementString();
				Aspose.Cells.Properties.BuiltInDocumentPropertyCollection builtInDocumentProperties = this.workbook.Worksheets.BuiltInDocumentProperties;
				try
				{
					switch (i)
					{
						case 0:
							builtInDocumentProperties.Title = value;
							break;
						case 1:
							builtInDocumentProperties.Subject = value;
							break;
						case 2:
							builtInDocumentProperties.Author = value;
							break;
						case 3:
							builtInDocumentProperties.Keywords = value;
							break;
						case 4:
							builtInDocumentProperties.Comments = value;
							break;
						case 5:
							builtInDocumentProperties.LastSavedBy = value;
							break;
						case 6:
							builtInDocumentProperties.RevisionNumber = int.Parse(value);
							break;
						case 7:
							builtInDocumentProperties.NameOfApplication = value;
							break;
						case 8:
							builtInDocumentProperties.TotalEditingTime = int.Parse(value);
							break;
						case 9:
							builtInDocumentProperties.LastPrinted = DateTime.Parse(value);
							break;
						case 10:
							builtInDocumentProperties.CreatedTime = DateTime.Parse(value);
							break;
						case 11:
							builtInDocumentProperties.LastSavedTime = DateTime.Parse(value);
							break;
						case 12:
							builtInDocumentProperties.Pages = int.Parse(value);
							break;
						case 13:
							builtInDocumentProperties.Words = int.Parse(value);
							break;
						case 14:
							builtInDocumentProperties.Characters = int.Parse(value);
							break;
						case 15:
							builtInDocumentProperties.Category = value;
							break;
						case 17:
							builtInDocumentProperties.Manager = value;
							break;
						case 18:
							builtInDocumentProperties.Company = value;
							break;
						case 20:
							builtInDocumentProperties.HyperlinkBase = value;
							break;
						case 21:
							builtInDocumentProperties.Bytes = int.Parse(value);
							break;
						case 22:
							builtInDocumentProperties.Lines = int.Parse(value);
							break;
						case 23:
							builtInDocumentProperties.Paragraphs = int.Parse(value);
							break;
					}
				}
				catch (FormatException)
				{
				}
			}
			reader.ReadEndElement();
		}

		private void ReadCustomDocumentProperties(XmlTextReader reader)
		{
			if (reader.IsEmptyElement)
			{
				reader.Skip();
				return;
			}
			reader.Read();
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				if (reader.NodeType != XmlNodeType.Element)
				{
					reader.Skip();
				}
				else
				{
					Aspose.Cells.Properties.CustomDocumentPropertyCollection customDocumentProperties = this.workbook.Worksheets.CustomDocumentProperties;
					string s = null;
					string text = null;
					if (reader.HasAttributes)
					{
						text = reader.GetAttribute("Name");
						s = reader.GetAttribute("Type", this.dataTypeNs);
					}
					if (s == "")
					{
						s = null;
					}
					int lineNumber = reader.LineNumber;
					string localName = reader.LocalName;
					string text2 = reader.ReadElementString();
					Aspose.Cells.Properties.DocumentProperty documentProperty = null;
					if (text != null)
					{
						documentProperty = customDocumentProperties.AddLinkToContent(localName, text);
					}
					try
					{
						if (s == null)
						{
							if (documentProperty == null)
							{
								customDocumentProperties.Add(localName, text2);
							}
							else
							{
								documentProperty.Value = text2;
							}
						}
						else if (s == "DateTime")
						{
							if (documentProperty == null)
							{
								customDocumentProperties.Add(localName, DateTime.Parse(text2));
							}
							else
							{
								documentProperty.Value = DateTime.Parse(text2);
							}
						}
						else if (s == "Number")
						{
							if (documentProperty == null)
							{
								customDocumentProperties.Add(localName, EnumConverters.ParseDouble(text2));
							}
							else
							{
								documentProperty.Value = EnumConverters.ParseDouble(text2);
							}
						}
						else if (s == "Boolean")
						{
							bool flag = text2 != "0";
							if (documentProperty == null)
							{
								customDocumentProperties.Add(localName, flag);
							}
							else
							{
								documentProperty.Value = flag;
							}
						}
						else
						{
							this.ThrowInvalidContent("Type not support ." + s + "Document Property must be (String/Number/DateTime/Boolean)", reader.LineNumber);
						}
					}
					catch (FormatException)
					{
						this.ThrowInvalidContent("Invalid file . Problem with \"" + text2 + "\"in Type \"" + s, lineNumber);
						break;
					}
				}
			}
			reader.ReadEndElement();
		}

		[Attributes.MarkerAttribute(true)]
		private void ReadWorkbookOptions(XmlTextReader reader)
		{
			if (reader.IsEmptyElement)
			{
				reader.Skip();
				return;
			}
			reader.Read();
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element)
				{
					reader.Skip();
					continue;
				}
				switch (reader.LocalName)
				{
					case "DoNotDisplayHorizontalScrollBar":
						this.workbook.Settings.IsHScrollBarVisible = false;
						reader.Skip();
						continue;
					case "DoNotDisplayVerticalScrollBar":
						this.workbook.Settings.IsVScrollBarVisible = false;
						reader.Skip();
						continue;
					case "DoNotDisplayWorkbookTabs":
						this.workbook.Settings.ShowTabs = false;
						reader.Skip();
						continue;
					case "ActiveSheet":
					{
						string text = reader.ReadElementString();
						this.workbook.Worksheets.ActiveSheetIndex = int.Parse(text);
						continue;
					}
					case "CalcMode":
					{
						string text = reader.ReadElementString();
						if (text == "Automatic")
						{
							this.workbook.Settings.CalcMode = CalcModeType.AutomaticExceptTable;
						}
						else if (text == "Manual")
						{
							this.workbook.Settings.CalcMode = CalcModeType.Manual;
						}
						continue;
					}
					case "AcceptLabelsInFormulas":
						reader.Skip();
						continue;
				}
				reader.Skip();
			}
			reader.ReadEndElement();
		}

		private void ReadStyles(XmlTextReader reader)
		{
			if (reader.IsEmptyElement)
			{
				reader.Skip();
				return;
			}
			reader.Read();
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element)
				{
					reader.Skip();
				}
				else if (reader.LocalName == "Style")
				{
					this.ReadStyle(reader);
				}
				else
				{
					this.ThrowUnsupportedElement(reader.LineNumber, reader.LocalName);
				}
			}
			reader.ReadEndElement();
		}

		private void ReadStyle(XmlTextReader reader)
		{
			string attribute = reader.GetAttribute("ID", this.ssNs);
			if (attribute == null)
			{
				this.ThrowInvalidContent("Style ID attribute not found", reader.LineNumber);
			}
			if (this.styleIndexes.Contains(attribute))
			{
				this.ThrowInvalidContent("Duplicated Style ID attribute found. ID=\"" + attribute + "\".", reader.LineNumber);
			}
			string key = attribute;
			Style style = new Style(this.workbook.Worksheets);
			string attribute2 = reader.GetAttribute("Parent", this.ssNs);
			int parentIndex = 0;
			if (attribute2 != null)
			{
				parentIndex = (int)this.styleIndexes[attribute2];
				Style parentStyle = this.workbook.Worksheets.GetStyleAt(parentIndex);
				if (parentStyle == null)
				{
					this.ThrowInvalidContent("Style with ID=\"" + attribute2 + "\" is not defined as the parent.", reader.LineNumber);
				}
				style.Copy(parentStyle);
			}
			string attribute3 = reader.GetAttribute("Name", this.ssNs);
			style.SetName(attribute3);
			style.SetParentIndex(parentIndex);
			if (reader.IsEmptyElement)
			{
				int styleIndex = (int)this.workbook.Worksheets.AddStyle(style);
				this.styleIndexes.Add(key, styleIndex);
				reader.Skip();
				return;
			}
			reader.Read();
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element)
				{
					reader.Skip();
					continue;
				}
				int i = 0;
				while (i < RangeHost.RangeParser.StyleElementNames.Length && reader.LocalName != RangeHost.RangeParser.StyleElementNames[i])
				{
					i++;
				}
				if (i == RangeHost.RangeParser.StyleElementNames.Length)
				{
					this.ThrowUnsupportedElement(reader.LineNumber, reader.LocalName);
					continue;
				}
				switch (i)
				{
					case 0:
						this.ReadAlignment(reader, style);
						break;
					case 1:
						this.ReadBorders(reader, style);
						break;
					case 2:
						this.ReadFont(reader, style);
						break;
					case 3:
						this.ReadInterior(reader, style);
						break;
					case 4:
						this.ReadNumberFormat(reader, style);
						break;
					case 5:
						attribute = reader.GetAttribute("Protect", this.ssNs);
						style.IsLocked = !(attribute == "0" || attribute == "");
						attribute = reader.GetAttribute("HideFormula", this.excelNs);
						if (attribute != null)
						{
							style.IsFormulaHidden = !(attribute == "0" || attribute == "");
						}
						reader.Skip();
						break;
				}
			}
			if (style.Name != null && style.Name == "Normal")
			{
				this.workbook.Worksheets.GetStyleCollection().SetStyleAt(0, style);
				style.SetIsNamedStyle(false);
				Style namedStyle = new Style(this.workbook.Worksheets);
				namedStyle.Copy(style);
				namedStyle.SetIsNamedStyle(true);
				this.workbook.Worksheets.AddNamedStyle(namedStyle);
				this.styleIndexes.Add(key, 15);
			}
			else if (key == "Default")
			{
				this.workbook.Worksheets.GetStyleCollection().SetStyleAt(15, style);
				this.styleIndexes.Add(key, 15);
			}
			else
			{
				int styleIndex = (int)this.workbook.Worksheets.AddStyle(style);
				this.styleIndexes.Add(key, styleIndex);
			}
			reader.ReadEndElement();
		}

		private void ReadAlignment(XmlTextReader reader, Style style)
		{
			if (reader.HasAttributes)
			{
				string text = null;
				try
				{
					text = reader.GetAttribute("Horizontal", this.ssNs);
					if (text != null)
					{
						switch (text)
						{
							case "CenterAcrossSelection":
								style.HorizontalAlignment = TextAlignmentType.CenterAcross;
								break;
							case "Fill":
								style.HorizontalAlignment = TextAlignmentType.Fill;
								break;
							case "Left":
								style.HorizontalAlignment = TextAlignmentType.Left;
								break;
							case "Right":
								style.HorizontalAlignment = TextAlignmentType.Right;
								break;
							case "Distributed":
							case "Justify":
								style.HorizontalAlignment = TextAlignmentType.Justify;
								break;
							case "JustifyDistributed":
								style.HorizontalAlignment = TextAlignmentType.Distributed;
								break;
							case "Center":
								style.HorizontalAlignment = TextAlignmentType.Center;
								break;
							case "General":
								break;
							default:
								this.ThrowInvalidContent("Horizontal alignment,invalid value \"" + text + "\".", reader.LineNumber);
								break;
						}
					}
					text = reader.GetAttribute("Vertical", this.ssNs);
					if (text != null)
					{
						switch (text)
						{
							case "Top":
								style.VerticalAlignment = TextAlignmentType.Top;
								break;
							case "Bottom":
								style.VerticalAlignment = TextAlignmentType.Bottom;
								break;
							case "Center":
								style.VerticalAlignment = TextAlignmentType.Center;
								break;
							case "Distributed":
							case "Justify":
								style.VerticalAlignment = TextAlignmentType.Justify;
								break;
							case "JustifyDistributed":
								style.VerticalAlignment = TextAlignmentType.Distributed;
								break;
						}
					}
					text = reader.GetAttribute("Rotate", this.ssNs);
					if (text != null)
					{
						style.RotationAngle = (int)EnumConverters.ParseDouble(text);
					}
					text = reader.GetAttribute("ReadingOrder", this.ssNs);
					if (text != null)
					{
						if (text == "LeftToRight")
						{
							style.TextDirection = TextDirectionType.LeftToRight;
						}
						else if (text == "RightToLeft")
						{
							style.TextDirection = TextDirectionType.RightToLeft;
						}
					}
					text = reader.GetAttribute("VerticalText", this.ssNs);
					if (text != null)
					{
						style.RotationAngle = 255;
					}
					text = reader.GetAttribute("ShrinkToFit", this.ssNs);
					if (text != null)
					{
						style.ShrinkToFit = !(text == "0" || text == "");
					}
					text = reader.GetAttribute("WrapText", this.ssNs);
					if (text != null)
					{
						style.IsTextWrapped = !(text == "0" || text == "");
					}
					text = reader.GetAttribute("Indent", this.ssNs);
					if (text != null)
					{
						style.IndentLevel = int.Parse(text);
					}
				}
				catch (FormatException)
				{
					this.ThrowInvalidContent("Attribute \"" + text + "\" is not supported.", reader.LineNumber);
				}
			}
			reader.Skip();
		}

		[Attributes.MarkerAttribute(true)]
		private void ReadBorders(XmlTextReader reader, Style style)
		{
			if (reader.IsEmptyElement)
			{
				if (style.GetParentIndex() > 0 && style.IsModified(StyleModifyFlag.Borders))
				{
					style.Borders.SetStyle(CellBorderType.None);
				}
				reader.Skip();
				return;
			}
			reader.Read();
			string text = null;
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element)
				{
					reader.Skip();
					continue;
				}
				try
				{
					if (reader.LocalName == "Border")
					{
						BorderType borderType = BorderType.LeftBorder;
						text = reader.GetAttribute("Position", this.ssNs);
						switch (text)
						{
							case "Left":
								borderType = BorderType.LeftBorder;
								break;
							case "Top":
								borderType = BorderType.TopBorder;
								break;
							case "Right":
								borderType = BorderType.RightBorder;
								break;
							case "Bottom":
								borderType = BorderType.BottomBorder;
								break;
							case "DiagonalLeft":
								borderType = BorderType.DiagonalDown;
								break;
							case "DiagonalRight":
								borderType = BorderType.DiagonalUp;
								break;
							default:
								this.ThrowInvalidContent("Border side,invalid value \"" + text + "\"", reader.LineNumber);
								break;
						}
						string lineStyleText = "Continuous";
						double weight = 1.0;
						text = reader.GetAttribute("LineStyle", this.ssNs);
						if (text != null)
						{
							lineStyleText = text;
						}
						text = reader.GetAttribute("Weight", this.ssNs);
						if (text != null)
						{
							weight = EnumConverters.ParseDouble(text);
						}
						else
						{
							weight = 0.0;
						}
						CellBorderType lineStyle = CellBorderType.None;
						switch (lineStyleText)
						{
							case "":
								break;
							case "None":
								lineStyle = CellBorderType.None;
								break;
							case "Continuous":
								if (weight <= 0.5)
								{
									lineStyle = CellBorderType.Hair;
								}
								else if (weight <= 1.0)
								{
									lineStyle = CellBorderType.Thin;
								}
								else if (weight <= 2.0)
								{
									lineStyle = CellBorderType.Medium;
								}
								else
								{
									lineStyle = CellBorderType.Thick;
								}
								break;
							case "Dash":
								if (weight <= 1.0)
								{
									lineStyle = CellBorderType.Dashed;
								}
								else
								{
									lineStyle = CellBorderType.MediumDashed;
								}
								break;
							case "Dot":
								if (weight <= 0.8)
								{
									lineStyle = CellBorderType.Hair;
								}
								else
								{
									lineStyle = CellBorderType.Dotted;
								}
								break;
							case "DashDot":
								if (weight <= 1.0)
								{
									lineStyle = CellBorderType.DashDot;
								}
								else
								{
									lineStyle = CellBorderType.MediumDashDot;
								}
								break;
							case "DashDotDot":
								if (weight <= 1.0)
								{
									lineStyle = CellBorderType.DashDotDot;
								}
								else
								{
									lineStyle = CellBorderType.MediumDashDotDot;
								}
								break;
							case "SlantDashDot":
								lineStyle = CellBorderType.SlantedDashDot;
								break;
							case "Double":
								lineStyle = CellBorderType.Double;
								break;
							default:
								this.ThrowInvalidContent("Border LineStyle , invalid value \"" + text + "\".", reader.LineNumber);
								break;
						}
						style.Borders[borderType].LineStyle = lineStyle;
						text = reader.GetAttribute("Color", this.ssNs);
						if (text != null)
						{
							style.Borders[borderType].Color = this.EnsurePaletteColor(ColorTranslator.FromHtml(text));
						}
						reader.Skip();
					}
					else
					{
						this.ThrowUnsupportedElement(reader.LineNumber, reader.LocalName);
					}
				}
				catch (FormatException)
				{
					this.ThrowInvalidContent("Border  , invalid value \"" + text + "\"", reader.LineNumber);
				}
			}
			reader.ReadEndElement();
		}

		private void ReadFont(XmlTextReader reader, Style style)
		{
			Aspose.Cells.Font font = style.Font;
			string text = null;
			try
			{
				text = reader.GetAttribute("Bold", this.ssNs);
				font.IsBold = (text != null && text != "0" && text != "");
				text = reader.GetAttribute("Color", this.ssNs);
				if (text != null && text != "" && text.ToUpper() != "AUTOMATIC")
				{
					font.Color = this.EnsurePaletteColor(ColorTranslator.FromHtml(text));
				}
				text = reader.GetAttribute("FontName", this.ssNs);
				if (text != null)
				{
					font.SetName(text);
				}
				text = reader.GetAttribute("Italic", this.ssNs);
				font.IsItalic = (text != null && text != "0" && text != "");
				text = reader.GetAttribute("Size", this.ssNs);
				if (text != null)
				{
					font.DoubleSize = EnumConverters.ParseDouble(text);
				}
				text = reader.GetAttribute("StrikeThrough", this.ssNs);
				font.IsStrikeout = (text != null && text != "0" && text != "");
				text = reader.GetAttribute("Underline", this.ssNs);
				if (text != null)
				{
					FontUnderlineType underline = FontUnderlineType.None;
					if (text == "None")
					{
						underline = FontUnderlineType.None;
					}
					else if (text == "Single")
					{
						underline = FontUnderlineType.Single;
					}
					else if (text == "Double")
					{
						underline = FontUnderlineType.Double;
					}
					else if (text == "SingleAccounting")
					{
						underline = FontUnderlineType.Accounting;
					}
					else if (text == "DoubleAccounting")
					{
						underline = FontUnderlineType.DoubleAccounting;
					}
					else
					{
						this.ThrowInvalidContent("Invalid Attribute \"" + text + "\" in the Element \"Font\"", reader.LineNumber);
					}
					font.Underline = underline;
				}
				text = reader.GetAttribute("VerticalAlign", this.ssNs);
				if (text != null)
				{
					if (text == "Normal")
					{
						font.IsSubscript = false;
						font.IsSuperscript = false;
					}
					else if (text == "Subscript")
					{
						font.IsSubscript = true;
					}
					else if (text == "Superscript")
					{
						font.IsSuperscript = true;
					}
					else
					{
						this.ThrowInvalidContent("Invalid Attribute \"" + text + "\" in the Element \"Font\"", reader.LineNumber);
					}
				}
			}
			catch (FormatException)
			{
				this.ThrowInvalidContent("Invalid Attribute \"" + text + "\" in the Element \"Font\"", reader.LineNumber);
			}
			reader.Skip();
		}

		[Attributes.MarkerAttribute(true)]
		private void ReadInterior(XmlTextReader reader, Style style)
		{
			string attribute = reader.GetAttribute("Pattern", this.ssNs);
			switch (attribute)
			{
				case null:
				case "None":
					style.Pattern = BackgroundType.None;
					break;
				case "Solid":
					style.Pattern = BackgroundType.Solid;
					break;
				case "Gray75":
					style.Pattern = BackgroundType.Gray75;
					break;
				case "Gray50":
					style.Pattern = BackgroundType.Gray50;
					break;
				case "Gray25":
					style.Pattern = BackgroundType.Gray25;
					break;
				case "Gray125":
					style.Pattern = BackgroundType.Gray12;
					break;
				case "Gray0625":
					style.Pattern = BackgroundType.Gray6;
					break;
				case "HorzStripe":
					style.Pattern = BackgroundType.HorizontalStripe;
					break;
				case "VertStripe":
					style.Pattern = BackgroundType.VerticalStripe;
					break;
				case "ReverseDiagStripe":
					style.Pattern = BackgroundType.ReverseDiagonalStripe;
					break;
				case "DiagStripe":
					style.Pattern = BackgroundType.DiagonalStripe;
					break;
				case "DiagCross":
					style.Pattern = BackgroundType.DiagonalCrosshatch;
					break;
				case "ThickDiagCross":
					style.Pattern = BackgroundType.ThickDiagonalCrosshatch;
					break;
				case "ThinHorzStripe":
					style.Pattern = BackgroundType.ThinHorizontalStripe;
					break;
				case "ThinVertStripe":
					style.Pattern = BackgroundType.ThinVerticalStripe;
					break;
				case "ThinReverseDiagStripe":
					style.Pattern = BackgroundType.ThinReverseDiagonalStripe;
					break;
				case "ThinDiagStripe":
					style.Pattern = BackgroundType.ThinDiagonalStripe;
					break;
				case "ThinHorzCross":
					style.Pattern = BackgroundType.ThinHorizontalCrosshatch;
					break;
				case "ThinDiagCross":
					style.Pattern = BackgroundType.ThinDiagonalCrosshatch;
					break;
				default:
					this.ThrowInvalidContent("Interior Pattern , invalid value \"" + attribute + "\".", reader.LineNumber);
					break;
			}
			string attribute2 = reader.GetAttribute("Color", this.ssNs);
			string attribute3 = reader.GetAttribute("PatternColor", this.ssNs);
			if (style.Pattern != BackgroundType.Solid)
			{
				if (attribute3 != null && attribute3 != "" && attribute3.ToUpper() != "AUTOMATIC")
				{
					style.ForegroundColor = this.EnsurePaletteColor(ColorTranslator.FromHtml(attribute3));
				}
				if (attribute2 != null && attribute2 != "" && attribute2.ToUpper() != "AUTOMATIC")
				{
					style.BackgroundColor = this.EnsurePaletteColor(ColorTranslator.FromHtml(attribute2));
				}
			}
			else if (attribute2 != null && attribute2 != "" && attribute2.ToUpper() != "AUTOMATIC")
			{
				style.ForegroundColor = this.EnsurePaletteColor(ColorTranslator.FromHtml(attribute2));
			}
			reader.Skip();
		}

		private void ReadNumberFormat(XmlTextReader reader, Style style)
		{
			string attribute = reader.GetAttribute("Format", this.ssNs);
			if (attribute == null)
			{
				reader.Skip();
				style.Number = 0;
				return;
			}
			switch (attribute)
			{
				case "":
					break;
				case "General":
					style.Number = 0;
					break;
				case "General Number":
					style.Number = 1;
					break;
				case "General Date":
					style.Custom = DateTimeFormatInfo.CurrentInfo.UniversalSortableDateTimePattern;
					break;
				case "Long Date":
					style.Custom = DateTimeFormatInfo.CurrentInfo.LongDatePattern;
					break;
				case "Medium Date":
					style.Number = 15;
					break;
				case "Short Date":
					style.Custom = DateTimeFormatInfo.CurrentInfo.ShortDatePattern;
					break;
				case "Long Time":
					style.Number = 19;
					break;
				case "Medium Time":
					style.Number = 18;
					break;
				case "Short Time":
					style.Number = 20;
					break;
				case "Currency":
					style.Custom = "$#,##0.00";
					break;
				case "Euro Currency":
					style.Custom = "[$EUR ]#,##0.00";
					break;
				case "Fixed":
					style.Number = 2;
					break;
				case "Standard":
					style.Number = 4;
					break;
				case "Percent":
					style.Number = 10;
					break;
				case "Scientific":
					style.Number = 11;
					break;
				case "Yes/No":
					style.Custom = "&quot;Yes&quot;;&quot;Yes&quot;;&quot;No&quot;";
					break;
				case "True/False":
					style.Custom = "&quot;True&quot;;&quot;True&quot;;&quot;False&quot;";
					break;
				case "On/Off":
					style.Custom = "&quot;On&quot;;&quot;On&quot;;&quot;Off&quot;";
					break;
				default:
				{
					string custom;
					if (attribute[0] == '[' && attribute.Length > 4 && attribute[4] == ']')
					{
						custom = attribute.Substring(5);
					}
					else
					{
						custom = attribute;
					}
					style.Custom = custom;
					break;
				}
			}
			reader.Skip();
		}

		private void ReadWorksheet(XmlTextReader reader)
		{
			string text = null;
			bool protectContent = false;
			if (reader.HasAttributes)
			{
				while (reader.MoveToNextAttribute())
				{
					if (reader.LocalName == "Name")
					{
						text = reader.Value;
					}
					else if (reader.LocalName == "Protected")
					{
						protectContent = (reader.Value != "0");
					}
				}
				reader.MoveToElement();
			}
			if (text == null)
			{
				this.ThrowInvalidContent("Name Attribute not found. The file may be corrupted.", reader.LineNumber);
			}
			Worksheet worksheet = this.workbook.Worksheets[text];
			if (protectContent)
			{
				worksheet.Protect(ProtectionType.All);
			}
			else
			{
				worksheet.Unprotect();
			}
			if (reader.IsEmptyElement)
			{
				reader.Skip();
				return;
			}
			CommentHost.CommentReader commentReader = null;
			reader.Read();
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element)
				{
					reader.Skip();
				}
				else if (reader.LocalName == "Table")
				{
					this.ReadTable(worksheet, reader);
				}
				else if (reader.LocalName == "WorksheetOptions")
				{
					this.ReadWorksheetOptions(worksheet, reader);
				}
				else if (reader.LocalName == "PageBreaks")
				{
					this.ReadPageBreaks(worksheet, reader);
				}
				else if (reader.LocalName == "Names")
				{
					this.ReadSheetNames(worksheet, reader);
				}
				else if (reader.LocalName == "AutoFilter")
				{
					this.ReadAutoFilter(worksheet, reader);
				}
				else if (reader.LocalName == "DataValidation")
				{
					this.ReadDataValidation(reader, worksheet);
				}
				else if (reader.LocalName == "Names")
				{
					if (reader.IsEmptyElement)
					{
						reader.Skip();
					}
					else
					{
						if (commentReader == null)
						{
							commentReader = new CommentHost.CommentReader(worksheet);
						}
						commentReader.Read(reader);
					}
				}
				else
				{
					reader.Skip();
				}
			}
			reader.ReadEndElement();
		}

		private void ReadTable(Worksheet sheet, XmlTextReader reader)
		{
			double dpi = 0.0;
			using (Bitmap bitmap = new Bitmap(10, 10))
			{
				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					dpi = (double)graphics.DpiX;
				}
			}
			double pointsPerPixel = 72.0 / dpi;
			ChartFormatState state = new ChartFormatState();
			string attribute = null;
			if (reader.HasAttributes)
			{
				attribute = reader.GetAttribute("AutoFitWidth", this.ssNs);
				state.IsEnabled = (attribute != null && attribute != "" && attribute != "0");
				attribute = reader.GetAttribute("AutoFitHeight", this.ssNs);
				state.IsReversed = (attribute != null && attribute != "" && attribute != "0");
				attribute = reader.GetAttribute("Width", this.ssNs);
				if (attribute != null)
				{
					state.Weight = EnumConverters.ParseDouble(attribute);
					double defaultWidth = NumericTextParsing.NumericText.ToColumnWidth(state.Weight / pointsPerPixel, sheet.GetWorksheets());
					if (defaultWidth == 0.0)
					{
						sheet.Cells.Columns.GetDefaultColumn().IsHidden = true;
					}
					else
					{
						sheet.Cells.Columns.SetDefaultWidth(defaultWidth);
					}
				}
				attribute = reader.GetAttribute("Height", this.ssNs);
				if (attribute != null)
				{
					sheet.Cells.StandardHeight = (state.Offset = EnumConverters.ParseDouble(attribute));
				}
				state.Title = reader.GetAttribute("StyleID", this.ssNs);
				if (state.Title != null && state.Title != "")
				{
					object obj = this.styleIndexes[state.Title];
					sheet.Cells.Columns.GetDefaultColumn().SetStyleIndex((int)obj);
				}
				attribute = reader.GetAttribute("Index", this.ssNs);
				if (attribute != null)
				{
					state.FirstIndex = int.Parse(attribute) - 2;
				}
				attribute = reader.GetAttribute("Span", this.ssNs);
				if (attribute != null)
				{
					state.SecondIndex = int.Parse(attribute) - 2;
				}
			}
			if (reader.IsEmptyElement)
			{
				reader.Skip();
				return;
			}
			reader.Read();
			int columnIndex = 0;
			int rowIndex = 0;
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element)
				{
					reader.Skip();
				}
				else if (reader.LocalName == "Column")
				{
					if (reader.HasAttributes)
					{
						attribute = reader.GetAttribute("Index", this.ssNs);
						if (attribute != null)
						{
							columnIndex = int.Parse(attribute) - 1;
						}
						attribute = reader.GetAttribute("Span", this.ssNs);
						int span = 0;
						if (attribute != null)
						{
							span = int.Parse(attribute);
						}
						attribute = reader.GetAttribute("StyleID", this.ssNs);
						int styleIndex = 15;
						if (attribute != null)
						{
							object obj2 = this.styleIndexes[attribute];
							if (obj2 != null)
							{
								styleIndex = (int)obj2;
							}
						}
						bool hasWidth = false;
						attribute = reader.GetAttribute("Width", this.ssNs);
						double width = 0.0;
						if (attribute != null)
						{
							hasWidth = true;
							width = NumericTextParsing.NumericText.ToColumnWidth(EnumConverters.ParseDouble(attribute) / pointsPerPixel, sheet.GetWorksheets());
						}
						attribute = reader.GetAttribute("Hidden", this.ssNs);
						bool isHidden = false;
						if (attribute != null && attribute != "" && attribute != "0")
						{
							isHidden = true;
						}
						for (int i = 0; i <= span; i++)
						{
							Column column = sheet.Cells.Columns[i + columnIndex];
							if (hasWidth)
							{
								column.WidthValue = width;
							}
							column.IsHidden = isHidden;
							column.SetStyleIndex(styleIndex);
						}
						attribute = reader.GetAttribute("AutoFitWidth", this.ssNs);
						bool autoFit = attribute != null && attribute != "" && attribute != "0" && !hasWidth;
						if (state.IsEnabled != autoFit)
						{
							IndexRange range = new IndexRange();
							range.Start = state.FirstIndex + columnIndex;
							range.Length = span;
							range.IsActive = autoFit;
							state.Values.Add(range);
						}
						columnIndex += span + 1;
					}
					reader.Skip();
				}
				else if (reader.LocalName == "Row")
				{
					rowIndex++;
					if (reader.HasAttributes)
					{
						attribute = reader.GetAttribute("Index", this.ssNs);
						if (attribute != null)
						{
							rowIndex = int.Parse(attribute);
						}
						attribute = reader.GetAttribute("Span", this.ssNs);
						int span = 0;
						if (attribute != null)
						{
							span = int.Parse(attribute);
						}
						attribute = reader.GetAttribute("StyleID", this.ssNs);
						if (attribute != null)
						{
							object obj3 = this.styleIndexes[attribute];
							if (obj3 == null)
							{
								this.ThrowInvalidContent("Style ID \"" + attribute + "\" can not be found", reader.LineNumber);
							}
							else
							{
								sheet.Cells.Rows.GetOrCreateRow(state.SecondIndex + rowIndex, false, false).SetStyleIndex((int)obj3);
							}
						}
						bool hasHeight = false;
						attribute = reader.GetAttribute("Height", this.ssNs);
						if (attribute != null)
						{
							hasHeight = true;
							sheet.Cells.SetRowHeight(state.SecondIndex + rowIndex, EnumConverters.ParseDouble(attribute));
						}
						attribute = reader.GetAttribute("Hidden", this.ssNs);
						if (attribute != null)
						{
							for (int j = 0; j <= span; j++)
							{
								sheet.Cells.Rows.GetOrCreateRow(state.SecondIndex + rowIndex + j, false, false).IsHidden = true;
							}
						}
						attribute = reader.GetAttribute("AutoFitHeight", this.ssNs);
						bool autoFit = attribute != null && attribute != "" && attribute != "0" && !hasHeight;
						if (state.IsReversed != autoFit)
						{
							IndexRange range = new IndexRange();
							range.Start = state.SecondIndex + rowIndex;
							range.Length = span;
							range.IsActive = autoFit;
							state.Labels.Add(range);
						}
						rowIndex += span;
					}
					if (reader.IsEmptyElement)
					{
						reader.Skip();
					}
					else
					{
						reader.Read();
						int cellIndex = 0;
						while (reader.NodeType != XmlNodeType.EndElement)
						{
							reader.MoveToContent();
							if (reader.NodeType != XmlNodeType.Element)
							{
								reader.Skip();
								continue;
							}
							cellIndex++;
							if (reader.LocalName != "Cell")
							{
								this.ThrowUnsupportedElement(reader.LineNumber, reader.LocalName);
								continue;
							}
							int mergeAcross = 0;
							int mergeDown = 0;
							bool isMerged = false;
							int cellStyle = -1;
							string formula = null;
							string arrayRange = null;
							string href = null;
							string screenTip = null;
							while (reader.MoveToNextAttribute())
							{
								if (reader.LocalName == "StyleID")
								{
									attribute = reader.Value;
									object obj4 = this.styleIndexes[attribute];
									if (obj4 == null)
									{
										this.ThrowInvalidContent("Style ID \"" + attribute + "\" can not be found", reader.LineNumber);
									}
									cellStyle = (int)obj4;
								}
								else if (reader.LocalName == "Index")
								{
									cellIndex = int.Parse(reader.Value);
								}
								else if (reader.LocalName == "MergeAcross")
								{
									mergeAcross = int.Parse(reader.Value);
									isMerged = true;
								}
								else if (reader.LocalName == "MergeDown")
								{
									mergeDown = int.Parse(reader.Value);
									isMerged = true;
								}
								else if (reader.LocalName == "Formula")
								{
									formula = reader.Value;
								}
								else if (reader.LocalName == "ArrayRange")
								{
									arrayRange = reader.Value;
								}
								else if (reader.LocalName == "HRef")
								{
									href = reader.Value;
								}
								else if (reader.LocalName == "HRefScreenTip")
								{
									screenTip = reader.Value;
								}
							}
							Aspose.Cells.Cell cell = sheet.Cells.GetOrCreateCell(rowIndex + state.SecondIndex, cellIndex + state.FirstIndex, false);
							if (formula != null)
							{
								string converted = FormulaHost.FormulaConverter.ConvertR1C1(formula, cell.Row, cell.Column);
								if (arrayRange != null)
								{
									CellArea cellArea = RangeHost.RangeParser.ParseRangeAt(arrayRange, cell.Row, cell.Column);
									cell.SetArrayFormula(converted, cellArea.EndRow - cellArea.StartRow + 1, cellArea.EndColumn - cellArea.StartColumn + 1);
								}
								else
								{
									cell.Formula = converted;
								}
							}
							Hyperlink hyperlink = null;
							if (href != null && href != "")
							{
								if (href[0] == '#')
								{
									href = href.Substring(1);
								}
								int hyperlinkIndex = sheet.Hyperlinks.AddHyperlink(cell.Row, cell.Column, 1, 1, href);
								hyperlink = sheet.Hyperlinks[hyperlinkIndex];
								hyperlink.SetAddress("");
								hyperlink.ScreenTip = screenTip;
							}
							if (cellStyle != -1)
							{
								cell.SetStyleIndex(cellStyle);
							}
							if (isMerged && mergeDown + mergeAcross != 0)
							{
								sheet.Cells.Merge(rowIndex + state.SecondIndex, cellIndex + state.FirstIndex, mergeDown + 1, mergeAcross + 1);
								if (cellStyle != -1)
								{
									for (int k = rowIndex + state.SecondIndex; k <= rowIndex + state.SecondIndex + mergeDown; k++)
									{
										for (int l = cellIndex + state.FirstIndex; l <= cellIndex + state.FirstIndex + mergeAcross; l++)
										{
											sheet.Cells.GetOrCreateCell(k, l, false).SetStyleIndex(cellStyle);
										}
									}
								}
							}
							reader.MoveToElement();
							if (reader.IsEmptyElement)
							{
								reader.Skip();
								cellIndex += mergeAcross;
								continue;
							}
							reader.Read();
							while (reader.NodeType != XmlNodeType.EndElement)
							{
								reader.MoveToContent();
								if (reader.NodeType != XmlNodeType.Element)
								{
									reader.Skip();
								}
								else if (reader.LocalName == "Data")
								{
									string type = null;
									while (reader.MoveToNextAttribute())
									{
										if (reader.LocalName == "Type")
										{
											type = reader.Value;
										}
									}
									reader.MoveToElement();
									if (type == null)
									{
										type = "String";
									}
									bool isRich = false;
									attribute = null;
									if (!reader.IsEmptyElement)
									{
										if (type != "String")
										{
											attribute = reader.ReadElementString();
										}
										else if (reader.GetAttribute("Space") != null)
										{
											ArrayList runs = new ArrayList();
											Aspose.Cells.Font parentFont = cell.GetStyleInternal().GetFont();
											Aspose.Cells.Font font = new Aspose.Cells.Font(sheet.GetWorksheets(), null, false);
											font.CopyFrom(parentFont);
											this.ReadRichText(reader, runs, parentFont, font, sheet.GetWorksheets(), false);
											isRich = true;
											this.SetRichText(cell, runs, sheet.GetWorksheets());
										}
										else
										{
											StringBuilder stringBuilder = new StringBuilder();
											this.ReadPlainText(reader, stringBuilder, false);
											attribute = stringBuilder.ToString();
										}
									}
									else
									{
										reader.Skip();
									}
									if (!isRich)
									{
										object cellValue = null;
										if (type == "String")
										{
											if (attribute == null)
											{
												cellValue = "";
											}
											else
											{
												cellValue = attribute;
											}
										}
										else if (type == "Number")
										{
											if (attribute != null && attribute != "")
											{
												cellValue = EnumConverters.ParseDouble(attribute);
											}
											else
											{
												cellValue = 0.0;
											}
										}
										else if (type == "DateTime")
										{
											if (attribute != null && attribute != "")
											{
												cellValue = DateTime.Parse(attribute);
											}
											else
											{
												cellValue = 0.0;
											}
										}
										else if (type == "Boolean")
										{
											if (attribute != null && attribute != "")
											{
												cellValue = (attribute != "0");
											}
											else
											{
												cellValue = false;
											}
										}
										if (cell.IsFormula)
										{
											cell.SetFormulaResult(cellValue, 0);
										}
										else
										{
											cell.PutValue(cellValue);
										}
										if (hyperlink != null)
										{
											hyperlink.SetAddress(cellValue.ToString());
										}
									}
								}
								else if (reader.LocalName == "Comment")
								{
									int commentIndex = sheet.Comments.Add(rowIndex + state.SecondIndex, cellIndex + state.FirstIndex);
									Aspose.Cells.Comment comment = sheet.Comments[commentIndex];
									while (reader.MoveToNextAttribute())
									{
										if (reader.LocalName == "ShowAlways")
										{
											comment.IsVisible = (reader.Value == "1");
										}
									}
									reader.MoveToElement();
									if (reader.IsEmptyElement)
									{
										reader.Skip();
									}
									else
									{
										reader.Read();
										while (reader.NodeType != XmlNodeType.EndElement)
										{
											reader.MoveToContent();
											if (reader.NodeType != XmlNodeType.Element)
											{
												reader.Skip();
											}
											else if (reader.LocalName == "Data")
											{
												ArrayList runs = new ArrayList();
												Aspose.Cells.Font commentFont = comment.Font;
												Aspose.Cells.Font font = new Aspose.Cells.Font(sheet.GetWorksheets(), null, false);
												font.CopyFrom(commentFont);
												this.ReadRichText(reader, runs, commentFont, font, sheet.GetWorksheets(), false);
												this.SetCommentRichText(comment, runs, sheet.GetWorksheets());
											}
											else
											{
												reader.Skip();
											}
										}
										reader.ReadEndElement();
									}
								}
								else
								{
									reader.Skip();
								}
							}
							cellIndex += mergeAcross;
							reader.ReadEndElement();
						}
						reader.ReadEndElement();
					}
				}
				else
				{
					this.ThrowUnsupportedElement(reader.LineNumber, reader.LocalName);
				}
			}
			if (!state.IsEnabled)
			{
				foreach (IndexRange range in state.Values)
				{
					for (int m = range.Start; m <= range.Start + range.Length; m++)
					{
						sheet.AutoFitColumn(m);
					}
				}
			}
			else
			{
				IEnumerator enumerator = state.Values.GetEnumerator();
				IndexRange current = enumerator.MoveNext() ? ((IndexRange)enumerator.Current) : null;
				for (int column = sheet.Cells.MinColumn; column <= sheet.Cells.GetMaxColumnIndex(0); column++)
				{
					bool fit = true;
					if (current != null)
					{
						int compare = current.CompareIndex(column);
						if (compare == 0)
						{
							fit = false;
						}
						else if (compare == 1)
						{
							current = (enumerator.MoveNext() ? ((IndexRange)enumerator.Current) : null);
						}
					}
					if (fit)
					{
						sheet.AutoFitColumn(column);
					}
				}
			}
			if (!state.IsReversed)
			{
				foreach (IndexRange range in state.Labels)
				{
					for (int n = range.Start; n <= range.Start + range.Length; n++)
					{
						sheet.AutoFitRow(n);
					}
				}
			}
			else
			{
				IEnumerator enumerator2 = state.Labels.GetEnumerator();
				IndexRange current = enumerator2.MoveNext() ? ((IndexRange)enumerator2.Current) : null;
				for (int row = sheet.Cells.MinRow; row <= sheet.Cells.GetMaxRowIndex(0); row++)
				{
					bool fit = true;
					if (current != null)
					{
						int compare = current.CompareIndex(row);
						if (compare == 0)
						{
							fit = false;
						}
						else if (compare == 1)
						{
							current = (enumerator2.MoveNext() ? ((IndexRange)enumerator2.Current) : null);
						}
					}
					if (fit)
					{
						sheet.AutoFitRow(row);
					}
				}
			}
			reader.ReadEndElement();
		}

		[Attributes.MarkerAttribute(true)]
		private void ReadWorksheetOptions(Worksheet sheet, XmlTextReader reader)
		{
			bool pageSpaceOn = true;
			bool upgradeGridline = false;
			int topRow = 0;
			int firstCol = 0;
			int row = -1;
			int col = -1;
			int activePane = -1;
			if (reader.IsEmptyElement)
			{
				reader.Skip();
				return;
			}
			reader.Read();
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element)
				{
					reader.Skip();
				}
				else if (reader.LocalName == "DoNotDisplayGridlines")
				{
					sheet.IsGridlinesVisible = false;
					reader.Skip();
				}
				else if (reader.LocalName == "PageSetup")
				{
					this.ReadPageSetup(sheet, reader);
				}
				else if (reader.LocalName == "Print")
				{
					this.ReadPrint(sheet, reader);
				}
				else if (reader.LocalName == "DontDisplayPageSpaces")
				{
					pageSpaceOn = false;
					reader.Skip();
				}
				else if (reader.LocalName == "DoNotDisplayZeros")
				{
					sheet.DisplayZeros = false;
					reader.Skip();
				}
				else if (reader.LocalName == "RangeSelection")
				{
					string value = reader.ReadElementString();
					if (value == "R1C1")
					{
						sheet.SetSelectionMode(false, false);
					}
					else if (value == "R1C1:RC")
					{
						sheet.SetSelectionMode(false, true);
					}
				}
				else if (reader.LocalName == "DoNotDisplayHeadings")
				{
					sheet.IsRowColumnHeadersVisible = false;
					reader.Skip();
				}
				else if (reader.LocalName == "Zoom")
				{
					sheet.Zoom = int.Parse(reader.ReadElementString());
				}
				else if (reader.LocalName == "GridlinesOff")
				{
					upgradeGridline = true;
					reader.Skip();
				}
				else if (reader.LocalName == "TopRowVisible")
				{
					row = int.Parse(reader.ReadElementString());
				}
				else if (reader.LocalName == "TopRowBottomPane")
				{
					topRow = int.Parse(reader.ReadElementString());
				}
				else if (reader.LocalName == "LeftColumnVisible")
				{
					col = int.Parse(reader.ReadElementString());
				}
				else if (reader.LocalName == "LeftColumnRightPane")
				{
					firstCol = int.Parse(reader.ReadElementString());
				}
				else if (reader.LocalName == "TabColorIndex")
				{
					int colorIndex = int.Parse(reader.ReadElementString());
					if (colorIndex < 64)
					{
						sheet.SetTabColorIndex(colorIndex);
					}
				}
				else if (reader.LocalName == "ActiveRow")
				{
					string text = reader.ReadElementString();
					if (text != null)
					{
						sheet.FirstVisibleRow = int.Parse(text);
					}
				}
				else if (reader.LocalName == "ActiveCol")
				{
					string text = reader.ReadElementString();
					if (text != null)
					{
						sheet.FirstVisibleColumn = int.Parse(text);
					}
				}
				else if (reader.LocalName == "ActivePane")
				{
					activePane = int.Parse(reader.ReadElementString());
				}
				else if (reader.LocalName == "Panes")
				{
					this.ReadPanes(sheet, reader);
				}
				else
				{
					reader.Skip();
				}
			}
			reader.ReadEndElement();
			sheet.PageSetup.IsPercentScale = pageSpaceOn;
			if (upgradeGridline)
			{
				sheet.SetGridlinesOff(true);
			}
			if (row != -1 || col != -1)
			{
				PaneCollection paneCollection = sheet.GetPanes();
				paneCollection.SetSplitRow(topRow);
				paneCollection.SetSplitColumn(firstCol);
				if (col != -1)
				{
					paneCollection.SetLeftColumn(col);
				}
				if (row != -1)
				{
					paneCollection.SetTopRow(row);
				}
				if (activePane != -1)
				{
					paneCollection.SetActivePane(Convert.ToByte(activePane));
				}
			}
		}

		[Attributes.MarkerAttribute(true)]
		private void ReadPanes(Worksheet sheet, XmlTextReader reader)
		{
			if (reader.IsEmptyElement)
			{
				reader.Skip();
				return;
			}
			AnchorEntryList entries = new AnchorEntryList(sheet);
			sheet.SetPaneEntries(entries);
			reader.Read();
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element)
				{
					reader.Skip();
				}
				else if (reader.LocalName == "Pane")
				{
					if (reader.IsEmptyElement)
					{
						reader.Skip();
					}
					else
					{
						int number = -1;
						int activeRow = -1;
						int activeCol = -1;
						string text = null;
						reader.Read();
						while (reader.NodeType != XmlNodeType.EndElement)
						{
							reader.MoveToContent();
							if (reader.NodeType != XmlNodeType.Element)
							{
								reader.Skip();
							}
							else if (reader.LocalName == "Number")
							{
								number = int.Parse(reader.ReadElementString());
							}
							else if (reader.LocalName == "ActiveRow")
							{
								activeRow = int.Parse(reader.ReadElementString());
							}
							else if (reader.LocalName == "ActiveCol")
							{
								activeCol = int.Parse(reader.ReadElementString());
							}
							else if (reader.LocalName == "RangeSelection")
							{
								text = reader.ReadElementString();
							}
							else
							{
								reader.Skip();
							}
						}
						reader.ReadEndElement();
						if (number != -1)
						{
							Biff.Selections.PaneSelection entry = new Biff.Selections.PaneSelection(number);
							entries.Add(entry);
							if (activeRow != -1)
							{
								entry.SetActiveRow(activeRow);
							}
							if (activeCol != -1)
							{
								entry.SetActiveColumn(activeCol);
							}
							entry.SetActiveCellIndex(0);
							if (text != null && text != "")
							{
								string[] array = text.Split(new char[]
								{
									','
								});
								foreach (string value in array)
								{
									string text2 = value.Trim();
									if (text2.Length > 0)
									{
										CellArea item = RangeHost.RangeParser.ParseRange(text2);
										entry.GetAreas().Add(item);
									}
								}
							}
							else
							{
								CellArea cellArea = default(CellArea);
								if (activeRow != -1)
								{
									cellArea.StartRow = (cellArea.EndRow = activeRow);
								}
								if (activeCol != -1)
								{
									cellArea.StartColumn = (cellArea.EndColumn = activeCol);
								}
								entry.GetAreas().Add(cellArea);
							}
						}
					}
				}
				else
				{
					reader.Skip();
				}
			}
			reader.ReadEndElement();
		}

		private void ReadPageBreaks(Worksheet sheet, XmlTextReader reader)
		{
			sheet.HorizontalPageBreaks.Clear();
			sheet.VerticalPageBreaks.Clear();
			if (reader.IsEmptyElement)
			{
				reader.Skip();
				return;
			}
			reader.Read();
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element)
				{
					reader.Skip();
				}
				else if (reader.LocalName == "ColBreaks")
				{
					if (reader.IsEmptyElement)
					{
						reader.Skip();
						continue;
					}
					reader.Read();
					while (reader.NodeType != XmlNodeType.EndElement)
					{
						reader.MoveToContent();
						if (reader.NodeType != XmlNodeType.Element)
						{
							reader.Skip();
						}
						else if (reader.LocalName == "ColBreak")
						{
							if (reader.IsEmptyElement)
							{
								reader.Skip();
								continue;
							}
							reader.Read();
							int column = -1;
							int fromRow = -1;
							int toRow = -1;
							while (reader.NodeType != XmlNodeType.EndElement)
							{
								reader.MoveToContent();
								if (reader.NodeType == XmlNodeType.Element && !reader.IsEmptyElement)
								{
									if (reader.LocalName == "Column")
									{
										column = int.Parse(reader.ReadElementString());
									}
									else if (reader.LocalName == "FromRow")
									{
										fromRow = int.Parse(reader.ReadElementString());
									}
									else if (reader.LocalName == "ToRow")
									{
										toRow = int.Parse(reader.ReadElementString());
									}
									else
									{
										reader.Skip();
									}
								}
								else
								{
									reader.Skip();
								}
							}
							if (column != -1)
							{
								if (fromRow == -1 && toRow == -1)
								{
									sheet.VerticalPageBreaks.Add(0, column);
								}
								else
								{
									if (fromRow == -1)
									{
										fromRow = 0;
									}
									if (toRow == -1)
									{
										toRow = 255;
									}
									sheet.VerticalPageBreaks.Add(fromRow, toRow, column);
								}
							}
							reader.ReadEndElement();
						}
						else
						{
							reader.Skip();
						}
					}
					reader.ReadEndElement();
				}
				else if (reader.LocalName == "RowBreaks")
				{
					if (reader.IsEmptyElement)
					{
						reader.Skip();
						continue;
					}
					reader.Read();
					while (reader.NodeType != XmlNodeType.EndElement)
					{
						reader.MoveToContent();
						if (reader.NodeType != XmlNodeType.Element)
						{
							reader.Skip();
						}
						else if (reader.LocalName == "RowBreak")
						{
							if (reader.IsEmptyElement)
							{
								reader.Skip();
								continue;
							}
							reader.Read();
							int row = -1;
							int fromCol = -1;
							int toCol = -1;
							while (reader.NodeType != XmlNodeType.EndElement)
							{
								reader.MoveToContent();
								if (reader.NodeType == XmlNodeType.Element && !reader.IsEmptyElement)
								{
									if (reader.LocalName == "Row")
									{
										row = int.Parse(reader.ReadElementString());
									}
									else if (reader.LocalName == "FromCol")
									{
										fromCol = int.Parse(reader.ReadElementString());
									}
									else if (reader.LocalName == "ToCol")
									{
										toCol = int.Parse(reader.ReadElementString());
									}
									else
									{
										reader.Skip();
									}
								}
								else
								{
									reader.Skip();
								}
							}
							if (row != -1)
							{
								if (fromCol == -1 && toCol == -1)
								{
									sheet.HorizontalPageBreaks.Add(row, 0);
								}
								else
								{
									if (fromCol == -1)
									{
										fromCol = 0;
									}
									if (toCol == -1)
									{
										toCol = 255;
									}
									sheet.HorizontalPageBreaks.Add(row, fromCol, toCol);
								}
							}
							reader.ReadEndElement();
						}
						else
						{
							reader.Skip();
						}
					}
					reader.ReadEndElement();
				}
				else
				{
					reader.Skip();
				}
			}
			reader.ReadEndElement();
		}

		[Attributes.MarkerAttribute(true)]
		private void ReadAutoFilter(Worksheet sheet, XmlTextReader reader)
		{
			if (sheet.GetWorksheets().Names.IndexOf("_FilterDatabase", sheet.Index) != -1)
			{
				CellArea cellArea = RangeHost.RangeParser.ParseRange(reader.GetAttribute("Range", this.excelNs));
				sheet.AutoFilter.SetRange(cellArea.StartRow, cellArea.StartColumn, cellArea.EndColumn);
			}
			if (reader.IsEmptyElement)
			{
				reader.Skip();
				return;
			}
			reader.Read();
			int cellIndex = -1;
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element)
				{
					reader.Skip();
				}
				else if (reader.LocalName == "AutoFilterColumn")
				{
					cellIndex = this.ReadAutoFilterColumn(reader, sheet.AutoFilter, cellIndex);
				}
			}
			sheet.AutoFilter.IsEmpty = false;
			reader.ReadEndElement();
		}

		private int ReadAutoFilterColumn(XmlTextReader reader, AutoFilter autoFilter, int previousIndex)
		{
			int num = previousIndex + 1;
			string attribute = reader.GetAttribute("Index", this.excelNs);
			if (attribute != null)
			{
				num = EnumConverters.ParseInt(attribute) - 1;
			}
			string attribute2 = reader.GetAttribute("Type", this.excelNs);
			if (attribute2 == null)
			{
				reader.Skip();
				return num;
			}
			switch (attribute2)
			{
				case "Custom":
					break;
				case "Top":
				{
					string attribute3 = reader.GetAttribute("Value", this.excelNs);
					int filterCount = EnumConverters.ParseInt(attribute3);
					autoFilter.FilterTop10(num, true, false, filterCount);
					reader.Skip();
					return num;
				}
				case "Bottom":
				{
					string attribute4 = reader.GetAttribute("Value", this.excelNs);
					int filterCount2 = EnumConverters.ParseInt(attribute4);
					autoFilter.FilterTop10(num, false, false, filterCount2);
					reader.Skip();
					return num;
				}
				case "TopPercent":
				{
					string attribute5 = reader.GetAttribute("Value", this.excelNs);
					int filterCount3 = EnumConverters.ParseInt(attribute5);
					autoFilter.FilterTop10(num, true, true, filterCount3);
					reader.Skip();
					return num;
				}
				case "BottomPercent":
				{
					string attribute6 = reader.GetAttribute("Value", this.excelNs);
					int filterCount4 = EnumConverters.ParseInt(attribute6);
					autoFilter.FilterTop10(num, false, true, filterCount4);
					reader.Skip();
					return num;
				}
				case "Blanks":
					autoFilter.MatchBlanks(num);
					reader.Skip();
					return num;
				case "NonBlanks":
					autoFilter.MatchNonBlanks(num);
					reader.Skip();
					return num;
				default:
					reader.Skip();
					return num;
			}
			if (reader.IsEmptyElement)
			{
				reader.Skip();
				return num;
			}
			reader.Read();
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element)
				{
					reader.Skip();
					continue;
				}
				string localName = reader.LocalName;
				if (localName == "AutoFilterCondition")
				{
					object[] condition = this.ReadFilterCondition(reader);
					autoFilter.Custom(num, (FilterOperatorType)condition[0], condition[1]);
				}
				else if (localName == "AutoFilterAnd" || localName == "AutoFilterOr")
				{
					bool isAnd = localName == "AutoFilterAnd";
					if (reader.IsEmptyElement)
					{
						reader.Skip();
						continue;
					}
					reader.Read();
					object[] first = null;
					object[] second = null;
					while (reader.NodeType != XmlNodeType.EndElement)
					{
						reader.MoveToContent();
						if (reader.NodeType != XmlNodeType.Element)
						{
							reader.Skip();
							continue;
						}
						if (reader.LocalName == "AutoFilterCondition")
						{
							if (first == null)
							{
								first = this.ReadFilterCondition(reader);
							}
							else
							{
								second = this.ReadFilterCondition(reader);
							}
						}
					}
					autoFilter.Custom(num, (FilterOperatorType)first[0], first[1], isAnd, (FilterOperatorType)second[0], second[1]);
					reader.ReadEndElement();
				}
			}
			reader.ReadEndElement();
			return num;
		}

		[Attributes.MarkerAttribute(true)]
		private object[] ReadFilterCondition(XmlTextReader reader)
		{
			string operatorText = reader.GetAttribute("Operator", this.excelNs);
			string valueText = reader.GetAttribute("Value", this.excelNs);
			reader.Skip();
			FilterOperatorType item = FilterOperatorType.Equal;
			object[] array = new object[2];
			switch (operatorText)
			{
				case "Equals":
					item = FilterOperatorType.Equal;
					break;
				case "DoesNotEqual":
					item = FilterOperatorType.NotEqual;
					break;
				case "LessThan":
					item = FilterOperatorType.LessThan;
					break;
				case "GreaterThan":
					item = FilterOperatorType.GreaterThan;
					break;
				case "LessThanOrEqual":
					item = FilterOperatorType.LessOrEqual;
					break;
				case "GreaterThanOrEqual":
					item = FilterOperatorType.GreaterOrEqual;
					break;
				case "":
					item = FilterOperatorType.None;
					break;
				default:
					item = FilterOperatorType.Equal;
					break;
			}
			array[0] = item;
			if (valueText != null)
			{
				if (NumericTextParsing.NumericText.IsNumeric(valueText))
				{
					double number = EnumConverters.ParseDouble(valueText);
					array[1] = number;
				}
				else
				{
					array[1] = valueText;
				}
			}
			return array;
		}

		private void ReadSheetNames(Worksheet sheet, XmlTextReader reader)
		{
			if (reader.IsEmptyElement)
			{
				reader.Skip();
				return;
			}
			reader.Read();
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element)
				{
					reader.Skip();
				}
				else if (reader.LocalName == "NamedRange")
				{
					string attribute = reader.GetAttribute("Name", this.ssNs);
					if (attribute == "Print_Area")
					{
						attribute = reader.GetAttribute("RefersTo", this.ssNs);
						if (attribute != null)
						{
							int num = attribute.IndexOf(',');
							if (num != -1)
							{
								attribute = attribute.Substring(0, num);
							}
							num = attribute.LastIndexOf('!');
							if (num != -1)
							{
								attribute = attribute.Substring(num + 1, attribute.Length - num - 1);
							}
							StringBuilder stringBuilder = new StringBuilder(16);
							int rowPos = -1;
							int colPos = -1;
							int endPos = -1;
							bool hasColon = false;
							for (int i = 0; i < attribute.Length; i++)
							{
								char c = attribute[i];
								if (c == 'R' || c == 'r')
								{
									rowPos = i;
								}
								else if (c == 'C' || c == 'c')
								{
									colPos = i;
								}
								else if (c <= '9' && c >= '0')
								{
									if (i == attribute.Length - 1)
									{
										endPos = i + 1;
									}
								}
								else
								{
									endPos = i;
								}
								if (rowPos != -1 && colPos - rowPos > 1 && endPos - colPos > 1)
								{
									int row = int.Parse(attribute.Substring(rowPos + 1, colPos - rowPos - 1));
									int column = int.Parse(attribute.Substring(colPos + 1, endPos - colPos - 1)) - 1;
									if (row >= 0 && row <= 65535 && column >= 0 && column <= 255)
									{
										stringBuilder.Append(CellsHelper.ColumnIndexToName(column));
										stringBuilder.Append(row);
									}
								}
								if (c == ':')
								{
									hasColon = true;
									stringBuilder.Append(c);
								}
								if (endPos != -1)
								{
									rowPos = -1;
									colPos = -1;
									endPos = -1;
								}
							}
							attribute = stringBuilder.ToString();
							if (!hasColon)
							{
								stringBuilder.Append(':');
								stringBuilder.Append(attribute);
								attribute = stringBuilder.ToString();
							}
							sheet.PageSetup.PrintArea = attribute;
						}
					}
					else if (attribute == "Print_Titles")
					{
						attribute = reader.GetAttribute("RefersTo", this.ssNs);
						if (attribute != null && attribute.Length > 0)
						{
							string[] array = attribute.Split(new char[]
							{
								','
							});
							foreach (string part in array)
							{
								string text = part;
								int bang = text.LastIndexOf('!');
								if (bang != -1)
								{
									text = text.Substring(bang + 1, text.Length - bang - 1);
								}
								if (text.Length < 2)
								{
									continue;
								}
								bool bracketed = false;
								if (text.LastIndexOf('[') != -1)
								{
									text = text.Replace("[", "");
									text = text.Replace("]", "");
									bracketed = true;
								}
								StringBuilder stringBuilder2 = new StringBuilder(16);
								int start = -1;
								int end = -1;
								bool hasColon = false;
								int kind = 0;
								for (int j = 0; j < text.Length; j++)
								{
									char c2 = text[j];
									if (c2 == 'R' || c2 == 'r')
									{
										start = j;
										kind = 1;
									}
									else if (c2 == 'C' || c2 == 'c')
									{
										start = j;
										kind = 2;
									}
									else if (c2 <= '9' && c2 >= '0')
									{
										if (j == text.Length - 1)
										{
											end = j + 1;
										}
									}
									else
									{
										end = j;
									}
									if (start != -1 && end - start > 1)
									{
										int value = int.Parse(text.Substring(start + 1, end - start - 1));
										if (kind == 1 && value >= 0 && value <= 65535)
										{
											if (bracketed)
											{
												value++;
											}
											stringBuilder2.Append('$');
											stringBuilder2.Append(value);
										}
										else if (kind == 2 && value >= 0 && value <= 255)
										{
											if (!bracketed)
											{
												value--;
											}
											stringBuilder2.Append('$');
											stringBuilder2.Append(CellsHelper.ColumnIndexToName(value));
										}
									}
									if (c2 == ':')
									{
										hasColon = true;
										stringBuilder2.Append(c2);
									}
									if (end != -1)
									{
										start = -1;
										end = -1;
									}
								}
								text = stringBuilder2.ToString();
								if (!hasColon)
								{
									stringBuilder2.Append(':');
									stringBuilder2.Append(text);
									text = stringBuilder2.ToString();
								}
								if (kind == 1)
								{
									sheet.PageSetup.PrintTitleRows = text;
								}
								else if (kind == 2)
								{
									sheet.PageSetup.PrintTitleColumns = text;
								}
							}
						}
					}
					else
					{
						string text2 = attribute;
						string attribute2 = reader.GetAttribute("RefersTo", this.ssNs);
						if (text2 != null && attribute2 != null)
						{
							try
							{
								int index = this.workbook.Worksheets.Names.AddName(sheet.Index, text2);
								Name name = this.workbook.Worksheets.Names[index];
								if (text2.ToUpper() == "PRINT_TITLES")
								{
									name.SetText("1!1:65536");
								}
								name.RefersTo = FormulaHost.FormulaConverter.ConvertR1C1(attribute2, -1, -1);
							}
							catch
							{
							}
						}
					}
					reader.Skip();
				}
			}
			reader.ReadEndElement();
		}

		[Attributes.MarkerAttribute(true)]
		private void ReadPageSetup(Worksheet sheet, XmlTextReader reader)
		{
			if (reader.IsEmptyElement)
			{
				reader.Skip();
				return;
			}
			reader.Read();
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element)
				{
					reader.Skip();
				}
				else if (reader.LocalName == "Layout")
				{
					string attribute = reader.GetAttribute("Orientation", this.excelNs);
					if (attribute != null)
					{
						if (attribute == "Landscape")
						{
							sheet.PageSetup.Orientation = PageOrientationType.Landscape;
						}
						else
						{
							sheet.PageSetup.Orientation = PageOrientationType.Portrait;
						}
					}
					attribute = reader.GetAttribute("CenterHorizontal", this.excelNs);
					if (attribute != null)
					{
						if (attribute != "" && attribute != "0")
						{
							sheet.PageSetup.CenterHorizontally = true;
						}
						else
						{
							sheet.PageSetup.CenterHorizontally = false;
						}
					}
					attribute = reader.GetAttribute("CenterVertical", this.excelNs);
					if (attribute != null)
					{
						if (attribute != "" && attribute != "0")
						{
							sheet.PageSetup.CenterVertically = true;
						}
						else
						{
							sheet.PageSetup.CenterVertically = false;
						}
					}
					attribute = reader.GetAttribute("StartPageNumber", this.excelNs);
					if (attribute != null)
					{
						sheet.PageSetup.FirstPageNumber = int.Parse(attribute);
					}
					reader.Skip();
				}
				else if (reader.LocalName == "PageMargins")
				{
					string attribute = reader.GetAttribute("Bottom", this.excelNs);
					if (attribute != null && attribute.Length > 0)
					{
						sheet.PageSetup.BottomMargin = EnumConverters.ParseDouble(attribute) * 2.54;
					}
					attribute = reader.GetAttribute("Left", this.excelNs);
					if (attribute != null && attribute.Length > 0)
					{
						sheet.PageSetup.LeftMargin = EnumConverters.ParseDouble(attribute) * 2.54;
					}
					attribute = reader.GetAttribute("Right", this.excelNs);
					if (attribute != null && attribute.Length > 0)
					{
						sheet.PageSetup.RightMargin = EnumConverters.ParseDouble(attribute) * 2.54;
					}
					attribute = reader.GetAttribute("Top", this.excelNs);
					if (attribute != null && attribute.Length > 0)
					{
						sheet.PageSetup.TopMargin = EnumConverters.ParseDouble(attribute) * 2.54;
					}
					reader.Skip();
				}
				else if (reader.LocalName == "Header")
				{
					string attribute = reader.GetAttribute("Data", this.excelNs);
					if (attribute != null)
					{
						int section = 1;
						int start = 0;
						for (int i = 0; i < attribute.Length; i++)
						{
							if (attribute[i] == '&' && i + 1 < attribute.Length)
							{
								int nextSection;
								switch (attribute[i + 1])
								{
									case 'R':
									case 'r':
										nextSection = 2;
										break;
									case 'L':
									case 'l':
										nextSection = 0;
										break;
									case 'C':
									case 'c':
										nextSection = 1;
										break;
									default:
										continue;
								}
								if (i - start > 0)
								{
									sheet.PageSetup.SetHeader(section, attribute.Substring(start, i - start));
								}
								section = nextSection;
								start = i + 2;
							}
						}
						if (start < attribute.Length)
						{
							sheet.PageSetup.SetHeader(section, attribute.Substring(start));
						}
					}
					string attribute2 = reader.GetAttribute("Margin", this.excelNs);
					if (attribute2 != null && attribute2.Length > 0)
					{
						sheet.PageSetup.HeaderMargin = EnumConverters.ParseDouble(attribute2) * 2.54;
					}
					reader.Skip();
				}
				else if (reader.LocalName == "Footer")
				{
					string attribute = reader.GetAttribute("Data", this.excelNs);
					if (attribute != null)
					{
						int section = 1;
						int start = 0;
						for (int j = 0; j < attribute.Length; j++)
						{
							if (attribute[j] == '&' && j + 1 < attribute.Length)
							{
								int nextSection;
								switch (attribute[j + 1])
								{
									case 'R':
									case 'r':
										nextSection = 2;
										break;
									case 'L':
									case 'l':
										nextSection = 0;
										break;
									case 'C':
									case 'c':
										nextSection = 1;
										break;
									default:
										continue;
								}
								if (j - start > 0)
								{
									sheet.PageSetup.SetFooter(section, attribute.Substring(start, j - start));
								}
								section = nextSection;
								start = j + 2;
							}
						}
						if (start < attribute.Length)
						{
							sheet.PageSetup.SetFooter(section, attribute.Substring(start));
						}
					}
					string attribute3 = reader.GetAttribute("Margin", this.excelNs);
					if (attribute3 != null && attribute3.Length > 0)
					{
						sheet.PageSetup.FooterMargin = EnumConverters.ParseDouble(attribute3) * 2.54;
					}
					reader.Skip();
				}
				else
				{
					reader.Skip();
				}
			}
			reader.ReadEndElement();
		}

		[Attributes.MarkerAttribute(true)]
		private void ReadPrint(Worksheet sheet, XmlTextReader reader)
		{
			if (reader.IsEmptyElement)
			{
				reader.Skip();
				return;
			}
			reader.Read();
			bool flag = false;
			int num = -1;
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element)
				{
					reader.Skip();
				}
				else if (reader.LocalName == "FitWidth")
				{
					string elemText = reader.ReadElementString();
					sheet.PageSetup.FitToPagesWide = int.Parse(elemText);
				}
				else if (reader.LocalName == "FitHeight")
				{
					string elemText = reader.ReadElementString();
					sheet.PageSetup.FitToPagesTall = int.Parse(elemText);
				}
				else if (reader.LocalName == "LeftToRight")
				{
					sheet.PageSetup.Order = PrintOrderType.OverThenDown;
					reader.Skip();
				}
				else if (reader.LocalName == "BlackAndWhite")
				{
					sheet.PageSetup.BlackAndWhite = true;
					reader.Skip();
				}
				else if (reader.LocalName == "DraftQuality")
				{
					sheet.PageSetup.PrintDraft = true;
					reader.Skip();
				}
				else if (reader.LocalName == "Comments")
				{
					string elemText = reader.ReadElementString();
					if (elemText == "AtEnd")
					{
						sheet.PageSetup.PrintComments = PrintCommentsType.PrintSheetEnd;
					}
					else if (elemText == "InPlace")
					{
						sheet.PageSetup.PrintComments = PrintCommentsType.PrintInPlace;
					}
					else
					{
						sheet.PageSetup.PrintComments = PrintCommentsType.PrintNoComments;
					}
				}
				else if (reader.LocalName == "PrintErrors")
				{
					string elemText = reader.ReadElementString();
					if (elemText == "NA")
					{
						sheet.PageSetup.PrintErrors = PrintErrorsType.PrintErrorsNA;
					}
					else if (elemText == "Dash")
					{
						sheet.PageSetup.PrintErrors = PrintErrorsType.PrintErrorsDash;
					}
					else if (elemText == "Blank")
					{
						sheet.PageSetup.PrintErrors = PrintErrorsType.PrintErrorsBlank;
					}
					else
					{
						sheet.PageSetup.PrintErrors = PrintErrorsType.PrintErrorsDisplayed;
					}
				}
				else if (reader.LocalName == "Scale")
				{
					sheet.PageSetup.Zoom = int.Parse(reader.ReadElementString());
				}
				else if (reader.LocalName == "ValidPrinterInfo")
				{
					flag = true;
					reader.Skip();
				}
				else if (reader.LocalName == "PaperSizeIndex")
				{
					num = int.Parse(reader.ReadElementString());
				}
				else if (reader.LocalName == "VerticalResolution")
				{
					sheet.PageSetup.PrintQuality = int.Parse(reader.ReadElementString());
				}
				else if (reader.LocalName == "Gridlines")
				{
					sheet.PageSetup.PrintGridlines = true;
					reader.Skip();
				}
				else if (reader.LocalName == "RowColHeadings")
				{
					sheet.PageSetup.PrintHeadings = true;
					reader.Skip();
				}
				else
				{
					reader.Skip();
				}
			}
			reader.ReadEndElement();
			if (!flag)
			{
				return;
			}
			switch (num)
			{
				case -1:
				case 119:
					sheet.PageSetup.PaperSize = PaperSizeType.PaperLetter;
					break;
				default:
					sheet.PageSetup.PaperSize = (PaperSizeType)num;
					break;
			}
		}

		private void ReadDataValidation(XmlTextReader reader, Worksheet sheet)
		{
			if (reader.IsEmptyElement)
			{
				reader.Skip();
				return;
			}
			reader.Read();
			Validation validation = sheet.Validations[sheet.Validations.Add()];
			string value = null;
			string value2 = null;
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				if (reader.NodeType == XmlNodeType.Comment)
				{
					reader.Skip();
					continue;
				}
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element)
				{
					reader.Skip();
				}
				else if (reader.LocalName == "Range")
				{
					string text = reader.ReadElementString();
					ArrayList arrayList = new ArrayList();
					if (text != null && text.Length > 0)
					{
						RangeHost.RangeParser.ParseRanges(text, arrayList);
					}
					for (int i = 0; i < arrayList.Count; i++)
					{
						validation.AreaList.Add((CellArea)arrayList[i]);
					}
				}
				else if (reader.LocalName == "Type")
				{
					switch (reader.ReadElementString())
					{
						case "WholeNumber":
							validation.Type = ValidationType.WholeNumber;
							break;
						case "Decimal":
							validation.Type = ValidationType.Decimal;
							break;
						case "Date":
							validation.Type = ValidationType.Date;
							break;
						case "Time":
							validation.Type = ValidationType.Time;
							break;
						case "Custom":
							validation.Type = ValidationType.Custom;
							break;
						case "TextLength":
							validation.Type = ValidationType.TextLength;
							break;
						case "List":
							validation.Type = ValidationType.List;
							break;
						case "":
							validation.Type = ValidationType.AnyValue;
							break;
					}
				}
				else if (reader.LocalName == "Qualifier")
				{
					reader.Skip();
				}
				else if (reader.LocalName == "Operator")
				{
					switch (reader.ReadElementString())
					{
						case "Between":
							validation.Operator = OperatorType.Between;
							break;
						case "NotBetween":
							validation.Operator = OperatorType.NotBetween;
							break;
						case "Equal":
							validation.Operator = OperatorType.Equal;
							break;
						case "NotEqual":
							validation.Operator = OperatorType.NotEqual;
							break;
						case "Greater":
							validation.Operator = OperatorType.GreaterThan;
							break;
						case "Less":
							validation.Operator = OperatorType.LessThan;
							break;
						case "GreaterOrEqual":
							validation.Operator = OperatorType.GreaterOrEqual;
							break;
						case "LessOrEqual":
							validation.Operator = OperatorType.LessOrEqual;
							break;
					}
				}
				else if (reader.LocalName == "IgnoreBlank")
				{
					validation.IgnoreBlank = false;
					reader.Skip();
				}
				else if (reader.LocalName == "Min")
				{
					if (validation.Operator == OperatorType.None)
					{
						validation.Operator = OperatorType.Between;
					}
					string localName = reader.ReadElementString();
					if (validation.AreaList.Count > 0)
					{
						CellArea cellArea = (CellArea)validation.AreaList[0];
						value = "=" + FormulaHost.FormulaConverter.ConvertR1C1(localName, cellArea.StartRow, cellArea.StartColumn);
					}
					else
					{
						value = "=" + FormulaHost.FormulaConverter.ConvertR1C1(localName, 0, 0);
					}
				}
				else if (reader.LocalName == "Max")
				{
					if (validation.Operator == OperatorType.None)
					{
						validation.Operator = OperatorType.Between;
					}
					string localName = reader.ReadElementString();
					if (validation.AreaList.Count > 0)
					{
						CellArea cellArea2 = (CellArea)validation.AreaList[0];
						value2 = "=" + FormulaHost.FormulaConverter.ConvertR1C1(localName, cellArea2.StartRow, cellArea2.StartColumn);
					}
					else
					{
						value2 = "=" + FormulaHost.FormulaConverter.ConvertR1C1(localName, 0, 0);
					}
				}
				else if (reader.LocalName == "Value")
				{
					string localName = reader.ReadElementString();
					if (validation.AreaList.Count > 0)
					{
						CellArea cellArea3 = (CellArea)validation.AreaList[0];
						value = "=" + FormulaHost.FormulaConverter.ConvertR1C1(localName, cellArea3.StartRow, cellArea3.StartColumn);
					}
					else
					{
						value = "=" + FormulaHost.FormulaConverter.ConvertR1C1(localName, 0, 0);
					}
				}
				else if (reader.LocalName == "CellRangeList")
				{
					validation.InCellDropDown = false;
					reader.Skip();
				}
				else if (reader.LocalName == "DropDown")
				{
					string localName = reader.ReadElementString();
					if (localName == "Hide")
					{
						validation.SetDropDownMode(ValidationHost.ValidationFlag.Hide);
					}
					else if (localName == "Show")
					{
						validation.SetDropDownMode(ValidationHost.ValidationFlag.Show);
					}
					else if (localName == "Off")
					{
						validation.SetDropDownMode(ValidationHost.ValidationFlag.Off);
					}
					reader.Skip();
				}
				else if (reader.LocalName == "ShowInput")
				{
					validation.ShowInput = false;
					reader.Skip();
				}
				else if (reader.LocalName == "InputTitle")
				{
					validation.InputTitle = reader.ReadElementString();
				}
				else if (reader.LocalName == "InputMessage")
				{
					validation.InputMessage = reader.ReadElementString();
				}
				else if (reader.LocalName == "ShowError")
				{
					validation.ShowError = false;
					reader.Skip();
				}
				else if (reader.LocalName == "ErrorStyle")
				{
					string localName = reader.ReadElementString();
					if (localName == "Stop")
					{
						validation.AlertStyle = ValidationAlertType.Stop;
					}
					else if (localName == "Information")
					{
						validation.AlertStyle = ValidationAlertType.Information;
					}
					else if (localName == "Warning")
					{
						validation.AlertStyle = ValidationAlertType.Warning;
					}
				}
				else if (reader.LocalName == "ErrorMessage")
				{
					validation.ErrorMessage = reader.ReadElementString();
				}
				else if (reader.LocalName == "ErrorTitle")
				{
					validation.ErrorTitle = reader.ReadElementString();
				}
				else
				{
					reader.Skip();
				}
			}
			validation.SetFormulas(value, value2);
			reader.ReadEndElement();
		}

		private Color EnsurePaletteColor(Color color)
		{
			if (this.workbook.IsColorInPalette(color))
			{
				return color;
			}
			if (this.paletteIndex < 0)
			{
				this.paletteIndex = 55;
			}
			Workbook workbook = this.workbook;
			int index = this.paletteIndex;
			this.paletteIndex = index - 1;
			workbook.ChangePalette(color, index);
			return color;
		}

		private void SetRichText(Aspose.Cells.Cell cell, ArrayList runs, WorksheetCollection worksheets)
		{
			StringBuilder stringBuilder = new StringBuilder();
			ArrayList arrayList = new ArrayList();
			for (int i = 0; i < runs.Count; i++)
			{
				RichTextHost.RichTextRun run = (RichTextHost.RichTextRun)runs[i];
				if (run.Text != null && !(run.Text == ""))
				{
					FontSetting fontSetting = new FontSetting(stringBuilder.Length, run.Text.Length, worksheets, false);
					stringBuilder.Append(run.Text);
					fontSetting.SetFont(run.Font);
					arrayList.Add(fontSetting);
				}
			}
			if (cell.IsFormula)
			{
				cell.SetFormulaResult(stringBuilder.ToString(), 0);
				return;
			}
			cell.SetRichValue(stringBuilder.ToString(), arrayList);
		}

		private void SetCommentRichText(Aspose.Cells.Comment comment, ArrayList runs, WorksheetCollection worksheets)
		{
			StringBuilder stringBuilder = new StringBuilder();
			ArrayList arrayList = new ArrayList();
			for (int i = 0; i < runs.Count; i++)
			{
				RichTextHost.RichTextRun run = (RichTextHost.RichTextRun)runs[i];
				if (run.Text != null && !(run.Text == ""))
				{
					FontSetting fontSetting = new FontSetting(stringBuilder.Length, run.Text.Length, worksheets, false);
					stringBuilder.Append(run.Text);
					fontSetting.SetFont(run.Font);
					arrayList.Add(fontSetting);
				}
			}
			comment.GetTextShape().SetText(stringBuilder.ToString());
			comment.GetTextShape().SetFontSettings(arrayList);
		}

		private void ReadRichText(XmlTextReader reader, ArrayList runs, Aspose.Cells.Font parentFont, Aspose.Cells.Font font, WorksheetCollection worksheets, bool continued)
		{
			if (!continued)
			{
				if (reader.IsEmptyElement)
				{
					reader.Skip();
					return;
				}
				reader.Read();
			}
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				if (reader.NodeType == XmlNodeType.Whitespace)
				{
					reader.Skip();
					continue;
				}
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element)
				{
					if (reader.NodeType == XmlNodeType.Text)
					{
						RichTextHost.RichTextRun run = new RichTextHost.RichTextRun();
						run.Text = reader.Value;
						run.Font = new Aspose.Cells.Font(worksheets, null, false);
						run.Font.CopyFrom(font);
						runs.Add(run);
					}
					reader.Skip();
					continue;
				}
				switch (reader.LocalName)
				{
					case "U":
					{
						font.Underline = FontUnderlineType.Single;
						string attribute = reader.GetAttribute("Underline");
						if (attribute != null && attribute.Length > 14)
						{
							attribute = attribute.Substring(15);
							if (attribute == "Double")
							{
								font.Underline = FontUnderlineType.Double;
							}
							else if (attribute == "SingleAccounting")
							{
								font.Underline = FontUnderlineType.Accounting;
							}
							else if (attribute == "DoubleAccounting")
							{
								font.Underline = FontUnderlineType.DoubleAccounting;
							}
						}
						break;
					}
					case "I":
						font.IsItalic = true;
						break;
					case "B":
						font.IsBold = true;
						break;
					case "S":
						font.IsStrikeout = true;
						break;
					case "Sup":
						font.IsSuperscript = true;
						break;
					case "Sub":
						font.IsSuperscript = true;
						break;
					case "Font":
						if (reader.HasAttributes)
						{
							while (reader.MoveToNextAttribute())
							{
								string localName = reader.LocalName;
								if (localName == "Face")
								{
									font.SetName(reader.Value);
								}
								else if (localName == "Color")
								{
									font.Color = ColorTranslator.FromHtml(reader.Value);
								}
								else if (localName == "Size")
								{
									font.DoubleSize = EnumConverters.ParseDouble(reader.Value);
								}
							}
							reader.MoveToElement();
						}
						break;
				}
				this.ReadRichText(reader, runs, parentFont, font, worksheets, false);
			}
			switch (reader.LocalName)
			{
				case "U":
					font.Underline = FontUnderlineType.None;
					break;
				case "I":
					font.IsItalic = false;
					break;
				case "B":
					font.IsBold = false;
					break;
				case "S":
					font.IsStrikeout = false;
					break;
				case "Sup":
					font.IsSuperscript = false;
					break;
				case "Sub":
					font.IsSuperscript = false;
					break;
				case "Font":
					font.SetName(parentFont.Name);
					font.Color = parentFont.Color;
					font.Size = parentFont.Size;
					break;
			}
			reader.ReadEndElement();
		}

		private void ReadPlainText(XmlTextReader reader, StringBuilder builder, bool continued)
		{
			if (!continued)
			{
				if (reader.IsEmptyElement)
				{
					reader.Skip();
					return;
				}
				reader.Read();
			}
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element)
				{
					builder.Append(reader.Value);
					reader.Skip();
				}
				else
				{
					this.ReadPlainText(reader, builder, false);
				}
			}
			reader.ReadEndElement();
		}

		private string ThrowInvalidContent(string message, int line)
		{
			throw new CellsException(ExceptionType.InvalidData, "Error Occured in line " + line + ".Invalid content found : " + message + ".\r\n");
		}

		private void ThrowUnsupportedElement(int line, string elementName)
		{
			throw new CellsException(ExceptionType.InvalidData, string.Concat(new object[]
			{
				"Error Occured in line ",
				line,
				".\r\nUnsupported Element \"",
				elementName,
				"\" found\r\n"
			}));
		}
	}
}
