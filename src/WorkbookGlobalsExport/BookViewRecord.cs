using System;
using Aspose.Cells;

namespace WorkbookGlobalsExport
{
    /// <summary>
    /// The book view record of a binary workbook.
    /// </summary>
    internal class BookViewRecord : BiffRecordBase.BiffRecord
    {
        /// <summary>
        /// The window record (0x3D) in the layout the reader takes back: the window's position
        /// and size, its flags (hidden, minimized, scroll bars, tabs), the active and the first
        /// visible tab, one selected tab and the width of the tab bar.
        /// </summary>
        internal BookViewRecord(WorksheetCollection sheets)
        {
            SetRecordType(0x3D);
            Data = new byte[18];
            WorkbookSettings settings = sheets.GetWorkbook().Settings;
            Array.Copy(BitConverter.GetBytes((ushort)settings.GetWindowLeft()), 0, Data, 0, 2);
            Array.Copy(BitConverter.GetBytes((ushort)settings.GetWindowTop()), 0, Data, 2, 2);
            Array.Copy(BitConverter.GetBytes((ushort)settings.GetWindowWidth()), 0, Data, 4, 2);
            Array.Copy(BitConverter.GetBytes((ushort)settings.GetWindowHeight()), 0, Data, 6, 2);
            int flags = 0;
            if (settings.IsHidden)
                flags |= 1;
            if (settings.IsMinimized)
                flags |= 2;
            if (settings.IsHScrollBarVisible)
                flags |= 8;
            if (settings.IsVScrollBarVisible)
                flags |= 16;
            if (settings.ShowTabs)
                flags |= 32;
            Data[8] = (byte)flags;
            Array.Copy(BitConverter.GetBytes((ushort)sheets.ActiveSheetIndex), 0, Data, 10, 2);
            Array.Copy(BitConverter.GetBytes((ushort)sheets.GetFirstVisibleTab()), 0, Data, 12, 2);
            Array.Copy(BitConverter.GetBytes((ushort)1), 0, Data, 14, 2);
            Array.Copy(BitConverter.GetBytes((ushort)settings.SheetTabBarWidth), 0, Data, 16, 2);
            SetLength((short)Data.Length);
        }
    }
}
