using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Text;
using Aspose.Cells;
using Aspose.Cells.Charts;
using Aspose.Cells.Drawing;

namespace XmlValues
{
    /// <summary>
    /// Converts and formats the values and units that the XML parts hold.
    /// </summary>
    internal static class XmlValueConverter
    {
        // Points in an inch, centimetre, millimetre and pica, and pixels in an inch on screen.
        private const double PointsPerInch = 72.0;
        private const double PointsPerCentimetre = 72.0 / 2.54;
        private const double PointsPerMillimetre = 72.0 / 25.4;
        private const double PointsPerPica = 12.0;
        private const double PixelsPerInch = 96.0;

        internal static bool IsBlank(string text)
        {
            return string.IsNullOrEmpty(text);
        }

        internal static bool IsNullOrEmpty(string text)
        {
            return string.IsNullOrEmpty(text);
        }

        internal static string FormatInt(int value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        internal static string FormatInt32(int value)
        {
            return FormatInt(value);
        }

        internal static string FormatInt16(short value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        internal static string FormatDouble(double value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        internal static string FormatNumber(double value)
        {
            return FormatDouble(value);
        }

        /// <summary>
        /// A font size as text.
        /// </summary>
        internal static string FontSizeToText(double size)
        {
            return FormatDouble(size);
        }

        /// <summary>
        /// A length or indent as text.
        /// </summary>
        internal static string LengthToText(double value)
        {
            return FormatDouble(value);
        }

        internal static string BoolToText(bool value)
        {
            return YesNoToText(value);
        }

        /// <summary>
        /// A yes/no setting as text.
        /// </summary>
        internal static string YesNoToText(bool value)
        {
            return value ? "true" : "false";
        }

        /// <summary>
        /// A colour as #RRGGBB.
        /// </summary>
        internal static string ColorToHex(Color color)
        {
            return "#" + (color.ToArgb() & 0xFFFFFF).ToString("X6", CultureInfo.InvariantCulture);
        }

        internal static string FormatColor(Color color)
        {
            return ColorToHex(color);
        }

        /// <summary>
        /// A colour from hexadecimal RRGGBB text, with or without a leading '#'; empty for text
        /// that is no colour.
        /// </summary>
        internal static Color ParseHexColor(string text)
        {
            if (text == null)
            {
                return Color.Empty;
            }
            text = text.Trim();
            if (text.StartsWith("#"))
            {
                text = text.Substring(1);
            }
            int rgb;
            if (text.Length != 6 || !int.TryParse(text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out rgb))
            {
                return Color.Empty;
            }
            return Color.FromArgb(255, (rgb >> 16) & 0xFF, (rgb >> 8) & 0xFF, rgb & 0xFF);
        }

        /// <summary>
        /// A number read from the invariant text form; 0 for text that is no number.
        /// </summary>
        internal static double ParseDouble(string text)
        {
            double value;
            if (text != null && double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                return value;
            }
            return 0;
        }

        /// <summary>
        /// A length with its unit (in, cm, mm, pt, pc, px) in points; a length without a unit is
        /// taken in points, scaled by the scale when it is not 0.
        /// </summary>
        internal static double LengthToPoints(double scale, string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return 0;
            }
            text = text.Trim().ToLower(CultureInfo.InvariantCulture);
            int end = text.Length;
            while (end > 0 && char.IsLetter(text[end - 1]))
            {
                end--;
            }
            double value = ParseDouble(text.Substring(0, end));
            switch (text.Substring(end))
            {
                case "in":
                    return value * PointsPerInch;
                case "cm":
                    return value * PointsPerCentimetre;
                case "mm":
                    return value * PointsPerMillimetre;
                case "pt":
                    return value;
                case "pc":
                    return value * PointsPerPica;
                case "px":
                    return value * PointsPerInch / PixelsPerInch;
                default:
                    return scale != 0 ? value * scale : value;
            }
        }

        internal static double ParseLength(double scale, string text)
        {
            return LengthToPoints(scale, text);
        }

        /// <summary>
        /// A length in pixels (points for a value in points, so "px" and "pt" agree with the
        /// importer's sizes) in points.
        /// </summary>
        internal static double ToPoints(double pixels)
        {
            return pixels * PointsPerInch / PixelsPerInch;
        }

        /// <summary>
        /// A line weight in pixels of the workbook's screen in points.
        /// </summary>
        internal static double ToLineWeight(WorksheetCollection worksheets, double weight)
        {
            return weight * PointsPerInch / worksheets.GetHorizontalDpi();
        }

        /// <summary>
        /// A length in points, scaled by the scale when it is not 0, as text.
        /// </summary>
        internal static string PointsToText(double scale, double value)
        {
            return FormatDouble(scale != 0 ? value * scale : value);
        }

        /// <summary>
        /// A yes/no setting from its text.
        /// </summary>
        internal static bool ParseYesNo(string text)
        {
            return text != null && (string.Compare(text.Trim(), "true", true, CultureInfo.InvariantCulture) == 0 || text.Trim() == "1");
        }

        /// <summary>
        /// An alignment from its name.
        /// </summary>
        internal static TextAlignmentType ParseAlignment(string text)
        {
            return ParseEnum(text, TextAlignmentType.General);
        }

        internal static TextAlignmentType ParseAlignmentName(string text)
        {
            return ParseEnum(text, TextAlignmentType.General);
        }

        internal static string HorizontalAlignmentToText(TextAlignmentType alignment)
        {
            return alignment.ToString();
        }

        internal static string VerticalAlignmentToText(TextAlignmentType alignment)
        {
            return alignment.ToString();
        }

        /// <summary>
        /// A dash style from its name, and its name.
        /// </summary>
        internal static MsoLineDashStyle ParseDashStyle(string text)
        {
            return ParseEnum(text, MsoLineDashStyle.Solid);
        }

        internal static string DashStyleToText(MsoLineDashStyle style)
        {
            return style.ToString();
        }

        /// <summary>
        /// The name of a border line style.
        /// </summary>
        internal static string BorderLineName(CellBorderType lineStyle)
        {
            return lineStyle.ToString();
        }

        internal static LabelPositionType ParseLabelPosition(string text)
        {
            return ParseEnum(text, default(LabelPositionType));
        }

        internal static TickLabelPositionType ParseTickLabelPosition(string text)
        {
            return ParseEnum(text, default(TickLabelPositionType));
        }

        // The value of an enumeration whose name the text gives, in any case; the default for
        // other text.
        private static T ParseEnum<T>(string text, T defaultValue) where T : struct
        {
            T value;
            if (text != null && Enum.TryParse(text.Trim(), true, out value))
            {
                return value;
            }
            return defaultValue;
        }

        /// <summary>
        /// A chart template's type name, without surrounding spaces and in lower case.
        /// </summary>
        internal static string NormalizeTemplateName(string name)
        {
            return name == null ? null : name.Trim().ToLower(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A cell value of a number cell: a number where the text is one, else the text.
        /// </summary>
        internal static object ParseNumber(string text)
        {
            double value;
            if (text != null && double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                return value;
            }
            return text;
        }

        /// <summary>
        /// A cell value given as text: a number, a yes/no value or the text itself.
        /// </summary>
        internal static object ParseValue(string text)
        {
            object number = ParseNumber(text);
            if (number is double)
            {
                return number;
            }
            bool flag;
            if (text != null && bool.TryParse(text.Trim(), out flag))
            {
                return flag;
            }
            return text;
        }

        /// <summary>
        /// An expression of a named expression, its references turned into the workbook's form
        /// and without the leading '='.
        /// </summary>
        internal static string ToPartExpression(string text)
        {
            string formula = SheetXml.SheetXmlReader.ConvertFormulaReferences(text, null);
            if (formula != null && formula.StartsWith("="))
            {
                formula = formula.Substring(1);
            }
            return formula;
        }

        internal static string ToSeriesName(string name)
        {
            return ToPartExpression(name);
        }

        /// <summary>
        /// What a defined name refers to, in the part's form: sheet and cell parted by '.' and
        /// the arguments of functions parted by ';'.
        /// </summary>
        internal static string NameRefersToText(WorksheetCollection worksheets, Name name)
        {
            string refersTo = name.RefersTo;
            if (refersTo == null)
            {
                return null;
            }
            StringBuilder text = new StringBuilder(refersTo.Length);
            bool quoted = false;
            bool inString = false;
            foreach (char c in refersTo)
            {
                if (c == '"' && !quoted)
                {
                    inString = !inString;
                }
                else if (c == '\'' && !inString)
                {
                    quoted = !quoted;
                }
                if (!quoted && !inString && c == '!')
                {
                    text.Append('.');
                }
                else if (!quoted && !inString && c == ',')
                {
                    text.Append(';');
                }
                else
                {
                    text.Append(c);
                }
            }
            return text.ToString();
        }

        /// <summary>
        /// The sections of a number format, parted by ';' outside quotes and brackets.
        /// </summary>
        internal static string[] SplitFormatSections(string format)
        {
            ArrayList sections = new ArrayList();
            bool quoted = false;
            bool bracket = false;
            int start = 0;
            for (int i = 0; i < format.Length; i++)
            {
                char c = format[i];
                if (c == '\\' && !quoted)
                {
                    i++;
                }
                else if (c == '"')
                {
                    quoted = !quoted;
                }
                else if (!quoted && c == '[')
                {
                    bracket = true;
                }
                else if (!quoted && c == ']')
                {
                    bracket = false;
                }
                else if (!quoted && !bracket && c == ';')
                {
                    sections.Add(format.Substring(start, i - start));
                    start = i + 1;
                }
            }
            sections.Add(format.Substring(start));
            return (string[])sections.ToArray(typeof(string));
        }

        /// <summary>
        /// The language code of a number format as it stands in brackets ($- and the locale id in
        /// hexadecimal); null for a language that is not known.
        /// </summary>
        internal static string LanguageCode(string language)
        {
            if (string.IsNullOrEmpty(language))
            {
                return null;
            }
            try
            {
                return "$-" + new CultureInfo(language).LCID.ToString("X", CultureInfo.InvariantCulture);
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        /// <summary>
        /// The letters of a column from its index (0 is A).
        /// </summary>
        internal static string ColumnLetters(int column)
        {
            return CellsHelper.ColumnIndexToName(column);
        }

        /// <summary>
        /// The name the chart object of a chart shape goes under in the part.
        /// </summary>
        internal static string ChartObjectName(ChartShape shape)
        {
            return shape.Name;
        }

        /// <summary>
        /// What the export of a workbook's styles starts from: its fonts, its styles and its
        /// number formats (index and text of each).
        /// </summary>
        internal static object[] GetStyleExportSources(Workbook workbook)
        {
            WorksheetCollection worksheets = workbook.Worksheets;
            ArrayList formats = new ArrayList();
            ArrayList records = worksheets.GetFormatRecords();
            for (int i = 0; i < records.Count; i++)
            {
                NumberFormatRecords.StringRecord record = (NumberFormatRecords.StringRecord)records[i];
                ExporterSheetEntries.SheetEntry entry = new ExporterSheetEntries.SheetEntry();
                entry.ncvNJrB6V = record.Flags();
                entry.kJAZvga2x = record.Text();
                formats.Add(entry);
            }
            return new object[] { worksheets.GetFonts(), worksheets.GetStyles(), formats };
        }

        /// <summary>
        /// A setting of a picture fill as read, without surrounding spaces.
        /// </summary>
        internal static string TrimFillSetting(string text)
        {
            return text == null ? null : text.Trim();
        }
    }
}
