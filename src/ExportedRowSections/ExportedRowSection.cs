using Aspose.Cells;
using ColumnWidthUnits;

namespace ExportedRowSections
{
    /// <summary>
    /// A row section of an exported sheet.
    /// </summary>
    internal class ExportedRowSection
    {
        // The row height (in inches when a sheet is exported, in points when one is read), the
        // section's name, its break kind and whether the height follows the content.
        private double height;

        private string name;

        private ColumnFormat format;

        private bool autoHeight = true;

        internal ExportedRowSection()
        {
        }

        /// <summary>
        /// A section of the sheet's standard row height, named from the given number.
        /// </summary>
        internal ExportedRowSection(Cells cells, int index)
        {
            this.height = cells.StandardHeight / 72.0;
            this.name = Resources2.FeatureFlags.IUuZohKNx(625058) + index;
        }

        internal ExportedRowSection(Row row, double height)
        {
            this.height = height;
        }

        internal string fsb()
        {
            return this.name;
        }

        internal void fsc(string value)
        {
            this.name = value;
        }

        internal double UHJ9Qsy3Z()
        {
            return this.height;
        }

        internal double GetRowHeight()
        {
            return this.height;
        }

        internal void xcsrOc8tu(double value)
        {
            this.height = value;
        }

        internal bool method_0()
        {
            return this.autoHeight;
        }

        internal bool IsAutoHeight()
        {
            return this.autoHeight;
        }

        internal void method_1(bool value)
        {
            this.autoHeight = value;
        }

        internal ColumnFormat method_2()
        {
            return this.format;
        }

        internal void method_3(ColumnFormat value)
        {
            this.format = value;
        }

        /// <summary>
        /// Only the height is compared, exactly; the row argument is not used, as for column
        /// widths.
        /// </summary>
        internal bool mg2NIwdZ3(Row row, double height)
        {
            return this.height.Equals(height);
        }
    }
}
