using System.Collections;
using System.Xml;

namespace RelationshipPartWriting
{
    /// <summary>
    /// Writes relationship parts.
    /// </summary>
    internal static class RelationshipPartWriter
    {
        private const string RelationshipsNamespace = "http://schemas.openxmlformats.org/package/2006/relationships";

        private const string ContentTypesNamespace = "http://schemas.openxmlformats.org/package/2006/content-types";

        /// <summary>
        /// Writes a relationships part: one relationship for each entry, with its id, type and
        /// target, and how the target is reached when the entry says so.
        /// </summary>
        internal static void S9nuFOOsw(XmlTextWriter writer, ArrayList relationships)
        {
            writer.WriteStartDocument(true);
            writer.WriteStartElement("Relationships", RelationshipsNamespace);
            foreach (Descriptors.ReferenceInfo relationship in relationships)
            {
                writer.WriteStartElement("Relationship", RelationshipsNamespace);
                writer.WriteAttributeString("Id", relationship.Reference);
                writer.WriteAttributeString("Type", relationship.Scope);
                writer.WriteAttributeString("Target", relationship.Path);
                if (relationship.Alias != null)
                {
                    writer.WriteAttributeString("TargetMode", relationship.Alias);
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.WriteEndDocument();
        }

        /// <summary>
        /// Writes the content types part of the package: a default entry for each extension and
        /// an override for each part that the packager lists, in its order.
        /// </summary>
        internal static void epv(WorkbookPackageWriting.WorkbookPackager packager, XmlTextWriter writer)
        {
            writer.WriteStartDocument(true);
            writer.WriteStartElement("Types", ContentTypesNamespace);
            foreach (PackageCustomProperties.PackageCustomProperty part in packager.OutputParts)
            {
                if (part.IsDefault)
                {
                    writer.WriteStartElement("Default", ContentTypesNamespace);
                    writer.WriteAttributeString("Extension", part.Extension);
                }
                else
                {
                    writer.WriteStartElement("Override", ContentTypesNamespace);
                    writer.WriteAttributeString("PartName", part.PartName);
                }
                writer.WriteAttributeString("ContentType", part.ContentType);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.WriteEndDocument();
        }
    }
}
