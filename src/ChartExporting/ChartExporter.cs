namespace ChartExporting
{
    /// <summary>
    /// Exports a chart.
    /// </summary>
    internal class ChartExporter
    {
        // The keys of the chart's parts under its folder, as the exporter's entry list names them.
        private static readonly int[] PartKeys = { 186320, 186368, 186414 };

        private Packaging.PackageArchive archive;

        private string name;

        internal ChartExporter(Packaging.PackageArchive archive, Aspose.Cells.Drawing.ChartShape shape, string name)
        {
            this.archive = archive;
            this.name = name;
        }

        /// <summary>
        /// Writes the chart's parts into the archive under the names that the entry list gives
        /// them. Their markup is hidden, so each part is written without content.
        /// </summary>
        internal void RCON39ndS()
        {
            string folder = Resources2.FeatureFlags.IUuZohKNx(186282) + this.name;
            foreach (int key in PartKeys)
            {
                PackageArchiveEntries.ArchiveEntry entry = this.archive.kuhuTsZSe(folder + Resources2.FeatureFlags.IUuZohKNx(key));
                entry.method_5(System.DateTime.Now);
                this.archive.Flush();
            }
        }
    }
}
