/*
 * Writes the workbook's built-in document properties as a standalone XML document through the
 * supplied XmlTextWriter. It writes only when the flag check with 19296 returns true; otherwise
 * the writer is left untouched. The root element carries five prefixed attributes and is followed
 * by text elements read from BuiltInDocumentProperties. Three date elements and the revision
 * number are written only when they hold a set value. The document is closed and flushed at the
 * end, so the caller receives complete output.
 */
using System;
using System.Xml;
using System.Globalization;
using System.ComponentModel;
using Aspose.Cells.Properties;

namespace CoreProperties
{
	internal class CorePropertiesWriter
	{
		/// <summary>
		/// The packager must not be null, because its Workbook is read immediately and cached for
		/// WriteXml.
		/// </summary>
		internal CorePropertiesWriter(WorkbookPackageWriting.WorkbookPackager packager)
		{
			this.workbook = packager.Workbook;
			this.packager = packager;
		}

		internal void WriteXml(XmlTextWriter writer)
		{
			// Nothing is written, not even the XML declaration, unless this check returns true.
			if (Resources2.FeatureFlags.iew(19296))
			{
				// Passing true makes the declaration carry standalone="yes".
				writer.WriteStartDocument(true);
				writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(470466));
				// This uses the overload that takes prefix, local name, namespace and value. The
				// namespace argument is null, so each attribute is identified only by its prefix
				// and local name.
				writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(470504), Resources2.FeatureFlags.IUuZohKNx(470518), null, Resources2.FeatureFlags.IUuZohKNx(470526));
				writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(470672), Resources2.FeatureFlags.IUuZohKNx(470686), null, Resources2.FeatureFlags.IUuZohKNx(470694));
				writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(470762), Resources2.FeatureFlags.IUuZohKNx(470776), null, Resources2.FeatureFlags.IUuZohKNx(470794));
				writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(470848), Resources2.FeatureFlags.IUuZohKNx(470862), null, Resources2.FeatureFlags.IUuZohKNx(470882));
				writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(470942), Resources2.FeatureFlags.IUuZohKNx(470956), null, Resources2.FeatureFlags.IUuZohKNx(470966));
				BuiltInDocumentPropertyCollection properties = this.workbook.Worksheets.BuiltInDocumentProperties;
				// These six text elements are written unconditionally, so an empty property still
				// produces its element.
				writer.WriteElementString(Resources2.FeatureFlags.IUuZohKNx(471052), properties.Title);
				writer.WriteElementString(Resources2.FeatureFlags.IUuZohKNx(471072), properties.Subject);
				writer.WriteElementString(Resources2.FeatureFlags.IUuZohKNx(471096), properties.Author);
				writer.WriteElementString(Resources2.FeatureFlags.IUuZohKNx(471120), properties.Keywords);
				writer.WriteElementString(Resources2.FeatureFlags.IUuZohKNx(471146), properties.Comments);
				writer.WriteElementString(Resources2.FeatureFlags.IUuZohKNx(471178), properties.LastSavedBy);
				// DateTime.MinValue, the default DateTime, means "not set". The comparison is
				// strict, so an unset date omits the element entirely.
				if (properties.LastPrinted > DateTime.MinValue)
				{
					writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(471216), null);
					// The invariant culture keeps the digits and separators the same on every
					// machine, whatever the current thread culture.
					writer.WriteString(properties.LastPrinted.ToString(Resources2.FeatureFlags.IUuZohKNx(471248), CultureInfo.InvariantCulture));
					writer.WriteEndElement();
				}
				if (properties.CreatedTime > DateTime.MinValue)
				{
					writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(471296), null);
					// The created and modified dates carry this extra attribute, but the
					// last-printed date does not.
					writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(471330), null, Resources2.FeatureFlags.IUuZohKNx(471350));
					writer.WriteString(properties.CreatedTime.ToString(Resources2.FeatureFlags.IUuZohKNx(471382), CultureInfo.InvariantCulture));
					writer.WriteEndElement();
				}
				if (properties.LastSavedTime > DateTime.MinValue)
				{
					writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(471430), null);
					writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(471466), null, Resources2.FeatureFlags.IUuZohKNx(471486));
					writer.WriteString(properties.LastSavedTime.ToString(Resources2.FeatureFlags.IUuZohKNx(471518), CultureInfo.InvariantCulture));
					writer.WriteEndElement();
				}
				writer.WriteElementString(Resources2.FeatureFlags.IUuZohKNx(471566), properties.Category);
				writer.WriteElementString(Resources2.FeatureFlags.IUuZohKNx(471592), properties.ContentType);
				writer.WriteElementString(Resources2.FeatureFlags.IUuZohKNx(471624), properties.ContentStatus);
				// Zero means "no revision" and is skipped. Any other value, including a negative
				// one, is written as text.
				if (properties.RevisionNumber != 0)
				{
					writer.WriteElementString(Resources2.FeatureFlags.IUuZohKNx(471660), App.CellFormatting.EnumConverters.IntToText(properties.RevisionNumber));
				}
				// This closes the root. WriteEndDocument closes anything still open, and Flush
				// pushes the buffered text to the underlying stream.
				writer.WriteEndElement();
				writer.WriteEndDocument();
				writer.Flush();
			}
		}

		private Aspose.Cells.Workbook workbook;

		private WorkbookPackageWriting.WorkbookPackager packager;
	}
}
