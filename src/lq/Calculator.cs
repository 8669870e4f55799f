using System.Collections;
using System.Text;

namespace lq
{
    /// <summary>
    /// Calculates the formulas of cells.
    /// </summary>
    internal static class Calculator
    {
        /// <summary>
        /// Splits what a print area or print titles name refers to into the page setup's texts,
        /// the areas without their sheet names: for a print area, the areas joined by commas (the
        /// second text is null); for print titles, the rows (such as $1:$2) and the columns (such
        /// as $A:$B), each null when the name has none.
        /// </summary>
        internal static void bbv9SD819(Aspose.Cells.Name name, bool isPrintArea, out string first, out string second)
        {
            first = null;
            second = null;
            string refersTo = name.RefersTo;
            if (refersTo == null)
            {
                return;
            }
            if (refersTo.StartsWith("="))
            {
                refersTo = refersTo.Substring(1);
            }
            ArrayList areas = SplitAreas(refersTo);
            StringBuilder areaText = new StringBuilder();
            foreach (string area in areas)
            {
                if (isPrintArea)
                {
                    if (areaText.Length > 0)
                    {
                        areaText.Append(',');
                    }
                    areaText.Append(area);
                }
                else if (IsRowRange(area))
                {
                    first = area;
                }
                else
                {
                    second = area;
                }
            }
            if (isPrintArea && areaText.Length > 0)
            {
                first = areaText.ToString();
            }
        }

        internal static void GetRanges(Aspose.Cells.Name name, bool isPrintArea, out string first, out string second)
        {
            bbv9SD819(name, isPrintArea, out first, out second);
        }

        // The areas of a reference list, each without the sheet name before its '!'; commas in
        // quoted sheet names do not split.
        private static ArrayList SplitAreas(string text)
        {
            ArrayList areas = new ArrayList();
            bool quoted = false;
            int start = 0;
            for (int i = 0; i <= text.Length; i++)
            {
                if (i < text.Length && text[i] == '\'')
                {
                    quoted = !quoted;
                }
                else if (i == text.Length || (text[i] == ',' && !quoted))
                {
                    string area = text.Substring(start, i - start).Trim();
                    int bang = area.LastIndexOf('!');
                    if (bang != -1)
                    {
                        area = area.Substring(bang + 1);
                    }
                    if (area.Length > 0)
                    {
                        areas.Add(area);
                    }
                    start = i + 1;
                }
            }
            return areas;
        }

        // A range of whole rows, such as $1:$3, holds no letters.
        private static bool IsRowRange(string area)
        {
            foreach (char c in area)
            {
                if (char.IsLetter(c))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
