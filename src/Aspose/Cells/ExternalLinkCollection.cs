using LinkModel;
using ExternalLinkTargets;

namespace Aspose.Cells
{
    /// <summary>
    /// The links of a workbook to workbooks that its formulas refer to.
    /// </summary>
    /// <remarks>
    /// The links themselves are the workbook's link list (WorksheetCollection.GetExternalLinks);
    /// one entry of it stands for the workbook itself, and the extern sheet table points at the
    /// sheets of each link through it.
    /// </remarks>
    internal class ExternalLinkCollection
    {
        private WorksheetCollection worksheets;

        internal ExternalLinkCollection(WorksheetCollection worksheets)
        {
            this.worksheets = worksheets;
        }

        /// <summary>
        /// Takes the links that a reader has read as the workbook's links, and finds the entry of
        /// the workbook itself among them.
        /// </summary>
        internal void LoadTargets(LinkTargetCollection links)
        {
            this.worksheets.SetExternalLinks(links);
            if (links == null)
            {
                return;
            }
            for (int i = 0; i < links.Count; i++)
            {
                if (links.GetAt(i).IsSelfReference())
                {
                    this.worksheets.SetSelfLinkIndex(i);
                    break;
                }
            }
        }

        /// <summary>
        /// Completes the links once every sheet is read: the workbook gets its own link entry
        /// when it has none, and each sheet an entry of the extern sheet table under it, so that
        /// formulas can name every sheet.
        /// </summary>
        internal void Resolve(Worksheet defaultSheet)
        {
            LinkTargetCollection links = this.worksheets.GetExternalLinks();
            if (links == null)
            {
                links = new LinkTargetCollection();
                this.worksheets.SetExternalLinks(links);
            }
            if (this.worksheets.GetSelfLinkIndex() < 0)
            {
                LoadTargets(links);
            }
            if (this.worksheets.GetSelfLinkIndex() < 0)
            {
                LinkTarget self = new LinkTarget();
                self.SetSelfReference(true);
                this.worksheets.SetSelfLinkIndex(links.Count);
                links.AddTarget(self);
            }
            ushort selfIndex = (ushort)this.worksheets.GetSelfLinkIndex();
            for (int i = 0; i < this.worksheets.Count; i++)
            {
                this.worksheets.GetExternSheets().FindOrAddEntry(selfIndex, (ushort)i, (ushort)i);
            }
        }

        /// <summary>
        /// Completes the links once every sheet of a binary workbook is read.
        /// </summary>
        internal void Resolve()
        {
            Resolve(this.worksheets.GetDefaultSheet());
        }
    }
}
