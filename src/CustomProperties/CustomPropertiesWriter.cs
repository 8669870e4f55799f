/*
 * Writes the workbook's custom properties as a standalone XML document. Each entry comes from the
 * packager's OutputParts list, in list order. Every entry becomes one empty element holding a name
 * attribute and a value attribute. The ept flag on the entry decides which of two element shapes
 * and which name field are used. Nothing is written when the flag check with 19300 returns true,
 * which is the inverse of the core-properties gate.
 */
using System.Xml;

namespace CustomProperties
{
	internal class CustomPropertiesWriter
	{
		internal CustomPropertiesWriter(WorkbookPackageWriting.WorkbookPackager packager)
		{
			this.workbook = packager.Workbook;
			this.packager = packager;
		}

		internal void WriteXml(XmlTextWriter writer)
		{
			// When this returns true, the method exits before the declaration, so the caller gets
			// no output at all.
			if (Resources2.FeatureFlags.iew(19300))
			{
				return;
			}
			writer.WriteStartDocument(true);
			writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(471686));
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(471700), null, Resources2.FeatureFlags.IUuZohKNx(471714));
			// Every output part is cast to PackageCustomProperty, so a part of any other type throws
			// InvalidCastException partway through the document.
			for (int i = 0; i < this.packager.OutputParts.Count; i++)
			{
				PackageCustomProperties.PackageCustomProperty property = (PackageCustomProperties.PackageCustomProperty)this.packager.OutputParts[i];
				// The value always comes from DjLqU7rJG. The name comes from epu for flagged
				// entries and from S9nuFOOsw for the others.
				if (property.ept)
				{
					this.WriteFlaggedProperty(writer, property.epu, property.DjLqU7rJG);
				}
				else
				{
					this.WriteUnflaggedProperty(writer, property.S9nuFOOsw, property.DjLqU7rJG);
				}
			}
			writer.WriteEndElement();
			writer.WriteEndDocument();
			writer.Flush();
		}

		/// <summary>
		/// Uses the (localName, ns, value) overload with a null namespace, so the attributes are
		/// written without a prefix.
		/// </summary>
		private void WriteFlaggedProperty(XmlTextWriter writer, string name, string value)
		{
			writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(471838));
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(471856), null, name);
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(471878), null, value);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Has the same shape as WriteFlaggedProperty but with a different element name, and uses
		/// the two-argument attribute overload.
		/// </summary>
		private void WriteUnflaggedProperty(XmlTextWriter writer, string name, string value)
		{
			writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(471904));
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(471924), name);
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(471944), value);
			writer.WriteEndElement();
		}

		private Aspose.Cells.Workbook workbook;

		private WorkbookPackageWriting.WorkbookPackager packager;
	}
}
