using System.Xml;
using Resources2;

namespace XmlMapPartWriting
{
    /// <summary>
    /// Writes the XML maps part.
    /// </summary>
    internal class XmlMapsWriter
    {
        private const string MainNamespace = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";

        private Aspose.Cells.Workbook workbook;

        internal XmlMapsWriter(WorkbookPackageWriting.WorkbookPackager packager)
        {
            this.workbook = packager.Workbook;
        }

        internal XmlMapsWriter(Aspose.Cells.Workbook workbook)
        {
            this.workbook = workbook;
        }

        /// <summary>
        /// Writes the workbook's XML maps as XmlMapsReader reads them back (under the same
        /// names): the selection namespaces and map options, the schemas as kept, then each map
        /// with its settings and data binding.
        /// </summary>
        internal void Write(XmlTextWriter writer)
        {
            Aspose.Cells.XmlMapCollection maps = workbook.Worksheets.XmlMaps;
            writer.WriteStartDocument(true);
            writer.WriteStartElement(FeatureFlags.GetString(157860), MainNamespace);
            if (maps.SelectionNamespaces != null)
                writer.WriteAttributeString(FeatureFlags.GetString(157300), maps.SelectionNamespaces);
            if (maps.MapInfoOption != null)
                writer.WriteAttributeString(FeatureFlags.GetString(157314), maps.MapInfoOption);
            foreach (string schema in maps.SchemaXmls)
            {
                writer.WriteRaw(schema);
            }
            for (int i = 0; i < maps.Count; i++)
            {
                WriteMap(writer, maps[i]);
            }
            writer.WriteEndElement();
            writer.WriteEndDocument();
        }

        private static void WriteMap(XmlTextWriter writer, Aspose.Cells.XmlMap map)
        {
            writer.WriteStartElement(FeatureFlags.GetString(157372), MainNamespace);
            writer.WriteAttributeString(FeatureFlags.GetString(157382), ToText(map.Id));
            if (map.Name != null)
                writer.WriteAttributeString(FeatureFlags.GetString(157390), map.Name);
            if (map.RootElement != null)
                writer.WriteAttributeString(FeatureFlags.GetString(157402), map.RootElement);
            if (map.SchemaId != null)
                writer.WriteAttributeString(FeatureFlags.GetString(157428), map.SchemaId);
            writer.WriteAttributeString(FeatureFlags.GetString(157448), ToText(map.ShowValidationErrors));
            writer.WriteAttributeString(FeatureFlags.GetString(157516), ToText(map.AutoFit));
            writer.WriteAttributeString(FeatureFlags.GetString(157534), ToText(map.Append));
            writer.WriteAttributeString(FeatureFlags.GetString(157550), ToText(map.PreserveSortLayout));
            writer.WriteAttributeString(FeatureFlags.GetString(157594), ToText(map.PreserveFormat));
            Aspose.Cells.XmlDataBinding binding = map.DataBinding;
            if (binding != null)
            {
                writer.WriteStartElement(FeatureFlags.GetString(157626), MainNamespace);
                writer.WriteAttributeString(FeatureFlags.GetString(157652), ToText(binding.FileBinding));
                if (binding.FileBindingName != null)
                    writer.WriteAttributeString(FeatureFlags.GetString(157678), binding.FileBindingName);
                writer.WriteAttributeString(FeatureFlags.GetString(157712), ToText(binding.ConnectionId));
                if (binding.DataBindingName != null)
                    writer.WriteAttributeString(FeatureFlags.GetString(157782), binding.DataBindingName);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        private static string ToText(int value)
        {
            return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        private static string ToText(bool value)
        {
            return value ? "1" : "0";
        }
    }
}
