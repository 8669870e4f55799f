/*
 * Converts between short text tokens and enum values for part compression, drawing lines and
 * arrowheads, and dynamic filter captions, and maps type indexes to type names. It also holds
 * small helpers for reading XML attributes and child elements and for building slash-separated
 * part paths. Parse methods compare case-sensitively and return a fixed default for unknown input.
 * ParseArrowheadStyle lazily builds a token table stored in Caches.LookupCache on its first
 * non-null call, and later calls reuse it.
 */
using PartCompression;
using System.Collections.Generic;
namespace App.CellFormatting
{
	internal partial class EnumConverters
	{
		/// <summary>
		/// Indexes 0 to 11 select a name, so 8 gives "double". Any other index, including
		/// negatives, falls to default and gives "int32".
		/// </summary>
		internal static string GetNameByIndex(int index)
		{
			switch (index)
			{
			default:
				return "int32";
			case 0:
				return "uint32";
			case 1:
				return "int16";
			case 2:
				return "uint16";
			case 3:
				return "byte";
			case 4:
				return "sbyte";
			case 5:
				return "bool";
			case 6:
				return "long";
			case 7:
				return "ulong";
			case 8:
				return "double";
			case 9:
				return "float";
			case 10:
				return "decimal";
			case 11:
				return "string";
			}
		}

		/// <summary>
		/// Looks up the name by index, then passes it through NormalizeValue.
		/// </summary>
		internal static string GetNormalizedNameByIndex(int index)
		{
			string b = EnumConverters.GetNameByIndex(index);
			return EnumConverters.NormalizeValue(b);
		}

		/// <summary>
		/// Only these four array spellings are rewritten to CLR full names, so "long[]" becomes
		/// "System.Int64[]". Any other string is returned as given, and null comes back as null
		/// because every == test is false.
		/// </summary>
		internal static string NormalizeValue(string value)
		{
			if (value == "long[]")
			{
				return "System.Int64[]";
			}
			if (value == "double[]")
			{
				return "System.Double[]";
			}
			if (value == "string[]")
			{
				return "System.String[]";
			}
			if (value == "char[]")
			{
				return "System.Char[]";
			}
			return value;
		}

		/// <summary>
		/// An unknown or differently cased token such as "Gzip" gives Unknown. FormatValueKind
		/// writes Unknown as "none", so Unknown read back becomes None.
		/// </summary>
		internal static PartCompressionKind ParseValueKind(string value)
		{
			string b = value;
			string path;
			switch (path = b)
			{
			case "none":
				return PartCompressionKind.None;
			case "deflate":
				return PartCompressionKind.Deflate;
			case "gzip":
				return PartCompressionKind.Gzip;
			}
			return PartCompressionKind.Unknown;
		}

		internal static string FormatValueKind(PartCompressionKind value)
		{
			// Any value not listed, including Unknown, is written as "none".
			switch (value)
			{
			default:
				return "none";
			case PartCompressionKind.None:
				return "none";
			case PartCompressionKind.Deflate:
				return "deflate";
			case PartCompressionKind.Gzip:
				return "gzip";
			}
		}

		/// <summary>
		/// Any unrecognised token, including null, gives Single.
		/// </summary>
		internal static Aspose.Cells.Drawing.MsoLineStyle ParseLineStyle(string value)
		{
			string b = value;
			string path;
			switch (path = b)
			{
			case "thinthin":
				return Aspose.Cells.Drawing.MsoLineStyle.ThinThin;
			case "single":
				return Aspose.Cells.Drawing.MsoLineStyle.Single;
			case "thickthin":
				return Aspose.Cells.Drawing.MsoLineStyle.ThickThin;
			case "thinthick":
				return Aspose.Cells.Drawing.MsoLineStyle.ThinThick;
			case "thickbetweenthin":
				return Aspose.Cells.Drawing.MsoLineStyle.ThickBetweenThin;
			}
			return Aspose.Cells.Drawing.MsoLineStyle.Single;
		}

		/// <summary>
		/// An unknown token gives Medium, the same value FormatArrowheadLength writes for unlisted
		/// members.
		/// </summary>
		internal static Aspose.Cells.Drawing.MsoArrowheadLength ParseArrowheadLength(string value)
		{
			string b = value;
			string path;
			switch (path = b)
			{
			case "long":
				return Aspose.Cells.Drawing.MsoArrowheadLength.Long;
			case "medium":
				return Aspose.Cells.Drawing.MsoArrowheadLength.Medium;
			case "short":
				return Aspose.Cells.Drawing.MsoArrowheadLength.Short;
			}
			return Aspose.Cells.Drawing.MsoArrowheadLength.Medium;
		}

		internal static string FormatArrowheadLength(Aspose.Cells.Drawing.MsoArrowheadLength value)
		{
			switch (value)
			{
			default:
				return "medium";
			case Aspose.Cells.Drawing.MsoArrowheadLength.Short:
				return "short";
			case Aspose.Cells.Drawing.MsoArrowheadLength.Medium:
				return "medium";
			case Aspose.Cells.Drawing.MsoArrowheadLength.Long:
				return "long";
			}
		}

		internal static Aspose.Cells.Drawing.MsoArrowheadStyle ParseArrowheadStyle(string a)
		{
			string b = a;
			// Null must return before the lookup, because Dictionary.TryGetValue throws on a null
			// key.
			if (b == null)
			{
				return Aspose.Cells.Drawing.MsoArrowheadStyle.None;
			}
			// The table is filled completely before it is stored, so a reader sees either null or
			// the whole table. Concurrent first calls may each build one, but every build holds
			// the same entries.
			if (Caches.LookupCache.ArrowheadStyleIndexes == null)
			{
				Dictionary<string, int> dictionary = new Dictionary<string, int>(6);
				dictionary.Add("oval", 0);
				dictionary.Add("diamond", 1);
				dictionary.Add("none", 2);
				dictionary.Add("triangle", 3);
				dictionary.Add("stealth", 4);
				dictionary.Add("arrow", 5);
				Caches.LookupCache.ArrowheadStyleIndexes = dictionary;
			}
			int value;
			// Tokens map to indexes and then to styles. Note that "triangle" gives Arrow and
			// "arrow" gives ArrowOpen. A token not in the table gives None.
			if (Caches.LookupCache.ArrowheadStyleIndexes.TryGetValue(b, out value))
			{
				switch (value)
				{
				case 0:
					return Aspose.Cells.Drawing.MsoArrowheadStyle.ArrowOval;
				case 1:
					return Aspose.Cells.Drawing.MsoArrowheadStyle.ArrowDiamond;
				case 2:
					return Aspose.Cells.Drawing.MsoArrowheadStyle.None;
				case 3:
					return Aspose.Cells.Drawing.MsoArrowheadStyle.Arrow;
				case 4:
					return Aspose.Cells.Drawing.MsoArrowheadStyle.ArrowStealth;
				case 5:
					return Aspose.Cells.Drawing.MsoArrowheadStyle.ArrowOpen;
				}
			}
			return Aspose.Cells.Drawing.MsoArrowheadStyle.None;
		}

		internal static string FormatArrowheadStyle(Aspose.Cells.Drawing.MsoArrowheadStyle value)
		{
			// Mirrors the parse table: Arrow is written "triangle" and ArrowOpen is written
			// "arrow". Unlisted members are written "open", which is not in the parse table, so
			// they read back as None.
			switch (value)
			{
			default:
				return "open";
			case Aspose.Cells.Drawing.MsoArrowheadStyle.None:
				return "none";
			case Aspose.Cells.Drawing.MsoArrowheadStyle.Arrow:
				return "triangle";
			case Aspose.Cells.Drawing.MsoArrowheadStyle.ArrowStealth:
				return "stealth";
			case Aspose.Cells.Drawing.MsoArrowheadStyle.ArrowDiamond:
				return "diamond";
			case Aspose.Cells.Drawing.MsoArrowheadStyle.ArrowOval:
				return "oval";
			case Aspose.Cells.Drawing.MsoArrowheadStyle.ArrowOpen:
				return "arrow";
			}
		}

		/// <summary>
		/// An unknown token gives Medium.
		/// </summary>
		internal static Aspose.Cells.Drawing.MsoArrowheadWidth ParseArrowheadWidth(string value)
		{
			string b = value;
			string path;
			switch (path = b)
			{
			case "wide":
				return Aspose.Cells.Drawing.MsoArrowheadWidth.Wide;
			case "medium":
				return Aspose.Cells.Drawing.MsoArrowheadWidth.Medium;
			case "narrow":
				return Aspose.Cells.Drawing.MsoArrowheadWidth.Narrow;
			}
			return Aspose.Cells.Drawing.MsoArrowheadWidth.Medium;
		}

		internal static string FormatArrowheadWidth(Aspose.Cells.Drawing.MsoArrowheadWidth value)
		{
			// Unlisted members are written as "medium", matching the parse fallback.
			switch (value)
			{
			default:
				return "medium";
			case Aspose.Cells.Drawing.MsoArrowheadWidth.Narrow:
				return "narrow";
			case Aspose.Cells.Drawing.MsoArrowheadWidth.Medium:
				return "medium";
			case Aspose.Cells.Drawing.MsoArrowheadWidth.Wide:
				return "wide";
			}
		}

		internal static string GetAttributeValue(global::System.Xml.XmlNode a, string b)
		{
			// Returns null both for a node that is not an element, including a null node, and for
			// an element without the attribute. Callers cannot tell the two cases apart.
			System.Xml.XmlElement xmlElement = a as System.Xml.XmlElement;
			if (xmlElement == null)
			{
				return null;
			}
			// The string overload matches the attribute by its qualified name, so a prefixed name
			// must include its prefix.
			System.Xml.XmlAttribute xmlAttribute = xmlElement.GetAttributeNode(b);
			if (xmlAttribute != null)
			{
				return xmlAttribute.Value;
			}
			return null;
		}

		/// <summary>
		/// Scans only direct children and never descends further. It skips non-element nodes and
		/// compares LocalName, so a prefix on the child is ignored. Returns the first match, or
		/// null if none matches. The node must not be null.
		/// </summary>
		internal static global::System.Xml.XmlElement FindChildElement(global::System.Xml.XmlNode a, string b)
		{
			System.Xml.XmlNodeList childNodes = a.ChildNodes;
			int num = 0;
			System.Xml.XmlElement xmlElement;
			while (true)
			{
				if (num >= childNodes.Count)
				{
					return null;
				}
				System.Xml.XmlElement xmlElement2 = childNodes[num] as System.Xml.XmlElement;
				if (xmlElement2 != null)
				{
					xmlElement = xmlElement2;
					if (xmlElement.LocalName == b)
					{
						break;
					}
				}
				num++;
			}
			return xmlElement;
		}

		/// <summary>
		/// Keeps everything up to and including the last '/', then appends b. For example,
		/// ("xl/worksheets/sheet1.xml", "sheet2.xml") gives "xl/worksheets/sheet2.xml". With no
		/// slash, b is appended directly: ("a.xml", "b.xml") gives "a.xmlb.xml".
		/// </summary>
		internal static string ReplaceFileName(string a, string b)
		{
			int num = a.LastIndexOf('/');
			if (num != -1)
			{
				a = a.Substring(0, num + 1);
			}
			return a + b;
		}

		/// <summary>
		/// Cuts at the last '.' first, then drops the directory part: "xl/media/image1.png" becomes
		/// "xl/media/image1", then "image1". Because the dot search runs on the whole path, "a.b/c"
		/// is cut to "a".
		/// </summary>
		internal static string GetBaseName(string fileName)
		{
			int num = fileName.LastIndexOf('.');
			if (num != -1)
			{
				fileName = fileName.Substring(0, num);
			}
			num = fileName.LastIndexOf('/');
			// The length test leaves a lone "/" unchanged instead of reducing it to an empty
			// string.
			if (num != -1 && fileName.Length > 1)
			{
				fileName = fileName.Substring(num + 1);
			}
			return fileName;
		}

		/// <summary>
		/// Builds the relationships part path next to the part: "xl/workbook.xml" gives
		/// "xl/_rels/workbook.xml.rels".
		/// </summary>
		internal static string DecorateFileName(string fileName)
		{
			int num = fileName.LastIndexOf('/');
			if (num != -1)
			{
				string str = fileName.Substring(0, num + 1);
				string str2 = fileName.Substring(num + 1);
				return str + "_rels/" + str2 + ".rels";
			}
			// With no slash, the result is the input followed by "_rels/.rels". An empty input
			// gives "_rels/.rels", the package root relationships path.
			return fileName + "_rels/.rels";
		}

		/// <summary>
		/// Only space, LF and CR count as edge whitespace; tabs do not. An empty string gives
		/// false.
		/// </summary>
		internal static bool IsWhitespaceEdged(string text)
		{
			if (text.Length == 0)
			{
				return false;
			}
			switch (text[0])
			{
			case ' ':
			case '\n':
			case '\r':
				return true;
			}
			// Runs only when the first character did not match. A one-character string is tested
			// twice against the same character.
			switch (text[text.Length - 1])
			{
			case ' ':
			case '\n':
			case '\r':
				return true;
			}
			return false;
		}

		internal static string FormatDynamicFilterType(Aspose.Cells.DynamicFilterType value)
		{
			// Writes the display caption for each filter type. Any member not listed gives
			// "Undefined". February appears under the library's member name Februray.
			switch (value)
			{
			default:
				return "Undefined";
			case Aspose.Cells.DynamicFilterType.AboveAverage:
				return "Average Above";
			case Aspose.Cells.DynamicFilterType.BelowAverage:
				return "Average Below";
			case Aspose.Cells.DynamicFilterType.LastMonth:
				return "Last Month";
			case Aspose.Cells.DynamicFilterType.LastQuarter:
				return "Last Quarter";
			case Aspose.Cells.DynamicFilterType.LastWeek:
				return "Last Week";
			case Aspose.Cells.DynamicFilterType.LastYear:
				return "Last Year";
			case Aspose.Cells.DynamicFilterType.January:
				return "Jan";
			case Aspose.Cells.DynamicFilterType.October:
				return "Oct";
			case Aspose.Cells.DynamicFilterType.November:
				return "Nov";
			case Aspose.Cells.DynamicFilterType.December:
				return "Dec";
			case Aspose.Cells.DynamicFilterType.Februray:
				return "Feb";
			case Aspose.Cells.DynamicFilterType.March:
				return "Mar";
			case Aspose.Cells.DynamicFilterType.April:
				return "Apr";
			case Aspose.Cells.DynamicFilterType.May:
				return "May";
			case Aspose.Cells.DynamicFilterType.June:
				return "Jun";
			case Aspose.Cells.DynamicFilterType.July:
				return "Jul";
			case Aspose.Cells.DynamicFilterType.August:
				return "Aug";
			case Aspose.Cells.DynamicFilterType.September:
				return "Sep";
			case Aspose.Cells.DynamicFilterType.NextMonth:
				return "Next Month";
			case Aspose.Cells.DynamicFilterType.NextQuarter:
				return "Next Quarter";
			case Aspose.Cells.DynamicFilterType.NextWeek:
				return "Next Week";
			case Aspose.Cells.DynamicFilterType.NextYear:
				return "Next Year";
			case Aspose.Cells.DynamicFilterType.None:
				return "None";
			case Aspose.Cells.DynamicFilterType.Quarter1:
				return "Q1";
			case Aspose.Cells.DynamicFilterType.Quarter2:
				return "Q2";
			case Aspose.Cells.DynamicFilterType.Quarter3:
				return "Q3";
			case Aspose.Cells.DynamicFilterType.Quarter4:
				return "Q4";
			case Aspose.Cells.DynamicFilterType.ThisMonth:
				return "This Month";
			case Aspose.Cells.DynamicFilterType.ThisQuarter:
				return "This Quarter";
			case Aspose.Cells.DynamicFilterType.ThisWeek:
				return "This Week";
			case Aspose.Cells.DynamicFilterType.ThisYear:
				return "This Year";
			case Aspose.Cells.DynamicFilterType.Today:
				return "Today";
			case Aspose.Cells.DynamicFilterType.Tomorrow:
				return "Tomorrow";
			case Aspose.Cells.DynamicFilterType.YearToDate:
				return "Year To Date";
			case Aspose.Cells.DynamicFilterType.Yesterday:
				return "Yesterday";
			}
		}
	}
}
