using System.Collections;

namespace Aspose.Cells
{
    /// <summary>
    /// What the readers of a package keep about it while, and after, a workbook is read from it:
    /// the package itself, the parts already read, the media, the shared string items and the
    /// paths of the main parts.
    /// </summary>
    internal class WorkbookLoadState
    {
        private WorkbookLoadSource source;

        internal ArrayList LoadedPartNames = new ArrayList();

        internal ArrayList LoadedImageNames = new ArrayList();

        internal ArrayList MediaEntries = new ArrayList();

        internal ArrayList AuxiliaryEntries = new ArrayList();

        internal ArrayList BackgroundImages = new ArrayList();

        /// <summary>
        /// The shared string items ("si") of the package, as the relationship parser found them.
        /// </summary>
        internal ArrayList SharedStringItems;

        /// <summary>
        /// The relationships of the package (its Items).
        /// </summary>
        internal ImportState.ImportContext PackageRelations = new ImportState.ImportContext();

        internal WorkbookLayoutInfo.LayoutInfo Layout = new WorkbookLayoutInfo.LayoutInfo();

        /// <summary>
        /// The warnings met while reading (its Items), such as a pivot cache whose source was not
        /// found.
        /// </summary>
        internal ImportState.ImportContext LoadWarnings = new ImportState.ImportContext();

        /// <summary>
        /// Workbook-level extension data of the package, kept to be written back.
        /// </summary>
        internal ExtensionDataSets.ExtensionDataSet Values = new ExtensionDataSets.ExtensionDataSet();

        internal ExtensionDataSets.ExtensionDataSet Store
        {
            get { return this.Values; }
        }

        internal bool HasCustomXml;

        internal bool HasWorkbookPart;

        internal string DocumentPath;

        internal string CustomXmlPath;

        internal string WorkbookPartName;

        internal WorkbookLoadState(WorkbookLoadSource source)
        {
            this.source = source;
            if (this.PackageRelations.Items == null)
            {
                this.PackageRelations.Items = new ArrayList();
            }
        }

        internal WorkbookLoadSource Source
        {
            get { return this.source; }
        }

        /// <summary>
        /// Notes that the part of that name has been read (its file name joins LoadedPartNames).
        /// </summary>
        internal void MarkPartLoaded(string partName)
        {
            if (partName == null)
            {
                return;
            }
            string name = System.IO.Path.GetFileName(partName);
            if (!this.LoadedPartNames.Contains(name))
            {
                this.LoadedPartNames.Add(name);
            }
        }

        internal void MarkLoaded(string partName)
        {
            MarkPartLoaded(partName);
        }

        /// <summary>
        /// Ends the reading of the package's parts: the media collected for the drawings are
        /// let go.
        /// </summary>
        internal void FinishLoading()
        {
            this.MediaEntries.Clear();
        }
    }
}
