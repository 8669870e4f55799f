using System.IO;
using System.Xml;

namespace QueryTablePartWriting
{
    /// <summary>
    /// Writes a query table part. The part is kept as the package the workbook was read from
    /// holds it; the query table's two settings (adjusting the column widths and preserving the
    /// formatting when refreshed) are written onto it.
    /// </summary>
    internal class QueryTablePartWriter
    {
        private WorkbookPackageWriting.WorkbookPackager packager;
        private Aspose.Cells.QueryTable queryTable;

        internal QueryTablePartWriter(WorkbookPackageWriting.WorkbookPackager packager, Aspose.Cells.QueryTable queryTable)
        {
            this.packager = packager;
            this.queryTable = queryTable;
        }

        internal void SNpN66QNT(XmlTextWriter writer)
        {
            PackageArchives.PackageArchive archive = packager.Archive;
            PackageArchiveEntries.ArchiveEntry entry = archive == null ? null : archive.GetEntry(queryTable.TD2NIffpX);
            if (entry == null)
            {
                return;
            }
            XmlDocument document;
            using (Stream stream = archive.OpenEntry(entry))
            {
                document = XmlHelpers.XmlDocumentLoader.Load(stream);
            }
            XmlElement root = document.DocumentElement;
            root.SetAttribute("adjustColumnWidth", App.CellFormatting.EnumConverters.FormatInt(queryTable.AdjustColumnWidth ? 1 : 0));
            root.SetAttribute("preserveFormatting", App.CellFormatting.EnumConverters.FormatInt(queryTable.PreserveFormatting ? 1 : 0));
            writer.WriteRaw(XmlHelpers.XmlDocumentLoader.GetRootXml(document));
        }
    }
}
