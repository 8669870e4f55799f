/*
 * Converts between text values taken from a resource string table and Aspose.Cells enumerations
 * for text orientation, sheet views, selections, chart empty-cell plotting, table totals and table
 * style elements. It also holds a test for which drawing shapes count as form controls and a
 * helper that rewrites part names. Every Parse method compares its input with table entries by
 * case-sensitive equality, then falls back to a default or throws when nothing matches. Every
 * Format method switches on the enum value and returns a table entry, or null for views without
 * one. The two larger parsers share lazily built dictionaries kept in static fields of
 * Caches.LookupCache.
 */
using System;
using System.Collections.Generic;
using Aspose.Cells;
using Aspose.Cells.Charts;
using Aspose.Cells.Drawing;
using Aspose.Cells.Pivot;
using Aspose.Cells.Tables;

namespace App.CellFormatting
{
    internal partial class EnumConverters
    {
			       /// <summary>
			       /// Maps a text orientation name to TextOrientationType. Three table entries
			       /// select ClockWise, CounterClockWise and TopToBottom, and null or any other
			       /// text yields NoRotation, so unknown input never raises an error.
			       /// </summary>
			       internal static TextOrientationType ParseTextOrientation
			       (string a)
			{
				string s;
				// The cast to object makes this a plain reference test for null, so a null input
				// skips every comparison and reaches the NoRotation fallback.
				if ((object)(s = a) != null)
				{
					if (!(s == Resources2.StringTable.IUuZohKNx(62258)))
					{
						if (!(s == Resources2.StringTable.IUuZohKNx(62270)))
						{
							if (s == Resources2.StringTable.IUuZohKNx(62288))
							{
								return TextOrientationType.TopToBottom;
							}
						}
						else
						{
							return TextOrientationType.CounterClockWise;
						}
					}
					else
					{
						return TextOrientationType.ClockWise;
					}
				}
				return TextOrientationType.NoRotation;
			}

			       /// <summary>
			       /// Reports whether a shape counts as a form control. Buttons, check boxes, radio
			       /// buttons, labels, spinners, scroll bars, list boxes and group boxes always do,
			       /// and any other drawing type does not. Combo boxes do unless they are excluded
			       /// below.
			       /// </summary>
			       internal static bool IsFormControl
			       (Shape a)
			{
				// Listed types break out of the switch to the shared return true at the end; only
				// the default case returns false.
				switch (a.MsoDrawingType)
				{
				default:
					return false;
				case MsoDrawingType.Button:
				case MsoDrawingType.CheckBox:
				case MsoDrawingType.RadioButton:
				case MsoDrawingType.Label:
				case MsoDrawingType.Spinner:
				case MsoDrawingType.ScrollBar:
				case MsoDrawingType.ListBox:
				case MsoDrawingType.GroupBox:
					break;
				case MsoDrawingType.ComboBox:
					// A combo box that IsControl() accepts is rejected when the object returned by
					// method_69 is an AutoFilter, a Validation or a PivotTable. A combo box that
					// fails IsControl() skips this test and still counts as a form control.
					if (a.IsControl())
					{
						ComboBox obj = (ComboBox)a;
						if (obj.method_69() is AutoFilter || obj.method_69() is Validation || obj.method_69() is global::Aspose.Cells.Pivot.PivotTable)
						{
							return false;
						}
					}
					break;
				}
				return true;
			}

			       /// <summary>
			       /// Returns the table entry for a selection type. Single, Multi and Extend each
			       /// have their own entry, and any other value, such as a number cast to the enum,
			       /// gets a separate default entry.
			       /// </summary>
			       internal static string FormatSelectionType
			       (SelectionType a)
			{
				switch (a)
				{
				default:
					return Resources2.StringTable.IUuZohKNx(62320);
				case SelectionType.Single:
					return Resources2.StringTable.IUuZohKNx(62336);
				case SelectionType.Multi:
					return Resources2.StringTable.IUuZohKNx(62352);
				case SelectionType.Extend:
					return Resources2.StringTable.IUuZohKNx(62366);
				}
			}

			       /// <summary>
			       /// Maps text to SelectionType by comparing it with three table entries.
			       /// Unmatched text and null both give Single, the same result as the first entry,
			       /// so parsing never fails.
			       /// </summary>
			       internal static SelectionType ParseSelectionType
			       (string a)
			{
				string text = a;
				if (!(text == Resources2.StringTable.IUuZohKNx(62382)))
				{
					if (!(text == Resources2.StringTable.IUuZohKNx(62398)))
					{
						if (!(text == Resources2.StringTable.IUuZohKNx(62412)))
						{
							return SelectionType.Single;
						}
						return SelectionType.Extend;
					}
					return SelectionType.Multi;
				}
				return SelectionType.Single;
			}

			       /// <summary>
			       /// A one-character input is true only when it equals one of three table entries.
			       /// Longer or empty input is true only when it matches a fourth entry, ignoring
			       /// case. The input must be non-null, since Length is read before any comparison.
			       /// </summary>
			       internal static bool IsTruthyFlag
			       (string a)
			{
				if (a.Length == 1)
				{
					string text = a;
					if (text == Resources2.StringTable.IUuZohKNx(62428) || text == Resources2.StringTable.IUuZohKNx(62434) || text == Resources2.StringTable.IUuZohKNx(62440))
					{
						return true;
					}
					return false;
				}
				// string.Compare with ignoreCase set to true uses the current culture, so this
				// match follows that culture's casing rules.
				return string.Compare(a, Resources2.StringTable.IUuZohKNx(62446), true) == 0;
			}

			       /// <summary>
			       /// Only two table entries select PageBreakPreview and PageLayoutView; every
			       /// other string, null included, gives NormalView.
			       /// </summary>
			       internal static ViewType ParseViewType
			       (string a)
			{
				string text = a;
				if (!(text == Resources2.StringTable.IUuZohKNx(62458)))
				{
					if (!(text == Resources2.StringTable.IUuZohKNx(62494)))
					{
						return ViewType.NormalView;
					}
					return ViewType.PageLayoutView;
				}
				return ViewType.PageBreakPreview;
			}

			       /// <summary>
			       /// NormalView and any other unlisted value return null rather than a string, so
			       /// a caller gets null for the normal view and must handle that result.
			       /// </summary>
			       internal static string FormatViewType
			       (ViewType a)
			{
				switch (a)
				{
				default:
					return null;
				case ViewType.PageBreakPreview:
					return Resources2.StringTable.IUuZohKNx(62518);
				case ViewType.PageLayoutView:
					return Resources2.StringTable.IUuZohKNx(62554);
				}
			}

			       /// <summary>
			       /// Three table entries select NotPlotted, Zero and Interpolated. Unmatched text
			       /// or null also yields Zero, so the second entry and the fallback give the same
			       /// value.
			       /// </summary>
			       internal static PlotEmptyCellsType ParsePlotEmptyCells
			       (string a)
			{
				string text = a;
				if (!(text == Resources2.StringTable.IUuZohKNx(62578)))
				{
					if (!(text == Resources2.StringTable.IUuZohKNx(62588)))
					{
						if (!(text == Resources2.StringTable.IUuZohKNx(62600)))
						{
							return PlotEmptyCellsType.Zero;
						}
						return PlotEmptyCellsType.Interpolated;
					}
					return PlotEmptyCellsType.Zero;
				}
				return PlotEmptyCellsType.NotPlotted;
			}

			       /// <summary>
			       /// NotPlotted, Zero and Interpolated each have an entry, and any other value
			       /// falls to a fourth, default lookup.
			       /// </summary>
			       internal static string FormatPlotEmptyCells
			       (PlotEmptyCellsType a)
			{
				switch (a)
				{
				default:
					return Resources2.StringTable.IUuZohKNx(62612);
				case PlotEmptyCellsType.NotPlotted:
					return Resources2.StringTable.IUuZohKNx(62624);
				case PlotEmptyCellsType.Zero:
					return Resources2.StringTable.IUuZohKNx(62634);
				case PlotEmptyCellsType.Interpolated:
					return Resources2.StringTable.IUuZohKNx(62646);
				}
			}

			       /// <summary>
			       /// Looks up the text in a ten-entry dictionary that maps each table string to a
			       /// case index, then turns that index into a TotalsCalculation. Null and unknown
			       /// text both return None, the same value the seventh entry gives.
			       /// </summary>
			       internal static TotalsCalculation ParseTotalsCalculation
			       (string a)
			{
				string text = a;
				if (text != null)
				{
					// The dictionary is created only while the shared field is still null. Its
					// contents are therefore fixed after the first non-null call, and every later
					// call reuses it.
					if (Caches.LookupCache.Yp2FKrjxSt == null)
					{
						Caches.LookupCache.Yp2FKrjxSt = new Dictionary<string, int>(10)
						{
							[Resources2.StringTable.IUuZohKNx(62658)] = 0,
							[Resources2.StringTable.IUuZohKNx(62676)] = 1,
							[Resources2.StringTable.IUuZohKNx(62690)] = 2,
							[Resources2.StringTable.IUuZohKNx(62712)] = 3,
							[Resources2.StringTable.IUuZohKNx(62728)] = 4,
							[Resources2.StringTable.IUuZohKNx(62738)] = 5,
							[Resources2.StringTable.IUuZohKNx(62748)] = 6,
							[Resources2.StringTable.IUuZohKNx(62760)] = 7,
							[Resources2.StringTable.IUuZohKNx(62776)] = 8,
							[Resources2.StringTable.IUuZohKNx(62786)] = 9
						};
					}
					if (Caches.LookupCache.Yp2FKrjxSt.TryGetValue(text, out var value))
					{
						// The switch follows the dictionary indices, not the enum order. For
						// example, text equal to the fifth entry gives index 4 and returns Max.
						switch (value)
						{
						case 0:
							return TotalsCalculation.Average;
						case 1:
							return TotalsCalculation.Count;
						case 2:
							return TotalsCalculation.CountNums;
						case 3:
							return TotalsCalculation.Custom;
						case 4:
							return TotalsCalculation.Max;
						case 5:
							return TotalsCalculation.Min;
						case 6:
							return TotalsCalculation.None;
						case 7:
							return TotalsCalculation.StdDev;
						case 8:
							return TotalsCalculation.Sum;
						case 9:
							return TotalsCalculation.Var;
						}
					}
				}
				return TotalsCalculation.None;
			}

			       /// <summary>
			       /// Each listed calculation returns its own entry, None included. Any value
			       /// outside the listed ones falls to a default lookup that is separate from the
			       /// None lookup.
			       /// </summary>
			       internal static string FormatTotalsCalculation
			       (TotalsCalculation a)
			{
				switch (a)
				{
				default:
					return Resources2.StringTable.IUuZohKNx(62796);
				case TotalsCalculation.None:
					return Resources2.StringTable.IUuZohKNx(62808);
				case TotalsCalculation.Average:
					return Resources2.StringTable.IUuZohKNx(62820);
				case TotalsCalculation.Count:
					return Resources2.StringTable.IUuZohKNx(62838);
				case TotalsCalculation.CountNums:
					return Resources2.StringTable.IUuZohKNx(62852);
				case TotalsCalculation.Max:
					return Resources2.StringTable.IUuZohKNx(62874);
				case TotalsCalculation.Min:
					return Resources2.StringTable.IUuZohKNx(62884);
				case TotalsCalculation.Sum:
					return Resources2.StringTable.IUuZohKNx(62894);
				case TotalsCalculation.StdDev:
					return Resources2.StringTable.IUuZohKNx(62904);
				case TotalsCalculation.Var:
					return Resources2.StringTable.IUuZohKNx(62920);
				case TotalsCalculation.Custom:
					return Resources2.StringTable.IUuZohKNx(62930);
				}
			}

			       /// <summary>
			       /// Two table entries map to kinds 3 and 2, and any other text, null included,
			       /// gives kind 0, so parsing never produces kind 1.
			       /// </summary>
			       internal static EnumHolders.SourceKind ParseSourceKind
			       (string a)
			{
				string text = a;
				if (!(text == Resources2.StringTable.IUuZohKNx(62946)))
				{
					if (!(text == Resources2.StringTable.IUuZohKNx(62970)))
					{
						return (EnumHolders.SourceKind)0;
					}
					return (EnumHolders.SourceKind)2;
				}
				return (EnumHolders.SourceKind)3;
			}

			       /// <summary>
			       /// Kinds 0 and 1 and any unlisted value share one lookup; only kinds 2 and 3
			       /// have their own.
			       /// </summary>
			       internal static string FormatSourceKind
			       (EnumHolders.SourceKind a)
			{
				switch (a)
				{
				case (EnumHolders.SourceKind)0:
				case (EnumHolders.SourceKind)1:
				default:
					return Resources2.StringTable.IUuZohKNx(63002);
				case (EnumHolders.SourceKind)2:
					return Resources2.StringTable.IUuZohKNx(63024);
				case (EnumHolders.SourceKind)3:
					return Resources2.StringTable.IUuZohKNx(63034);
				}
			}

			       /// <summary>
			       /// Maps a table style element name to TableStyleElementType through a 28-entry
			       /// dictionary. Unlike the other parsers here, which fall back to a default, it
			       /// throws CellsException with InvalidData for null or unknown text.
			       /// </summary>
			       internal static TableStyleElementType ParseTableStyleElement
			       (string a)
			{
				string text = a;
				if (text != null)
				{
					// Like the totals dictionary, this map is built once on the first non-null
					// call and kept in a shared static field for all later calls.
					if (Caches.LookupCache.lF4FIJRYXJ == null)
					{
						Caches.LookupCache.lF4FIJRYXJ = new Dictionary<string, int>(28)
						{
							[Resources2.StringTable.IUuZohKNx(63058)] = 0,
							[Resources2.StringTable.IUuZohKNx(63078)] = 1,
							[Resources2.StringTable.IUuZohKNx(63104)] = 2,
							[Resources2.StringTable.IUuZohKNx(63142)] = 3,
							[Resources2.StringTable.IUuZohKNx(63188)] = 4,
							[Resources2.StringTable.IUuZohKNx(63222)] = 5,
							[Resources2.StringTable.IUuZohKNx(63254)] = 6,
							[Resources2.StringTable.IUuZohKNx(63294)] = 7,
							[Resources2.StringTable.IUuZohKNx(63336)] = 8,
							[Resources2.StringTable.IUuZohKNx(63372)] = 9,
							[Resources2.StringTable.IUuZohKNx(63404)] = 10,
							[Resources2.StringTable.IUuZohKNx(63426)] = 11,
							[Resources2.StringTable.IUuZohKNx(63450)] = 12,
							[Resources2.StringTable.IUuZohKNx(63482)] = 13,
							[Resources2.StringTable.IUuZohKNx(63512)] = 14,
							[Resources2.StringTable.IUuZohKNx(63546)] = 15,
							[Resources2.StringTable.IUuZohKNx(63580)] = 16,
							[Resources2.StringTable.IUuZohKNx(63620)] = 17,
							[Resources2.StringTable.IUuZohKNx(63668)] = 18,
							[Resources2.StringTable.IUuZohKNx(63702)] = 19,
							[Resources2.StringTable.IUuZohKNx(63744)] = 20,
							[Resources2.StringTable.IUuZohKNx(63788)] = 21,
							[Resources2.StringTable.IUuZohKNx(63826)] = 22,
							[Resources2.StringTable.IUuZohKNx(63872)] = 23,
							[Resources2.StringTable.IUuZohKNx(63912)] = 24,
							[Resources2.StringTable.IUuZohKNx(63954)] = 25,
							[Resources2.StringTable.IUuZohKNx(63990)] = 26,
							[Resources2.StringTable.IUuZohKNx(64010)] = 27
						};
					}
					if (Caches.LookupCache.lF4FIJRYXJ.TryGetValue(text, out var value))
					{
						// Index 27 is the last dictionary entry and maps to WholeTable. Indices 0
						// to 26 follow the dictionary's own order; for example, index 10 gives
						// HeaderRow.
						switch (value)
						{
						case 27:
							return TableStyleElementType.WholeTable;
						case 0:
							return TableStyleElementType.BlankRow;
						case 1:
							return TableStyleElementType.FirstColumn;
						case 2:
							return TableStyleElementType.FirstColumnStripe;
						case 3:
							return TableStyleElementType.FirstColumnSubheading;
						case 4:
							return TableStyleElementType.FirstHeaderCell;
						case 5:
							return TableStyleElementType.FirstRowStripe;
						case 6:
							return TableStyleElementType.FirstRowSubheading;
						case 7:
							return TableStyleElementType.FirstSubtotalColumn;
						case 8:
							return TableStyleElementType.FirstSubtotalRow;
						case 9:
							return TableStyleElementType.FirstTotalCell;
						case 10:
							return TableStyleElementType.HeaderRow;
						case 11:
							return TableStyleElementType.LastColumn;
						case 12:
							return TableStyleElementType.LastHeaderCell;
						case 13:
							return TableStyleElementType.LastTotalCell;
						case 14:
							return TableStyleElementType.PageFieldLabels;
						case 15:
							return TableStyleElementType.PageFieldValues;
						case 16:
							return TableStyleElementType.SecondColumnStripe;
						case 17:
							return TableStyleElementType.SecondColumnSubheading;
						case 18:
							return TableStyleElementType.SecondRowStripe;
						case 19:
							return TableStyleElementType.SecondRowSubheading;
						case 20:
							return TableStyleElementType.SecondSubtotalColumn;
						case 21:
							return TableStyleElementType.SecondSubtotalRow;
						case 22:
							return TableStyleElementType.ThirdColumnSubheading;
						case 23:
							return TableStyleElementType.ThirdRowSubheading;
						case 24:
							return TableStyleElementType.ThirdSubtotalColumn;
						case 25:
							return TableStyleElementType.ThirdSubtotalRow;
						case 26:
							return TableStyleElementType.TotalRow;
						}
					}
				}
				// Reached both for null input and for text the dictionary does not contain.
				throw new CellsException(ExceptionType.InvalidData, Resources2.StringTable.IUuZohKNx(64034));
			}

			       /// <summary>
			       /// Each of the 28 listed element types returns its own entry. Any value outside
			       /// these 28 throws CellsException with InvalidData instead of returning a
			       /// fallback string.
			       /// </summary>
			       internal static string FormatTableStyleElement
			       (TableStyleElementType a)
			{
				switch (a)
				{
				default:
					throw new CellsException(ExceptionType.InvalidData, Resources2.StringTable.IUuZohKNx(64104));
				case TableStyleElementType.WholeTable:
					return Resources2.StringTable.IUuZohKNx(64174);
				case TableStyleElementType.PageFieldLabels:
					return Resources2.StringTable.IUuZohKNx(64198);
				case TableStyleElementType.PageFieldValues:
					return Resources2.StringTable.IUuZohKNx(64232);
				case TableStyleElementType.FirstColumnStripe:
					return Resources2.StringTable.IUuZohKNx(64266);
				case TableStyleElementType.SecondColumnStripe:
					return Resources2.StringTable.IUuZohKNx(64304);
				case TableStyleElementType.FirstRowStripe:
					return Resources2.StringTable.IUuZohKNx(64344);
				case TableStyleElementType.SecondRowStripe:
					return Resources2.StringTable.IUuZohKNx(64376);
				case TableStyleElementType.LastColumn:
					return Resources2.StringTable.IUuZohKNx(64410);
				case TableStyleElementType.FirstColumn:
					return Resources2.StringTable.IUuZohKNx(64434);
				case TableStyleElementType.HeaderRow:
					return Resources2.StringTable.IUuZohKNx(64460);
				case TableStyleElementType.TotalRow:
					return Resources2.StringTable.IUuZohKNx(64482);
				case TableStyleElementType.FirstHeaderCell:
					return Resources2.StringTable.IUuZohKNx(64502);
				case TableStyleElementType.LastHeaderCell:
					return Resources2.StringTable.IUuZohKNx(64536);
				case TableStyleElementType.FirstTotalCell:
					return Resources2.StringTable.IUuZohKNx(64568);
				case TableStyleElementType.LastTotalCell:
					return Resources2.StringTable.IUuZohKNx(64600);
				case TableStyleElementType.FirstSubtotalColumn:
					return Resources2.StringTable.IUuZohKNx(64630);
				case TableStyleElementType.SecondSubtotalColumn:
					return Resources2.StringTable.IUuZohKNx(64672);
				case TableStyleElementType.ThirdSubtotalColumn:
					return Resources2.StringTable.IUuZohKNx(64716);
				case TableStyleElementType.BlankRow:
					return Resources2.StringTable.IUuZohKNx(64758);
				case TableStyleElementType.FirstSubtotalRow:
					return Resources2.StringTable.IUuZohKNx(64778);
				case TableStyleElementType.SecondSubtotalRow:
					return Resources2.StringTable.IUuZohKNx(64814);
				case TableStyleElementType.ThirdSubtotalRow:
					return Resources2.StringTable.IUuZohKNx(64852);
				case TableStyleElementType.FirstColumnSubheading:
					return Resources2.StringTable.IUuZohKNx(64888);
				case TableStyleElementType.SecondColumnSubheading:
					return Resources2.StringTable.IUuZohKNx(64934);
				case TableStyleElementType.ThirdColumnSubheading:
					return Resources2.StringTable.IUuZohKNx(64982);
				case TableStyleElementType.FirstRowSubheading:
					return Resources2.StringTable.IUuZohKNx(65028);
				case TableStyleElementType.SecondRowSubheading:
					return Resources2.StringTable.IUuZohKNx(65068);
				case TableStyleElementType.ThirdRowSubheading:
					return Resources2.StringTable.IUuZohKNx(65110);
				}
			}

			       /// <summary>
			       /// Rewrites a part name. A leading slash is dropped, so "/abc" becomes "abc".
			       /// Otherwise the first three characters are replaced by a table prefix, so
			       /// "xy/abc" becomes that prefix followed by "abc".
			       /// </summary>
			       internal static string NormalizePartName
			       (string a)
			{
				// The input must hold at least one character, since a[0] is read before anything
				// else.
				if (a[0] == '/')
				{
					return a.Substring(1);
				}
				// This branch needs at least three characters, because Substring(3) on a shorter
				// string throws ArgumentOutOfRangeException.
				return Resources2.StringTable.IUuZohKNx(65150) + a.Substring(3);
			}
    }
}
