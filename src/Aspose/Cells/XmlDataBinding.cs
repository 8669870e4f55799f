namespace Aspose.Cells
{
    /// <summary>
    /// The data binding of an XML map.
    /// </summary>
    public class XmlDataBinding
    {
        internal XmlDataBinding()
        {
        }

        internal bool FileBinding { get; set; }

        internal string FileBindingName { get; set; }

        internal int ConnectionId { get; set; }

        internal string DataBindingName { get; set; }

        internal DisplayKinds.DisplayKind LoadMode { get; set; }
    }
}
