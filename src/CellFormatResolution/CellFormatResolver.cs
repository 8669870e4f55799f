using System.Text;
using System.Xml;

namespace CellFormatResolution
{
    /// <summary>
    /// Resolves the formats of the cells that a sheet reader reads.
    /// </summary>
    internal class CellFormatResolver
    {
        private SheetImportRegistry.WorksheetRegistry registry;

        internal CellFormatResolver(SheetImportRegistry.WorksheetRegistry registry)
        {
            this.registry = registry;
        }

        /// <summary>
        /// Reads the part of the workbook's shared strings: each child of its root is one string,
        /// added to the workbook's shared strings in order.
        /// </summary>
        internal void Read(XmlTextReader reader)
        {
            reader.MoveToContent();
            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }
            reader.Read();
            while (reader.NodeType != XmlNodeType.EndElement && !reader.EOF)
            {
                reader.MoveToContent();
                if (reader.NodeType == XmlNodeType.Element)
                {
                    fep(reader);
                }
                else
                {
                    reader.Skip();
                }
            }
        }

        /// <summary>
        /// Reads one string element (its text, or the text of its runs; phonetic runs are left
        /// out), adds it to the workbook's shared strings and returns its index there.
        /// </summary>
        internal int fep(XmlTextReader reader)
        {
            StringBuilder text = new StringBuilder();
            if (!reader.IsEmptyElement)
            {
                int depth = reader.Depth;
                int phoneticDepth = -1;
                reader.Read();
                while (!reader.EOF && !(reader.NodeType == XmlNodeType.EndElement && reader.Depth == depth))
                {
                    if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "rPh" && !reader.IsEmptyElement)
                    {
                        phoneticDepth = reader.Depth;
                    }
                    else if (reader.NodeType == XmlNodeType.EndElement && reader.Depth == phoneticDepth)
                    {
                        phoneticDepth = -1;
                    }
                    else if (phoneticDepth == -1 && (reader.NodeType == XmlNodeType.Text || reader.NodeType == XmlNodeType.SignificantWhitespace || reader.NodeType == XmlNodeType.CDATA))
                    {
                        text.Append(reader.Value);
                    }
                    reader.Read();
                }
            }
            reader.Read();
            Aspose.Cells.WorksheetCollection worksheets = registry.Workbook.Worksheets;
            return worksheets.SharedStrings.Add(new RichTextStrings.RichString(text.ToString(), -1));
        }
    }
}
