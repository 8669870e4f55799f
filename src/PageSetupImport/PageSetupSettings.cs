namespace PageSetupImport
{
    internal class PageSetupSettings
    {
        internal string PrintTitle;
        internal Aspose.Cells.PaperSizeType PaperSize;
        internal double PageHeight;
        internal double PageWidth;
        internal int PageCount;
        internal Aspose.Cells.PageOrientationType Orientation;
        internal double HeaderMargin;
        internal double LeftMargin;
        internal double FooterMargin;
        internal double RightMargin;
        internal double TopMarginOffset;
        internal double BottomMarginOffset;
        internal double GutterMargin;
        internal double GutterOffset;
        internal int FirstPageNumber;
        internal bool AutoFirstPageNumber;
        internal bool UseZoom;
        internal double ZoomPercent;
        internal double FitTallPages;
        internal double FitWidePages;
        internal bool CenterHorizontally;
        internal bool CenterVertically;
        internal Aspose.Cells.PrintOrderType PrintOrder;
        internal bool PrintHeadings;
        internal bool PrintGridlines;
        internal bool PrintDraft;
        internal bool PrintComments;

        internal void UpdatePaperSize()
        {
            // In landscape the stored width and height are passed in swapped order, so the paper
            // size lookup always sees the same orientation.
            if (Orientation == Aspose.Cells.PageOrientationType.Landscape)
            {
                PaperSize = NumericTextParsing.NumericText.FindPaperSize(PageWidth, PageHeight);
                return;
            }

            PaperSize = NumericTextParsing.NumericText.FindPaperSize(PageHeight, PageWidth);
        }

        internal void ApplyTo(Aspose.Cells.PageSetup pageSetup)
        {
            // Zoom and fit-to-pages exclude each other, and only the active mode is written to the
            // page setup.
            if (UseZoom)
            {
                pageSetup.Zoom = (int)ZoomPercent;
            }
            else
            {
                pageSetup.FitToPagesWide = (int)FitWidePages;
                pageSetup.FitToPagesTall = (int)FitTallPages;
            }

            pageSetup.PaperSize = PaperSize;
            pageSetup.Orientation = Orientation;
            pageSetup.Order = PrintOrder;
            pageSetup.CenterHorizontally = CenterHorizontally;
            pageSetup.CenterVertically = CenterVertically;
            pageSetup.LeftMarginInch = LeftMargin;
            pageSetup.RightMarginInch = RightMargin;
            pageSetup.HeaderMarginInch = HeaderMargin;
            pageSetup.FooterMarginInch = FooterMargin;
            // Top and bottom margins are stored as offsets beyond the header and footer margins.
            // For example, 0.7874 + 0.2953 gives a top margin of 1.0827 inches.
            pageSetup.TopMarginInch = HeaderMargin + TopMarginOffset;
            pageSetup.BottomMarginInch = FooterMargin + BottomMarginOffset;
            pageSetup.PrintDraft = PrintDraft;
            // While the first page number is automatic, the page setup's own first page number
            // stays unchanged.
            if (!AutoFirstPageNumber)
                pageSetup.FirstPageNumber = FirstPageNumber;
            pageSetup.PrintComments = PrintComments
                ? Aspose.Cells.PrintCommentsType.PrintInPlace
                : Aspose.Cells.PrintCommentsType.PrintNoComments;
            pageSetup.PrintGridlines = PrintGridlines;
            pageSetup.PrintHeadings = PrintHeadings;
        }

        public PageSetupSettings()
        {
            PaperSize = Aspose.Cells.PaperSizeType.PaperA4;
            Orientation = Aspose.Cells.PageOrientationType.Portrait;
            // Margins are in inches: 0.7874 is 2 cm, 0.2953 is 0.75 cm and 0.0984 is 0.25 cm.
            HeaderMargin = 0.7874;
            LeftMargin = 0.7874;
            FooterMargin = 0.7874;
            RightMargin = 0.7874;
            TopMarginOffset = 0.2953;
            BottomMarginOffset = 0.2953;
            GutterMargin = 0.0984;
            GutterOffset = 0.0984;
            // -1 is stored but not applied while AutoFirstPageNumber is true.
            FirstPageNumber = -1;
            AutoFirstPageNumber = true;
            UseZoom = true;
            ZoomPercent = 100d;
        }
    }
}
