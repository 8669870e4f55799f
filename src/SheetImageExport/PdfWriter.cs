using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;

namespace SheetImageExport
{
    /// <summary>
    /// Writes a PDF document to a stream.
    /// </summary>
    /// <remarks>
    /// Each page is a picture of the drawn page. The pictures are written as soon as their
    /// page is done (ClearData), so that only the page being drawn is kept; the page objects,
    /// their links, the outline and the cross-reference table follow on Close, when every
    /// destination is known.
    /// </remarks>
    internal class PdfWriter
    {
        private Stream output;

        private long position;

        private bool started;

        private bool closed;

        // Byte offset of each object, by object number (1 the catalog, 2 the page tree).
        private ArrayList offsets = new ArrayList();

        private int nextId = 3;

        private PdfDocument document = new PdfDocument();

        // Pages drawn but not yet written, and pages written (PageRecord).
        private ArrayList pending = new ArrayList();

        private ArrayList pages = new ArrayList();

        internal PdfWriter()
        {
        }

        /// <summary>
        /// The links, destinations and outline of the document.
        /// </summary>
        internal PdfDocument GetDocument()
        {
            return this.document;
        }

        /// <summary>
        /// The number of pages added so far.
        /// </summary>
        internal int PageCount
        {
            get { return this.pages.Count + this.pending.Count; }
        }

        /// <summary>
        /// The stream the document is written to.
        /// </summary>
        internal void SetReader(Stream stream)
        {
            this.output = stream;
        }

        /// <summary>
        /// Adds a page of the size in points showing a JPEG picture of the pixel size; a null
        /// picture leaves the page blank.
        /// </summary>
        internal void AddPage(float width, float height, byte[] jpeg, int pixelWidth, int pixelHeight)
        {
            PageRecord page = new PageRecord();
            page.Width = width;
            page.Height = height;
            page.Jpeg = jpeg;
            page.PixelWidth = pixelWidth;
            page.PixelHeight = pixelHeight;
            this.pending.Add(page);
        }

        /// <summary>
        /// Writes the pictures of the pages drawn since the last call and lets go of them.
        /// </summary>
        internal void ClearData()
        {
            if (this.output == null || this.pending.Count == 0)
            {
                return;
            }
            this.WriteHeader();
            foreach (PageRecord page in this.pending)
            {
                StringBuilder content = new StringBuilder();
                if (page.Jpeg != null)
                {
                    page.ImageId = this.nextId++;
                    this.BeginObject(page.ImageId);
                    this.Write("<< /Type /XObject /Subtype /Image /Width " + page.PixelWidth + " /Height " + page.PixelHeight
                        + " /ColorSpace /DeviceRGB /BitsPerComponent 8 /Filter /DCTDecode /Length " + page.Jpeg.Length + " >>\nstream\n");
                    this.Write(page.Jpeg);
                    this.Write("\nendstream\nendobj\n");
                    content.Append("q ").Append(Number(page.Width)).Append(" 0 0 ").Append(Number(page.Height)).Append(" 0 0 cm /Im0 Do Q\n");
                }
                page.ContentId = this.nextId++;
                this.BeginObject(page.ContentId);
                this.Write("<< /Length " + content.Length + " >>\nstream\n" + content + "endstream\nendobj\n");
                page.Jpeg = null;
                this.pages.Add(page);
            }
            this.pending.Clear();
            this.output.Flush();
        }

        /// <summary>
        /// Writes the pages, their links, the outline and the end of the document.
        /// </summary>
        internal void Close()
        {
            if (this.closed || this.output == null)
            {
                return;
            }
            this.ClearData();
            this.WriteHeader();
            foreach (PageRecord page in this.pages)
            {
                page.PageId = this.nextId++;
            }
            // The links of each page.
            ArrayList[] annotations = new ArrayList[this.pages.Count];
            foreach (PdfLink item in this.document.Items)
            {
                if (item.PageIndex < 0 || item.PageIndex >= this.pages.Count)
                {
                    continue;
                }
                int id = this.nextId++;
                PageRecord page = (PageRecord)this.pages[item.PageIndex];
                RectangleFText rect = new RectangleFText(item.Bounds, page.Height);
                this.BeginObject(id);
                this.Write("<< /Type /Annot /Subtype /Link /Border [0 0 0] /Rect [" + rect.Text + "] ");
                OutlineTarget target = (OutlineTarget)this.document.Destinations[item.GetDestinationName() ?? ""];
                if (target != null)
                {
                    this.Write("/Dest " + this.DestinationText(target) + " ");
                }
                else
                {
                    this.Write("/A << /S /URI /URI " + LiteralString(item.GetDestinationName() ?? "") + " >> ");
                }
                this.Write(">>\nendobj\n");
                if (annotations[item.PageIndex] == null)
                {
                    annotations[item.PageIndex] = new ArrayList();
                }
                annotations[item.PageIndex].Add(id);
            }
            for (int i = 0; i < this.pages.Count; i++)
            {
                PageRecord page = (PageRecord)this.pages[i];
                this.BeginObject(page.PageId);
                this.Write("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + Number(page.Width) + " " + Number(page.Height) + "] /Resources << ");
                if (page.ImageId != 0)
                {
                    this.Write("/XObject << /Im0 " + page.ImageId + " 0 R >> ");
                }
                this.Write(">> /Contents " + page.ContentId + " 0 R");
                if (annotations[i] != null)
                {
                    this.Write(" /Annots [");
                    foreach (int id in annotations[i])
                    {
                        this.Write(id + " 0 R ");
                    }
                    this.Write("]");
                }
                this.Write(" >>\nendobj\n");
            }
            int outlineId = this.WriteOutlines();
            this.BeginObject(2);
            StringBuilder kids = new StringBuilder();
            foreach (PageRecord page in this.pages)
            {
                kids.Append(page.PageId).Append(" 0 R ");
            }
            this.Write("<< /Type /Pages /Kids [" + kids + "] /Count " + this.pages.Count + " >>\nendobj\n");
            this.BeginObject(1);
            this.Write("<< /Type /Catalog /Pages 2 0 R" + (outlineId != 0 ? " /Outlines " + outlineId + " 0 R /PageMode /UseOutlines" : "") + " >>\nendobj\n");
            long xref = this.position;
            int count = this.nextId;
            this.Write("xref\n0 " + count + "\n0000000000 65535 f \n");
            for (int id = 1; id < count; id++)
            {
                long offset = id < this.offsets.Count && this.offsets[id] != null ? (long)this.offsets[id] : 0L;
                this.Write(offset.ToString("0000000000", CultureInfo.InvariantCulture) + " 00000 n \n");
            }
            this.Write("trailer\n<< /Size " + count + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            this.output.Flush();
            this.closed = true;
        }

        /// <summary>
        /// Writes the outline: each entry under the last one of a lower level before it. Returns
        /// the outline's object number, or 0 where it has no entry.
        /// </summary>
        private int WriteOutlines()
        {
            ArrayList entries = this.document.Outlines;
            if (entries.Count == 0)
            {
                return 0;
            }
            int rootId = this.nextId++;
            int n = entries.Count;
            int[] ids = new int[n];
            int[] parents = new int[n];
            for (int i = 0; i < n; i++)
            {
                ids[i] = this.nextId++;
                parents[i] = -1;
                int level = ((PdfDocument.OutlineEntry)entries[i]).Level;
                for (int j = i - 1; j >= 0; j--)
                {
                    if (((PdfDocument.OutlineEntry)entries[j]).Level < level)
                    {
                        parents[i] = j;
                        break;
                    }
                }
            }
            for (int i = 0; i < n; i++)
            {
                PdfDocument.OutlineEntry entry = (PdfDocument.OutlineEntry)entries[i];
                int previous = -1;
                int next = -1;
                int first = -1;
                int last = -1;
                int children = 0;
                for (int j = i - 1; j >= 0 && previous < 0; j--)
                {
                    if (parents[j] == parents[i])
                    {
                        previous = j;
                    }
                }
                for (int j = i + 1; j < n && next < 0; j++)
                {
                    if (parents[j] == parents[i])
                    {
                        next = j;
                    }
                }
                for (int j = i + 1; j < n; j++)
                {
                    if (parents[j] == i)
                    {
                        if (first < 0)
                        {
                            first = j;
                        }
                        last = j;
                        children++;
                    }
                }
                StringBuilder text = new StringBuilder();
                text.Append("<< /Title ").Append(HexString(entry.Text)).Append(" /Parent ").Append(parents[i] < 0 ? rootId : ids[parents[i]]).Append(" 0 R");
                if (previous >= 0)
                {
                    text.Append(" /Prev ").Append(ids[previous]).Append(" 0 R");
                }
                if (next >= 0)
                {
                    text.Append(" /Next ").Append(ids[next]).Append(" 0 R");
                }
                if (first >= 0)
                {
                    text.Append(" /First ").Append(ids[first]).Append(" 0 R /Last ").Append(ids[last]).Append(" 0 R /Count ").Append(entry.IsOpen ? children : -children);
                }
                if (entry.Target != null && entry.Target.PageIndex >= 0 && entry.Target.PageIndex < this.pages.Count)
                {
                    text.Append(" /Dest ").Append(this.DestinationText(entry.Target));
                }
                text.Append(" >>\nendobj\n");
                this.BeginObject(ids[i]);
                this.Write(text.ToString());
            }
            int top = 0;
            int firstTop = -1;
            int lastTop = -1;
            for (int i = 0; i < n; i++)
            {
                if (parents[i] < 0)
                {
                    if (firstTop < 0)
                    {
                        firstTop = i;
                    }
                    lastTop = i;
                    top++;
                }
            }
            this.BeginObject(rootId);
            this.Write("<< /Type /Outlines /First " + ids[firstTop] + " 0 R /Last " + ids[lastTop] + " 0 R /Count " + top + " >>\nendobj\n");
            return rootId;
        }

        private string DestinationText(OutlineTarget target)
        {
            int index = Math.Max(0, Math.Min(target.PageIndex, this.pages.Count - 1));
            PageRecord page = (PageRecord)this.pages[index];
            return "[" + page.PageId + " 0 R /XYZ " + Number(target.Position.X) + " " + Number(page.Height - target.Position.Y) + " null]";
        }

        private void WriteHeader()
        {
            if (this.started || this.output == null)
            {
                return;
            }
            this.started = true;
            this.Write("%PDF-1.4\n");
            this.Write(new byte[] { (byte)'%', 0xE2, 0xE3, 0xCF, 0xD3, (byte)'\n' });
        }

        private void BeginObject(int id)
        {
            while (this.offsets.Count <= id)
            {
                this.offsets.Add(null);
            }
            this.offsets[id] = this.position;
            this.Write(id + " 0 obj\n");
        }

        private void Write(string text)
        {
            this.Write(Encoding.ASCII.GetBytes(text));
        }

        private void Write(byte[] data)
        {
            this.output.Write(data, 0, data.Length);
            this.position += data.Length;
        }

        private static string Number(float value)
        {
            return value.ToString("0.##", CultureInfo.InvariantCulture);
        }

        // A text string of the document, in UTF-16 behind its byte order mark.
        private static string HexString(string text)
        {
            StringBuilder hex = new StringBuilder("<FEFF");
            foreach (byte b in Encoding.BigEndianUnicode.GetBytes(text ?? ""))
            {
                hex.Append(b.ToString("X2"));
            }
            return hex.Append('>').ToString();
        }

        // An ASCII string of the document, its parentheses and backslashes escaped.
        private static string LiteralString(string text)
        {
            StringBuilder literal = new StringBuilder("(");
            foreach (char c in text)
            {
                if (c == '(' || c == ')' || c == '\\')
                {
                    literal.Append('\\').Append(c);
                }
                else if (c < 32 || c > 126)
                {
                    literal.Append(Uri.EscapeDataString(c.ToString()));
                }
                else
                {
                    literal.Append(c);
                }
            }
            return literal.Append(')').ToString();
        }

        private class PageRecord
        {
            internal float Width;

            internal float Height;

            internal byte[] Jpeg;

            internal int PixelWidth;

            internal int PixelHeight;

            internal int ImageId;

            internal int ContentId;

            internal int PageId;
        }

        // A rectangle of a page in the document's coordinates, whose y runs up from the bottom.
        private struct RectangleFText
        {
            internal string Text;

            internal RectangleFText(System.Drawing.RectangleF bounds, float pageHeight)
            {
                this.Text = Number(bounds.Left) + " " + Number(pageHeight - bounds.Bottom) + " " + Number(bounds.Right) + " " + Number(pageHeight - bounds.Top);
            }
        }
    }
}
