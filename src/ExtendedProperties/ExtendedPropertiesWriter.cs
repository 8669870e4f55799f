/*
 * Writes the workbook's extended document properties as a standalone XML document. It returns
 * without writing anything when the flag check with 19292 returns true. After a root element with
 * two attributes, five text elements are always written. Each count, the editing time and the
 * hyperlink base follow only when they carry a meaningful value. The writer is closed and flushed
 * at the end.
 */
using System;
using System.Xml;
using Aspose.Cells.Properties;

namespace ExtendedProperties
{
	internal class ExtendedPropertiesWriter
	{
		internal ExtendedPropertiesWriter(WorkbookPackageWriting.WorkbookPackager packager)
		{
			this.workbook = packager.Workbook;
			this.packager = packager;
		}

		internal void WriteXml(XmlTextWriter writer)
		{
			// An early return leaves the writer untouched, so no declaration or root element is
			// produced.
			if (Resources2.FeatureFlags.iew(19292))
			{
				return;
			}
			writer.WriteStartDocument(true);
			writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(469792));
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(469816), null, Resources2.FeatureFlags.IUuZohKNx(469830));
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(469980), Resources2.FeatureFlags.IUuZohKNx(469994), null, Resources2.FeatureFlags.IUuZohKNx(470002));
			BuiltInDocumentPropertyCollection properties = this.workbook.Worksheets.BuiltInDocumentProperties;
			writer.WriteElementString(Resources2.FeatureFlags.IUuZohKNx(470142), properties.NameOfApplication);
			// The GetIntValue result is written unconditionally, even when it is zero.
			writer.WriteElementString(Resources2.FeatureFlags.IUuZohKNx(470168), App.CellFormatting.EnumConverters.IntToText(properties.GetIntValue()));
			writer.WriteElementString(Resources2.FeatureFlags.IUuZohKNx(470194), properties.Template);
			writer.WriteElementString(Resources2.FeatureFlags.IUuZohKNx(470214), properties.Manager);
			writer.WriteElementString(Resources2.FeatureFlags.IUuZohKNx(470232), properties.Company);
			// Each count is written only when it is positive. Zero or negative counts omit their
			// element.
			if (properties.Pages > 0)
			{
				writer.WriteElementString(Resources2.FeatureFlags.IUuZohKNx(470250), App.CellFormatting.EnumConverters.IntToText(properties.Pages));
			}
			if (properties.Words > 0)
			{
				writer.WriteElementString(Resources2.FeatureFlags.IUuZohKNx(470264), App.CellFormatting.EnumConverters.IntToText(properties.Words));
			}
			if (properties.Characters > 0)
			{
				writer.WriteElementString(Resources2.FeatureFlags.IUuZohKNx(470278), App.CellFormatting.EnumConverters.IntToText(properties.Characters));
			}
			if (properties.Lines > 0)
			{
				writer.WriteElementString(Resources2.FeatureFlags.IUuZohKNx(470302), App.CellFormatting.EnumConverters.IntToText(properties.Lines));
			}
			if (properties.Paragraphs > 0)
			{
				writer.WriteElementString(Resources2.FeatureFlags.IUuZohKNx(470316), App.CellFormatting.EnumConverters.IntToText(properties.Paragraphs));
			}
			// The check uses the raw value, but the output is multiplied by 60 and then truncated
			// by the int cast. For example, 2.5 gives 150, while 0.01 gives 0.6 and is written as
			// "0".
			if (properties.TotalEditingTime > 0.0)
			{
				writer.WriteElementString(Resources2.FeatureFlags.IUuZohKNx(470340), App.CellFormatting.EnumConverters.IntToText((int)(properties.TotalEditingTime * 60.0)));
			}
			if (properties.CharactersWithSpaces > 0)
			{
				writer.WriteElementString(Resources2.FeatureFlags.IUuZohKNx(470362), App.CellFormatting.EnumConverters.IntToText(properties.CharactersWithSpaces));
			}
			// Both conditions are needed: the collection must contain the named entry, and the
			// value must not be the empty string.
			if (properties.Contains(Resources2.FeatureFlags.IUuZohKNx(470406)) && properties.HyperlinkBase != "")
			{
				writer.WriteElementString(Resources2.FeatureFlags.IUuZohKNx(470436), properties.HyperlinkBase);
			}
			// This closes the root. WriteEndDocument ends the document, and Flush makes the output
			// visible on the underlying stream.
			writer.WriteEndElement();
			writer.WriteEndDocument();
			writer.Flush();
		}

		private Aspose.Cells.Workbook workbook;

		private WorkbookPackageWriting.WorkbookPackager packager;
	}
}
