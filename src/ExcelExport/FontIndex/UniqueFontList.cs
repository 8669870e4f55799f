namespace ExcelExport.FontIndex
{
    using System.Collections;
    using Aspose.Cells;

    /// <summary>
    /// Holds each distinct workbook font once, plus a table from the font key returned by method_21
    /// to its position in Fonts.
    /// </summary>
    internal class UniqueFontList
    {
        internal ArrayList Fonts;
        internal Hashtable FontIndexes;

        internal UniqueFontList()
        {
            Runtime3.Bootstrap.Initialize();
            this.Fonts = new ArrayList();
            this.FontIndexes = new Hashtable();
        }

        /// <summary>
        /// Two fonts count as the same when IsSameAs matches and their GetScheme values are equal. The
        /// first key seen keeps its index and later duplicates are skipped. The search is linear,
        /// so the cost grows with the square of the font count.
        /// </summary>
        internal static UniqueFontList FromWorkbook(Workbook workbook)
        {
            UniqueFontList list = new UniqueFontList();
            ArrayList fonts = workbook.Worksheets.GetFonts();
            foreach(Font font in fonts)
            {
                bool found = false;
                for(int index = 0; index < list.Fonts.Count; index ++)
                {
                    Font existing = (Font) list.Fonts[index];
                    if(font.IsSameAs(existing) && font.GetScheme() == existing.GetScheme())
                    {
                        found = true;
                        if(!list.FontIndexes.Contains(font.GetIndex())) list.FontIndexes.Add(font.GetIndex(), index);
                        break;
                    }
                }

                if(found == false)
                {
                    int added = list.Fonts.Add(font);
                    if(!list.FontIndexes.Contains(font.GetIndex())) list.FontIndexes.Add(font.GetIndex(), added);
                }
            }

            return list;
        }

        internal static UniqueFontList Create(Workbook workbook) => FromWorkbook(workbook);
    }
}
