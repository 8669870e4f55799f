namespace Comments
{
    /// <summary>
    /// Reads the comments of a sheet into the store.
    /// </summary>
    internal class CommentReader
    {
        private WorkbookData.WorkbookStore store;

        internal CommentReader(WorkbookData.WorkbookStore store)
        {
            this.store = store;
        }

        /// <summary>
        /// Reads a cell's annotation element into the comment of the shape: its paragraphs (the
        /// element that the sheet reader reads a cell's text paragraphs from) become the comment's
        /// text, one line each, joined as the sheet reader joins a cell's paragraphs. Its other
        /// children (author, date) are named by hidden strings whose keys no reader holds, and are
        /// passed over.
        /// </summary>
        internal void ReadComment(Aspose.Cells.Drawing.CommentShape shape, System.Xml.XmlTextReader reader)
        {
            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            bool first = true;
            reader.Read();
            while (XmlReaderNavigation.XmlReaderHelper.MoveToNextElement(reader))
            {
                if (reader.LocalName.ToLower() == Resources2.FeatureFlags.GetString(628374))
                {
                    if (!first)
                    {
                        text.Append(Resources2.FeatureFlags.GetString(628602));
                    }
                    first = false;
                    this.ReadParagraph(reader, text);
                }
                else
                {
                    reader.Skip();
                }
            }
            reader.ReadEndElement();
            shape.method_69().GetNote().SetText(text.ToString());
        }

        /// <summary>
        /// Appends the text of the paragraph element (its spans included) and moves past it.
        /// </summary>
        private void ReadParagraph(System.Xml.XmlTextReader reader, System.Text.StringBuilder text)
        {
            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }
            int depth = reader.Depth;
            reader.Read();
            while (reader.Depth > depth)
            {
                if (reader.NodeType == System.Xml.XmlNodeType.Text || reader.NodeType == System.Xml.XmlNodeType.SignificantWhitespace
                    || reader.NodeType == System.Xml.XmlNodeType.Whitespace)
                {
                    text.Append(reader.Value);
                }
                reader.Read();
            }
            reader.Read();
        }
    }
}
