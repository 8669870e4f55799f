namespace Aspose.Cells
{
    /// <summary>
    /// An XML map of the workbook.
    /// </summary>
    public class XmlMap
    {
        internal XmlMap()
        {
        }

        internal int Id { get; set; }

        public string Name { get; set; }

        public string RootElement { get; set; }

        internal string SchemaId { get; set; }

        internal bool ShowValidationErrors { get; set; }

        internal bool AutoFit { get; set; }

        internal bool Append { get; set; }

        internal bool PreserveSortLayout { get; set; }

        internal bool PreserveFormat { get; set; }

        public XmlDataBinding DataBinding { get; set; }
    }
}
