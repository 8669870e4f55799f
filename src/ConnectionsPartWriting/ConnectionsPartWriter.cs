namespace ConnectionsPartWriting
{
    /// <summary>
    /// Writes the connections part of a workbook: the workbook's connection data, kept as the
    /// part it was read from.
    /// </summary>
    internal class ConnectionsPartWriter
    {
        private WorkbookPackageWriting.WorkbookPackager packager;

        internal ConnectionsPartWriter(WorkbookPackageWriting.WorkbookPackager packager)
        {
            this.packager = packager;
        }

        internal void dxHNOSgKe(System.Xml.XmlTextWriter writer)
        {
            byte[] connections = packager.Workbook.ConnectionData;
            if (connections != null)
            {
                writer.WriteRaw(System.Text.Encoding.UTF8.GetString(connections));
            }
        }
    }
}
