using System;

namespace XlsbWorkbookExport
{
    /// <summary>
    /// Writes the styles of a workbook.
    /// </summary>
    internal class WorkbookWindowWriter : BinaryPartRecords.RecordBase
    {
        internal WorkbookWindowWriter()
        {
            RecordType = 158;
        }

        /// <summary>
        /// Builds the record of the workbook's window: its position and size, the width of the
        /// tab bar, the first visible and the active tab and its flags (hidden, minimized, scroll
        /// bars, tabs).
        /// </summary>
        internal void Build(Aspose.Cells.Workbook workbook)
        {
            Aspose.Cells.WorkbookSettings settings = workbook.Settings;
            Aspose.Cells.WorksheetCollection sheets = workbook.Worksheets;
            byte[] data = new byte[29];
            Array.Copy(BitConverter.GetBytes(settings.GetWindowLeft()), 0, data, 0, 4);
            Array.Copy(BitConverter.GetBytes(settings.GetWindowTop()), 0, data, 4, 4);
            Array.Copy(BitConverter.GetBytes(settings.GetWindowWidth()), 0, data, 8, 4);
            Array.Copy(BitConverter.GetBytes(settings.GetWindowHeight()), 0, data, 12, 4);
            Array.Copy(BitConverter.GetBytes(settings.SheetTabBarWidth), 0, data, 16, 4);
            Array.Copy(BitConverter.GetBytes(sheets.GetFirstVisibleTab()), 0, data, 20, 4);
            Array.Copy(BitConverter.GetBytes(sheets.ActiveSheetIndex), 0, data, 24, 4);
            int flags = 0;
            if (settings.IsHidden)
                flags |= 1;
            if (settings.IsMinimized)
                flags |= 4;
            if (settings.IsHScrollBarVisible)
                flags |= 8;
            if (settings.IsVScrollBarVisible)
                flags |= 16;
            if (settings.ShowTabs)
                flags |= 32;
            data[28] = (byte)flags;
            Data = data;
        }
    }
}
