/*
 * Gathers a workbook's styles into the lists a style part is written from. Build adds two default
 * fills and one default border, then registers style 0 as a named style, style 15 as a cell style,
 * and then every other style in index order. RegisterStyle puts each style in the named list or
 * the cell list according to IsCellStyle, and reuses equal fills and borders. A cell format gets
 * its parent's position only if that parent was registered earlier, as style 0 is by Build.
 */
using System;
using System.Collections;
using Aspose.Cells;
using Aspose.Cells.Drawing;
using Aspose.Cells.Rendering;
using FormulaNumberConversion;

namespace StyleSerialization
{
	internal class StyleSheet
	{
		internal static StyleSheet Build(WorkbookPackageWriting.WorkbookPackager packager)
		{
			StyleSheet styleSheet = null;
			CellStyles.StyleCollection styles = null;
			Style style = null;
			if (!Resources2.FeatureFlags.IsEnabled(13848))
			{
				styleSheet = new StyleSheet();
				styleSheet.packager = packager;
				styleSheet.AddDefaultFonts();
				styleSheet.AddDefaultBorders();
				styles = packager.Workbook.Worksheets.GetStyleCollection();
				style = styles.GetStyle(0);
				// Style 0 is forced to be a named style. When registration runs, it takes named
				// position 0 and gets the name held in string resources.
				style.SetIsCellStyle(false);
				styleSheet.RegisterStyle(style, 0);
				style = styles.GetStyle(15);
			}
			// Style 15 is forced to be a cell style and is registered before the rest, so when
			// registration runs it takes cell position 0.
			style.SetIsCellStyle(true);
			styleSheet.RegisterStyle(style, 15);
			// The loop starts at 1 and skips 15 because both 0 and 15 are already registered.
			for (int i = 1; i < styles.Count; i++)
			{
				if (i != 15)
				{
					style = styles.GetStyle(i);
					styleSheet.RegisterStyle(style, i);
				}
			}
			return styleSheet;
		}

		internal void AddDefaultFonts()
		{
			FillInfo fill = new FillInfo();
			fill.Pattern = new App.Formatting.StyleFormat();
			fill.Pattern.PatternName = Resources2.FeatureFlags.GetString(281404);
			// The two default fills take positions 0 and 1, and each one records its own position
			// in Index.
			fill.Index = this.fontEntries.Add(fill);
			FillInfo fill2 = new FillInfo();
			fill2.Pattern = new App.Formatting.StyleFormat();
			fill2.Pattern.PatternName = Resources2.FeatureFlags.GetString(281416);
			fill2.Index = this.fontEntries.Add(fill2);
		}

		internal void AddDefaultBorders()
		{
			BorderSet borderSet = new BorderSet();
			borderSet.Left = new BorderInfo();
			borderSet.Right = new BorderInfo();
			borderSet.Top = new BorderInfo();
			borderSet.Bottom = new BorderInfo();
			borderSet.Diagonal = new BorderInfo();
			borderSet.Index = this.borderEntries.Add(borderSet);
		}

		internal void RegisterStyle(Style style, int index)
		{
			// When this feature check is off, nothing is registered and every list stays
			// unchanged.
			if (Resources2.FeatureFlags.IsEnabled(13852))
			{
				App.StyleModel.XfEntry info = new App.StyleModel.XfEntry();
				info.Style = style;
				info.IsCellStyle = style.IsCellStyle();
				// Each part the style sets raises a flag: LeftBorder for a number index other than
				// -1 or 0, RightBorder for a font, DiagonalBorder for a fill, BottomBorder for
				// borders, TopBorder for alignment and OutlineBorder for protection.
				if (style.GetNumberIndex() != -1 && style.GetNumberIndex() != 0)
				{
					info.LeftBorder = true;
				}
				info.FontIndex = (short)style.GetNumberIndex();
				if (style.GetFontIfSet() != null)
				{
					info.IndentLevel = (short)style.Font.GetFontIndex();
					info.RightBorder = true;
				}
				if (style.Pattern != BackgroundType.None || style.IsGradient)
				{
					info.FillIndex = this.GetFillIndex(style);
					info.DiagonalBorder = true;
				}
				if (style.GetBordersIfSet() != null)
				{
					info.BorderIndex = this.GetBorderIndex(style);
					info.BottomBorder = true;
				}
				info.Alignment = App.AlignmentModel.AlignmentInfo.FromStyle(style);
				if (info.Alignment != null)
				{
					info.TopBorder = true;
				}
				info.Protection = App.ProtectionModel.ProtectionInfo.FromStyle(style);
				if (info.Protection != null)
				{
					info.OutlineBorder = true;
				}
				info.HorizontalAlign = (short)index;
				if (!style.IsCellStyle())
				{
					// The named-style position is mapped from the collection index so that later
					// cell styles can look up their parent.
					int num = this.styleRecords.Add(info);
					info.FormatIndex = num;
					this.styleIndexMap.Add(index, num);
					if (index == 0)
					{
						this.AddNameRecord(style, Resources2.FeatureFlags.GetString(281434), info.FormatIndex);
						return;
					}
					if (style.Name != null)
					{
						this.AddNameRecord(style, style.Name, info.FormatIndex);
						return;
					}
				}
				else
				{
					// A parent of 0, or a parent not yet registered, leaves NumberFormatIndex
					// unset. A parent at named position 2 gives NumberConverter.ToIndex(2).
					if (style.GetParentStyleIndex() != 0 && this.styleIndexMap.ContainsKey(style.GetParentStyleIndex()))
					{
						info.NumberFormatIndex = NumberConverter.ToIndex((int)this.styleIndexMap[style.GetParentStyleIndex()]);
					}
					int num = this.extendedFormats.Add(info);
					info.FormatIndex = num;
					// Under the new format, the cell position goes through ToStyleIndex before it
					// is mapped.
					if (this.packager.UsesNewFormat)
					{
						this.xfIndexByStyle.Add(index, App.CellFormatting.EnumConverters.ToStyleIndex(num));
						return;
					}
					this.xfIndexByStyle.Add(index, num);
				}
			}
		}

		internal void AddNameRecord(Style style, string name, int index)
		{
			App.NameModel.DefinedNameData record = new App.NameModel.DefinedNameData();
			record.Name = name;
			record.SheetIndex = index;
			this.nameRecords.Add(record);
		}

		private short GetFillIndex(Style style)
		{
			// A style with no pattern and no gradient gets fill 0. Otherwise the first equal fill
			// is reused, or the new fill is appended and its position returned.
			if (style.Pattern == BackgroundType.None && !style.IsGradient)
			{
				return 0;
			}
			FillInfo fill = FillInfo.FromStyle(style);
			for (int i = 0; i < this.fontEntries.Count; i++)
			{
				FillInfo existing = (FillInfo)this.fontEntries[i];
				if (FillInfo.AreEqual(fill, existing))
				{
					return (short)((int)existing.Index);
				}
			}
			int num = this.fontEntries.Add(fill);
			fill.Index = num;
			return (short)num;
		}

		private short GetBorderIndex(Style style)
		{
			// Borders follow the same search: no borders gives 0, an equal existing set is reused,
			// and otherwise the new set is appended.
			if (!style.HasBorders())
			{
				return 0;
			}
			BorderSet borderSet = BorderSet.FromStyle(style);
			for (int i = 0; i < this.borderEntries.Count; i++)
			{
				BorderSet existing = (BorderSet)this.borderEntries[i];
				if (BorderSet.AreEqual(borderSet, existing))
				{
					return (short)((int)existing.Index);
				}
			}
			int num = this.borderEntries.Add(borderSet);
			borderSet.Index = num;
			return (short)num;
		}

		internal static StyleSheet Create(WorkbookPackageWriting.WorkbookPackager packager)
		{
			return Build(packager);
		}

		// The lists in the order the style part writes them: fills, borders, the formats of the
		// named styles, the formats of the cells and the names of the named styles.
		internal ArrayList Fills => this.fontEntries;

		internal ArrayList Borders => this.borderEntries;

		internal ArrayList CellStyleXfs => this.styleRecords;

		internal ArrayList CellXfs => this.extendedFormats;

		internal ArrayList DefinedNames => this.nameRecords;

		public StyleSheet()
		{
			this.fontEntries = new ArrayList();
			this.borderEntries = new ArrayList();
			this.styleRecords = new ArrayList();
			this.extendedFormats = new ArrayList();
			this.nameRecords = new ArrayList();
			this.xfIndexByStyle = new Hashtable();
			this.styleIndexMap = new Hashtable();
		}

		internal ArrayList fontEntries;

		internal ArrayList borderEntries;

		internal ArrayList styleRecords;

		internal ArrayList extendedFormats;

		internal ArrayList nameRecords;

		internal Hashtable xfIndexByStyle;

		internal Hashtable styleIndexMap;

		private WorkbookPackageWriting.WorkbookPackager packager;
	}
}
