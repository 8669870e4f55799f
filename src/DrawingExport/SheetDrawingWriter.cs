/*
 * Writes the shape content of a drawing part, either as a chart (chartSpace root) or as a sheet
 * workspace. The constructor reads the ChartLookup: when re6Cq7igq is set the writer is in chart
 * mode, otherwise it keeps the sheet part from DXTfAPgaa. WriteDrawing writes the header, then the
 * shapes, then closes the root and flushes. WriteShapes routes each shape by its kind to a
 * ShapeXmlWriter call, to a raw copy of imported XML, or to WriteChart, which matches the shape by
 * reference against the entries in lookup.NkHguJRcY. CreateDocument also builds an in-memory
 * XmlDocument whose root matches the mode.
 */
using System;
using System.Collections;
using System.Xml;
using Aspose.Cells;
using Aspose.Cells.Drawing;


namespace DrawingExport
{
    /// <summary>
    /// Generate ChartSpace.
    /// </summary>
    internal class SheetDrawingWriter
    {
        /// <summary>
        /// Set once in the constructor; when true, worksheet stays null, so every use of worksheet
        /// below first checks !isChart.
        /// </summary>
        bool isChart;

        Aspose.Cells.Charts.Chart chart = null;

        PackageSheetParts.PackageSheetPart worksheet = null;
        ShapeModel.ChartLookup lookup = null;
        XmlDocument document = null;

        internal SheetDrawingWriter(ShapeModel.ChartLookup a)
        {
            lookup = a;

            if (lookup.re6Cq7igq != null)
            {

                isChart = true;
                chart = a.re6Cq7igq;
            }
            else
                worksheet = a.DXTfAPgaa;

            // CreateDocument branches on isChart, so it has to run after the mode is chosen above.
            CreateDocument();
	    }

		

        internal void WriteDrawing(XmlTextWriter a)
        {
            WriteHeader(a);
            WriteShapes(a);
            // Closes the root element opened by WriteHeader; the shape writers must return the
            // writer to the same depth.
            a.WriteEndElement();
            a.WriteEndDocument();
            a.Flush();     
        }

        void WriteShapes(XmlTextWriter a)
        {


            // A sheet whose B4rsHC2m0 is a chart sheet writes only its first chart's ChartObject
            // and none of the shapes in the lookup.
            if (!isChart && worksheet.B4rsHC2m0.Type == SheetType.Chart)
            {
                WriteChart(worksheet.B4rsHC2m0.Charts[0].ChartObject, a);
                return;
            }               

            if (lookup.tUFRKAFtn == null || lookup.tUFRKAFtn.Length == 0)
                return;

            foreach (Shape shape in lookup.tUFRKAFtn)
            {
                if (shape == null)
                    continue;

                // Simple shapes, and any non-group shape whose auto shape type is NotPrimitive, go
                // straight to WriteShape before the kind switch is reached.
                if (App.CellFormatting.EnumConverters.IsSimpleShape(shape) || (shape.MsoDrawingType != MsoDrawingType.Group && shape.AutoShapeType == AutoShapeType.NotPrimitive))
                {
                    WriteShape(shape, a);
                }
                else
                {
                    switch (shape.MsoDrawingType)
                    {
                        case MsoDrawingType.Unknown:
                        case MsoDrawingType.CellsDrawing:
                            if (App.CellFormatting.EnumConverters.IsTextAutoShapeType(shape.AutoShapeType))
                            {
                                AddShapeToExcel(shape, a);
                            }
                            else
                            {
                                WriteBlobShape(shape, a);
                            }
                            break;
                            
                        case MsoDrawingType.Picture:
                            // Pictures that carry imported source XML are copied raw; the rest are
                            // rebuilt through AddPictureShape.
                            if (shape.ImportState != null && shape.ImportState.SourceXml != null)
                            {
                                WriteBlobShape(shape, a);
                            }
                            else
                            {
                                AddPictureShape(shape, a);
                            }
                            break;

                        case MsoDrawingType.Chart:
                            WriteChart(shape, a);
                            break;

                        default:
                            WriteShape(shape, a);
                            break;
                    }
                }
            }            
        }

        void WriteBlobShape(Shape shape, XmlTextWriter wr)
        {
            // The text is written without checks, so SourceXml must already be markup that fits at
            // this position; when it is absent, nothing is written.
            if (shape.ImportState != null && shape.ImportState.SourceXml != null)
                wr.WriteRaw(shape.ImportState.SourceXml);
        }

        void CreateDocument()
        {
            this.document = new XmlDocument();

            XmlElement xe = null;
            if (isChart)
            {
			 
                xe = document.CreateElement("", "chartSpace", "http://schemas.openxmlformats.org/drawingml/2006/chart");
                document.AppendChild(xe);

            }
            else
            {
                // Only sheet mode gets an XML declaration; chart mode starts directly with the
                // root.
                document.AppendChild(document.CreateXmlDeclaration("1.0", "UTF-8", null));

                xe = document.CreateElement("", "workspace", "http://schemas.microsoft.com/sharepoint/");
                document.AppendChild(xe);

            }

            String value = "http://schemas.openxmlformats.org/drawingml/2006/main";
            // The prefix xmlns with local name a makes this attribute a namespace declaration for
            // the a prefix on the root.
            XmlAttribute attr = document.CreateAttribute("xmlns", "a", value);
            attr.Value = "http://schemas.openxmlformats.org/drawingml/2006/main";
            
            xe.Attributes.Append(attr);
            
        }


        void WriteShape(Shape shape, XmlTextWriter wr)
        {

            ShapeModel.ShapeContext context = new ShapeModel.ShapeContext(lookup, shape);
            
            ExcelShapeExport.ShapeXmlWriter writer = new ExcelShapeExport.ShapeXmlWriter(context);
            writer.WriteShape(wr);
            
        }

        void AddShapeToExcel(Shape shape, XmlTextWriter wr)
        {
            ShapeModel.ShapeContext context = new ShapeModel.ShapeContext(lookup, shape);

            ExcelShapeExport.ShapeXmlWriter writer = new ExcelShapeExport.ShapeXmlWriter(context);
            writer.WriteTextShape(wr);

        }
      
        void AddPictureShape(Shape shape, XmlTextWriter wr)
        {
            //No need to serialize the shape on the chart
            if (!isChart && worksheet.B4rsHC2m0.Type != SheetType.Worksheet)
                return;

            ShapeModel.ShapeContext context = new ShapeModel.ShapeContext(lookup, shape);

            ExcelShapeExport.ShapeXmlWriter writer = new ExcelShapeExport.ShapeXmlWriter(context);
            writer.WriteShape(wr);
        }

        void WriteChart(Shape shape, XmlTextWriter wr)
        {
            SheetPartCharts.ChartEntry item = FindChartEntry(shape);
            if (item == null)
                return;

            // The context uses the entry's ChartObject, which FindChartEntry has already shown is
            // the same object as the shape.
            ShapeModel.ShapeContext context = new ShapeModel.ShapeContext(lookup, item.d1AuAgt6C.ChartObject);

            ExcelShapeExport.ShapeXmlWriter writer = new ExcelShapeExport.ShapeXmlWriter(context);
            writer.WriteShape(wr);
        }

        SheetPartCharts.ChartEntry FindChartEntry(Shape shape)
        {
            // A shape routed here must be a ChartShape, otherwise the cast throws
            // InvalidCastException.
            ChartShape chartShape = (ChartShape)shape;
            ArrayList charts = lookup.NkHguJRcY;


            int cnt = charts.Count;
            // For a chart sheet only the first entry is searched; for example, 3 entries give cnt
            // 1, while 0 entries stay 0.
            if (!isChart && worksheet.B4rsHC2m0.Type == SheetType.Chart)
                cnt = Math.Min(1, cnt);


            for (int i = 0; i < cnt; i++)
            {
                SheetPartCharts.ChartEntry item = (SheetPartCharts.ChartEntry)charts[i];
                // Casting both sides to object forces a reference comparison, so a distinct chart
                // shape with equal content never matches.
                if (item.d1AuAgt6C != null && (object)item.d1AuAgt6C.ChartObject == (object)chartShape)
                    return item;
            }

            return null;
        }


        void WriteHeader(XmlTextWriter wr)
        {
            if (isChart)
            {

                // Chart mode marks the document standalone="no", while the workspace branch marks
                // it standalone="yes".
                wr.WriteStartDocument(false);

                // The prefix is part of the literal element name; the c prefix is bound by the
                // xmlns:c attribute written below, which both modes share.
                wr.WriteStartElement("c:chartSpace");

              
                wr.WriteAttributeString("xmlns", "r", null,
                    "http://schemas.openxmlformats.org/officeDocument/2006/relationships");

            }
            else
            {
                wr.WriteStartDocument(true);

                wr.WriteStartElement("ws:workspace");

                //set the name space for the document
                wr.WriteAttributeString("xmlns", "ws", null,"");
            }

            // Both roots get the c and xdr declarations, after the mode-specific ones.
            wr.WriteAttributeString("xmlns", "c", null,
                "http://schemas.openxmlformats.org/drawingml/2006/chart");

            wr.WriteAttributeString("xmlns", "xdr", null,
                "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");

            
        }
    }    
}
