/*
 * Writes the workbook's custom document properties as a custom-properties XML part. The
 * constructor takes the workbook from the packager. WriteDocument opens the Properties root with
 * the default and vt namespace declarations, walks the custom property collection, skips some
 * entries, and passes each remaining one to WriteProperty with a running pid. WriteProperty emits
 * one property element that wraps a single vt-typed value child. The writer is flushed once, after
 * the root and document are closed.
 */
using System;
using System.Xml;
using WorkbookPackageWriting;
using Aspose.Cells;

namespace DocumentProperties
{
	/// <summary>
	/// Generate other items.
	/// </summary>
	internal class DocumentPropertiesWriter
	{
		Workbook workbook = null;		
		WorkbookPackager packager = null;

		internal DocumentPropertiesWriter(WorkbookPackager a)
		{
			workbook = a.Workbook;          

			packager = a;
        }

		internal void WriteDocument(XmlTextWriter wr)
		{
            wr.WriteStartDocument(true);

            wr.WriteStartElement("Properties");

            wr.WriteAttributeString("xmlns", null,
                "http://schemas.openxmlformats.org/officeDocument/2006/custom-properties");

            wr.WriteAttributeString("xmlns", "vt", null,
                "http://schemas.openxmlformats.org/officeDocument/2006/docPropsVTypes");

            Aspose.Cells.Properties.CustomDocumentPropertyCollection cpp = workbook.Worksheets.CustomDocumentProperties;


            // pid starts at 2 and advances only when a property is actually written, so ids stay
            // consecutive; for example, three properties whose middle one is a Blob get pids 2 and
            // 3.
            int pid = 2;
            for (int i = 0; i < cpp.Count; i++)
            {
                Aspose.Cells.Properties.DocumentProperty item = cpp[i];

                if (item.Type == Aspose.Cells.Properties.PropertyType.Blob)
                    continue;

                // ToUpper makes the name test case-insensitive, so "_marker" and "_Marker" are
                // skipped as well.
                if (item.Name.ToUpper() == "_MARKER")
                    continue;

                if (item.PCYZn4Wtw())
                    continue;

                
                // Post-increment passes the current pid and then advances it for the next written
                // property.
                WriteProperty(wr, item, pid++);
                
            }
            wr.WriteEndElement();

            wr.WriteEndDocument();
            wr.Flush();
        }

        void WriteProperty(XmlTextWriter wr, Aspose.Cells.Properties.DocumentProperty item, int pid)
        {

            // <property name="XXX" pid="2" fmtid="{D5CDD505-2E9C-101B-9397-08002B2CF9AE}">
            wr.WriteStartElement("property");

            
            wr.WriteAttributeString("fmtid", "{D5CDD505-2E9C-101B-9397-08002B2CF9AE}");

            wr.WriteAttributeString("pid", App.CellFormatting.EnumConverters.IntToText(pid));

            wr.WriteAttributeString("name", item.Name);
            if (item.IsLinkedToContent)
                wr.WriteAttributeString("linktarget", item.Source);
            
            // Any type not matched by the switch keeps lpwstr and a null value.
            string type = "lpwstr";
            //content
            string value = null;
            switch(item.Type)
            {
                case Aspose.Cells.Properties.PropertyType.Boolean:
                    type = "bool";
                    value = (item.ToBool()) ? "true" : "false";
                    break;

                case Aspose.Cells.Properties.PropertyType.DateTime:
                    type = "date";
                    // The Z is literal text in the format string, appended to the stored clock
                    // time as it is, with invariant culture so digits and separators do not depend
                    // on the thread culture.
                    value = ((DateTime)item.Value).ToString("yyyy-MM-ddTHH:mm:ssZ", System.Globalization.CultureInfo.InvariantCulture);
                    break;

                case Aspose.Cells.Properties.PropertyType.Double:
                    type = "r8";
                    value = item.ToString();
                    break;

                case Aspose.Cells.Properties.PropertyType.Number:
                    // Only values below int.MaxValue switch the type to i4; larger ones keep
                    // lpwstr but still use the same text from ToString.
                    long li = item.Tw6N0I2t9();
                    if (li < int.MaxValue)
                        type = "i4";
                    value = item.ToString();
                    break;

                case Aspose.Cells.Properties.PropertyType.String:
                    value = item.ToString();
                    break;

            }

            // The element name is built as text, for example "vt:bool" or "vt:r8", relying on the
            // vt prefix declared on the root.
            wr.WriteStartElement("vt:" + type);
            
            // The value passes through EncodeElementName before it is written as element text.
            wr.WriteString(App.CellFormatting.EnumConverters.EncodeElementName(value));
            
            wr.WriteEndElement();

            wr.WriteEndElement();
        }

    }
}
