using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;

namespace SheetImageExport
{
    /// <summary>
    /// Writes pages as an XPS document.
    /// </summary>
    /// <remarks>
    /// The document is a package of one fixed document whose pages each show a picture of the
    /// drawn page, filling the paper. Pages are written as they are drawn; the document's own
    /// parts follow when rendering finishes.
    /// </remarks>
    internal class XpsExporter
    {
        private const string XpsNamespace = "http://schemas.microsoft.com/xps/2005/06";

        /// <summary>The format charts are drawn in.</summary>
        internal ImageFormat chartType = ImageFormat.Png;

        private Packaging.PackageArchive archive;

        private ChartPainter painter = new ChartPainter();

        private int pageCount;

        private bool finished;

        internal XpsExporter(Stream stream)
        {
            this.archive = new Packaging.PackageArchive(stream);
        }

        /// <summary>
        /// Adds a page showing the drawn page, with its picture.
        /// </summary>
        internal void RenderObjects(PageItem page)
        {
            this.pageCount++;
            int number = this.pageCount;
            this.painter.chartType = this.chartType;
            // The page's units are 1/96 inch; its picture is drawn at twice that.
            float width = page.Width * 96f;
            float height = page.Height * 96f;
            byte[] png = this.painter.RenderPagePng(page, 192f, true);
            this.WriteEntry("Documents/1/Resources/Images/" + number + ".png", png);
            string size = Number(width) + "," + Number(height);
            string pixels;
            using (MemoryStream stream = new MemoryStream(png))
            using (System.Drawing.Image image = System.Drawing.Image.FromStream(stream))
            {
                pixels = image.Width + "," + image.Height;
            }
            this.WriteText("Documents/1/Pages/" + number + ".fpage",
                "<FixedPage xmlns=\"" + XpsNamespace + "\" Width=\"" + Number(width) + "\" Height=\"" + Number(height) + "\" xml:lang=\"und\">"
                + "<Path Data=\"M 0,0 L " + Number(width) + ",0 " + size + " 0," + Number(height) + " z\"><Path.Fill>"
                + "<ImageBrush ImageSource=\"/Documents/1/Resources/Images/" + number + ".png\" Viewbox=\"0,0," + pixels + "\" ViewboxUnits=\"Absolute\" Viewport=\"0,0," + size + "\" ViewportUnits=\"Absolute\"/>"
                + "</Path.Fill></Path></FixedPage>");
            this.WriteText("Documents/1/Pages/_rels/" + number + ".fpage.rels",
                "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">"
                + "<Relationship Id=\"R1\" Type=\"http://schemas.microsoft.com/xps/2005/06/required-resource\" Target=\"../Resources/Images/" + number + ".png\"/>"
                + "</Relationships>");
        }

        /// <summary>
        /// Adds a blank page of the size (in points).
        /// </summary>
        internal void RenderObjects(PageSize size)
        {
            this.pageCount++;
            this.WriteText("Documents/1/Pages/" + this.pageCount + ".fpage",
                "<FixedPage xmlns=\"" + XpsNamespace + "\" Width=\"" + Number(size.Width * 96f / 72f) + "\" Height=\"" + Number(size.Height * 96f / 72f) + "\" xml:lang=\"und\"/>");
        }

        /// <summary>
        /// The pages of the next sheet follow in the same document.
        /// </summary>
        internal void EndSheet()
        {
        }

        /// <summary>
        /// Writes the document's own parts and ends the package.
        /// </summary>
        internal void FinishRendering()
        {
            if (this.finished)
            {
                return;
            }
            this.finished = true;
            StringBuilder document = new StringBuilder("<FixedDocument xmlns=\"" + XpsNamespace + "\">");
            for (int i = 1; i <= this.pageCount; i++)
            {
                document.Append("<PageContent Source=\"Pages/").Append(i).Append(".fpage\"/>");
            }
            document.Append("</FixedDocument>");
            this.WriteText("Documents/1/FixedDoc.fdoc", document.ToString());
            this.WriteText("FixedDocSeq.fdseq", "<FixedDocumentSequence xmlns=\"" + XpsNamespace + "\"><DocumentReference Source=\"/Documents/1/FixedDoc.fdoc\"/></FixedDocumentSequence>");
            this.WriteText("_rels/.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">"
                + "<Relationship Id=\"R0\" Type=\"http://schemas.microsoft.com/xps/2005/06/fixedrepresentation\" Target=\"/FixedDocSeq.fdseq\"/></Relationships>");
            this.WriteText("[Content_Types].xml", "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">"
                + "<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/>"
                + "<Default Extension=\"fdseq\" ContentType=\"application/vnd.ms-package.xps-fixeddocumentsequence+xml\"/>"
                + "<Default Extension=\"fdoc\" ContentType=\"application/vnd.ms-package.xps-fixeddocument+xml\"/>"
                + "<Default Extension=\"fpage\" ContentType=\"application/vnd.ms-package.xps-fixedpage+xml\"/>"
                + "<Default Extension=\"png\" ContentType=\"image/png\"/></Types>");
            this.archive.Finish();
        }

        private void WriteText(string name, string xml)
        {
            this.WriteEntry(name, Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>" + xml));
        }

        private void WriteEntry(string name, byte[] data)
        {
            this.archive.kuhuTsZSe(name);
            this.archive.Write(data, 0, data.Length);
        }

        private static string Number(float value)
        {
            return value.ToString("0.##", CultureInfo.InvariantCulture);
        }
    }
}
