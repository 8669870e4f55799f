using System;
using System.Xml;
using Aspose.Cells;
using Aspose.Cells.Charts;
using Aspose.Cells.Drawing;
using System.Collections;
using App.CellFormatting;
using Charting.Formatting;

namespace ChartXmlReading
{
	internal partial class ChartXmlReader
	{
		[Attributes.MarkerAttribute(true)]
		private static void ReadAxisElement(XmlTextReader reader, ChartTextFormat p)
		{
			if (!Resources2.FeatureFlags.iew(24692))
			{
				string text = reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(697442));
				string text2 = reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(697452));
				if (text != null && text == Resources2.FeatureFlags.IUuZohKNx(697464))
				{
					p.TextDirection = TextDirectionType.RightToLeft;
				}
				if (text2 != null)
				{
					p.HorizontalAlignment = EnumConverters.ParseHorizontalAlignment(text2);
				}
				if (reader.IsEmptyElement)
				{
					reader.Skip();
				}
				else
				{
					reader.Read();
					while (XmlReaderNavigation.XmlReaderHelper.MSp9pTp4w(reader))
					{
						if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(697470))
						{
							// ReadFontState returns null when no font attribute or child changed
							// anything.
							p.Format = ReadFontState(reader);
							if (p.Format == null)
							{
								p.IsFormatEnabled = true;
							}
						}
						else
						{
							reader.Skip();
						}
					}
				}
			}
		}
		/// <summary>
		/// Builds one text run from its font child and its text child. Other children are skipped.
		/// </summary>
		[Attributes.MarkerAttribute(true)]
		private static ChartRichTextRuns.TextRun ReadSeriesGroup(XmlTextReader reader)
		{
			ChartRichTextRuns.TextRun textRun = new ChartRichTextRuns.TextRun();
			reader.Read();
			while (XmlReaderNavigation.XmlReaderHelper.MSp9pTp4w(reader))
			{
				if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(697486))
				{
					FontStateTracking.FontState fvd = ReadFontState(reader);
					textRun.fvd = fvd;
				}
				else
				{
					if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(697496))
					{
						// Whitespace handling is switched to All so leading and trailing spaces in
						// the run text are kept. It is restored to Significant afterwards, but not
						// if ReadElementString throws.
						reader.WhitespaceHandling = WhitespaceHandling.All;
						textRun.U9EZTWeIx = EnumConverters.DecodeName(reader.ReadElementString());
						reader.WhitespaceHandling = WhitespaceHandling.Significant;
					}
					else
					{
						reader.Skip();
					}
				}
			}
			return textRun;
		}
		private static FontStateTracking.FontState ReadFontState(XmlTextReader reader)
		{
			FontStateTracking.FontState font = null;
			if (Resources2.FeatureFlags.iew(24696))
			{
				return font;
			}
			font = new FontStateTracking.FontState();
			if (reader.HasAttributes)
			{
				while (reader.MoveToNextAttribute())
				{
					if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(697502))
					{
						font.SetLabel(reader.Value);
					}
					else
					{
						if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(697514))
						{
							font.SetTooltip(reader.Value);
						}
						else
						{
							if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(697532))
							{
								// The attribute value is divided by 5 before being stored as the
								// size, so 1100 becomes 220. Integer or rounding behaviour depends
								// on what UaxNFrAUs1 returns.
								font.SetSizeTwips(EnumConverters.ParseInvariantInt(reader.Value) / 5);
							}
							else
							{
								if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(697540))
								{
									font.SetBold(reader.Value == Resources2.FeatureFlags.IUuZohKNx(697546));
								}
								else
								{
									if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(697552))
									{
										font.SetItalic(reader.Value == Resources2.FeatureFlags.IUuZohKNx(697558));
									}
									else
									{
										if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(697564))
										{
											font.SetUnderline(EnumConverters.ParseUnderline(reader.Value));
										}
										else
										{
											if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(697570))
											{
												if (reader.Value == Resources2.FeatureFlags.IUuZohKNx(697586) || reader.Value == Resources2.FeatureFlags.IUuZohKNx(697608))
												{
													font.SetStrikeout(true);
												}
											}
											else
											{
												if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(697630))
												{
													double num = EnumConverters.ParseDoubleText(reader.Value);
													if (num != 0d)
													{
														// A baseline above 10000 means superscript and one
														// below -10000 means subscript. Values in between,
														// including zero, set neither flag.
														if (num > 10000d)
														{
															font.SetSuperscript(true);
														}
														else
														{
															if (num < - 1E+04)
															{
																font.SetSubscript(true);
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
				// This returns the reader from the last attribute to the element node, so the
				// IsEmptyElement and Read calls below see the element itself.
				reader.MoveToElement();
			}
			// An empty element has no child color or font nodes. It is skipped here and goes
			// through the same null-if-unchanged check as the full path.
			if (reader.IsEmptyElement)
			{
				reader.Skip();
				if (font.HasNoChanges())
				{
					return null;
				}
				return font;
			}
			reader.Read();
			while (XmlReaderNavigation.XmlReaderHelper.MSp9pTp4w(reader))
			{
				if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(697650))
				{
					font.SetColor(ShapeXmlImport.ShapeXmlReader.ParseColorNode(reader, null));
				}
				else
				{
					if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(697672))
					{
						string text = reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(697686));
						// Only the first font-name element that carries the attribute wins. Later
						// ones are ignored because the name is set only while it is still null.
						if (text != null && font.GetFontName() == null)
						{
							font.SetFontName(text);
						}
						reader.Skip();
					}
					else
					{
						if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(697706))
						{
							string text2 = reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(697714));
							if (text2 != null && font.GetFontName() == null)
							{
								font.SetFontName(text2);
							}
							reader.Skip();
						}
						else
						{
							if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(697734))
							{
								string text3 = reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(697742));
								if (text3 != null && font.GetFontName() == null)
								{
									font.SetFontName(text3);
								}
								reader.Skip();
							}
							else
							{
								reader.Skip();
							}
						}
					}
				}
			}
			// Null tells callers that nothing was set, so they can leave their existing format
			// alone.
			if (font.HasNoChanges())
			{
				return null;
			}
			return font;
		}
		private void ThrowInvalidData(string message)
		{
			// Wraps the message in an InvalidData CellsException with a fixed prefix. The method
			// never returns.
			throw new CellsException(ExceptionType.InvalidData, Resources2.FeatureFlags.IUuZohKNx(697762) + message);
		}
		private void CopyCrossSettings(ChartAxisData.ChartAxisSettings source, ChartAxisData.ChartAxisSettings target)
		{
			if (source.SeriesName != null)
			{
				target.CategoryAxis.CrossType = EnumConverters.ParseCrossType(source.SeriesName);
			}
			if (source.FormatCode != null)
			{
				target.CategoryAxis.CrossAt = EnumConverters.ParseDoubleText(source.FormatCode);
			}
			if (source.Prefix != null)
			{
				target.CategoryAxis.AxisBetweenCategories = source.Prefix == Resources2.FeatureFlags.IUuZohKNx(697828);
			}
		}
		/// <summary>
		/// This is a linear search that returns the first entry whose CategoryName matches. It
		/// returns null when none does.
		/// </summary>
		private ChartAxisData.ChartAxisSettings FindEntryByKey(string key)
		{
			for (int i = 0; i < axisEntries.Count; i++)
			{
				ChartAxisData.ChartAxisSettings entry = (ChartAxisData.ChartAxisSettings)axisEntries[i];
				if (entry.CategoryName == key)
				{
					return entry;
				}
			}
			return null;
		}
		/// <summary>
		/// This has a side effect: it links both entries, setting each ValueAxis to the other's
		/// CategoryAxis. Once linked, an entry's ValueAxis is non-null, so the loop below skips it
		/// when it comes round again.
		/// </summary>
		private ChartAxisData.ChartAxisSettings FindPairedEntry(ChartAxisData.ChartAxisSettings source)
		{
			for (int i = 0; i < axisEntries.Count; i++)
			{
				ChartAxisData.ChartAxisSettings entry = (ChartAxisData.ChartAxisSettings)axisEntries[i];
				if (entry.CategoryName == source.ValueName)
				{
					entry.ValueAxis = source.CategoryAxis;
					source.ValueAxis = entry.CategoryAxis;
					return entry;
				}
			}
			return null;
		}
		private Aspose.Cells.Charts.Axis CreateAxis(string axisName)
		{
			// Names that match none of the cases fall back to a category axis. This also happens
			// when the guard check fails.
			AxisKinds.AxisFlag flag = AxisKinds.AxisFlag.Category;
			if (!Resources2.FeatureFlags.iew(24700))
			{
				flag = AxisKinds.AxisFlag.Category;
				if (axisName == Resources2.FeatureFlags.IUuZohKNx(697846))
				{
					flag = AxisKinds.AxisFlag.Category;
				}
				else
				{
					if (axisName == Resources2.FeatureFlags.IUuZohKNx(697860))
					{
						flag = AxisKinds.AxisFlag.Value;
					}
					else
					{
						if (axisName == Resources2.FeatureFlags.IUuZohKNx(697874))
						{
							flag = AxisKinds.AxisFlag.Category;
						}
						else
						{
							if (axisName == Resources2.FeatureFlags.IUuZohKNx(697890))
							{
								flag = AxisKinds.AxisFlag.Series;
							}
						}
					}
				}
			}
			// Every new axis starts with outside major ticks and no minor ticks, whatever its
			// kind.
			Aspose.Cells.Charts.Axis axis = new Aspose.Cells.Charts.Axis(flag, true, chart);
			if (axisName == Resources2.FeatureFlags.IUuZohKNx(697904))
			{
				axis.CategoryType = Aspose.Cells.Charts.CategoryType.TimeScale;
			}
			else
			{
				if (axisName == Resources2.FeatureFlags.IUuZohKNx(697920))
				{
					axis.CategoryType = Aspose.Cells.Charts.CategoryType.CategoryScale;
				}
			}
			axis.MajorTickMark = TickMarkType.Outside;
			axis.MinorTickMark = TickMarkType.None;
			return axis;
		}
		private void ReadDataTable(XmlTextReader reader, ChartDataTable chartDataTable)
		{
			if (!Resources2.FeatureFlags.iew(24704))
			{
				// The legend key is off unless a matching element says otherwise. The border flags
				// keep their prior values when their elements are absent.
				chartDataTable.ShowLegendKey = false;
				reader.Read();
				// The loop stops at the table's end element, which ReadEndElement then consumes.
				// Non-element nodes are skipped to avoid spinning.
				while (reader.NodeType != XmlNodeType.EndElement)
				{
					reader.MoveToContent();
					if (reader.NodeType != XmlNodeType.Element)
					{
						reader.Skip();
					}
					else
					{
						if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(697934))
						{
							string text = ReadValueAttribute(reader);
							if (text != null)
							{
								chartDataTable.HasBorderHorizontal = text != Resources2.FeatureFlags.IUuZohKNx(697966);
							}
						}
						else
						{
							if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(697972))
							{
								string text2 = ReadValueAttribute(reader);
								if (text2 != null)
								{
									chartDataTable.HasBorderVertical = text2 != Resources2.FeatureFlags.IUuZohKNx(698004);
								}
							}
							else
							{
								if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(698010))
								{
									string text3 = ReadValueAttribute(reader);
									if (text3 != null)
									{
										chartDataTable.HasBorderOutline = text3 != Resources2.FeatureFlags.IUuZohKNx(698036);
									}
								}
								else
								{
									if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(698042))
									{
										string text4 = ReadValueAttribute(reader);
										if (text4 != null)
										{
											chartDataTable.ShowLegendKey = text4 != Resources2.FeatureFlags.IUuZohKNx(698062);
										}
									}
									else
									{
										if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(698068))
										{
											ChartTextFormat q = ReadRichTextBody(reader);
											// The font is applied and registered only when the
											// text body produced a format.
											if (q.Format != null)
											{
												q.ApplyChartFormat(chart, false);
												chartDataTable.method_2(EnumConverters.CreateFontIndex(q.Format, worksheets));
											}
										}
										else
										{
											// An empty shape-properties element has nothing to
											// read, so it falls through to Skip.
											if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(698080) && !reader.IsEmptyElement)
											{
												ReadShapeProperties2(reader, chartDataTable.u6Y8ffhKJ());
											}
											else
											{
												reader.Skip();
											}
										}
									}
								}
							}
						}
					}
				}
				reader.ReadEndElement();
			}
		}
		/// <summary>
		/// Links paired axes, assigns primary and secondary axes, then rescales the value axes of
		/// 100%-stacked groups to percent.
		/// </summary>
		private void ScalePercentStackedAxes()
		{
			if (Resources2.FeatureFlags.iew(24708))
			{
				bool flag = false;
				// Only the first four entries are paired here. Entries beyond four are never
				// linked by this loop.
				int num = Math.Min(axisEntries.Count, 4);
				for (int i = 0; i < num; i++)
				{
					ChartAxisData.ChartAxisSettings entry = (ChartAxisData.ChartAxisSettings)axisEntries[i];
					if (entry.ValueAxis == null)
					{
						ChartAxisData.ChartAxisSettings paired = FindPairedEntry(entry);
						if (paired == null)
						{
							throw new CellsException(ExceptionType.InvalidData, Resources2.FeatureFlags.IUuZohKNx(698172) + entry.ValueName + Resources2.FeatureFlags.IUuZohKNx(698186));
						}
						// Crossing settings are copied both ways. Each entry's crossing attributes
						// end up on its partner's CategoryAxis.
						CopyCrossSettings(entry, paired);
						CopyCrossSettings(paired, entry);
						if (entry.CategoryAxis.vPNGB5Bn4() == AxisKinds.AxisFlag.Series)
						{
							chart.SetSeriesAxis(false, entry.CategoryAxis);
						}
						else
						{
							// The first non-series pair is passed false, and every later pair is
							// passed true and marked invisible. The flag never returns to false.
							chart.SetAxisPair(flag, entry.CategoryAxis, paired.CategoryAxis);
							entry.IsVisible = !flag;
							paired.IsVisible = !flag;
							if (!flag)
							{
								flag = true;
							}
						}
					}
				}
				IDictionaryEnumerator dictionaryEnumerator = axisGroupMap.GetEnumerator();
				while (dictionaryEnumerator.MoveNext())
				{
					Model.ChartGroup chartGroup = (Model.ChartGroup)dictionaryEnumerator.Key;
					string text = (string)dictionaryEnumerator.Value;
					if (text != null && text != "")
					{
						// The value must hold at least two space-separated keys. With fewer,
						// array[1] throws IndexOutOfRangeException before the lookup checks run.
						string[] array = text.Split(new char[] { ' ' });
						ChartAxisData.ChartAxisSettings first = FindEntryByKey(array[0]);
						ChartAxisData.ChartAxisSettings second = FindEntryByKey(array[1]);
						if (first == null)
						{
							throw new CellsException(ExceptionType.InvalidData, Resources2.FeatureFlags.IUuZohKNx(698092) + array[0] + Resources2.FeatureFlags.IUuZohKNx(698106));
						}
						if (second == null)
						{
							throw new CellsException(ExceptionType.InvalidData, Resources2.FeatureFlags.IUuZohKNx(698132) + array[1] + Resources2.FeatureFlags.IUuZohKNx(698146));
						}
						// The group's setting follows the visibility of its first axis. A hidden
						// first axis came from a later pair in the loop above.
						chartGroup.gXRkKAY0G(!first.IsVisible);
						if (first.CategoryAxis.vPNGB5Bn4() != AxisKinds.AxisFlag.Series && IsPercentStacked(chartGroup))
						{
							// This picks the value axis of the pair. If the first key names a
							// category axis, the second is used. If neither is a value axis, the
							// first entry's partner is used.
							ChartAxisData.ChartAxisSettings target = first;
							if (first.CategoryAxis.vPNGB5Bn4() == AxisKinds.AxisFlag.Category)
							{
								target = second;
							}
							if (target.CategoryAxis.vPNGB5Bn4() != AxisKinds.AxisFlag.Value)
							{
								target = FindPairedEntry(first);
							}
							// IsEnabled marks an axis as already scaled. An axis shared by several
							// percent-stacked groups is therefore multiplied only once. For
							// example, a major unit of 0.25 becomes 25.
							if (!target.IsEnabled)
							{
								Aspose.Cells.Charts.Axis axis = target.CategoryAxis;
								if (axis.MajorUnit > 0.0)
								{
									axis.MajorUnit = 100.0 * axis.MajorUnit;
								}
								if (axis.MinorUnit > 0.0)
								{
									axis.MinorUnit = 100.0 * axis.MinorUnit;
								}
								// CrossAt is scaled only for a custom crossing. A zero crossing
								// would stay zero anyway.
								if (axis.CrossType == CrossType.Custom && axis.CrossAt != 0.0)
								{
									axis.CrossAt = 100.0 * axis.CrossAt;
								}
								// MaxValue and MinValue are scaled only when method_6 or method_3,
								// respectively, returns false.
								if (!axis.IsAutoMax())
								{
									axis.MaxValue = 100.0 * (double)axis.MaxValue;
								}
								if (!axis.IsAutoMin())
								{
									axis.MinValue = 100.0 * (double)axis.MinValue;
								}
								target.IsEnabled = true;
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Returns true only for the 100%-stacked chart types listed. All other types return false,
		/// as does the case where the guard check succeeds.
		/// </summary>
		private bool IsPercentStacked(Model.ChartGroup chartGroup)
		{
			if (!Resources2.FeatureFlags.iew(24712))
			{
				switch (chartGroup.method_11())
				{
					case ChartType.Area100PercentStacked:
					case ChartType.Area3D100PercentStacked:
					case ChartType.Bar100PercentStacked:
					case ChartType.Bar3D100PercentStacked:
					case ChartType.Column100PercentStacked:
					case ChartType.Column3D100PercentStacked:
					case ChartType.Cone100PercentStacked:
					case ChartType.PyramidBar100PercentStacked:
					case ChartType.ConicalBar100PercentStacked:
					case ChartType.Cylinder100PercentStacked:
					case ChartType.CylindricalBar100PercentStacked:
					case ChartType.Line100PercentStacked:
					case ChartType.Line100PercentStackedWithDataMarkers:
					case ChartType.Pyramid100PercentStacked:
						return true;
				}
			}
			return false;
		}
	}
}
