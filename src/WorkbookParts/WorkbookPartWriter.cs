/*
 * Produces chart-space XML for the workbook and writes it raw to the given writer. WritePart
 * either loads the existing part from the packager's archive, when IsFromFile holds and a packager
 * exists, or parses the built-in template from BuildDefaultChart. In both cases ReplacePlotArea
 * clears the plotArea under the chart element and refills it from workbook.YQiVKI6EV, and then the
 * root XML of the edited document is written. The two constructors differ in the namespace URI
 * given to generated elements and in whether a packager is held.
 */
using System;
using System.Collections;
using System.Xml;
using System.Text;
using WorkbookPackageWriting;
using Aspose.Cells;

namespace WorkbookParts
{
	internal class WorkbookPartWriter
	{
		WorkbookPackager packager =null;
		Workbook workbook = null;

		XmlDocument document = null;

        /// <summary>
        /// Passed to every AppendElement call, so the constructor used decides the namespace of
        /// each generated series element.
        /// </summary>
        string namespaceUri = null;
		
		internal WorkbookPartWriter(WorkbookPackager a)
		{
			namespaceUri = "";
			packager = a;
			workbook = a.Workbook;

			
		}

        /// <summary>
        /// No packager is stored here, so WritePart always takes the template path for a writer
        /// built this way.
        /// </summary>
        internal WorkbookPartWriter(Workbook a)
        {
            namespaceUri = "3f4ab695-db66-4f00-8136-1c15ae5d1fb9";
            workbook = a;
        }

        internal void WritePart(XmlTextWriter wr)
		{
                // Both checks are needed: without a packager there is no archive to read the
                // existing part from.
                if (IsFromFile() && packager != null)
                {
                    PackageArchives.PackageArchive archive = packager.Archive;
                    // The entry is looked up by workbook.ati.lZVmjYsW0; its stream is closed once
                    // the document has been loaded from it.
                    PackageArchiveEntries.ArchiveEntry entry = archive.f60nenXeL(workbook.ati.lZVmjYsW0);
                    System.IO.Stream stream = archive.CTA6OEGO5(entry);

                    document = XmlHelpers.XmlDocumentLoader.Load(stream);

                    stream.Close();
                }
                else
                {
                    String str = BuildDefaultChart();
                    document = XmlHelpers.XmlDocumentLoader.Load(str);
                }
            
			ReplacePlotArea();
			

			wr.WriteRaw(XmlHelpers.XmlDocumentLoader.GetRootXml(document));

			wr.Flush();
		}
		
		bool IsFromFile()
		{
                // True only when ati exists, ayy is set and Sk0CBA9Q3 is clear.
                if (workbook.ati != null && workbook.ati.ayy && !workbook.ati.Sk0CBA9Q3)
                    return true;

            return false;
		}

		String BuildDefaultChart()
		{
			// 8000 is only the initial capacity; the builder grows as needed.
			StringBuilder builder = new StringBuilder(8000);
			// These quoted fragments are spliced as text inside strRef, numRef and spPr, so the
			// quote marks themselves become part of that element content.
			String prefixRef = "\"c:\"";
			String seriesRef = "\"c:ser\"";
			String lineChartRef = "\"c:lineChart\"";
			String chartRef = "\"c:Chart\"";
			builder.Append("<c:chartSpace");
			builder.Append(" xmlns:c=\"http://schemas.openxmlformats.org/drawingml/2006/chart\" xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\">");
			builder.Append("<c:style val=\"2\"></c:style><c:chart><c:plotArea><c:layout></c:layout><c:lineChart><c:grouping val=\"standard\"></c:grouping><c:varyColors val=\"0\"></c:varyColors>");
			builder.Append("<c:ser><c:idx val=\"0\"></c:idx><c:order val=\"0\"></c:order><c:tx><c:strRef>" + prefixRef + "Ctrl + Page(Previous)And Page(Next) to Switch the Sheets</c:strRef></c:tx><c:cat><c:numRef>" + seriesRef + "2000</c:numRef></c:cat><c:val><c:numRef>" + lineChartRef + "10</c:numRef></c:val><c:spPr>" + chartRef + "</c:spPr></c:ser>");
			builder.Append("<c:ax><c:axId val=\"60371072\"></c:axId></c:ax>");
			builder.Append("<c:axId val=\"84756736\"></c:axId>");
			builder.Append("</c:lineChart><c:lineChart><c:grouping val=\"standard\"></c:grouping><c:varyColors val=\"0\"></c:varyColors>");
			builder.Append("<c:ser><c:idx val=\"0\"></c:idx><c:order val=\"0\"></c:order><c:tx><c:strRef>" + prefixRef + "Ctrl + Page(Previous)And Page(Next) to Switch the Sheets</c:strRef></c:tx><c:cat><c:numRef>" + seriesRef + "2000</c:numRef></c:cat><c:val><c:numRef>" + lineChartRef + "10</c:numRef></c:val><c:spPr>" + chartRef + "</c:spPr></c:ser>");
			builder.Append("</c:lineChart></c:plotArea>");
			builder.Append("<c:spPr></c:spPr><c:showDLblsOverMax val=\"0\"></c:showDLblsOverMax></c:chart>");
			builder.Append("<c:spPr></c:spPr><c:printSettings></c:printSettings>");
			// The r prefix is declared on userShapes itself, because the template root declares
			// only c and a.
			builder.Append("<c:userShapes r:id=\"rId1\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><c:absoluteAnchor xmlns:c=\"http://schemas.openxmlformats.org/drawingml/2006/chart\" xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" xmlns:xdr=\"http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing\">");
			builder.Append("<c:pos x=\"5673150\" y=\"354744\"></c:pos><c:ext cx=\"47052\" cy=\"264271\"></c:ext>");
			builder.Append("<c:sp macro=\"\" textlink=\"\"><c:nvSpPr><c:cNvPr id=\"6\" name=\"Chart 5\"></c:cNvPr><c:cNvSpPr></c:cNvSpPr></c:nvSpPr><c:spPr></c:spPr><c:txBody><a:bodyPr></a:bodyPr><a:lstStyle></a:lstStyle><a:p></a:p></c:txBody></c:sp></c:absoluteAnchor></c:userShapes>");
			builder.Append("</c:chartSpace>");
			return builder.ToString();
		}

		void ReplacePlotArea()
		{
			// When the root has no chart child, the loaded or template plot area is left as it is.
			XmlElement chartElem = App.CellFormatting.EnumConverters.FindChildElement(document.DocumentElement,"chart");
            
			if(chartElem != null)
			{

				XmlElement plotArea = App.CellFormatting.EnumConverters.FindChildElement(chartElem,"plotArea");
				// RemoveAll drops both the attributes and the children of plotArea before it is
				// refilled.
				plotArea.RemoveAll();
				WritePlotArea(plotArea);
			}
		}

		
		void WritePlotArea(XmlElement xml)
		{

			#region Write Layout

			// Layout is stored as an attribute literally named c:layout on plotArea rather than as
			// a child element.
			this.SetAttribute(xml, "c:layout", this.workbook.YQiVKI6EV.Gi0KQbSth);

			#endregion    


			#region Series
            WorkbookPartChartNodes.FormatNode[] charts = this.workbook.YQiVKI6EV.car;

			
            
			// The first four nodes are written in the order 1, 0, 3, 2, then the rest from index 4
			// onward; for example, 6 nodes give 1, 0, 3, 2, 4, 5. At least four nodes are
			// required, or indexing throws.
			this.WriteSeries(xml,charts[1]);
			
			this.WriteSeries(xml,charts[0]);
			this.WriteSeries(xml,charts[3]);
			this.WriteSeries(xml,charts[2]);

			
			int count = charts.Length;
			for (int i = 4; i < count; i++)
				this.WriteSeries(xml, charts[i]);
			
			#endregion
			


		}

		void WriteSeries(XmlElement xml, WorkbookPartChartNodes.FormatNode item)
		{
            // The element takes its local name from item.ioFQ1iKkS with the c prefix.
            XmlElement seriesElem = this.AppendElement(xml, "c", item.ioFQ1iKkS, namespaceUri);

            // When method_0 holds and dhc is set, only a tx child is written and the method
            // returns, so there is no val child and no formula attributes.
            if (item.method_0() && item.dhc != null)
            {
                XmlElement textElem = this.AppendElement(seriesElem, "c", "tx", namespaceUri);
                this.SetAttribute(textElem, "c:tx", item.dhc);
                this.SetAttribute(textElem, "c:f", App.CellFormatting.EnumConverters.ColorToRgbHex(item.l6hNKvHmf()));
                return;
            }

            XmlElement numRef = this.AppendElement(seriesElem, "c", "val", namespaceUri);
            this.SetAttribute(numRef, "c:f", App.CellFormatting.EnumConverters.ColorToRgbHex(item.l6hNKvHmf()));

            // The Formula key yields an ArrayList of attribute nodes; each one is copied onto the
            // val element as a name and value pair.
            object dcs = item.UpLMDRxIX.dnc(ExtensionDataKeys.ExtensionKey.Formula);
            if (dcs != null)
            {
                ArrayList nodes = (ArrayList)dcs;
                foreach (object node in nodes)
                {
                    WorkbookPartAttributes.WorkbookPartAttribute attribute = (WorkbookPartAttributes.WorkbookPartAttribute)node;
                    this.SetAttribute(numRef, attribute.tIpNrcHcq, attribute.dnb);
                }
            }
		}

        void SetAttribute(XmlElement atts, string str, string s2)
        {
            // The name may be prefixed, such as "c:f"; no namespace URI is supplied for it.
            XmlAttribute attr = document.CreateAttribute(str);
            attr.Value = s2;
            atts.Attributes.Append(attr);
        }

		XmlElement AppendElement(XmlElement par, string str, string s, string s2)
		{
			// Arguments are prefix, local name and namespace URI, in that order.
			XmlElement child = document.CreateElement(str,s,s2);
			par.AppendChild(child);
			return child;
		}
        

        
	}


}
