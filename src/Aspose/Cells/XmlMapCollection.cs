namespace Aspose.Cells
{
    /// <summary>
    /// The XML maps of the workbook, with the settings and schemas of the maps part.
    /// </summary>
    public class XmlMapCollection : System.Collections.CollectionBase
    {
        private System.Collections.ArrayList schemaXmls = new System.Collections.ArrayList();

        public XmlMap this[int index]
        {
            get { return (XmlMap)InnerList[index]; }
        }

        internal void AddMap(XmlMap map)
        {
            InnerList.Add(map);
        }

        /// <summary>
        /// The namespace declarations that the maps' XPaths use, as the part holds them.
        /// </summary>
        internal string SelectionNamespaces;

        /// <summary>
        /// The map options of the part, as read.
        /// </summary>
        internal string MapInfoOption;

        /// <summary>
        /// The schemas of the part (each as its XML text).
        /// </summary>
        internal System.Collections.ArrayList SchemaXmls
        {
            get { return this.schemaXmls; }
        }

        /// <summary>
        /// A text the binary save sets before it writes the maps part.
        /// </summary>
        internal string fTCF23FIH;
    }
}
