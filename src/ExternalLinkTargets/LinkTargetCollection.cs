using LinkModel;

namespace ExternalLinkTargets
{
    /// <summary>
    /// The external link targets of a workbook.
    /// </summary>
    internal class LinkTargetCollection : System.Collections.CollectionBase
    {
        internal LinkTargetCollection()
        {
        }

        /// <summary>
        /// Adds a link target at the end and returns its index.
        /// </summary>
        internal int Add(LinkTarget target)
        {
            return InnerList.Add(target);
        }

        internal int ip9ZaRLsu(LinkTarget target) => Add(target);

        internal int AddTarget(LinkTarget target) => Add(target);

        internal LinkTarget Get(int index)
        {
            return (LinkTarget)InnerList[index];
        }

        internal LinkTarget GetLink(int index) => Get(index);

        internal LinkTarget Gi0KQbSth(int index) => Get(index);

        internal LinkTarget GetAt(int index) => Get(index);

        internal LinkTarget GetExternBookByIndex(int index) => Get(index);

        /// <summary>
        /// The indexes that a DDE reference ("service|topic!item") is written with: the extern
        /// sheet entry of its DDE link and the one-based index of its item among the link's
        /// names. The link and the item are found, or added when the workbook has no such one.
        /// </summary>
        internal static int[] wittDOkBV(Aspose.Cells.WorksheetCollection worksheets, string reference)
        {
            int bar = reference.IndexOf('|');
            string service = reference.Substring(0, bar);
            string rest = reference.Substring(bar + 1);
            int bang = rest.LastIndexOf('!');
            string topic = Unquote(bang == -1 ? rest : rest.Substring(0, bang));
            string item = bang == -1 ? "" : Unquote(rest.Substring(bang + 1));
            string target = service + '\x3' + topic;
            LinkTargetCollection links = worksheets.GetLinkTargets();
            int bookIndex = -1;
            for (int i = 0; i < links.Count; i++)
            {
                LinkTarget link = links.Get(i);
                if (link.Kind() == CellType.LinkKind.Dde && string.Compare(link.Target(), target, true) == 0)
                {
                    bookIndex = i;
                    break;
                }
            }
            if (bookIndex == -1)
            {
                LinkTarget link = new LinkTarget(CellType.LinkKind.Dde);
                link.JoinTarget(service, topic);
                bookIndex = links.Add(link);
            }
            LinkTarget book = links.Get(bookIndex);
            int nameIndex = -1;
            for (int i = 0; i < book.Names().Count; i++)
            {
                if (string.Compare(((NameModels.LinkedExternalName)book.Names()[i]).GetName(), item, true) == 0)
                {
                    nameIndex = i;
                    break;
                }
            }
            if (nameIndex == -1)
            {
                NameModels.LinkedExternalName name = new NameModels.LinkedExternalName(book);
                name.SetName(item);
                nameIndex = book.Names().Add(name);
            }
            int sheetIndex = worksheets.GetExternSheets().FindOrAddEntry((ushort)bookIndex, 65534, 65534);
            return new int[] { sheetIndex, nameIndex + 1 };
        }

        // A topic or item written between single quotes, with doubled quotes inside, as text.
        private static string Unquote(string text)
        {
            if (text.Length > 1 && text[0] == '\'' && text[text.Length - 1] == '\'')
            {
                return text.Substring(1, text.Length - 2).Replace("''", "'");
            }
            return text;
        }
    }
}
