/*
 * Turns a workbook's worksheets into laid-out pages and writes them out as page images, printer
 * pages, multi-page TIFF, XPS, SVG or a PDF document. The image and print methods index the pages
 * list by step, so CollectWorkbookPages or CollectSheetPages must fill it first; each laid-out
 * page becomes a PageItem with a per-sheet page number. Image and print output draw through the
 * ChartPainter made in the constructor. ExportPdf builds its own layout, replaces the renderer
 * with a PdfRenderer, and then links hyperlinks and bookmarks to cell positions through hashtables
 * shared with every page. PrintPage and the multi-page loops call EndSheet when consecutive pages
 * belong to different sheets.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Collections;
using Aspose.Cells;
using Aspose.Cells.Rendering;
using Aspose.Cells.Drawing;
using PageTexts;
using NumericTextParsing;
using PageElementDrawing;
using Hosting;
using Patterns;
using PrintLayout;
using JPZtqEWnxHBpkWvvKPh;
using LmC9SvMErS3sutgCHJL;
using ImageDataHelpers;
using PI9mZwWojynCJwZsLyx;
using RktN4dWk5uxVVEWEixG;
using TrAY63Wv2IHXZgGf8I3;
using PdfWriterSettings;
using eniqNZxkc93emqgPVFi;
using fp;
using kAmxwHBdv9BfKofh9BY;
using kXFCM8LojAE3vPXOif3;
using kg;
using sDlY9j89kjFN9PRwmpJ;
using vvJEOmdTVmYChKl3YEv;

namespace SheetImageExport
{
    /// <summary>
    /// Worksheets' Renderer
    /// </summary>
    internal class SheetImageRenderer
    {
        ///Workbook
        private Workbook workbook;
        /// <summary>
        /// Worksheets' Collection
        /// </summary>
        private WorksheetCollection worksheets;
        /// <summary>
        /// worksheet
        /// </summary>
        private Worksheet worksheet;
        /// <summary>
        /// Hashtable contains all it's columns' widths.
        /// </summary>
        private Hashtable ColumnWidths;
        /// <summary>
        /// output stream for PDF Save
        /// </summary>
        private Stream Reader;
        /// <summary>
        /// all columns' widths
        /// </summary>
        private double[] AllColumnWidth;
        /// <summary>
        /// default style
        /// </summary>
        private Style defaultStyle;
        /// <summary>
        /// worksheet's column count
        /// </summary>
        private int colcount;
        /// <summary>
        /// page size in inches
        /// </summary>
        private System.Drawing.SizeF pageSizeInch;
        /// <summary>
        /// the hash table of page 's hyperlink, key is the hyperlink, value is the target cell 
        /// </summary>
        private Hashtable m_hStringLink_Cell;
        /// <summary>
        /// Maps a link key to the text label drawn for it; WriteHyperLinks replaces the label's
        /// text with the resolved destination string.
        /// </summary>
        private Hashtable m_hLinkKey_Label = new Hashtable();
        /// <summary>
        /// Maps a target cell to a destination string of the form page_x_y, which WriteHyperLinks
        /// reads; for example "2_36.5_120" means page 2 at point (36.5, 120).
        /// </summary>
        private Hashtable m_hCell_Destination = new Hashtable();
        /// <summary>
        /// Maps a link key to its target cell; WriteHyperLinks iterates these keys and looks each
        /// cell up in m_hCell_Destination.
        /// </summary>
        private Hashtable m_hLinkKey_Cell = new Hashtable();
        /// <summary>
        /// Holds the bookmark entries that have a destination, keyed by entry with null values;
        /// CollectBookmarkDestinations fills it and each PDF page receives it.
        /// </summary>
        private Hashtable m_hBookmarkDestinations = new Hashtable();
        /// <summary>
        /// the renderer of charts,pictures, 
        /// </summary>
        internal DiagramVisitor renderer;

        /// <summary>
        /// Security, font and bookmark settings for the PDF; RenderDocument copies them from the
        /// workbook's PdfSaveOptions before it creates the PdfRenderer.
        /// </summary>
        internal PdfSettings pdfSettings;

        /// <summary>
        /// The writer shared with the PdfRenderer; RenderDocument closes it and sets it to null, so
        /// one instance can export only one PDF.
        /// </summary>
        private PdfWriter pdfWriter;
        /// <summary>
        /// images buffer list(PageBuffers)
        /// </summary>
        private ArrayList m_bufferList;
        /// <summary>
        /// laid-out pages
        /// </summary>
        internal ArrayList pages;

        internal Hashtable hyperlinkMap;

        internal Hashtable shapeLinkMap;

        /// <summary>
        /// A renderer of the workbook's sheets: its pages are drawn onto images, printer pages,
        /// metafiles, XPS and SVG by a chart painter, and into a PDF document by the PDF renderer
        /// that ExportPdf makes.
        /// </summary>
        internal SheetImageRenderer(Workbook workbook)
        {
            this.workbook = workbook;
            this.worksheets = workbook.Worksheets;
            // The chart painter is the renderer for the image and print methods, which cast it to
            // ChartPainter; RenderDocument replaces it with a PdfRenderer and later sets it to
            // null.
            this.renderer = new ChartPainter();
            this.pdfSettings = new PdfSettings();
            this.pdfWriter = new PdfWriter();
            this.m_bufferList = new ArrayList();
            this.hyperlinkMap = new Hashtable();
            this.shapeLinkMap = new Hashtable();
        }
        //get image format from the extension of the key string
        private ImageFormat GetFormat(string key, ImageOrPrintOptions printOptions)
        {
            // A null key skips the extension lookup, and an extension outside the listed cases, or
            // no extension, falls back to printOptions.ImageFormat. The match ignores case, so
            // "Page1.TIFF" gives ImageFormat.Tiff.
            if (key == null) return printOptions.ImageFormat;
            string strKey = Path.GetExtension(key);
            if (strKey != null)
            {
                switch (strKey.ToLower())
                {
                    case ".bmp":
                        return ImageFormat.Bmp;
                    case ".emf":
                        return ImageFormat.Emf;
                    case ".jpg":
                    case ".jpeg":
                        return ImageFormat.Jpeg;
                    case ".png":
                        return ImageFormat.Png;
                    case ".gif":
                        return ImageFormat.Gif;
                    case ".tif":
                    case ".tiff":
                        return ImageFormat.Tiff;
                }
            }
            return printOptions.ImageFormat;
        }
        /// <summary>
        /// Save the chart or pciture image to stream.
        /// </summary>
        /// <param name="step"></param>
        /// <param name="stream"></param>
        internal void WriteEmfPage(int step, Stream stream, ImageOrPrintOptions options)
        {
            try
            {
                // A step past the last page returns without writing anything; an in-range step
                // switches the options into print mode before the page is drawn as a metafile.
                if (step >= this.pages.Count) return;
                if (step >= 0 && step < pages.Count) options.SetPrint(true);
                if (step < 0) options.SetPrint(false);
                PageItem page = (PageItem)pages[step];
                PageWriter.RenderObjects(page, stream, renderer, options);
            }
            catch (Exception ex)
            {
                // Any failure, including a step below zero, surfaces as a CellsException of type
                // FileFormat that carries the original message.
                throw new CellsException(ExceptionType.FileFormat, ex.Message);
            }
        }

        internal void SavePageImage(int step, ImageOrPrintOptions printOptions, Stream outStream)
        {
            // The format comes from printOptions here, not from a file name. Branches are tried in
            // this order: EMF, JPEG, then GIF, TIFF, XPS and SVG, with BMP or PNG last.
            ImageFormat imageFormat = GetFormat("", printOptions);
            if (imageFormat == ImageFormat.Emf)
            {
                // PageWriter writes the metafile through WriteEmfPage; the stream is then rewound
                // so callers can read it from the start.
                WriteEmfPage(step, outStream, printOptions);
                outStream.Position = 0;
            }
            else if (imageFormat == ImageFormat.Jpeg)
            {
                Bitmap obj3 = RenderPageBitmap(step, printOptions);
                if (obj3 == null) return;
                // JPEG goes through BitmapHelper so that printOptions.Quality is applied; a null
                // bitmap (a step past the last page) writes nothing.
                BitmapHelper.SaveJpeg(obj3, outStream, printOptions.Quality);
                obj3.Dispose();
                obj3 = null;
            }
            else if (imageFormat != ImageFormat.Bmp && imageFormat != ImageFormat.Png)
            {
                if (imageFormat == ImageFormat.Gif)
                {
                    Bitmap bmp = RenderPageBitmap(step, printOptions);
                    if (bmp == null) return;
                    bmp.Save(outStream, imageFormat);
                    outStream.Position = 0;
                    bmp.Dispose();
                    bmp = null;
                    return;
                }
                if (imageFormat == ImageFormat.Tiff)
                {
                    // A single-page TIFF still uses the GDI+ SaveFlag MultiFrame value (18). The
                    // compression values are from EncoderValue: 6 None, 5 Rle, 2 LZW, 3 CCITT3 and
                    // 4 CCITT4.
                    Encoder enc = Encoder.SaveFlag;
                    EncoderParameters ps = new EncoderParameters(2);
                    ps.Param[0] = new EncoderParameter(enc, (long)18);
                    long l = 0;
                    switch (printOptions.TiffCompression)
                    {
                        case TiffCompression.CompressionNone:
                            l = 6;
                            break;
                        case TiffCompression.CompressionRle:
                            l = 5;
                            break;
                        case TiffCompression.CompressionLZW:
                            l = 2;
                            break;
                        case TiffCompression.CompressionCCITT3:
                            // CCITT compression needs a one-bit image, so OriginalPageSize is
                            // switched on, which makes RenderPageBitmap return a binary bitmap;
                            // the setting stays on the caller's options after this call.
                            printOptions.OriginalPageSize = true;
                            l = 3;
                            break;
                        case TiffCompression.CompressionCCITT4:
                            printOptions.OriginalPageSize = true;
                            l = 4;
                            break;
                    }
                    ps.Param[1] = new EncoderParameter(Encoder.Compression, l);
                    Bitmap firstPageBmp = null;
                    ImageCodecInfo BmpDecoder = null;
                    ImageCodecInfo[] ChangeCodes = ImageCodecInfo.GetImageEncoders();

                    // Picks the encoder whose description reads TIFF; Save then uses it with the
                    // parameters above.
                    for (int i = 0; i < ChangeCodes.Length - 1; i++)
                        if (ChangeCodes[i].FormatDescription.ToUpper().Equals("TIFF")) BmpDecoder = ChangeCodes[i];
                    firstPageBmp = RenderPageBitmap(step, printOptions);
                    firstPageBmp.Save(outStream, BmpDecoder, ps);
                    firstPageBmp.Dispose();
                    firstPageBmp = null;
                }
                else if (printOptions.SaveFormat == SaveFormat.XPS)
                {
                    XpsExporter doc = new XpsExporter(outStream);
                    doc.chartType = printOptions.ChartImageType;
                    PageItem page = (PageItem)pages[step];
                    doc.RenderObjects(page);
                    doc.FinishRendering();
                    outStream.Position = 0;
                }
                else if (printOptions.SaveFormat == SaveFormat.SVG)
                {
                    SvgExporter doc = new SvgExporter();
                    doc.chartType = printOptions.ChartImageType;
                    PageItem page = (PageItem)pages[step];
                    // EmbededImageNameInSvg is passed through to SvgExporter.Save together with
                    // the page.
                    doc.Save(page, outStream, printOptions.EmbededImageNameInSvg);
                    doc.FinishRendering();
                    outStream.Position = 0;
                }
            }
            else
            {
                // BMP and PNG need no encoder parameters, so the bitmap is saved directly in the
                // chosen format and the stream is rewound.
                Bitmap bmp = RenderPageBitmap(step, printOptions);
                if (bmp == null) return;
                bmp.Save(outStream, imageFormat);
                outStream.Position = 0;
                bmp.Dispose();
                bmp = null;
            }
        }

        internal void SavePageImageToFile(int step, string fileName, ImageOrPrintOptions printOptions)
        {
            // FileMode.Create replaces an existing file; the format still comes from printOptions,
            // not from the extension of fileName.
            FileStream fs = new FileStream(fileName, FileMode.Create);
            this.SavePageImage(step, printOptions, fs);
            fs.Flush();
            fs.Close();
        }

        /// <summary>
        /// Draw one page on the printer's graphics, returns whether more pages follow.
        /// </summary>
        internal bool PrintPage(int step, ImageOrPrintOptions printOptions, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            // Drawing is in points on a white background, the same setup as in RenderPageBitmap.
            g.PageUnit = System.Drawing.GraphicsUnit.Point;
            g.Clear(System.Drawing.Color.White);
            PageItem page = (PageItem)pages[step];
            // When this page belongs to a different sheet from the page before it, the renderer is
            // told that the previous sheet has ended before drawing starts.
            if (step > 0)
            {
                PageItem prevPage = (PageItem)pages[step - 1];
                if (prevPage.Sheet.GetSheetKey() != page.Sheet.GetSheetKey()) renderer.EndSheet();
            }
            ((ChartPainter)renderer).RenderObjects(page, g);
            renderer.FinishRendering();
            // The result tells whether a later page exists: with three pages, steps 0 and 1 return
            // true and step 2 returns false.
            if (step < pages.Count - 1) return true;
            return false;
        }

        internal Bitmap RenderPageBitmap(int step, ImageOrPrintOptions printOptions)
        {
            Bitmap retBitmap = null;
            PageItem page = null;
            try
            {
                if (step >= this.pages.Count) return null;
                if (step >= 0 && step < pages.Count) printOptions.SetPrint(true);
                if (step < 0) printOptions.SetPrint(false);
                page = (PageItem)pages[step];
                // The pixel size is the page size times the resolution, rounded up, plus one,
                // which treats width and height as inches; a page 8.5 wide at 96 dpi gives
                // ceil(816) + 1 = 817 pixels.
                retBitmap = BitmapHelper.NewBitmap((int)Math.Ceiling(page.Width * printOptions.HorizontalResolution) + 1, (int)Math.Ceiling(page.Height * printOptions.VerticalResolution) + 1);
                Graphics g = System.Drawing.Graphics.FromImage(retBitmap);
                g.PageUnit = System.Drawing.GraphicsUnit.Point;
                g.Clear(System.Drawing.Color.White);
                // The scale is the resolution over 96; at 200 dpi it is 200 / 96 ≈ 2.08, so a
                // drawing sized for 96 dpi fills the larger bitmap.
                g.ScaleTransform((printOptions.HorizontalResolution) / 96f, (printOptions.VerticalResolution) / 96f);
                ChartPainter painter = (ChartPainter)this.renderer;
                painter.chartType = printOptions.ChartImageType;
                // blackAndWhite follows OriginalPageSize, which the CCITT TIFF paths set.
                painter.blackAndWhite = printOptions.OriginalPageSize;
                painter.RenderObjects(page, g);
                // SetResolution stores the dpi in the bitmap, so saved files carry it.
                retBitmap.SetResolution((float)printOptions.HorizontalResolution, (float)printOptions.VerticalResolution);
                painter.FinishRendering();
                g.Save();
                g.Dispose();
            }
            catch (Exception ex)
            {
                throw new CellsException(ExceptionType.FileFormat, ex.Message);
            }
            // A page whose sheet asks for black and white, and any page when OriginalPageSize is
            // set, is converted to a binary image before it is returned.
            if ((page != null && page.Sheet.PageSetup.BlackAndWhite) || printOptions.OriginalPageSize) return BitmapConverter.ToBinary(retBitmap);
            return retBitmap;
        }

        /// <summary>
        /// To write the whole worksheet to stream ,must write all pages' image.
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="rso"></param>
        internal bool SaveAllPages(Stream stream, ImageOrPrintOptions rso)
        {
            // Print mode starts off, but RenderPageBitmap switches it on for each in-range page it
            // draws.
            rso.SetPrint(false);
            ImageFormat imageFormat = GetFormat(null, rso);
            if (imageFormat == ImageFormat.Tiff)
            {
                // The encoder setup matches SavePageImage. The first frame is saved with
                // MultiFrame (18), later frames are appended with FrameDimensionPage (23), and
                // Flush (20) closes the image after the last page.
                Encoder enc = Encoder.SaveFlag;
                EncoderParameters ps = new EncoderParameters(2);
                ps.Param[0] = new EncoderParameter(enc, (long)18);
                long l = 0;
                switch (rso.TiffCompression)
                {
                    case TiffCompression.CompressionNone:
                        l = 6;
                        break;
                    case TiffCompression.CompressionRle:
                        l = 5;
                        break;
                    case TiffCompression.CompressionLZW:
                        l = 2;
                        break;
                    case TiffCompression.CompressionCCITT3:
                        rso.OriginalPageSize = true;
                        l = 3;
                        break;
                    case TiffCompression.CompressionCCITT4:
                        rso.OriginalPageSize = true;
                        l = 4;
                        break;
                }
                ps.Param[1] = new EncoderParameter(Encoder.Compression, l);
                Bitmap firstPageBmp = null;
                int index = 0;
                ImageCodecInfo BmpDecoder = null;
                ImageCodecInfo[] ChangeCodes = ImageCodecInfo.GetImageEncoders();
                int i;
                for (i = 0; i < ChangeCodes.Length - 1; i++)
                    if (ChangeCodes[i].FormatDescription.ToUpper().Equals("TIFF")) BmpDecoder = ChangeCodes[i];
                int step = -1;
                // step holds the sheet key of the previous page; it starts at -1 so the first page
                // never triggers EndSheet.
                for (i = 0; i < pages.Count; i++)
                {
                    PageItem page = (PageItem)pages[i];
                    if (page.Sheet.GetSheetKey() != step && step != -1)
                    {
                        renderer.EndSheet();
                    }
                    // The bitmap of the first page stays open as the multi-frame container; each
                    // later page is appended to it and then disposed.
                    if (index == 0)
                    {
                        firstPageBmp = RenderPageBitmap(i, rso);
                        firstPageBmp.Save(stream, BmpDecoder, ps);
                    }
                    else
                    {
                        ps.Param[0] = new EncoderParameter(enc, (long)23);
                        Bitmap bmp = RenderPageBitmap(i, rso);
                        firstPageBmp.SaveAdd(bmp, ps);
                        bmp.Dispose();
                        bmp = null;
                    }
                    // Flush runs after the last page is added; with one page, index 0 is both
                    // first and last, so the same pass saves and flushes.
                    if (index == pages.Count - 1)
                    {
                        ps.Param[0] = new EncoderParameter(enc, (long)20);
                        firstPageBmp.SaveAdd(ps);
                    }
                    index++;
                    step = page.Sheet.GetSheetKey();
                }
                if (firstPageBmp != null)
                {
                    stream.Position = 0;

                    firstPageBmp.Dispose();
                    firstPageBmp = null;
                    return true;
                }
                else
                {
                    // With no pages, a blank 793 by 1122 pixel bitmap is written so the stream
                    // still holds a TIFF; it is converted to binary when OriginalPageSize is set.
                    Bitmap temp = BitmapHelper.NewBitmap(793, 1122);
                    firstPageBmp = temp;
                    if (rso.OriginalPageSize)
                    {
                        firstPageBmp = BitmapConverter.ToBinary(temp);
                        firstPageBmp.Save(stream, BmpDecoder, ps);
                        return true;
                    }
                    firstPageBmp.Save(stream, BmpDecoder, ps);
                    return true;
                }
            }
            else if (rso.SaveFormat == SaveFormat.XPS)
            {
                XpsExporter doc = new XpsExporter(stream);
                doc.chartType = rso.ChartImageType;
                int step = -1;
                for (int i = 0; i < pages.Count; i++)
                {
                    PageItem page = (PageItem)pages[i];
                    if (page.Sheet.GetSheetKey() != step && step != -1)
                    {
                        doc.EndSheet();
                    }
                    //better to Collect after 50 pages
                    if (i % 50 == 0 && i != 0)
                    {
                        GC.Collect();
                        GC.WaitForPendingFinalizers();
                    }
                    // A page whose rendering throws is left out and the loop goes on to the next
                    // page; workbook.ClearData runs after every page either way.
                    try
                    {
                        doc.RenderObjects(page);
                    }
                    catch (Exception)
                    {
                    }
                    step = page.Sheet.GetSheetKey();
                    workbook.ClearData();
                }
                if (pages.Count == 0)
                {
                    PageSize page = null;
                    // The default of 595.28 by 841.89 points is 210 by 297 mm at 72 points per
                    // inch. When a sheet exists, the first sheet's paper size replaces it;
                    // GetPaperSize gives that size in inches, which is multiplied by 72.
                    double pageWidth = 595.2755905511812;
                    double pageHeight = 841.8897637795276;
                    if (workbook != null && workbook.Worksheets.Count > 0)
                    {
                        PageSetup ppst = workbook.Worksheets[0].PageSetup;
                        HatchMapper.GetPaperSize(ppst, out pageWidth, out pageHeight);
                        pageWidth *= 72;
                        pageHeight *= 72;
                    }
                    page = new PageSize((float)pageWidth, (float)pageHeight);

                    // One empty page of that size is rendered, so an empty workbook still yields
                    // one XPS page.
                    doc.RenderObjects(page);
                }
                doc.FinishRendering();
                stream.Position = 0;
                return true;
            }
            else if (stream == null) return false;
            return false;
        }

        /// <summary>
        /// To layout one worksheet ,get pages' infomation.
        /// </summary>
        /// <param name="printOptions"></param>
        internal void CollectWorkbookPages(ImageOrPrintOptions printOptions)
        {
            // Hyperlink targets are resolved first, which also resets m_hStringLink_Cell.
            PrepareFormData();
            defaultStyle = workbook.DefaultStyle;
            //Renderer the whole node structure.
            SheetPrintLayout pageEnum = new SheetPrintLayout(workbook);
            // Render is called for every sheet, hidden ones included, in workbook order;
            // RenderDocument instead skips hidden sheets.
            foreach (Worksheet sheet in workbook.Worksheets)
            {
                pageEnum.Render(sheet, printOptions);
            }
            pages = new ArrayList();
            int stepKey = -1;
            int index = 1;
            for (int stepCount = 0; stepCount < pageEnum.RenderedPages.Count; stepCount++)
            {
                PageEntry page = (PageEntry)pageEnum.RenderedPages[stepCount];
                Worksheet sheet = this.workbook.Worksheets[page.SheetIndex];
                // Numbering restarts at the sheet's FirstPageNumber when a new sheet begins and
                // its numbering is not automatic; otherwise it continues. For example, sheet A
                // (automatic, 2 pages) gets 1 and 2, sheet B starting at 10 gets 10 and 11, and an
                // automatic sheet C after it continues at 12.
                if (sheet.GetSheetKey() != stepKey && !sheet.PageSetup.IsAutoFirstPageNumber)
                    index = sheet.PageSetup.FirstPageNumber;
                // Each PageItem also receives the total page count, the full rendered list and a
                // reference back to this renderer.
                PageItem buffer = new PageItem(sheet, page, index, pageEnum.RenderedPages.Count, pageEnum.RenderedPages, printOptions, this);
                index++;

                stepKey = sheet.GetSheetKey();
                pages.Add(buffer);
            }
        }


        /// <summary>
        /// To layout one worksheet ,get pages' infomation.
        /// </summary>
        /// <param name="printOptions"></param>
        internal void CollectSheetPages(Worksheet worksheet, ImageOrPrintOptions printOptions)
        {
            // Follows the same steps as CollectWorkbookPages but lays out only the given sheet;
            // each page's sheet is still looked up by SheetIndex, so numbering follows the same
            // rule.
            PrepareFormData();
            defaultStyle = this.workbook.DefaultStyle;
            this.worksheet = worksheet;
            //Renderer the whole node structure.
            SheetPrintLayout pageEnum = new SheetPrintLayout(workbook);
            pageEnum.Render(worksheet, printOptions);

            pages = new ArrayList();
            int beforeKey = -1;
            int index = 1;
            for (int i = 0; i < pageEnum.RenderedPages.Count; i++)
            {
                PageEntry page = (PageEntry)pageEnum.RenderedPages[i];
                Worksheet sheet = this.workbook.Worksheets[page.SheetIndex];
                if (sheet.GetSheetKey() != beforeKey && !sheet.PageSetup.IsAutoFirstPageNumber)
                    index = sheet.PageSetup.FirstPageNumber;
                PageItem buffer = new PageItem(sheet, page, index, pageEnum.RenderedPages.Count, pageEnum.RenderedPages, printOptions, this);
                index++;

                beforeKey = sheet.GetSheetKey();
                pages.Add(buffer);
            }
        }

        /// <summary>
        /// write pdf stream
        /// </summary>
        /// <param name="stream"></param>
        internal void ExportPdf(Stream stream)
        {
            try
            {
                // Reader is the output stream; the PDF writer receives it after every page and
                // again at close.
                Reader = stream;
                RenderDocument();
                // Seekable streams are rewound for the caller; non-seekable ones are left where
                // writing ended.
                if (Reader.CanSeek) Reader.Seek(0, SeekOrigin.Begin);
                // The page list is cleared, so the image and print methods need a new Collect call
                // after a PDF export.
                pages = null;
            }
            catch (Exception ex)
            {
                throw new CellsException(ExceptionType.FileFormat, ex.Message);
            }
        }

        private void PrepareFormData()
        {
            // Rebuilt on each call, keyed by the Hyperlink object with the target Cell as value.
            m_hStringLink_Cell = new Hashtable();

            Hashtable hNameRanges = new Hashtable();
            // Defined names are keyed by their Text; a later name with the same text replaces an
            // earlier one.
            foreach (Aspose.Cells.Name name in workbook.Worksheets.Names) hNameRanges[name.Text] = name;
            for (int i = 0; i < workbook.Worksheets.Count; i++)
            {
                Worksheet sheet = workbook.Worksheets[i];
                // Only visible sheets of type Worksheet contribute, and both cell hyperlinks and
                // shape hyperlinks are resolved.
                if (sheet.Type == SheetType.Worksheet && sheet.IsVisible)
                {
                    for (int j = 0; j < sheet.Hyperlinks.Count; j++)
                    {
                        Hyperlink link = sheet.Hyperlinks[j];
                        ResolveHyperlinkTarget(hNameRanges, link);
                    }
                    foreach (Shape shape in sheet.Shapes)
                    {
                        Hyperlink link = shape.Hyperlink;
                        if (link != null)
                            ResolveHyperlinkTarget(hNameRanges, link);
                    }
                }
            }
        }

        private void ResolveHyperlinkTarget(Hashtable hNameRanges, Hyperlink link)
        {
            // The address is lowercased for the sheet-reference test, but defined names further
            // down are matched against the original address.
            string link_address = link.Address.ToLower();
            if (link_address.IndexOf("!") != -1)
            {
                string[] link_SheetName = link_address.Split('!');
                // Only the part after the first '!' is checked: it must be non-empty, contain no
                // "http" and be a cell name.
                if (link_SheetName[1] != null && link_SheetName[1] != ""
                    && link_SheetName[1].IndexOf("http") == -1
                    && NumericText.IsCellName(link_SheetName[1]))
                {
                    string sheetname = link_SheetName[0];
                    // A quoted sheet name loses its first and last characters. For example, "'my
                    // sheet'!$b$3" gives sheet "my sheet" and, after the '$' signs are removed,
                    // cell b3, which is row 2 and column 1 in zero-based indices.
                    if (sheetname[0] == '\'')
                        sheetname = sheetname.Substring(1, sheetname.Length - 2);
                    Worksheet sheet = workbook.Worksheets[sheetname];
                    if (sheet != null)
                    {
                        try
                        {
                            link_SheetName[1] = link_SheetName[1].Replace("$", "");
                            int row, column;
                            Aspose.Cells.CellsHelper.CellNameToIndex(link_SheetName[1], out row, out column);
                            Aspose.Cells.Cell cell = sheet.Cells.GetCell(row, column, false);
                            // A link that is already mapped keeps its first target; a cell name
                            // that fails to convert is skipped, and the link stays unmapped.
                            if (m_hStringLink_Cell[link] == null)
                                m_hStringLink_Cell.Add(link, cell);
                        }
                        catch
                        {
                        }
                    }
                }
                // An address with '!' never falls through to the defined-name lookup, even when no
                // cell was found.
                return;
            }
            else if (hNameRanges.Contains(link.Address))
            {
                // A matching defined name points at the top-left cell of its first range; a name
                // with no ranges leaves the link unmapped.
                Aspose.Cells.Name name = (Aspose.Cells.Name)hNameRanges[link.Address];
                int sheetIndex = 0;
                Aspose.Cells.Range[] ranges = name.GetRanges();
                if (ranges != null && ranges.Length > 0)
                {
                    Aspose.Cells.Range range = ranges[0];
                    sheetIndex = range.Worksheet.Index;
                    Aspose.Cells.Cell cell = workbook.Worksheets[sheetIndex].Cells.GetCell(range.FirstRow, range.FirstColumn, false);
                    if (m_hStringLink_Cell[link] == null)
                        m_hStringLink_Cell.Add(link, cell);
                }
                return;
            }
        }
        private void RenderDocument()
        {
            // The cast requires the workbook's SaveOptions to be PdfSaveOptions; any other type
            // throws, and ExportPdf reports that as a CellsException.
            PdfSaveOptions sOpts = (PdfSaveOptions)this.workbook.SaveOptions;
            pdfSettings.SetSecurity(sOpts.EncryptionDetails);
            pdfSettings.SetSortNamesByScript(sOpts.SortNamesByScript);
            pdfSettings.SetPdfSecurityOptions(sOpts.SecurityOptions);
            pdfSettings.SetCheckFont(sOpts.CheckFontCompatibility);

            // The PDF layout options come only from OnePagePerSheet and PrintingPageType; all
            // other image options keep their defaults.
            Aspose.Cells.Rendering.ImageOrPrintOptions imageOption = new Aspose.Cells.Rendering.ImageOrPrintOptions();
            imageOption.OnePagePerSheet = sOpts.OnePagePerSheet;
            imageOption.PrintingPage = sOpts.PrintingPageType;

            // From here on the renderer is a PdfRenderer; the ChartPainter used by the image and
            // print methods is replaced.
            renderer = new PdfRenderer(pdfWriter, pdfSettings);
            renderer.chartType = sOpts.ChartImageType;

            this.PrepareFormData();

            // Bookmark entries are recorded before any page renders, because each PageItem
            // receives m_hBookmarkDestinations.
            CollectBookmarkDestinations(pdfSettings.GetBookmarks());

            defaultStyle = this.workbook.DefaultStyle;

            // When a default font is set, it is wrapped in a FontMapping tied to the PDF document,
            // and the named-destination page index is cleared.
            if (pdfSettings.GetDefaultFont() != null)
            {
                pdfSettings.SetDefaultFont(new FontMapping(((PdfRenderer)renderer).GetDocument(), pdfSettings.GetDefaultFont()));
                pdfSettings.GetNamedDestinationPageIndex().Clear();
            }

            SheetPrintLayout pageEnum = new SheetPrintLayout(workbook);
            foreach (Worksheet sheet in workbook.Worksheets)
            {
                // Hidden sheets are not laid out; pivot tables that are not yet initialized are
                // refreshed before layout.
                if (sheet.IsVisible)
                {
                    //To get PivotTables' details.
                    if (sheet.PivotTables != null && sheet.PivotTables.Count > 0)
                    {
                        for (int i = 0; i < sheet.PivotTables.Count; i++)
                        {
                            if (sheet.IsVisible && !sheet.PivotTables[i].IsInitialized)
                                sheet.PivotTables[i].RefreshData();
                        }


                    }

                    pageEnum.Render(sheet, imageOption);
                }
            }

            int stepKey = -1;
            int index = 1;
            for (int i = 0; i < pageEnum.RenderedPages.Count; i++)
            {
                PageEntry page = (PageEntry)pageEnum.RenderedPages[i];
                // EndSheet is called between pages of different sheets; here sheets are compared
                // by SheetIndex rather than by sheet key.
                if (page.SheetIndex != stepKey && stepKey != -1)
                    renderer.EndSheet();
                // A full collection, waiting for finalizers, runs every 200 pages.
                if (i % 200 == 0 && i != 0)
                {
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }
                Worksheet sheet = this.workbook.Worksheets[page.SheetIndex];
                // Page numbering follows the same rule as in CollectWorkbookPages.
                if (page.SheetIndex != stepKey && !sheet.PageSetup.IsAutoFirstPageNumber)
                    index = sheet.PageSetup.FirstPageNumber;
                PageItem buffer = new PageItem(sheet, page, index, pageEnum.RenderedPages.Count, pageEnum.RenderedPages, imageOption, this);
                index++;
                // Every page gets the same hashtable instances, so WriteHyperLinks later reads
                // whatever entries were added while the pages rendered.
                buffer.HyperlinkCells = m_hStringLink_Cell;
                buffer.BookmarkDestinations = m_hBookmarkDestinations;
                buffer.LinkCells = m_hLinkKey_Cell;
                buffer.CellDestinations = m_hCell_Destination;
                buffer.LinkLabels = m_hLinkKey_Label;
                // Black-and-white mode is set per page from that sheet's PageSetup, or for all
                // pages when OriginalPageSize is set.
                renderer.SetBlackAndWhite(sheet.PageSetup.BlackAndWhite || (imageOption != null && imageOption.OriginalPageSize));
                renderer.RenderObjects(buffer);
                stepKey = page.SheetIndex;
                // The writer receives the output stream, and the writer and workbook ClearData
                // calls run after each page, not only at the end.
                pdfWriter.SetReader(Reader);
                pdfWriter.ClearData();
                workbook.ClearData();
                buffer = null;
            }
            // An empty layout still produces one blank page, sized like the first sheet's paper.
            if (pageEnum.RenderedPages.Count == 0)
                StackDummyPage((PdfRenderer)renderer);

            // Links and bookmarks are written after the page loop, once every page has been given
            // the shared tables; the writer is then closed.
            WriteHyperLinks();
            WriteBookmarks();
            renderer.FinishRendering();
            pdfWriter.SetReader(Reader);
            pdfWriter.Close();
            // With pdfWriter set to null, a second ExportPdf on this instance has no writer to
            // pass to a new PdfRenderer.
            pdfWriter = null;
            pageEnum = null;
            renderer = null;
        }

        /// <summary>
        /// 画一个空白页
        /// </summary>
        /// <param name="pdfRenderer"></param>
        private void StackDummyPage(PdfRenderer pdfRenderer)
        {
            // The default is 595.28 by 841.89 points. When a sheet exists, the first sheet's paper
            // size in inches times 72 is used instead; for example, 8.5 by 11 inches gives 612 by
            // 792.
            double pageWidth = 595.2755905511812;
            double pageHeight = 841.8897637795276;
            if (workbook != null && workbook.Worksheets.Count > 0)
            {
                Aspose.Cells.PageSetup ppst = workbook.Worksheets[0].PageSetup;
                HatchMapper.GetPaperSize(ppst, out pageWidth, out pageHeight);
                pageWidth *= 72;
                pageHeight *= 72;
            }
            PageSize obj = new PageSize((float)pageWidth, (float)pageHeight);
            // Drawing goes through the renderer field; a PageSize carries only a size, so the page
            // comes out blank.
            renderer.RenderObjects(obj);
        }

        /// <summary>
        /// Point the internal links of the PDF at the pages and positions of their target cells.
        /// </summary>
        private void WriteHyperLinks()
        {
            // Runs only when the renderer is a PdfRenderer and at least one link key has a target
            // cell.
            if (renderer is PdfRenderer && m_hLinkKey_Cell != null && m_hLinkKey_Cell.Count > 0)
            {
                PdfRenderer pdfRenderer = (PdfRenderer)renderer;
                foreach (object key in m_hLinkKey_Cell.Keys)
                {
                    Cell cell = (Cell)m_hLinkKey_Cell[key];
                    string destination = (string)m_hCell_Destination[cell];
                    // Links whose cell has no recorded destination are left as they are.
                    if (destination != null && destination.Length > 0)
                    {
                        // The destination string has the form page_x_y and is parsed with the
                        // current culture; for example, "2_36.5_120" gives page 2 and point (36.5,
                        // 120).
                        string[] parts = destination.Split('_');
                        int pageIndex = int.Parse(parts[0]);
                        float x = float.Parse(parts[1]);
                        float y = float.Parse(parts[2]);
                        TextLabel label = (TextLabel)m_hLinkKey_Label[key];
                        foreach (PdfLink item in pdfRenderer.GetDocument().GetLinks().Items)
                        {
                            // Every PDF link still named after the label text is renamed to the
                            // destination string. The label then takes that string, and a named
                            // destination pointing at the page and point is registered under it.
                            if (item.GetDestinationName() == label.Text) item.SetDestinationName(destination);
                        }
                        label.Text = destination;
                        pdfRenderer.GetDocument().GetLinks().Destinations[label.Text] = new OutlineTarget(pageIndex, new PointF(x, y));
                    }
                }
            }
        }

        private void WriteBookmarks()
        {
            // Without a bookmark tree nothing is written; the root entry goes in at outline level
            // 0.
            if (pdfSettings.GetBookmarks() == null) return;
            AddBookmark(pdfSettings.GetBookmarks(), 0);
        }

        private void CollectBookmarkDestinations(Aspose.Cells.Rendering.PdfBookmarkEntry oEntry)
        {
            // An entry without a destination is skipped together with all its sub-entries; the
            // stored values are null, so the table serves as a set of entries.
            if (oEntry != null && oEntry.Destination != null)
            {
                m_hBookmarkDestinations[oEntry] = null;
                if (oEntry != null && oEntry.SubEntry != null && oEntry.SubEntry.Count > 0)
                {
                    foreach (Aspose.Cells.Rendering.PdfBookmarkEntry entry in oEntry.SubEntry) CollectBookmarkDestinations(entry);
                }
            }
            return;
        }

        private void AddBookmark(Aspose.Cells.Rendering.PdfBookmarkEntry e, int intLevel)
        {
            if (e != null)
            {
                // Each entry targets DestinationPosition on page DestinationPageIndex.
                OutlineTarget target = new OutlineTarget(e.DestinationPageIndex, e.DestinationPosition);
                // An entry with empty text gets no outline item and lowers the level, so its
                // children land at the entry's own level. For example, a textless entry at level 1
                // sends its children to level 1, while an entry with text at level 1 sends them to
                // level 2.
                if (e.Text != null && e.Text.Length > 0) ((PdfRenderer)renderer).GetDocument().GetOutlines().AddEntry(e.Text, intLevel, target, e.IsOpen);
                else intLevel--;
                if (e.SubEntry != null && e.SubEntry.Count > 0)
                {
                    intLevel = intLevel + 1;
                    foreach (Aspose.Cells.Rendering.PdfBookmarkEntry e2 in e.SubEntry) AddBookmark(e2, intLevel);
                }
            }
        }
    }
}
