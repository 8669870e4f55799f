/*
 * Builds shapes for a worksheet or a chart from a parsed DrawingML drawing part. Each element
 * under the document root is read into a ShapeInfo, classified, and turned into a shape in the
 * target ShapeCollection. ImportChildren hands each root child to ImportElement, which reads the
 * anchor (ReadAnchor), detects the kind (DetectShapeType and the Detect helpers), and dispatches
 * to the picture, chart, shape or group importers; unsupported elements become unknown shapes that
 * keep their source XML. The relationship table resolves r:id values, and relationship values
 * whose ids appear in imported markup are gathered in referencedParts for the caller. A chart
 * graphic frame loads its chart part and, when that chart has its own drawing, runs a nested
 * importer in chart mode; many steps are gated by FeatureFlags, some skipping work when their flag
 * is on and others working only when it is on.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using Aspose.Cells;
using App.CellFormatting;
using App.Collections;
using App.Styling;
using Attributes;
using CellColors;
using ShapeXmlImport;
using Charting.Formatting;
using RelationshipParsing;
using ContactData;
using Descriptors;
using XmlReaderNavigation;
using en;
using ErrorValues;
using PackageArchives;
using ChartXmlReading;
using GeoData;
using gi;
using H4Tg8ZWgtYfKrPuijP4;
using ji;
using PathHelpers;
using Resources2;
using FieldSelectors;
using ShapeImportState;
using ShapeLayout;
using SubtotalModels;
using PackageArchiveEntries;
using tI7KrWAu8oiGkpTAkfD;
using Tn8XjXa2iBJbiHMKyQn;
using SheetLoadContexts;
using vBFd3RdLVi9NS6JYsm3;
using WorkbookLoading;
using XmlHelpers;
using XmlReaderFactoryHost;
using ZMN01IawkJeGkppHXqx;
using RichTextFormatting;
using PresetGeometry = PresetGeometries.PresetGeometry;

namespace ChartDrawingImport
{
	
	/// <summary>
	/// One instance serves one drawing part and is bound by its constructor to either a worksheet
	/// or a chart. referencedParts fills as elements are imported, so GetReferencedParts gives a
	/// complete list only after ImportChildren has run.
	/// </summary>
	internal class DrawingImporter
	{
		/// <summary>
		/// The parsed drawing part. ImportChildren walks its root element's children, and
		/// CreateGroupFromShape takes the root's first element child as the group to rebuild.
		/// </summary>
		private XmlDocument drawingDocument;
		/// <summary>
		/// Maps relationship ids to ReferenceInfo values for this drawing part. LoadChartDrawing
		/// passes null when the drawing has no rels part; CollectReferencedParts, AddReferencedPart
		/// and HasRelationship test for null, while the picture, chart and OLE lookups expect the
		/// table to be present.
		/// </summary>
		private Hashtable relationships;
		/// <summary>
		/// True for a drawing that sits inside a chart. Shapes are then placed through the
		/// chart-relative APIs with coordinates scaled by 4000 instead of cell anchors, and picture
		/// captions are also recorded in the parent chart's ImportInfo.
		/// </summary>
		private bool isChart;
		/// <summary>
		/// XPath context passed to XmlDocumentLoader.SelectNodes in ReadNonVisualProperties; the
		/// two constructors set different roots for worksheet and chart drawings.
		/// </summary>
		private string rootPath;
		/// <summary>
		/// Distinct relationship values (ReferenceInfo objects) found while importing. Every add
		/// goes through a Contains check, so each value appears at most once; LoadChartDrawing
		/// copies a nested importer's list into the chart's related parts.
		/// </summary>
		private ArrayList referencedParts;
		/// <summary>
		/// Workbook DPI, read once at construction; ReadAnchor and ReadAnchorPoint use it for every
		/// EMU-to-pixel conversion, so anchors read by one importer all share the same scale.
		/// </summary>
		private int dpi;
		private SheetContext sheetContext;
		/// <summary>
		/// Set only by the chart constructor and null for worksheet drawings, so every use of it
		/// sits behind an isChart test.
		/// </summary>
		private Aspose.Cells.Charts.Chart parentChart;
		private PackageArchive archive;
		private Workbook workbook;
		/// <summary>
		/// Destination for every created shape: the worksheet's Shapes collection, or the parent
		/// chart's Shapes in chart mode.
		/// </summary>
		internal Aspose.Cells.Drawing.ShapeCollection shapes;
		/// <summary>
		/// Record whether the latest ImportSpPr call found a fill child and an a:ln child; each
		/// call overwrites both values.
		/// </summary>
		private bool hasFill;
		private bool hasLine;
		internal DrawingImporter(SheetContext context, XmlDocument document, Hashtable relationshipTable, PackageArchive packageArchive)
		{
			// The worksheet constructor takes the workbook, DPI and target shape collection from
			// the sheet context.
			this.drawingDocument = document;
			this.relationships = relationshipTable;
			
			this.isChart = false;
			this.rootPath = "/xdr:wsDr";
            this.sheetContext = context;
            this.shapes = sheetContext.Worksheet.Shapes;
            this.archive = packageArchive;
			
			this.workbook = context.Worksheet.Workbook;

			// DPI is read once here; EmuToPixels later divides by it, so every anchor of this
			// drawing is scaled the same way.
			this.dpi = this.workbook.Worksheets.GetDpi();
            
			referencedParts = new System.Collections.ArrayList();
		}

		//Constructor for chart
		internal DrawingImporter(SheetContext context, Aspose.Cells.Charts.Chart chart, XmlDocument document, Hashtable relationshipTable, PackageArchive packageArchive)
		{
            // Unlike the worksheet constructor, the workbook is reached through the chart's
            // worksheet and shapes are added to parentChart.Shapes rather than the sheet's
            // collection.
            this.sheetContext = context;
            this.drawingDocument = document;
			this.relationships = relationshipTable;
			
			this.isChart = true;
			this.rootPath = "/cdr:wsDr";
			this.parentChart = chart;
            this.shapes = parentChart.Shapes;
            this.archive = packageArchive;
			
			this.workbook = chart.GetWorksheet().GetWorkbook();
			this.dpi = workbook.Worksheets.GetDpi();
			referencedParts = new System.Collections.ArrayList();
		}

        /// <summary>
        /// Entry point: imports every element child of the drawing root in document order. Each
        /// element gets its own ShapeInfo, so no state leaks between anchors other than what is
        /// stored in referencedParts and the shape collection.
        /// </summary>
        internal void ImportChildren()
        {
            // num counts every child node, not only elements. If a comment node sits between two
            // anchors, the first anchor gets order 0 and the second order 2; the value ends up in
            // ImportState.Order.
            int num = 0;
            IEnumerator enumerator = this.drawingDocument.DocumentElement.GetEnumerator();
            while (enumerator.MoveNext())
            {
                object current = enumerator.Current;
                if (current is XmlElement)
                {
                    ShapeInfo info = new ShapeInfo();
                    this.ImportElement((XmlElement)current, info, num, false);
                }
                num++;
            }
        }

        /// <summary>
        /// Imports one anchor or group child. isInGroup is true only when called from the group
        /// paths, which switches ReadAnchor, DetectShapeType and several importers to read the
        /// element itself instead of a standard cell anchor. A result lands in info.Shape, which
        /// stays null when nothing was created.
        /// </summary>
        private void ImportElement(XmlElement element, ShapeInfo info, int num, bool isInGroup)
        {
            // When this flag is on, the element is skipped entirely and no shape is made for it.
            if (FeatureFlags.IsEnabled(18692))
            {
                return;
            }
            // UsePixelBounds carries the group flag through every later step; ReadAnchor,
            // DetectShapeType, ImportShape, ImportChart and ImportPicture all branch on it.
            info.UsePixelBounds = isInGroup;
            // ReadAnchor returns true only for a non-group anchor that has a child whose local
            // name equals "a:graphicFrame"; in the group path its result stays false, so grouped
            // elements always take the second branch below.
            if (this.ReadAnchor(element, info))
            {
                // Captured before the tree is rewritten below, so SourceXml and
                // CollectReferencedParts see the markup as it was read, not the rearranged
                // version.
                string outerXml = element.OuterXml;
                
                XmlNodeList childNodes = element.ChildNodes;
                bool flag = false;

                // Searches three levels deep: a child named mc:Choice, inside it a w:drawing,
                // inside that another mc:Choice. The first match at each level is the only one
                // tried; if any level has none, flag stays false.
                for (int m = 0; m < childNodes.Count; m++)
                {
                    if (!(childNodes[m] is XmlElement) || ((XmlElement)childNodes[m]).LocalName != "mc:Choice")
                    {
                        continue;
                    }
                    XmlElement xmlElement = (XmlElement)childNodes[m];
                    // childNodes and m are reused by each deeper loop, which restarts m at 0 over
                    // the new level's children. The break after each inner loop ends the outer
                    // loops too, so the search never resumes at an upper level.
                    childNodes = xmlElement.ChildNodes;
                    for (m = 0; m < childNodes.Count; m++)
                    {
                        if (!(childNodes[m] is XmlElement) || ((XmlElement)childNodes[m]).LocalName != "w:drawing")
                        {
                            continue;
                        }
                        XmlElement xmlElement2 = (XmlElement)childNodes[m];
                        childNodes = xmlElement2.ChildNodes;
                        for (m = 0; m < childNodes.Count; m++)
                        {
                            if (!(childNodes[m] is XmlElement) || ((XmlElement)childNodes[m]).LocalName != "mc:Choice")
                            {
                                continue;
                            }
                            // The innermost mc:Choice is moved up into element in place of the
                            // outer one, so the later detection and picture steps read the nested
                            // content directly under the anchor.
                            element.InsertBefore(childNodes[m], xmlElement);
                            element.RemoveChild(xmlElement);
                            flag = true;
                            break;
                        }
                        break;
                    }
                    break;
                }
                
                // Without that nested structure the element is kept as an unknown shape holding
                // the unmodified markup captured above.
                if (!flag)
                {
                    this.CreateUnknownShape(info, outerXml, num);
                    return;
                }
                // Picture is preset before detection; DetectShapeType may change the drawing type,
                // and the picture importer runs only if it is still Picture afterwards.
                info.SetDrawingType(Aspose.Cells.Drawing.MsoDrawingType.Picture);
                this.DetectShapeType(element, info);
                this.ReadNonVisualProperties(element, info);

                if (info.GetDrawingType() == Aspose.Cells.Drawing.MsoDrawingType.Picture)
                {
                    this.ImportPicture(element, info);
                    if (isChart)
                    {
                        // Caption holds the r:id attribute read by ReadNonVisualProperties and may
                        // be null; the chart's ImportInfo entry list receives it either way.
                        this.parentChart.ImportInfo.Entries.Add(info.Caption);
                    }
                }
                // ImportPicture swallows creation failures and CreatePicture can return without a
                // shape (for example an empty image part), so the rest is skipped when nothing was
                // made.
                if (info.Shape == null)
                {
                    return;
                }
				// A new ShapeState replaces the one CreatePicture set, so Order, SourceXml and
				// ShapeId below are written into a fresh state.
				info.Shape.ImportState = new ShapeState(true);
				
                info.Shape.ImportState.Order = num;
				info.Shape.ImportState.SourceXml = outerXml;
				// If Caption does not parse as an integer, the exception is swallowed and ShapeId
				// keeps whatever the fresh state holds.
				if (info.Caption != null)
				{
					try
					{
						info.Shape.ImportState.ShapeId = EnumConverters.ParseInt(info.Caption);
					}
					catch
					{
					}
				}
                // Adds to referencedParts every relationship whose id occurs in the original
                // markup of this anchor.
                this.CollectReferencedParts(outerXml);
                info.Shape.ImportState.AnchorKind = info.ActionKind;
                // Name, alternative text and title are applied only when an r:id caption was
                // found; each is copied only when its own attribute was present, so missing ones
                // leave the shape's defaults.
                if (info.Caption != null)
                {
                    if (info.DisplayName != null)
                    {
                        info.Shape.Name = info.DisplayName;
                    }
                    if (info.Tag != null)
                    {
                        info.Shape.AlternativeText = info.Tag;
                    }
                    if (info.Remarks != null)
                    {
                        info.Shape.Title = info.Remarks;
                    }
                    try
                    {
                        info.Shape.ImportState.ShapeId = EnumConverters.ParseInt(info.Caption);
                    }
                    catch
                    {
                    }
                }
                // Clears the field selector after the import so nothing gathered for this element
                // carries over.
                info.Shape.ImportState.Fields.ClearFields();
            }
            else
            {
                // Standard path: the anchor's children decide what kind of drawing this is.
                DetectShapeType(element, info);
                // DetectGraphicFrame can fill Caption from an mc:Fallback shape; only when it has
                // not does the non-visual property read run.
                if (info.Caption == null)
                {
                    ReadNonVisualProperties(element, info);
                }
                // IsSupported accepts line, chart, text box and picture types, NotPrimitive auto
                // shapes, preset geometries that map to an AutoShapeType and back to the same
                // preset, and groups; anything else is kept as an unknown shape with its markup.
                if (!IsSupported(info))
                {
                    this.CreateUnknownShape(info, element.OuterXml, num);
                    return;
                }
                // Pictures and charts have their own importers. Text boxes and elements with a
                // detected preset geometry go through ImportShape; otherwise an auto shape other
                // than Unknown goes through ImportShape and a group through ImportConnectorGroup.
                // Any remaining case creates nothing and leaves info.Shape null.
                if (info.GetDrawingType() == Aspose.Cells.Drawing.MsoDrawingType.Picture)
                {
                    this.ImportPicture(element, info);
                    if (isChart)
                    {
                        this.parentChart.ImportInfo.Entries.Add(info.Caption);
                    }
                }
                else if (info.GetDrawingType() == Aspose.Cells.Drawing.MsoDrawingType.Chart)
                {
                    this.ImportChart(element, info);
                }
                else if (info.GetDrawingType() != Aspose.Cells.Drawing.MsoDrawingType.TextBox && info.ShapeKind == PresetGeometry.None)
                {
                    if (info.AutoShape != Aspose.Cells.Drawing.AutoShapeType.Unknown)
                    {
                        this.ImportShape(element, info);
                    }
                    else if (info.GetDrawingType() == Aspose.Cells.Drawing.MsoDrawingType.Group)
                    {
                        this.ImportConnectorGroup(element, info);
                    }
                }
                else
                {
                    this.ImportShape(element, info);
                }
                // Each importer may leave Shape null (failed picture, refused row, flag-skipped
                // step), in which case no order or naming is applied.
                if (info.Shape != null)
                {

                    info.Shape.ImportState.Order = num;
                    info.Shape.ImportState.AnchorKind = info.ActionKind;
					// Group shapes never receive the name, alternative text and title, even when a
					// caption was found.
					if (info.Caption != null && !info.Shape.IsGroup)
					{
						if (info.DisplayName != null)
						{
							info.Shape.Name = info.DisplayName;
						}
						if (info.Tag != null)
						{
							info.Shape.AlternativeText = info.Tag;
						}
						if (info.Remarks != null)
						{
							info.Shape.Title = info.Remarks;
						}
                        try
                        {
                            info.Shape.ImportState.ShapeId = EnumConverters.ParseInt(info.Caption);
                        }
                        catch
                        {
                        }
                    }
                    // The field selector is cleared once the element is fully imported.
                    info.Shape.ImportState.Fields.ClearFields();
				}
			}
        }
        /// <summary>
        /// Creates a shape for a group element and imports its contents. For a grouped child the
        /// element itself is handed on; at top level only a child named p:cNvCxnSpPr is, while
        /// p:nvCxnSpPr markup is kept in Notes.
        /// </summary>
        private void ImportConnectorGroup(XmlElement element, ShapeInfo app)
        {
            // With this flag on, group elements produce no shape at all.
            if (FeatureFlags.IsEnabled(18696))
            {
                return;
            }
            // CreateShape sets info.Shape and a fresh ImportState, whose field selector is read
            // next.
            CreateShape(app);
            FieldSelector fields = app.Shape.ImportState.Fields;
            if (app.UsePixelBounds)
            {
                // A new ContactInfo marked primary is set before importing children, because
                // ImportGroupChildren reads Contact from the field selector.
                fields.Contact = new ContactInfo();
                fields.Contact.IsPrimary = true;
                this.ImportGroupChildren(element, app);
            }
            else
            {
                XmlNodeList childNodes = element.ChildNodes;
                for (int i = 0; i < childNodes.Count; i++)
                {
                    if (childNodes[i] is XmlElement)
                    {
                        XmlElement xmlElement = (XmlElement)childNodes[i];
                        string localName = xmlElement.LocalName;
                        if (localName == "p:cNvCxnSpPr")
                        {
                            // Each matching child replaces Contact with a new primary ContactInfo
                            // before its children are imported.
                            fields.Contact = new ContactInfo();
                            fields.Contact.IsPrimary = true;
                            this.ImportGroupChildren(xmlElement, app);
                        }
                        else if (localName == "p:nvCxnSpPr")
                        {
                            fields.Notes = XmlReaderHelper.GetOuterXml(xmlElement);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Imports the members of a group and attaches them to the group shape in info.Shape. It
        /// does its work only when its flag is on; with the flag off the group is left without
        /// members.
        /// </summary>
        private void ImportGroupChildren(XmlElement element, ShapeInfo info)
        {
            if (FeatureFlags.IsEnabled(18700))
            {
                // Contact must already be set by the caller; ImportConnectorGroup assigns it just
                // before calling here.
                ContactInfo contact = info.Shape.ImportState.Fields.Contact;
                System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
                int num = 0;
                IEnumerator enumerator = element.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    object current = enumerator.Current;
                    if (current is XmlElement)
                    {
                        XmlElement xmlElement = (XmlElement)current;
                        string localName = xmlElement.LocalName;
                        // A child named a:prstGeom gets a new Location and goes to
                        // ImportTransform; one named a:xfrm gets new ShapeLineSettings and goes to
                        // ImportSpPr. Every other element child is imported as a member.
                        if (localName == "a:prstGeom")
                        {
                            contact.Address = new Location();
                            ImportTransform(xmlElement, info);
                        }
                        else if (localName == "a:xfrm")
                        {
                            contact.Social = new ShapeLineSettings();
                            ImportSpPr(xmlElement, info);
                        }
                        else
                        {
                            ShapeInfo childInfo = new ShapeInfo();
                            // Members are imported with isInGroup true, so their anchors are read
                            // from the element itself. num increases only for these members, so
                            // members are numbered 0, 1, 2 in document order.
                            this.ImportElement(xmlElement, childInfo, num++, true);
                            if (childInfo.Shape != null)
                            {
                                arrayList.Add(childInfo.Shape);
                            }
                        }
                    }
                }
                // The ArrayList is copied into a typed array for GroupChildren. With no member
                // shapes nothing is grouped; the cast requires that info.Shape be a GroupShape.
                int count = arrayList.Count;
                if (count > 0)
                {
                    Aspose.Cells.Drawing.Shape[] array = new Aspose.Cells.Drawing.Shape[count];
                    int num2 = 0;
                    foreach (Aspose.Cells.Drawing.Shape current2 in arrayList)
                    {
                        array[num2++] = current2;
                    }
                    this.shapes.GroupChildren((Aspose.Cells.Drawing.GroupShape)info.Shape, array);
                }
            }
        }
        /// <summary>
        /// Wraps an existing shape in a new group and imports the drawing's first group element as
        /// its members. The group takes the shape's id, and its offset and extent are the shape's
        /// pixel bounds converted to EMUs.
        /// </summary>
        internal Aspose.Cells.Drawing.Shape CreateGroupFromShape(Aspose.Cells.Drawing.Shape shape)
        {
            Aspose.Cells.Drawing.GroupShape groupShape = (Aspose.Cells.Drawing.GroupShape)this.shapes.CreateDrawing(Aspose.Cells.Drawing.MsoDrawingType.Group);
            groupShape.GetRecord().SetShapeId(shape.GetRecord().GetShapeId());
            // Pixels divided by DPI give inches, times 72 gives points, times EmuPerPoint gives
            // EMUs. Example: left 96 px at 96 DPI is 1 inch, 72 points, then 72 × EmuPerPoint; the
            // int cast truncates any fraction.
            groupShape.GetGroupTransform().OffsetX = (int)((double)shape.GetLeftInPixels() / (double)this.shapes.GetWorksheets().GetDpi() * 72.0 * DrawingUnitConstants.DesignatorStrings.EmuPerPoint);
            groupShape.GetGroupTransform().OffsetY = (int)((double)shape.GetTopInPixels() / (double)this.shapes.GetWorksheets().GetDpi() * 72.0 * DrawingUnitConstants.DesignatorStrings.EmuPerPoint);
            
			// Width and height go through the same conversion into the group's extent.
			groupShape.GetGroupTransform().ExtentX = (int)((double)shape.Width / (double)this.shapes.GetWorksheets().GetDpi() * 72.0 * DrawingUnitConstants.DesignatorStrings.EmuPerPoint);
            groupShape.GetGroupTransform().ExtentY = (int)((double)shape.Height / (double)this.shapes.GetWorksheets().GetDpi() * 72.0 * DrawingUnitConstants.DesignatorStrings.EmuPerPoint);
            ArrayList arrayList = new ArrayList();
            int num = 0;
            XmlNode xmlNode = null;
            // The group element is the drawing root's first element child; the search stops at the
            // first match.
            IEnumerator enumerator = this.drawingDocument.DocumentElement.GetEnumerator();
            while (enumerator.MoveNext())
            {
                object current = enumerator.Current;
                if (current is XmlElement)
                {
                    xmlNode = (XmlNode)current;
                    break;
                }
            }
            // Requires that the root has at least one element child, since the loop above leaves
            // xmlNode null otherwise.
            IEnumerator enumerator2 = xmlNode.GetEnumerator();
            while (enumerator2.MoveNext())
            {
                object current2 = enumerator2.Current;
                if (current2 is XmlElement)
                {
                    XmlElement xmlElement = (XmlElement)current2;
                    string localName = xmlElement.LocalName;
                    // The two group property elements are skipped; every other element child is
                    // imported as a member with isInGroup true.
                    if (!(localName == "wsp:grpSpPr") && !(localName == "wsp:nvGrpSpPr"))
                    {
                        ShapeInfo info = new ShapeInfo();
                        this.ImportElement(xmlElement, info, num++, true);
                        if (info.Shape != null)
                        {
                            arrayList.Add(info.Shape);
                        }
                    }
                }
            }
            // Members are copied into a typed array and added together; when none produced a shape
            // the group stays empty but is still returned.
            int count = arrayList.Count;
            if (count > 0)
            {
                Aspose.Cells.Drawing.Shape[] array = new Aspose.Cells.Drawing.Shape[count];
                int num2 = 0;
                foreach (Aspose.Cells.Drawing.Shape current2 in arrayList)
                {
                    array[num2++] = current2;
                }
                this.shapes.AddToGroup(groupShape, array);
            }
            return groupShape;
        }
        /// <summary>
        /// Creates the shape for info and stores it in info.Shape. Returns false only when an
        /// anchored auto shape's TopRow is above 1048575; every other path returns true. Creation
        /// depends on the auto shape type, ActionKind (the anchor element's local name) and whether
        /// this is a chart drawing.
        /// </summary>
        private bool CreateShape(ShapeInfo info)
        {
            Aspose.Cells.Drawing.Shape shape;
            // With this flag on, every shape is created detached from any anchor, and ApplyToShape
            // supplies its geometry from info.
            if (FeatureFlags.IsEnabled(18704))
            {
                shape = this.shapes.CreateDrawing(info.GetDrawingType());
                info.Shape = shape;
                info.ApplyToShape();
            }
            else
            {
                // MoveAndSize is the default placement; the editAs attribute, when present,
                // overrides it.
                Aspose.Cells.Drawing.PlacementType placementType = Aspose.Cells.Drawing.PlacementType.MoveAndSize;

                if (info.PlacementName != null)
                {
                    placementType = EnumConverters.ParsePlacementType(info.PlacementName);
                }
                // Auto shapes are tried first, in this order: free floating, chart, p:sp, then
                // cell-anchored.
                if (info.GetAutoShape() != Aspose.Cells.Drawing.AutoShapeType.Unknown)
                {
                    // A free-floating auto shape is added with zero bounds, and ApplyToShape then
                    // copies the position and size held in info.
                    if (info.ActionKind == "a:ext")
                    {
                        shape = this.shapes.AddFreeFloatingAutoShape(info.GetAutoShape(), 0, 0, 0, 0);
                        info.Shape = shape;
                        info.ApplyToShape();
                    }
                    else if (isChart)
                    {
                        // Arguments are top, left, height and width, each a chart fraction times
                        // 4000. Example: RelativeTop 0.1 and RelativeBottom 0.35 give top 400 and
                        // height 1000.
                        shape = this.shapes.AddAutoShapeInChart(info.GetAutoShape(), (int)(info.RelativeTop * 4000.0), (int)(info.RelativeLeft * 4000.0), (int)((info.RelativeBottom - info.RelativeTop) * 4000.0), (int)((info.RelativeRight - info.RelativeLeft) * 4000.0));
                    }
                    else if (info.ActionKind == "p:sp")
                    {
                        // A p:sp action kind uses the row/column form, with Height and Width as
                        // the size.
                        shape = this.shapes.AddAutoShape(info.GetAutoShape(), info.TopRow, info.TopColumn, info.BottomRow, info.BottomColumn, info.Height, info.Width);
                        shape.Placement = placementType;
                    }
                    else
                    {
                        // Rows above 1048575 refuse the shape, and ImportShape stops when it sees
                        // false.
                        if (info.TopRow > 1048575)
                        {
                            return false;
                        }
                        // LeftOffset, which ReadAnchorPoint fills from the to-row, is capped at
                        // 1048575 instead of refusing the shape.
                        if (info.LeftOffset > 1048575)
                        {
                            info.LeftOffset = 1048575;
                        }
                        shape = this.shapes.AddAnchoredAutoShape(info.GetAutoShape(), info.TopRow, info.TopColumn, info.BottomRow, info.BottomColumn, info.LeftOffset, info.BottomRowOffset, info.RightOffset, info.BottomOffset);
                        // Placement is set here only when editAs was given; otherwise the value
                        // AddAnchoredAutoShape chose remains.
                        if (info.PlacementName != null)
                        {
                            shape.Placement = placementType;
                        }
                    }
                }
                else if (info.ActionKind == "p:pic")
                {
                    shape = this.shapes.CreateDrawing(info.GetDrawingType());
                    info.Shape = shape;
                    info.ApplyToShape();
                }
                else if (isChart)
                {
                    // Arguments are left, top, right and bottom, each a chart fraction times 4000.
                    // Example: RelativeLeft 0.1 and RelativeRight 0.6 give 400 and 2400.
                    shape = this.shapes.AddShapeInChart(info.GetDrawingType(), placementType, (int)(info.RelativeLeft * 4000.0), (int)(info.RelativeTop * 4000.0), (int)(info.RelativeRight * 4000.0), (int)(info.RelativeBottom * 4000.0));
                }
                else if (info.GetDrawingType() == Aspose.Cells.Drawing.MsoDrawingType.Group)
                {
                    // Groups are created detached; their members are attached later by
                    // ImportGroupChildren.
                    shape = this.shapes.CreateDrawing(Aspose.Cells.Drawing.MsoDrawingType.Group);
                    info.Shape = shape;
                    info.ApplyToShape();
                    // This state is replaced by the common assignment after the branches.
                    shape.ImportState = new ShapeState(true);
                }
                else if (info.ActionKind == "p:sp")
                {
                    shape = this.shapes.AddShape(info.GetDrawingType(), info.TopRow, info.TopColumn, info.BottomRow, info.BottomColumn, info.Height, info.Width);
                    shape.Placement = placementType;
                }
                else
                {
                    // Any other case is a two-cell anchored shape using the from and to values
                    // gathered by ReadAnchorPoint.
                    shape = this.shapes.AddAnchoredShape(info.GetDrawingType(), placementType, info.TopRow, info.TopColumn, info.BottomRow, info.BottomColumn, info.LeftOffset, info.BottomRowOffset, info.RightOffset, info.BottomOffset, null);
                }
            }
            // Every branch that reaches here has produced a shape, and its ImportState is always
            // replaced by a fresh one.
            info.Shape = shape;
			shape.ImportState = new ShapeState(true);
            // Text boxes flag their text body as a text box so the body is treated as one.
            if (info.GetDrawingType() == Aspose.Cells.Drawing.MsoDrawingType.TextBox)
            {
                ((Aspose.Cells.Drawing.TextBox)shape).GetTextBody().SetIsTextBox(true);
            }
            return true;
        }
        /// <summary>
        /// Creates the shape and feeds it its property children. A grouped element is handed to
        /// ImportShapeChild as a whole; otherwise each element child is handled in turn.
        /// </summary>
        private void ImportShape(XmlElement element, ShapeInfo info)
        {
            // CreateShape returns false only for a refused row; in that case info.Shape stays as
            // it was and nothing is imported.
            if (!this.CreateShape(info))
            {
                return;
            }
            if (info.UsePixelBounds)
            {
                this.ImportShapeChild(element, info);
                return;
            }
            XmlNodeList childNodes = element.ChildNodes;
            for (int i = 0; i < childNodes.Count; i++)
            {
                if (childNodes[i] is XmlElement)
                {
                    this.ImportShapeChild((XmlElement)childNodes[i], info);
                }
            }
        }
        /// <summary>
        /// Handles one property child of a shape by its local name. Transform-like children create
        /// a new ContactInfo and are parsed by ImportShapeProperties; the others are stored as raw
        /// markup in the field selector. Any unmatched name is ignored.
        /// </summary>
        private void ImportShapeChild(XmlElement element, ShapeInfo info)
        {
            // With this flag on, no shape child is read.
            if (FeatureFlags.IsEnabled(18708))
            {
                return;
            }
            FieldSelector fields = info.Shape.ImportState.Fields;
            string localName = element.LocalName;
            XmlElement xmlElem = element;
            if (localName == "a:ext")
            {
                // Each matching child replaces Contact with a new ContactInfo, so values gathered
                // from an earlier child are dropped.
                fields.Contact = new ContactInfo();
                this.ImportShapeProperties(xmlElem, info);
                return;
            }
            if (localName == "a:xfrm")
            {
                // The same import as the branch above, but the new ContactInfo is marked verified
                // first.
                fields.Contact = new ContactInfo();
                fields.Contact.IsVerified = true;
                this.ImportShapeProperties(xmlElem, info);
                return;
            }
            if (localName == "s:prstGeom")
            {
                fields.Title = XmlReaderHelper.GetOuterXml(xmlElem);
                return;
            }
            if (localName == "s:th")
            {
                fields.Label = XmlReaderHelper.GetOuterXml(xmlElem);
                return;
            }
            if (localName != "s:nvSpPr")
            {
                return;
            }
            fields.Notes = XmlReaderHelper.GetOuterXml(xmlElem);
        }
        /// <summary>
        /// Reads a shape property element: its attributes set name, linked cell and contact
        /// strings, and its children set transform, line settings, text and line ends. When no a:ln
        /// child is found the geometry path is cleared.
        /// </summary>
        private void ImportShapeProperties(XmlElement element, ShapeInfo info)
        {
            // With this flag on, nothing is read and any existing geometry path is kept.
            if (FeatureFlags.IsEnabled(18712))
            {
                return;
            }
            // Contact was just created by ImportShapeChild, so the values below go into that fresh
            // object.
            ContactInfo contact = info.Shape.ImportState.Fields.Contact;
            foreach (XmlAttribute xmlAttribute in element.Attributes)
            {
                string localName = xmlAttribute.LocalName;
                string text = xmlAttribute.Value;
                if (localName == "s:val")
                {
                    contact.Email = text;
                }
                else if (localName == "s:name")
                {
                    contact.Phone = text;
                    // The name is set both in the contact record and on the shape itself.
                    info.Shape.SetNameInternal(text);
                }
                else if (localName == "a:macro")
                {
                    contact.Website = text;
                    // The macro value is kept in the contact record and also becomes the shape's
                    // linked cell.
                    info.Shape.LinkedCell = text;
                }
                else if (localName == "edRng")
                {
                    contact.FaxNumber = text;
                }
            }
            // flag notes whether a line child was seen; without one the geometry path is dropped
            // at the end.
            bool flag = false;
            XmlNodeList childNodes = element.ChildNodes;
            for (int j = 0; j < childNodes.Count; j++)
            {
                if (childNodes[j] is XmlElement)
                {
                    XmlElement xmlElement = (XmlElement)childNodes[j];
                    string localName = xmlElement.LocalName;
                    if (localName == "a:off" || localName == "a:ext")
                    {
                        // A new Location is made before ImportTransform runs, because that method
                        // writes into Contact.Address.
                        contact.Address = new Location();
                        ImportTransform(xmlElement, info);
                    }
                    else if (localName == "a:prstGeom")
                    {
                        // New ShapeLineSettings are made before ImportSpPr, because that method
                        // records raw fill and line markup into Contact.Social.
                        contact.Social = new ShapeLineSettings();
                        ImportSpPr(xmlElement, info);
                    }
                    else if (localName == "a:custGeom")
                    {
                        // Custom geometry markup is kept raw, read for text through
                        // ImportTextBody, and scanned for relationship ids so the parts it names
                        // are kept.
                        contact.Occupation = XmlReaderHelper.GetOuterXml(xmlElement);
                        ImportTextBody(xmlElement, info);
                        this.CollectReferencedParts(contact.Occupation);
                    }
                    else if (localName == "a:ln")
                    {
                        contact.Nickname = XmlReaderHelper.GetOuterXml(xmlElement);
                        ImportLineEnds(xmlElement, info);
                        flag = true;
                    }
                }
            }
            // A geometry path left from earlier processing is removed when this element carried no
            // a:ln child.
            if (!flag)
            {
                info.Shape.SetGeometryPath(null);
            }
        }
        /// <summary>
        /// Reads line ends into the shape's geometry path, creating the path first if none exists.
        /// Solid fill may also set the line format; head end also sets the text font.
        /// </summary>
        private void ImportLineEnds(XmlElement element, ShapeInfo info)
        {
            if (FeatureFlags.IsEnabled(18716))
            {
                return;
            }
            // lineSettings stays null when no Contact exists, which later lets the solid fill
            // always reach the line format.
            ShapeLineSettings lineSettings = null;
            if (info.Shape.ImportState.Fields.Contact != null)
            {
                lineSettings = info.Shape.ImportState.Fields.Contact.Social;
            }
            if (info.Shape.GetGeometryPath() == null)
            {
                // A missing path is created for the shape's current AutoShapeType, so later
                // children always have a path to write into.
                info.Shape.SetGeometryPath(new ShapeGeometryPath(info.Shape.AutoShapeType));
            }
            ShapeGeometryPath geometryPath = info.Shape.GetGeometryPath();
            XmlNodeList childNodes = element.ChildNodes;
            for (int i = 0; i < childNodes.Count; i++)
            {
                if (childNodes[i] is XmlElement)
                {
                    XmlElement xmlElement = (XmlElement)childNodes[i];
                    string localName = xmlElement.LocalName;
                    if (localName == "a:solidFill")
                    {
                        // CreateReader returns a reader already on the element's start tag, so
                        // attributes can be read at once.
                        XmlTextReader reader = CreateReader(xmlElement);
                        geometryPath.Fill.Value = reader.GetAttribute("xml:space");
                        KeyValueList values = new KeyValueList();
                        CellColor color = ShapeXmlReader.ParseColorNode(reader, values);
                        geometryPath.Fill.Color = color;
                        bool flag = false;
                        // If ImportSpPr already stored any no, gradient, pattern or solid fill
                        // markup for the line, that recorded fill takes precedence and the line
                        // format below is left alone.
                        if (lineSettings != null && lineSettings.LineInfo != null)
                        {
                            LineXmlInfo lineInfo = lineSettings.LineInfo;
                            if (lineInfo.NoFillXml != null || lineInfo.GradientFillXml != null || lineInfo.PatternFillXml != null || lineInfo.SolidFillXml != null)
                            {
                                flag = true;
                            }
                        }
                        if (!flag)
                        {
                            Aspose.Cells.Drawing.MsoLineFormat lineFormat = info.Shape.LineFormat;
                            // The stored value "noFill" hides the line; any other value, including
                            // null, applies the parsed color.
                            if (geometryPath.Fill.Value == "noFill")
                            {
                                lineFormat.IsVisible = false;
                            }
                            else
                            {
                                lineFormat.ForeColor = System.Drawing.Color.FromArgb(color.ToArgbValue(workbook));
                                object obj = values.Get(AlphaChannel.Alpha);
                                if (obj != null)
                                {
                                    // Alpha is stored in thousandths of a percent; 40000 becomes
                                    // transparency 0.4.
                                    lineFormat.SetTransparency((int)obj / 100000.0);
                                }
                            }
                        }
                    }
                    else if (localName == "a:miter")
                    {
                        XmlTextReader reader2 = CreateReader(xmlElement);
                        // The lim attribute is kept; a color is parsed only when the element has
                        // content.
                        geometryPath.Miter.Value = reader2.GetAttribute("lim");
                        if (!reader2.IsEmptyElement)
                        {
                            KeyValueList values2 = new KeyValueList();
                            CellColor color = ShapeXmlReader.ParseColorNode(reader2, values2);
                            geometryPath.Miter.Color = color;
                        }
                    }
                    else if (localName == "a:headEnd")
                    {
                        XmlTextReader reader3 = CreateReader(xmlElement);
                        // The head end type also becomes the text font name, but only when
                        // non-empty, so an empty attribute leaves the font unchanged.
                        geometryPath.HeadEnd.Value = reader3.GetAttribute("type");
                        CommentTextBody textBody = info.Shape.GetTextBody();
                        if (geometryPath.HeadEnd.Value != null && geometryPath.HeadEnd.Value != "")
                        {
                            textBody.GetFont().SetName(geometryPath.HeadEnd.Value);
                        }
                        if (!reader3.IsEmptyElement)
                        {
                            CellColor color = ShapeXmlReader.ParseColorNode(reader3, null);
                            geometryPath.HeadEnd.Color = color;
                            // The parsed color reaches the font only when the font color has not
                            // been modified explicitly, so a color set elsewhere wins.
                            if (!textBody.GetFont().IsModified(Aspose.Cells.StyleModifyFlag.FontColor))
                            {
                                textBody.GetFont().ColorValue = color;
                            }
                        }
                    }
                    else if (localName == "a:tailEnd")
                    {
                        XmlTextReader reader4 = CreateReader(xmlElement);
                        // The tail end keeps its type and, when the element has content, a color;
                        // nothing else on the shape is changed.
                        geometryPath.TailEnd.Value = reader4.GetAttribute("type");
                        if (!reader4.IsEmptyElement)
                        {
                            geometryPath.TailEnd.Color = ShapeXmlReader.ParseColorNode(reader4, null);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reads transform children into the contact's Location. It works only when its flag is on.
        /// </summary>
        private void ImportTransform(XmlElement element, ShapeInfo info)
        {
            if (FeatureFlags.IsEnabled(18720))
            {
                // location is null when no Contact exists; the blip import still runs then, only
                // the raw markup is not recorded.
                Location location = null;
                if (info.Shape.ImportState.Fields.Contact != null)
                {
                    location = info.Shape.ImportState.Fields.Contact.Address;
                }
                XmlNodeList childNodes = element.ChildNodes;
                for (int i = 0; i < childNodes.Count; i++)
                {
                    if (childNodes[i] is XmlElement)
                    {
                        XmlElement xmlElement = (XmlElement)childNodes[i];
                        string localName = xmlElement.LocalName;
                        if (localName == "a:off")
                        {
                            if (location != null)
                            {
                                // New BlipSettings are set before ImportBlip, which reads
                                // Coordinates as its target for compression state, hyperlink and
                                // connection markup.
                                location.Coordinates = new BlipSettings();
                            }
                            this.ImportBlip(xmlElement, info);
                        }
                        else if (localName == "a:ext" || localName == "a:chOff" || localName == "a:chExt")
                        {
                            if (location != null)
                            {
                                // Each matching child overwrites City, so only the last one's
                                // markup is kept.
                                location.City = XmlReaderHelper.GetOuterXml(xmlElement);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reads body properties and then each paragraph's run properties into the shape's text
        /// body.
        /// </summary>
        private void ImportTextBody(XmlElement element, ShapeInfo info)
        {
            // With this flag on, the text body is not read.
            if (FeatureFlags.IsEnabled(18724))
            {
                return;
            }
            CommentTextBody textBody = info.Shape.GetTextBody();
            // Body properties are applied first, wherever a:bodyPr appears among the children.
            XmlElement xmlElement = EnumConverters.FindChildElement(element, "a:bodyPr");
            if (xmlElement != null)
            {
                this.ImportBodyProperties(xmlElement, info);
            }
            // True only for the first paragraph; ReadRunProperties receives it so the first
            // paragraph can be treated differently, and it is cleared after that one is read.
            bool flag = true;
            XmlNodeList childNodes = element.ChildNodes;
            for (int i = 0; i < childNodes.Count; i++)
            {
                if (childNodes[i] is XmlElement)
                {
                    XmlElement xmlElement2 = (XmlElement)childNodes[i];
                    string localName = xmlElement2.LocalName;
                    if (localName == "a:p")
                    {
                        ChartTextFormat textFormat = new ChartTextFormat();
                        XmlTextReader xmlTextReader = this.CreateReader(xmlElement2);
                        
                        // CreateReader turns whitespace off and has already read the start tag;
                        // from here on the reader keeps all whitespace so spaces inside text runs
                        // survive.
                        xmlTextReader.WhitespaceHandling = WhitespaceHandling.All;
                        ChartXmlReader.ReadRunProperties(xmlTextReader, textFormat, flag);
                        // Each paragraph's format is applied to the same text body, so properties
                        // from a later paragraph can overwrite those from an earlier one.
                        textFormat.ApplyToTextElement(textBody, this.workbook.Worksheets);
                        
                        if (flag)
                        {
                            flag = false;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Maps body property attributes onto the shape's text frame and text body.
        /// </summary>
        private void ImportBodyProperties(XmlElement element, ShapeInfo info)
        {
            // With this flag on, body properties are ignored.
            if (FeatureFlags.IsEnabled(18728))
            {
                return;
            }
            CommentTextBody textBody = info.Shape.GetTextBody();
            Aspose.Cells.Drawing.MsoTextFrame textFrame = info.Shape.TextFrame;
            XmlAttributeCollection attributes = element.Attributes;
            for (int i = 0; i < attributes.Count; i++)
            {
                XmlAttribute xmlAttribute = attributes[i];
                if (xmlAttribute.LocalName == "lIns")
                {
                    // Each inset is passed on as the parsed integer; any one present turns off
                    // automatic margins, even when the other three are absent.
                    textFrame.SetLeftInset(EnumConverters.ParseInt(xmlAttribute.Value));
                    textFrame.IsAutoMargin = false;
                }
                else if (xmlAttribute.LocalName == "tIns")
                {
                    textFrame.SetTopInset(EnumConverters.ParseInt(xmlAttribute.Value));
                    textFrame.IsAutoMargin = false;
                }
                else if (xmlAttribute.LocalName == "rIns")
                {
                    textFrame.SetRightInset(EnumConverters.ParseInt(xmlAttribute.Value));
                    textFrame.IsAutoMargin = false;
                }
                else if (xmlAttribute.LocalName == "bIns")
                {
                    textFrame.SetBottomInset(EnumConverters.ParseInt(xmlAttribute.Value));
                    textFrame.IsAutoMargin = false;
                }
                else if (xmlAttribute.LocalName == "vert")
                {
                    // The vert and horzOverflow attributes both go through ParseTextOverflow, into
                    // vertical and horizontal overflow respectively.
                    info.Shape.TextVerticalOverflow = EnumConverters.ParseTextOverflow(xmlAttribute.Value);
                }
                else if (xmlAttribute.LocalName == "horzOverflow")
                {
                    info.Shape.TextHorizontalOverflow = EnumConverters.ParseTextOverflow(xmlAttribute.Value);
                }
                else if (xmlAttribute.LocalName == "anchor")
                {
                    textBody.SetVerticalAlignment(EnumConverters.ParseVerticalAlignment(xmlAttribute.Value));
                }
                else if (xmlAttribute.LocalName == "anchorCtr")
                {
                    textBody.SetTextOrientation(EnumConverters.ParseTextOrientation(xmlAttribute.Value));
                }
                else if (xmlAttribute.LocalName == "wrap")
                {
                    // Wrapping is on unless the value is exactly "none"; a missing value also
                    // means wrapping.
                    textBody.WrapText = (xmlAttribute.Value == null || xmlAttribute.Value != "none");
                }
                else if (xmlAttribute.LocalName == "rot")
                {
                    textBody.SetRotation(EnumConverters.ParseInt(xmlAttribute.Value));
                }
            }

            // An a:spAutoFit child turns on auto size; its absence leaves AutoSize as it was.
            XmlElement xmlElement = EnumConverters.FindChildElement(element, "a:spAutoFit");
            if (xmlElement != null)
            {
                textFrame.AutoSize = true;
            }
        }
        /// <summary>
        /// Loads the chart part behind a graphic frame, creates the Chart, reads it and, when the
        /// chart names a drawing, imports that drawing too. It works only when its flag is on.
        /// </summary>
        private void LoadChart(ShapeInfo info)
        {
            if (FeatureFlags.IsEnabled(18732))
            {
                // ShapeName holds the chart r:id stored by DetectGraphicFrame, and the
                // relationship must exist in the table.
                ReferenceInfo reference = (ReferenceInfo)this.relationships[info.ShapeName];
                XmlTextReader xmlTextReader = null;
                string text = null;
                // A path with a leading slash loses it, so "/xl/charts/chart1.xml" becomes
                // "xl/charts/chart1.xml"; any other path keeps only its file name under xl/charts,
                // so "../charts/chart3.xml" becomes "xl/charts/chart3.xml".
                if (reference.Path.StartsWith("/"))
                {
                    text = reference.Path.Substring(1);
                }
                else
                {
                    text = "xl/charts/" + System.IO.Path.GetFileName(reference.Path);
                }
                xmlTextReader = WorkbookLoader.OpenReader(this.archive, text);

                Aspose.Cells.Charts.Chart chart = null;
                Aspose.Cells.Worksheet worksheet = sheetContext.Worksheet;
                // In chart mode the new chart is added to the parent chart's shapes; on a
                // worksheet it is added to the sheet's charts and shapes.
                if (isChart)
                {
                    chart = new Aspose.Cells.Charts.Chart(worksheet, parentChart.Shapes);
                    parentChart.Shapes.AddChartShape(chart.ChartObject);
                }
                else
                {
                    // A chart sheet reuses its first chart instead of creating another.
                    if (worksheet.Type == Aspose.Cells.SheetType.Chart)
                    {
                        chart = worksheet.Charts[0];
                    }
                    else
                    {
                        chart = new Aspose.Cells.Charts.Chart(worksheet);
                        worksheet.Charts.AddChart(chart);
                    }
                    worksheet.Shapes.AddChartShape(chart.ChartObject);
                }
                // Plot area defaults are cleared so only what the part specifies is applied.
                chart.PlotArea.ClearDefaults();
                chart.ImportInfo = new SubtotalState();
                // The part path is kept in the new ImportInfo; LoadChartDrawing later receives the
                // same path.
                chart.ImportInfo.ColumnName = text;
                info.Shape = chart.ChartObject;
                info.Shape.ImportState = new ShapeState(true);
                info.ApplyToShape();

                Hashtable hashtable = null;

                // Example: "xl/charts/chart3.xml" gives "xl/charts/_rels/chart3.xml.rels". The
                // rels part is optional, so its presence is checked first, and without it the
                // reader gets a null table.
                string text2 = "xl/charts/_rels/" + System.IO.Path.GetFileName(text) + ".rels";
                
                if (archive.IndexOf(text2, true) != -1)
                {
                    XmlTextReader xmlTextReader2 = WorkbookLoader.OpenReader(archive, text2);
                    hashtable = MappingParser.ParseRelationships(xmlTextReader2);
                    xmlTextReader2.Close();
                }
                ChartXmlReader chartReader = new ChartXmlReader(sheetContext.LoadContext, sheetContext, chart, hashtable);
                // The chart part is read in two passes, fill first and then the full element; each
                // pass opens a new reader because an XmlTextReader only moves forward.
                xmlTextReader = WorkbookLoader.OpenReader(archive, text);
                chartReader.ReadChartFill(xmlTextReader);

                xmlTextReader.Close();

                xmlTextReader = WorkbookLoader.OpenReader(archive, text);
                chartReader.ReadChartElement(xmlTextReader);
                xmlTextReader.Close();
                // Marks the chart part as loaded in the workbook's load state.
                workbook.LoadState.MarkPartLoaded(text);
                // Label is set during the reads above when the chart refers to a drawing; only
                // then is that drawing loaded.
                if (chart.ImportInfo.Label != null)
                {
                    LoadChartDrawing(chart, text);
                }
            }
        }
        /// <summary>
        /// Imports the drawing attached to a chart: finds it through the chart's rels part, loads
        /// the drawing and its own rels, and runs a nested importer in chart mode. It throws
        /// InvalidData when the rels part is empty or lacks the label id.
        /// </summary>
        private void LoadChartDrawing(Aspose.Cells.Charts.Chart chart, string chartPath)
        {
            // With this flag on, the chart's drawing is not imported.
            if (FeatureFlags.IsEnabled(18736))
            {
                return;
            }
            // Example: "xl/charts/chart3.xml" gives file "chart3.xml", directory "xl/charts/" and
            // rels path "xl/charts/_rels/chart3.xml.rels". Unlike LoadChart, this rels part is
            // opened without first checking that it exists.
            string text = System.IO.Path.GetFileName(chartPath);
            string str = chartPath.Substring(0, chartPath.Length - text.Length);
            string relsPath = str + "_rels/" + text + ".rels";
            XmlTextReader xmlTextReader = WorkbookLoader.OpenReader(archive, relsPath);
            Hashtable hashtable = MappingParser.ParseRelationships(xmlTextReader);
            xmlTextReader.Close();
            string label = chart.ImportInfo.Label;
            string text2;
            if (hashtable != null && hashtable.Count != 0)
            {
                // The label must be one of the relationship ids; otherwise the message names the
                // rels path and the missing id.
                if (!hashtable.ContainsKey(label))
                {
                    throw new CellsException(ExceptionType.InvalidData, relsPath + " / " + label);
                }
                ReferenceInfo reference = (ReferenceInfo)hashtable[label];
                // The target is resolved relative to the chart part, and its own rels path is
                // built the same way as above.
                text2 = EnumConverters.ResolvePartPath(chartPath, reference.Path);
                text = System.IO.Path.GetFileName(text2);
                str = text2.Substring(0, text2.Length - text.Length);
                string text3 = str + "_rels/" + System.IO.Path.GetFileName(text2) + ".rels";
                // The drawing path is kept in the chart's ImportInfo Prefix.
                chart.ImportInfo.Prefix = text2;
				
                // hashtable2 stays null when the drawing has no rels part; the nested importer
                // accepts that.
                Hashtable hashtable2 = null;
                if (archive.IndexOf(text3, true) != -1)
                {
                    xmlTextReader = WorkbookLoader.OpenReader(archive, text3);
                    hashtable2 = MappingParser.ParseRelationships(xmlTextReader);
                    xmlTextReader.Close();
                }
                ArchiveEntry entry = archive.GetEntry(text2);
                Stream stream = archive.OpenEntry(entry);
                XmlDocument document = XmlDocumentLoader.Load(stream);
                stream.Close();
                // The nested importer works in chart mode, so its shapes go into chart.Shapes and
                // use chart-relative coordinates.
                DrawingImporter importer = new DrawingImporter(sheetContext, chart, document, hashtable2, archive);
                importer.ImportChildren();
                // Relationships used by the nested drawing's shapes are copied to the chart's
                // related parts.
                if (importer.referencedParts.Count > 0)
                {
                    chart.GetRelatedParts().AddRange(importer.referencedParts);
                }
            }
            else
            {
                throw new CellsException(ExceptionType.InvalidData, relsPath + " not exist.");
            }
            // text2 is assigned in the only branch that does not throw, so it always holds the
            // drawing path here.
            workbook.LoadState.MarkPartLoaded(text2);
        }
        /// <summary>
        /// Imports a chart graphic frame: loads the chart through LoadChart, then applies name, id,
        /// hyperlink extensions and, for top-level anchors, the hidden and noMove flags.
        /// </summary>
        private void ImportChart(XmlElement element, ShapeInfo info)
        {
            if (FeatureFlags.IsEnabled(18740))
            {
                return;
            }
            // LoadChart must set info.Shape to the chart object before the name and id below are
            // applied.
            this.LoadChart(info);
            XmlElement elem = element;
            // Grouped frames carry the non-visual properties on the element itself; top-level ones
            // are read from the c:nvGraphicFramePr child.
            if (!info.UsePixelBounds)
            {
                elem = EnumConverters.FindChildElement(element, "c:nvGraphicFramePr");
            }
            info.Shape.SetNameInternal(EnumConverters.GetAttributeValue(elem, "name"));
            info.Shape.ImportState.Id = EnumConverters.GetAttributeValue(elem, "id");
            XmlNodeList childNodes = elem.ChildNodes;
            for (int i = 0; i < childNodes.Count; i++)
            {
                if (childNodes[i] is XmlElement)
                {
                    XmlElement xmlElement = (XmlElement)childNodes[i];
                    string localName = xmlElement.LocalName;
                    // Hyperlink children pass their extension lists on to ImportBlip.
                    if (localName == "a:hlinkClick")
                    {
                        this.ImportHyperlinkExtensions(xmlElement, info);
                    }
                }
            }
            if (!info.UsePixelBounds)
            {
                XmlElement xmlElement2 = EnumConverters.FindChildElement(element, "c:nvPr");
                if (xmlElement2 != null)
                {
                    // Each attribute is applied only when present and interpreted through
                    // IsTruthyFlag; hidden sets IsPrintable and noMove sets IsLocked.
                    string text = EnumConverters.GetAttributeValue(xmlElement2, "hidden");
                    if (text != null)
                    {
                        info.Shape.IsPrintable = EnumConverters.IsTruthyFlag(text);
                    }
                    string text2 = EnumConverters.GetAttributeValue(xmlElement2, "noMove");
                    if (text2 != null)
                    {
                        info.Shape.IsLocked = EnumConverters.IsTruthyFlag(text2);
                    }
                }
            }
        }
        /// <summary>
        /// Passes every child whose local name equals "a:extLst" to ImportBlip; other children are
        /// ignored.
        /// </summary>
        private void ImportHyperlinkExtensions(XmlElement hyperlink, ShapeInfo app)
        {
            XmlNodeList childNodes = hyperlink.ChildNodes;
            for (int i = 0; i < childNodes.Count; i++)
            {
                if (childNodes[i] is XmlElement)
                {
                    XmlElement xmlElement = (XmlElement)childNodes[i];
                    string localName = xmlElement.LocalName;
					if (localName == "a:extLst")
					{
						this.ImportBlip(xmlElement, app);
					}
				}
			}
		}
        /// <summary>
        /// Creates a picture and applies its name, id, fill, shape properties and style. It works
        /// only when its flag is on.
        /// </summary>
        private void ImportPicture(XmlElement element, ShapeInfo info)
        {
            if (FeatureFlags.IsEnabled(18744))
            {
                // Any exception while creating the picture leaves it out without stopping the
                // drawing import; ImportElement then sees a null Shape and skips the rest.
                try
                {
                    this.CreatePicture(info);
                }
                catch
                {
                    return;
                }
                if (info.Shape == null)
                {
                    return;
                }
                XmlElement elem = element;
                // Grouped pictures carry their properties on the element itself; top-level ones
                // are read from the p:nvPicPr child, whose children are then dispatched.
                if (!info.UsePixelBounds)
                {
                    elem = EnumConverters.FindChildElement(element, "p:nvPicPr");
                }
                info.Shape.SetNameInternal(EnumConverters.GetAttributeValue(elem, "name"));
                info.Shape.ImportState.Id = EnumConverters.GetAttributeValue(elem, "id");
                XmlNodeList childNodes = elem.ChildNodes;
                for (int i = 0; i < childNodes.Count; i++)
                {
                    if (childNodes[i] is XmlElement)
                    {
                        XmlElement xmlElement = (XmlElement)childNodes[i];
                        string localName = xmlElement.LocalName;
						if (localName == "p:blipFill")
						{
							this.ImportBlipFill(xmlElement, info);
						}
						else if (localName == "p:spPr")
						{
							this.ImportSpPr(xmlElement, info);
						}
						else if (localName == "p:style")
						{
							this.ImportPictureStyle(xmlElement, info);
						}
					}
				}
			}
		}
        /// <summary>
        /// Applies style references for a picture: fill references set crop values, line references
        /// set dash and line markup, and an effect reference only decides the style-effects flag.
        /// </summary>
        private void ImportPictureStyle(XmlElement element, ShapeInfo info)
        {
            if (FeatureFlags.IsEnabled(18748))
            {
                return;
            }
            XmlNodeList childNodes = element.ChildNodes;
            // flag starts true and is cleared by an a:effectRef child; UseStyleEffects is set to
            // true only when no such child exists and is otherwise left untouched.
            bool flag = true;
            for (int i = 0; i < childNodes.Count; i++)
            {
                if (childNodes[i] is XmlElement)
                {
                    XmlElement xmlElement = (XmlElement)childNodes[i];
                    string localName = xmlElement.LocalName;
					if (localName == "a:fillRef")
					{
						this.ImportFillReference(xmlElement, info);
					}
					else if (localName == "a:ln")
					{
						this.ImportStyleLineReference(xmlElement, info);
					}
					else if (localName == "a:effectRef")
					{
						flag = false;
					}
				}
			}
			if (flag)
			{
				info.Shape.UseStyleEffects = flag;
			}
		}
        /// <summary>
        /// Reads crop values from the l, b, r and t attributes. Each present value is divided by
        /// 100000, so l="25000" becomes LeftCrop 0.25; absent attributes leave their crop
        /// unchanged.
        /// </summary>
        private void ImportFillReference(XmlElement element, ShapeInfo info)
        {
            if (FeatureFlags.IsEnabled(18752))
            {
                return;
            }
            Aspose.Cells.Drawing.MsoFormatPicture formatPicture = info.Shape.FormatPicture;
            string text = EnumConverters.GetAttributeValue(element, "l");
            double num = 0.0;
            if (text != null)
            {
                num = EnumConverters.ParseDouble(text);
                formatPicture.LeftCrop = num / 1E+05;
            }
            text = EnumConverters.GetAttributeValue(element, "b");
            if (text != null)
            {
                num = EnumConverters.ParseDouble(text);
                formatPicture.BottomCrop = num / 1E+05;
            }
            text = EnumConverters.GetAttributeValue(element, "r");
            if (text != null)
            {
                num = EnumConverters.ParseDouble(text);
                formatPicture.RightCrop = num / 1E+05;
            }
            text = EnumConverters.GetAttributeValue(element, "t");
            if (text != null)
            {
                num = EnumConverters.ParseDouble(text);
                formatPicture.TopCrop = num / 1E+05;
            }
        }
        /// <summary>
        /// Custom dash children go to ImportCustomDash; every other element child is kept as raw
        /// markup in the picture's LineStyleXml list.
        /// </summary>
        private void ImportStyleLineReference(XmlElement element, ShapeInfo info)
        {
            if (FeatureFlags.IsEnabled(18756))
            {
                return;
            }
            XmlNodeList childNodes = element.ChildNodes;
            for (int i = 0; i < childNodes.Count; i++)
            {
                if (childNodes[i] is XmlElement)
                {
                    XmlElement xmlElement = (XmlElement)childNodes[i];
                    string localName = xmlElement.LocalName;
                    if (localName == "a:custDash")
                    {
                        this.ImportCustomDash(xmlElement, info);
                    }
                    else
                    {
                        // The list is created on first use, so it stays null when no such child
                        // exists.
                        if (info.Shape.FormatPicture.LineStyleXml == null)
                        {
                            info.Shape.FormatPicture.LineStyleXml = new ArrayList();
                        }
                        info.Shape.FormatPicture.LineStyleXml.Add(XmlReaderHelper.GetOuterXml(xmlElement));
                    }
                }
            }
        }
        /// <summary>
        /// Reads a custom dash into a color range: the a:ds child gives the start color and the
        /// a:gs child the end color, each with an optional alpha. It works only when its flag is
        /// on.
        /// </summary>
        private void ImportCustomDash(XmlElement element, ShapeInfo info)
        {
            if (FeatureFlags.IsEnabled(18760))
            {
                ColorRange colorRange = new ColorRange();
                XmlNodeList childNodes = element.ChildNodes;
                for (int i = 0; i < childNodes.Count; i++)
                {
                    if (childNodes[i] is XmlElement)
                    {
                        XmlElement xmlElement = (XmlElement)childNodes[i];
                        string localName = xmlElement.LocalName;
                        if (localName == "a:ds")
                        {
                            XmlTextReader xmlTextReader = this.CreateReader(xmlElement);
                            KeyValueList values = new KeyValueList();
                            colorRange.StartColor = new Aspose.Cells.CellsColor(this.workbook);
                            colorRange.StartColor.InternalColor = ShapeXmlReader.ParseColorNode(xmlTextReader, values);
                            object obj = values.Get(AlphaChannel.Alpha);
                            if (obj != null)
                            {
                                // The alpha value, when present, is stored as the start index; the
                                // end index is set the same way from the a:gs child.
                                colorRange.StartIndex = (int)obj;
                            }
                        }
                        else if (localName == "a:gs")
                        {
                            XmlTextReader xmlTextReader2 = this.CreateReader(xmlElement);
                            KeyValueList values2 = new KeyValueList();
                            colorRange.EndColor = new Aspose.Cells.CellsColor(this.workbook);
                            colorRange.EndColor.InternalColor = ShapeXmlReader.ParseColorNode(xmlTextReader2, values2);
                            object obj2 = values2.Get(AlphaChannel.Alpha);
                            if (obj2 != null)
                            {
                                colorRange.EndIndex = (int)obj2;
                            }
                        }
                    }
                }
                // The range is applied only when both colors were found; otherwise the shape's
                // dash colors stay unchanged.
                if (colorRange.StartColor != null && colorRange.EndColor != null)
                {
                    info.Shape.FormatPicture.DashColors = colorRange;
                }
            }
        }
        /// <summary>
        /// Only children whose local name equals "a:blip" are read; ImportBlip does the work and
        /// has its own flag check.
        /// </summary>
        private void ImportBlipFill(XmlElement element, ShapeInfo info)
        {
            XmlNodeList childNodes = element.ChildNodes;
            for (int i = 0; i < childNodes.Count; i++)
            {
                if (childNodes[i] is XmlElement)
                {
                    XmlElement xmlElement = (XmlElement)childNodes[i];
                    string localName = xmlElement.LocalName;
                    if (localName == "a:blip")
                    {
                        this.ImportBlip(xmlElement, info);
                    }
                }
            }
        }
        /// <summary>
        /// Applies blip attributes and children to the shape: name, alternative text, title, hidden
        /// state, hyperlink, and compression and connection markup when BlipSettings exist. It
        /// works only when its flag is on.
        /// </summary>
        private void ImportBlip(XmlElement element, ShapeInfo info)
        {
            if (FeatureFlags.IsEnabled(18764))
            {
                Aspose.Cells.Drawing.Shape shape = info.Shape;
                // blipSettings is taken from Contact.Address.Coordinates when a Contact exists;
                // otherwise the raw markup values below are not recorded.
                BlipSettings blipSettings = null;
                if (info.Shape.ImportState.Fields.Contact != null)
                {
                    blipSettings = info.Shape.ImportState.Fields.Contact.Address.Coordinates as BlipSettings;
                }
                foreach (XmlAttribute xmlAttribute in element.Attributes)
                {
                    // Attributes are matched by qualified Name here, so the r:embed test sees the
                    // prefix.
                    string name = xmlAttribute.Name;
                    string value = xmlAttribute.Value;
                    if (name == "name")
                    {
                        // The name is decoded before it is set on the shape.
                        shape.Name = EnumConverters.DecodeName(value);
                    }
                    else if (name == "cstate")
                    {
                        if (blipSettings != null)
                        {
                            blipSettings.CompressionState = value;
                        }
                    }
                    else if (name == "descr")
                    {
                        shape.AlternativeText = value;
                    }
                    else if (name == "title")
                    {
                        shape.Title = value;
                    }
                    else if (name == "r:embed" && value == "asposechart")
                    {
                        shape.IsHidden = true;
                    }
                }
                XmlNodeList childNodes = element.ChildNodes;
                for (int i = 0; i < childNodes.Count; i++)
                {
                    if (childNodes[i] is XmlElement)
                    {
                        XmlElement xmlElement = (XmlElement)childNodes[i];
                        string localName = xmlElement.LocalName;
                        if (localName == "a:hlinkClick")
                        {
                            if (blipSettings != null)
                            {
                                blipSettings.HyperlinkXml = XmlReaderHelper.GetOuterXml(xmlElement);
                            }
                            // The hyperlink's r:id is looked up in the relationship table; an
                            // unknown id adds no hyperlink.
                            string text = EnumConverters.GetAttributeValue(xmlElement, "r:id");
                            if (text != null)
                            {
                                object obj = this.relationships[text];
                                if (obj != null)
                                {
                                    ReferenceInfo reference = (ReferenceInfo)obj;
                                    string text2 = reference.Path;
                                    // A target starting with '#' is an in-workbook location and
                                    // loses the mark, so "#Sheet2!A1" becomes "Sheet2!A1".
                                    if (text2[0] == '#')
                                    {
                                        text2 = text2.Substring(1);
                                    }
                                    shape.AddHyperlink(text2);
                                }
                            }
                        }
                        else if (localName == "a:stCxn" && blipSettings != null)
                        {
                            blipSettings.ConnectionXml = XmlReaderHelper.GetOuterXml(xmlElement);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads an a:ln element into the shape's line format and, when a LineInfo exists, records
        /// each attribute and child's raw markup. Attributes are read before children, so the algn
        /// value is known when the dash style is chosen.
        /// </summary>
        private void ImportLine(XmlElement element, ShapeInfo info)
        {
            // With this flag on, the line is not read.
            if (FeatureFlags.IsEnabled(18768))
            {
                return;
            }
            LineXmlInfo lineInfo = null;
            if (info.Shape.ImportState.Fields.Contact != null)
            {
                // ImportSpPr creates a new LineInfo just before calling here, so values are
                // recorded into a fresh object.
                lineInfo = info.Shape.ImportState.Fields.Contact.Social.LineInfo;
            }
            Aspose.Cells.Drawing.MsoLineFormat lineFormat = info.Shape.LineFormat;
            foreach (XmlAttribute xmlAttribute in element.Attributes)
            {
                string localName = xmlAttribute.LocalName;
                string text = xmlAttribute.Value;
                if (localName == "w")
                {
                    if (lineInfo != null)
                    {
                        lineInfo.Width = text;
                    }
                    // Width is given in EMUs and converted to points by EmuToPoints.
                    lineFormat.Weight = EnumConverters.EmuToPoints(EnumConverters.ParseInt(text));
                }
                else if (localName == "cap")
                {
                    if (lineInfo != null)
                    {
                        lineInfo.Cap = text;
                    }
                    // The cap attribute also drives the line style through ParseLineStyle.
                    lineFormat.Style = EnumConverters.ParseLineStyle(text);
                }
                else if (localName == "algn")
                {
                    if (lineInfo != null)
                    {
                        lineInfo.Alignment = text;
                    }
                }
                else if (localName == "cmpd")
                {
                    if (lineInfo != null)
                    {
                        lineInfo.Compound = text;
                    }
                }
            }
            XmlNodeList childNodes = element.ChildNodes;
            for (int i = 0; i < childNodes.Count; i++)
            {
                if (childNodes[i] is XmlElement)
                {
                    XmlElement xmlElement = (XmlElement)childNodes[i];
                    string localName = xmlElement.LocalName;
                    if (localName == "a:noFill")
                    {
                        if (lineInfo != null)
                        {
                            lineInfo.NoFillXml = XmlReaderHelper.GetOuterXml(xmlElement);
                        }
                        // A no-fill child hides the line.
                        lineFormat.IsVisible = false;
                    }
                    else if (localName == "a:solidFill")
                    {
                        if (lineInfo != null)
                        {
                            lineInfo.SolidFillXml = XmlReaderHelper.GetOuterXml(xmlElement);
                        }
                        XmlTextReader reader = CreateReader(xmlElement);
                        KeyValueList values = new KeyValueList();
                        CellColor color = ShapeXmlReader.ParseColorNode(reader, values);
                        lineFormat.ForeColor = System.Drawing.Color.FromArgb(color.ToArgbValue(workbook));
                        object obj = values.Get(AlphaChannel.Alpha);
                        if (obj != null)
                        {
                            // Alpha is divided by 100000, so 75000 becomes transparency 0.75.
                            lineFormat.SetTransparency((int)obj / 100000.0);
                        }
                    }
                    else if (localName == "a:gradFill")
                    {
                        if (lineInfo != null)
                        {
                            lineInfo.GradientFillXml = XmlReaderHelper.GetOuterXml(xmlElement);
                        }
                    }
                    else if (localName == "a:pattFill")
                    {
                        if (lineInfo != null)
                        {
                            lineInfo.PatternFillXml = XmlReaderHelper.GetOuterXml(xmlElement);
                        }
                    }
                    else if (localName == "a:picFill")
                    {
                        if (lineInfo != null)
                        {
                            lineInfo.PictureFillXml = XmlReaderHelper.GetOuterXml(xmlElement);
                        }
                    }
                    else if (localName == "a:grpFill")
                    {
                        if (lineInfo != null)
                        {
                            lineInfo.GroupFillXml = XmlReaderHelper.GetOuterXml(xmlElement);
                        }
                    }
                    else if (localName == "a:extLst")
                    {
                        if (lineInfo != null)
                        {
                            lineInfo.ExtensionListXml = XmlReaderHelper.GetOuterXml(xmlElement);
                        }
                    }
                    else if (localName == "a:prstDash")
                    {
                        if (lineInfo != null)
                        {
                            lineInfo.PresetDashXml = XmlReaderHelper.GetOuterXml(xmlElement);
                        }
                    }
                    else if (localName == "a:custDash")
                    {
                        if (lineInfo != null)
                        {
                            lineInfo.CustomDashXml = XmlReaderHelper.GetOuterXml(xmlElement);
                        }
                        // Custom dash attributes set the begin arrowhead and a:round attributes
                        // set the end arrowhead.
                        this.ImportArrowhead(xmlElement, lineFormat, true);
                    }
                    else if (localName == "a:round")
                    {
                        if (lineInfo != null)
                        {
                            lineInfo.RoundXml = XmlReaderHelper.GetOuterXml(xmlElement);
                        }
                        this.ImportArrowhead(xmlElement, lineFormat, false);
                    }
                    // The preset dash, whose markup the chain above keeps, is read again here for its style.
                    if (localName == "a:prstDash")
                    {
                        if (lineInfo != null)
                        {
                            lineInfo.DashValueXml = XmlReaderHelper.GetOuterXml(xmlElement);
                        }
                        string text2 = EnumConverters.GetAttributeValue(xmlElement, "val");
                        // The dot style depends on the algn attribute: when it was recorded as
                        // "rnd" the dots are round, otherwise square. Without a LineInfo, nothing
                        // is recorded, so sysDot always gives SquareDot.
                        if (text2 == "sysDot")
                        {
                            if (lineInfo != null && lineInfo.Alignment != null && lineInfo.Alignment == "rnd")
                            {
                                lineFormat.DashStyle = Aspose.Cells.Drawing.MsoLineDashStyle.RoundDot;
                            }
                            else
                            {
                                lineFormat.DashStyle = Aspose.Cells.Drawing.MsoLineDashStyle.SquareDot;
                            }
                        }
                        else if (text2 != null)
                        {
                            // Any other non-null value maps through ParseDashStyle; a missing val
                            // leaves the dash style unchanged.
                            lineFormat.DashStyle = EnumConverters.ParseDashStyle(text2);
                        }

                    }
                    else if (localName == "a:tailEnd" && lineInfo != null)
                    {
                        // Tail end markup is kept only when a LineInfo exists.
                        lineInfo.TailEndXml = XmlReaderHelper.GetOuterXml(xmlElement);
                    }
                }
            }
        }
        /// <summary>
        /// Applies the cap, algn and cmpd attributes as arrowhead length, style and width.
        /// isPattern true sets the begin arrowhead and false the end arrowhead. It works only when
        /// its flag is on.
        /// </summary>
        private void ImportArrowhead(XmlElement element, Aspose.Cells.Drawing.MsoLineFormat lf, bool isPattern)
        {
            if (FeatureFlags.IsEnabled(18772))
            {
                foreach (XmlAttribute xmlAttribute in element.Attributes)
                {
                    string localName = xmlAttribute.LocalName;
                    string value = xmlAttribute.Value;
                    if (localName == "cap")
                    {
                        if (isPattern)
                        {
                            lf.SetBeginArrowheadLength(EnumConverters.ParseArrowheadLength(value));
                        }
                        else
                        {
                            lf.SetEndArrowheadLength(EnumConverters.ParseArrowheadLength(value));
                        }
                    }
                    else if (localName == "algn")
                    {
                        if (isPattern)
                        {
                            lf.SetBeginArrowheadStyle(EnumConverters.ParseArrowheadStyle(value));
                        }
                        else
                        {
                            lf.SetEndArrowheadStyle(EnumConverters.ParseArrowheadStyle(value));
                        }
                    }
                    else if (localName == "cmpd")
                    {
                        if (isPattern)
                        {
                            lf.SetBeginArrowheadWidth(EnumConverters.ParseArrowheadWidth(value));
                        }
                        else
                        {
                            lf.SetEndArrowheadWidth(EnumConverters.ParseArrowheadWidth(value));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reads shape properties: transform, geometry, fill and line. Raw markup is recorded into
        /// Contact.Social when present. It also applies the fill and line defaults when neither was
        /// found.
        /// </summary>
        private void ImportSpPr(XmlElement element, ShapeInfo info)
        {
            // With this flag on, shape properties are ignored and the shape keeps its default fill
            // and line.
            if (FeatureFlags.IsEnabled(18776))
            {
                return;
            }
            ShapeLineSettings lineSettings = null;
            if (info.Shape.ImportState.Fields.Contact != null)
            {
                lineSettings = info.Shape.ImportState.Fields.Contact.Social;
            }
            Aspose.Cells.Drawing.FillFormat fill = info.Shape.Fill;
            // flag means a fill was applied and flag2 means an a:ln child was seen; both decide
            // the defaults after the loop.
            bool flag = false;
            bool flag2 = false;
            XmlNodeList childNodes = element.ChildNodes;
            if (lineSettings != null)
            {
                // The rot attribute is recorded only in the line settings; ImportOffset reads
                // rotation separately.
                lineSettings.Rotation = EnumConverters.GetAttributeValue(element, "rot");
            }
            for (int i = 0; i < childNodes.Count; i++)
            {
                if (childNodes[i] is XmlElement)
                {
                    XmlElement xmlElement = (XmlElement)childNodes[i];
                    string localName = xmlElement.LocalName;
                    if (localName == "a:off")
                    {
                        if (lineSettings != null)
                        {
                            lineSettings.OffsetXml = XmlReaderHelper.GetOuterXml(xmlElement);
                        }
                        // Offset goes to ImportOffset, extent to ImportCustomGeometry and preset
                        // geometry to ImportPresetGeometry.
                        this.ImportOffset(xmlElement, info);
                    }
                    else if (localName == "a:ext")
                    {
                        if (lineSettings != null)
                        {
                            lineSettings.ExtentXml = XmlReaderHelper.GetOuterXml(xmlElement);
                        }
                        this.ImportCustomGeometry(xmlElement, info);
                    }
                    else if (localName == "a:prstGeom")
                    {
                        if (lineSettings != null)
                        {
                            lineSettings.PresetGeometryXml = XmlReaderHelper.GetOuterXml(xmlElement);
                        }
                        this.ImportPresetGeometry(xmlElement, info);
                    }
                    else if (localName == "a:noFill")
                    {
                        if (lineSettings != null)
                        {
                            lineSettings.NoFillXml = XmlReaderHelper.GetOuterXml(xmlElement);
                        }
                        fill.Type = Aspose.Cells.Drawing.FillType.None;
                        flag = true;
                    }
                    else if (localName == "a:solidFill")
                    {
                        if (lineSettings != null)
                        {
                            lineSettings.SolidFillXml = XmlReaderHelper.GetOuterXml(xmlElement);
                        }
                        // A solid fill that IsEmptyFill reports as empty sets no color and does
                        // not count as a fill, so the automatic default still applies.
                        bool flag3 = XmlDocumentLoader.IsEmptyFill(xmlElement);
                        if (!flag3)
                        {
                            XmlTextReader reader = CreateReader(xmlElement);
                            KeyValueList values = new KeyValueList();
                            CellColor color = ShapeXmlReader.ParseColorNode(reader, values);
                            fill.Type = Aspose.Cells.Drawing.FillType.Solid;
                            fill.SolidFill.Color = System.Drawing.Color.FromArgb(color.ToArgbValue(workbook));
                            object obj = values.Get(AlphaChannel.Alpha);
                            if (obj != null)
                            {
                                // Unlike the line transparency, fill alpha is passed through as
                                // the raw value, not divided.
                                fill.SolidFill.SetAlpha((int)obj);
                            }
                            flag = true;
                        }
                    }
                    else if (localName == "a:gradFill")
                    {
                        if (lineSettings != null)
                        {
                            lineSettings.GradientFillXml = XmlReaderHelper.GetOuterXml(xmlElement);
                        }
                        fill.Type = Aspose.Cells.Drawing.FillType.Gradient;
                        Aspose.Cells.Drawing.GradientFill gradientFill = fill.GradientFill;
                        // Gradient, pattern and picture fills each get their own ShapeXmlReader
                        // over the same sheet context and relationships.
                        ShapeXmlReader reader2 = new ShapeXmlReader(this.sheetContext, this.relationships);
                        reader2.ReadGradientFill(CreateReader(xmlElement), gradientFill);
                        flag = true;
                    }
                    else if (localName == "a:pattFill")
                    {
                        if (lineSettings != null)
                        {
                            lineSettings.PatternFillXml = XmlReaderHelper.GetOuterXml(xmlElement);
                        }
                        ShapeXmlReader reader3 = new ShapeXmlReader(this.sheetContext, this.relationships);
                        reader3.ReadPatternFill(CreateReader(xmlElement), fill);
                        flag = true;
                    }
                    else if (localName == "a:picFill")
                    {
                        if (lineSettings != null)
                        {
                            lineSettings.PictureFillXml = XmlReaderHelper.GetOuterXml(xmlElement);
                        }
                        ShapeXmlReader reader4 = new ShapeXmlReader(this.sheetContext, this.relationships);
                        reader4.ReadTextureFill(CreateReader(xmlElement), fill);
                        flag = true;
                    }
                    else if (localName == "a:grpFill")
                    {
                        // Group fill, extension list, dash and round children are kept as markup
                        // only and do not change the fill.
                        if (lineSettings != null)
                        {
                            lineSettings.GroupFillXml = XmlReaderHelper.GetOuterXml(xmlElement);
                        }
                    }
                    else if (localName == "a:extLst")
                    {
                        if (lineSettings != null)
                        {
                            lineSettings.ExtensionListXml = XmlReaderHelper.GetOuterXml(xmlElement);
                        }
                    }
                    else if (localName == "a:prstDash")
                    {
                        if (lineSettings != null)
                        {
                            lineSettings.PresetDashXml = XmlReaderHelper.GetOuterXml(xmlElement);
                        }
                    }
                    else if (localName == "a:custDash")
                    {
                        if (lineSettings != null)
                        {
                            lineSettings.CustomDashXml = XmlReaderHelper.GetOuterXml(xmlElement);
                        }
                    }
                    else if (localName == "a:round")
                    {
                        if (lineSettings != null)
                        {
                            lineSettings.RoundXml = XmlReaderHelper.GetOuterXml(xmlElement);
                        }
                    }
                    else if (localName == "a:ln")
                    {
                        if (lineSettings != null)
                        {
                            // LineInfo is replaced before ImportLine so its markup is recorded
                            // fresh for this element.
                            lineSettings.LineInfo = new LineXmlInfo();
                        }
                        this.ImportLine(xmlElement, info);
                        flag2 = true;
                    }
                    else if (localName == "a:tailEnd" && lineSettings != null)
                    {
                        lineSettings.TailEndXml = XmlReaderHelper.GetOuterXml(xmlElement);
                    }
                }
            }
            // A text box without an a:ln child gets an invisible line.
            if (info.GetDrawingType() == Aspose.Cells.Drawing.MsoDrawingType.TextBox && !flag2)
            {
                info.Shape.LineFormat.IsVisible = false;
            }
            // Without any fill child the fill falls back to automatic and is marked as not
            // specified.
            if (!flag)
            {
                fill.Type = Aspose.Cells.Drawing.FillType.Automatic;
                fill.IsSpecified = false;
            }
            hasFill = flag;
            hasLine = flag2;
        }
        /// <summary>
        /// Reads flips and rotation from an offset element and, for groups, the child offset and
        /// extent. It works only when its flag is on.
        /// </summary>
        private void ImportOffset(XmlElement element, ShapeInfo info)
        {
            if (FeatureFlags.IsEnabled(18780))
            {
                string text = EnumConverters.GetAttributeValue(element, "x");
                if (text != null)
                {
                    // The x and y attributes are read as truthy flags for horizontal and vertical
                    // flip.
                    info.Shape.GetRecord().GetOptions().SetFlipHorizontal(EnumConverters.IsTruthyFlag(text));
                }
                text = EnumConverters.GetAttributeValue(element, "y");
                if (text != null)
                {
                    info.Shape.GetRecord().GetOptions().SetFlipVertical(EnumConverters.IsTruthyFlag(text));
                }
                text = EnumConverters.GetAttributeValue(element, "rot");
                if (text != null && text.Length > 0)
                {
                    // Rotation is stored in 60000ths of a degree, so 5400000 becomes 90.
                    double num = EnumConverters.ParseDouble(text) / 60000.0;
                    info.Shape.SetRotation(num);
                }
                // Only groups continue: a:ext cx and cy become the group offset, and a:chExt cx
                // and cy the group extent, each taken as integers.
                if (info.GetDrawingType() != Aspose.Cells.Drawing.MsoDrawingType.Group)
                {
                    return;
                }
                Aspose.Cells.Drawing.GroupShape groupShape = (Aspose.Cells.Drawing.GroupShape)info.Shape;
                XmlElement xmlElement = EnumConverters.FindChildElement(element, "a:ext");
                if (xmlElement != null)
                {
                    text = EnumConverters.GetAttributeValue(xmlElement, "cx");
                    if (text != null)
                    {
                        groupShape.GetGroupTransform().OffsetX = EnumConverters.ParseInt(text);
                    }
                    text = EnumConverters.GetAttributeValue(xmlElement, "cy");
                    if (text != null)
                    {
                        groupShape.GetGroupTransform().OffsetY = EnumConverters.ParseInt(text);
                    }
                }
                xmlElement = EnumConverters.FindChildElement(element, "a:chExt");
                if (xmlElement != null)
                {
                    text = EnumConverters.GetAttributeValue(xmlElement, "cx");
                    if (text != null)
                    {
                        groupShape.GetGroupTransform().ExtentX = EnumConverters.ParseInt(text);
                    }
                    text = EnumConverters.GetAttributeValue(xmlElement, "cy");
                    if (text != null)
                    {
                        groupShape.GetGroupTransform().ExtentY = EnumConverters.ParseInt(text);
                    }
                }
            }
        }
        /// <summary>
        /// Builds geometry paths from a:pathLst: each a:path becomes a GeomPathInfo made of move,
        /// curve, arc, line and close segments, ended by an End segment and appended to the shape's
        /// path list. It works only when its flag is on.
        /// </summary>
        private void ImportCustomGeometry(XmlElement element, ShapeInfo info)
        {
            if (FeatureFlags.IsEnabled(18784))
            {
                XmlElement xmlElement = EnumConverters.FindChildElement(element, "a:pathLst");
                if (xmlElement != null)
                {
                    XmlNodeList childNodes = xmlElement.ChildNodes;
                    // The cast requires a CellsDrawing shape; the path list is shared with the
                    // shape and grows in place.
                    Aspose.Cells.Drawing.GeomPathsInfo pathsInfo = ((Aspose.Cells.Drawing.CellsDrawing)info.Shape).PathsInfo;
                    for (int i = 0; i < childNodes.Count; i++)
                    {
                        if (childNodes[i] is XmlElement)
                        {
                            XmlElement xmlElement2 = (XmlElement)childNodes[i];
                            string localName = xmlElement2.LocalName;
                            if (localName == "a:path")
                            {
                                Aspose.Cells.Drawing.GeomPathInfo geomPathInfo = new Aspose.Cells.Drawing.GeomPathInfo();
                                string text = EnumConverters.GetAttributeValue(xmlElement2, "fill");
                                // fill="none" marks the path unfilled, and stroke="0" marks it not
                                // closed; any other value leaves the defaults.
                                if (text != null && text == "none")
                                {
                                    geomPathInfo.NoFill = true;
                                }
                                text = EnumConverters.GetAttributeValue(xmlElement2, "extrusionOk");
                                if (text != null)
                                {
                                    geomPathInfo.Format = AlignmentConverter.Parse(text);
                                }
                                text = EnumConverters.GetAttributeValue(xmlElement2, "stroke");
                                if (text != null && text == "0")
                                {
                                    geomPathInfo.IsClosed = false;
                                }
                                text = EnumConverters.GetAttributeValue(xmlElement2, "h");
                                if (text != null)
                                {
                                    // The path height goes into MaxY and the width into MaxX. An
                                    // absent attribute falls back to the stored pixel extent.
                                    geomPathInfo.MaxY = long.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
                                }
                                else
                                {
                                    geomPathInfo.MaxY = info.PixelHeight;
                                }
                                text = EnumConverters.GetAttributeValue(xmlElement2, "w");
                                if (text != null)
                                {
                                    geomPathInfo.MaxX = long.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
                                }
                                else
                                {
                                    geomPathInfo.MaxX = info.PixelWidth;
                                }
                                ArrayList pathList = pathsInfo.PathList;
                                XmlNodeList childNodes2 = xmlElement2.ChildNodes;
                                // The current point starts at (0,0), so a line or curve before any
                                // move begins there.
                                System.Drawing.Point point = System.Drawing.Point.Empty;
                                for (int j = 0; j < childNodes2.Count; j++)
                                {
                                    if (childNodes2[j] is XmlElement)
                                    {
                                        XmlElement xmlElement3 = (XmlElement)childNodes2[j];
                                        if (xmlElement3.LocalName == "a:moveTo")
                                        {
                                            // A move needs exactly one child node; with any other
                                            // count the segment is skipped and the current point
                                            // is unchanged.
                                            if (xmlElement3.ChildNodes.Count == 1)
                                            {
                                                Aspose.Cells.Drawing.MsoPathInfo msoPathInfo = new Aspose.Cells.Drawing.MsoPathInfo(Aspose.Cells.Drawing.MsoPathType.MsopathMoveTo);
                                                point = this.ReadPoint((XmlElement)xmlElement3.ChildNodes[0]);
                                                msoPathInfo.PointList.Add(point);
                                                geomPathInfo.AddSegment(msoPathInfo);
                                            }
                                        }
                                        else if (xmlElement3.LocalName == "a:cubicBezTo")
                                        {
                                            // A curve holds four points: the current point, two
                                            // control points and the end point, which becomes the
                                            // new current point. Example: from (0,0) with children
                                            // (10,0), (20,10), (20,20), the list is (0,0), (10,0),
                                            // (20,10), (20,20).
                                            if (xmlElement3.ChildNodes.Count == 3)
                                            {
                                                Aspose.Cells.Drawing.MsoPathInfo msoPathInfo2 = new Aspose.Cells.Drawing.MsoPathInfo(Aspose.Cells.Drawing.MsoPathType.MsopathCurveTo);
                                                msoPathInfo2.PointList.Add(point);
                                                msoPathInfo2.PointList.Add(this.ReadPoint((XmlElement)xmlElement3.ChildNodes[0]));
                                                msoPathInfo2.PointList.Add(this.ReadPoint((XmlElement)xmlElement3.ChildNodes[1]));
                                                point = this.ReadPoint((XmlElement)xmlElement3.ChildNodes[2]);
                                                msoPathInfo2.PointList.Add(point);
                                                geomPathInfo.AddSegment(msoPathInfo2);
                                            }
                                        }
                                        else if (xmlElement3.LocalName == "a:arcTo")
                                        {
                                            // An arc stores three points: info.Left and info.Top,
                                            // then the hR and wR values, then the start and sweep
                                            // angles. Missing attributes stay 0, and the current
                                            // point is not moved.
                                            int x = 0;
                                            int y = 0;
                                            int num = 0;
                                            int y2 = 0;
                                            string text2 = EnumConverters.GetAttributeValue(xmlElement3, "hR");
                                            if (text2 != null)
                                            {
                                                x = EnumConverters.ParseInt(text2);
                                            }
                                            text2 = EnumConverters.GetAttributeValue(xmlElement3, "wR");
                                            if (text2 != null)
                                            {
                                                y = EnumConverters.ParseInt(text2);
                                            }
                                            text2 = EnumConverters.GetAttributeValue(xmlElement3, "stAng");
                                            if (text2 != null)
                                            {
                                                num = EnumConverters.ParseInt(text2);
                                            }
                                            text2 = EnumConverters.GetAttributeValue(xmlElement3, "swAng");
                                            if (text2 != null)
                                            {
                                                y2 = EnumConverters.ParseInt(text2);
                                            }
                                            Aspose.Cells.Drawing.MsoPathInfo msoPathInfo3 = new Aspose.Cells.Drawing.MsoPathInfo(Aspose.Cells.Drawing.MsoPathType.MsopathArcTo);
                                            msoPathInfo3.PointList.Add(new System.Drawing.Point(info.Left, info.Top));
                                            msoPathInfo3.PointList.Add(new System.Drawing.Point(x, y));
                                            msoPathInfo3.PointList.Add(new System.Drawing.Point(num, y2));
                                            geomPathInfo.AddSegment(msoPathInfo3);
                                        }
                                        else if (xmlElement3.LocalName == "a:lnTo")
                                        {
                                            // A line holds the current point and the end point,
                                            // which becomes the new current point; other child
                                            // counts skip the segment.
                                            if (xmlElement3.ChildNodes.Count == 1)
                                            {
                                                Aspose.Cells.Drawing.MsoPathInfo msoPathInfo4 = new Aspose.Cells.Drawing.MsoPathInfo(Aspose.Cells.Drawing.MsoPathType.MsopathLineTo);
                                                msoPathInfo4.PointList.Add(point);
                                                point = this.ReadPoint((XmlElement)xmlElement3.ChildNodes[0]);
                                                msoPathInfo4.PointList.Add(point);
                                                geomPathInfo.AddSegment(msoPathInfo4);
                                            }
                                        }
                                        else if (xmlElement3.LocalName == "a:close")
                                        {
                                            Aspose.Cells.Drawing.MsoPathInfo msoPathInfo5 = new Aspose.Cells.Drawing.MsoPathInfo(Aspose.Cells.Drawing.MsoPathType.MsopathClose);
                                            geomPathInfo.AddSegment(msoPathInfo5);
                                        }
                                    }
                                }
                                // An End segment always closes the list, even for a path with no
                                // drawing commands.
                                Aspose.Cells.Drawing.MsoPathInfo msoPathInfo6 = new Aspose.Cells.Drawing.MsoPathInfo(Aspose.Cells.Drawing.MsoPathType.MsopathEnd);
                                geomPathInfo.AddSegment(msoPathInfo6);
                                pathList.Add(geomPathInfo);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reads integer x and y attributes into a point; a missing or non-integer value makes
        /// int.Parse throw.
        /// </summary>
        private System.Drawing.Point ReadPoint(XmlElement nd)
        {
            string s = EnumConverters.GetAttributeValue(nd, "x");
            string s2 = EnumConverters.GetAttributeValue(nd, "y");
            return new System.Drawing.Point(int.Parse(s), int.Parse(s2));
        }
        /// <summary>
        /// Sets the shape type from a preset name and copies each a:gd adjustment's name and
        /// formula into the shape's geometry adjustments. It works only when its flag is on.
        /// </summary>
        private void ImportPresetGeometry(XmlElement element, ShapeInfo info)
        {
            if (FeatureFlags.IsEnabled(18788))
            {
                string text = EnumConverters.GetAttributeValue(element, "prst");
                if (text != null)
                {
                    PresetGeometry shapeKind = EnumConverters.MapCode(text);
                    // The preset is mapped through PresetGeometry to AutoShapeType and stored as the
                    // record's shape type.
                    info.Shape.GetRecord().GetOptions().SetShapeType((short)(int)EnumConverters.ToAutoShapeType(shapeKind));
                }
                // Only children whose local name equals "a:gd" are taken; adjustments are appended
                // in document order after any already present.
                XmlElement xmlElement = EnumConverters.FindChildElement(element, "a:avLst");
                if (xmlElement != null)
                {
                    XmlNodeList childNodes = xmlElement.ChildNodes;
                    for (int i = 0; i < childNodes.Count; i++)
                    {
                        if (childNodes[i] is XmlElement)
                        {
                            XmlElement xmlElement2 = (XmlElement)childNodes[i];
                            if (!(xmlElement2.LocalName != "a:gd"))
                            {
                                CustomPropertyItem adjustment = new CustomPropertyItem();
                                adjustment.Name = xmlElement2.GetAttribute("name");
                                adjustment.Formula = xmlElement2.GetAttribute("fmla");
                                info.Shape.GetGeometry().GetAdjustments().Add(adjustment);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns a reader over a copy of the element's markup, already moved onto the start tag
        /// with whitespace ignored. Callers read attributes at once, or pass it to a parser that
        /// continues from there.
        /// </summary>
        [MarkerAttribute(true)]
        private XmlTextReader CreateReader(XmlElement element)
        {
            string outerXml = element.OuterXml;
            XmlTextReader reader = XmlReaderFactory.CreateFragmentReader(outerXml, XmlNodeType.Element, null);
            reader.WhitespaceHandling = WhitespaceHandling.None;
            reader.Read();
            return reader;
        }
        /// <summary>
        /// Adds the picture image to the workbook's picture store, reusing an image already loaded
        /// for the same part, and creates the picture shape placed by anchor kind. It works only
        /// when its flag is on.
        /// </summary>
        private void CreatePicture(ShapeInfo info)
        {
            if (FeatureFlags.IsEnabled(18792))
            {
                ReferenceInfo reference = (ReferenceInfo)this.relationships[info.ShapeName];
                Aspose.Cells.Drawing.Shape shape;
                // A picture linked through r:link gets a linked picture with zero bounds,
                // positioned by ApplyToShape, and no image is loaded.
                if (info.IsAnchored)
                {
                    shape = this.shapes.AddLinkedPicture(0, 0, 0, 0, reference.Path);
                    info.Shape = shape;
                    info.ApplyToShape();
                    shape.ImportState = new ShapeState(true);
                    return;
                }
                int num = 0;
                // A "NULL" path skips loading, leaving image index 0.
                if (reference.Path != "NULL")
                {
                    string text = EnumConverters.NormalizePartName(reference.Path);
                    // The cache is keyed by normalized part name, so a second picture of the same
                    // part reuses its index instead of storing the image again.
                    object obj = sheetContext.LoadContext.ImageIndexes[text];
                    if (obj == null)
                    {
                        ArchiveEntry entry = archive.GetEntry(text);
                        if (entry != null)
                        {
                            Stream stream = archive.OpenEntry(entry);
                            // Read can return fewer bytes than asked for, so the loop continues
                            // until the buffer is full or the stream ends.
                            byte[] array = new byte[(int)entry.GetLength()];
                            int read = 0, n;
                            while (read < array.Length && (n = stream.Read(array, read, array.Length - read)) > 0)
                                read += n;
                            stream.Close();
                            if (array.Length > 0)
                            {
                                // A new image's index from AddImage is cached under the part name.
                                num = workbook.Worksheets.GetPictureStore().AddImage(new MemoryStream(array));
                                sheetContext.LoadContext.ImageIndexes.Add(text, num);
                            }
                            else
                            {
                                // An empty image part is recorded as loaded but creates no shape,
                                // so info.Shape stays null.
                                workbook.LoadState.LoadedImageNames.Add(System.IO.Path.GetFileName(reference.Path));
                                return;
                            }
                        }
                    }
                    else
                    {
                        num = (int)obj;
                        // Indexes are one-based, so index 3 raises the reference count of the
                        // store entry at position 2.
                        workbook.Worksheets.GetPictureStore().GetEntries().GetAt(num - 1).AddReference();
                    }
                }
                Aspose.Cells.Drawing.PlacementType placementType = Aspose.Cells.Drawing.PlacementType.MoveAndSize;
                if (info.PlacementName != null)
                {
                    placementType = EnumConverters.ParsePlacementType(info.PlacementName);
                }
                Aspose.Cells.Drawing.Shape shape2 = null;
                if (info.ActionKind == "a:ext")
                {
                    // An anchor whose kind is a:ext gets a free-floating picture, positioned by
                    // ApplyToShape.
                    shape2 = this.shapes.AddFreeFloatingShape(Aspose.Cells.Drawing.MsoDrawingType.Picture, 0, 0, 0, 0, null, false);
                    info.Shape = shape2;
                    info.ApplyToShape();
                }
                else if (isChart)
                {
                    // In a chart the bounds are left, top, right and bottom fractions times 4000.
                    shape2 = this.shapes.AddShapeInChart(Aspose.Cells.Drawing.MsoDrawingType.Picture, placementType, (int)(info.RelativeLeft * 4000.0), (int)(info.RelativeTop * 4000.0), (int)(info.RelativeRight * 4000.0), (int)(info.RelativeBottom * 4000.0));
                    info.Shape = shape2;
                }
                else
                {
                    shape2 = this.shapes.AddAnchoredShape(Aspose.Cells.Drawing.MsoDrawingType.Picture, placementType, info.TopRow, info.TopColumn, info.BottomRow, info.BottomColumn, info.LeftOffset, info.BottomRowOffset, info.RightOffset, info.BottomOffset, null);
                    info.Shape = shape2;
                    // After the cell anchor, a:chExt kinds override the size and a:chOff kinds set
                    // the full bounds from the pixel values held in info.
                    if (info.ActionKind == "a:chExt")
                    {
                        shape2.Width = info.Width;
                        shape2.Height = info.Height;
                    }
                    else if (info.ActionKind == "a:chOff")
                    {
                        shape2.SetBounds(info.Left, info.Top, info.Width, info.Height);
                    }
                }
                ((Aspose.Cells.Drawing.Picture)shape2).SetImageIndex(num);
                // The picture's image index is set before its ImportState is replaced, and its
                // file name is recorded as loaded.
                shape2.ImportState = new ShapeState(true);
                workbook.LoadState.LoadedImageNames.Add(System.IO.Path.GetFileName(reference.Path));
            }
        }
        /// <summary>
        /// Keeps an element the importer cannot model as an Unknown shape that stores its source
        /// markup and order. An existing info.Shape is reused instead of adding another. It works
        /// only when its flag is off.
        /// </summary>
        private void CreateUnknownShape(ShapeInfo info, string text, int num)
        {
            if (FeatureFlags.IsEnabled(18796))
            {
                return;
            }
            Aspose.Cells.Drawing.MsoDrawingType drawingType = Aspose.Cells.Drawing.MsoDrawingType.Unknown;
            // flag records whether the shape is created here; only then are relationship ids
            // scanned, since a reused shape was handled when it was made.
            bool flag = info.Shape == null;
            if (info.Shape == null)
            {
                // Top-level elements are added with zero bounds, as a chart shape with Move
                // placement in chart mode; grouped elements get a detached drawing.
                if (!info.UsePixelBounds)
                {
                    if (isChart)
                    {
                        info.Shape = this.shapes.AddShapeInChart(drawingType, Aspose.Cells.Drawing.PlacementType.Move, 0, 0, 0, 0);
                    }
                    else
                    {
                        info.Shape = this.shapes.AddShape(drawingType, 0, 0, 0, 0, 0, 0);
                        info.ApplyToShape();
                    }
                }
                else
                {
                    info.Shape = this.shapes.CreateDrawing(drawingType);
                    info.ApplyToShape();
                }
            }
            // A fresh state replaces any existing one, so Order, SourceXml and ShapeId come only
            // from this call.
            info.Shape.ImportState = new ShapeState(true);
            info.Shape.ImportState.Order = num;
            info.Shape.ImportState.SourceXml = text;
            if (info.Caption != null)
            {
                try
                {
                    // A Caption that does not parse as an integer leaves ShapeId unset.
                    info.Shape.ImportState.ShapeId = EnumConverters.ParseInt(info.Caption);
                }
                catch
                {
                }
            }
            if (flag)
            {
                this.CollectReferencedParts(info.Shape.ImportState.SourceXml);
            }
        }

        /// <summary>
        /// Adds each relationship value whose id occurs anywhere in the markup text, whether in an
        /// attribute or elsewhere. Nothing happens when the table is null.
        /// </summary>
        private void CollectReferencedParts(string xml)
        {
            if (this.relationships != null)
            {
                IDictionaryEnumerator enumerator = this.relationships.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    string text = (string)enumerator.Key;
                    if (xml.IndexOf(text) != -1 && !this.referencedParts.Contains(enumerator.Value))
                    {
                        this.referencedParts.Add(enumerator.Value);
                    }
                }
            }
        }
        /// <summary>
        /// Adds the relationship value for one id; null ids, a null table and unknown ids are
        /// ignored, and a value already present is not added again.
        /// </summary>
        private void AddReferencedPart(string id)
        {
            if (this.relationships != null && id != null)
            {
                object obj = this.relationships[id];
                if (obj == null)
                {
                    return;
                }
                if (!this.referencedParts.Contains(obj))
                {
                    this.referencedParts.Add(obj);
                }
            }
        }
        /// <summary>
        /// Adds the relationships named by an OLE element's r:embed, r:link, r:id and r:pict
        /// attributes, then the first oleObject relationship whose path ends with embedStr. It
        /// works only when its flag is off.
        /// </summary>
        private void CollectOleReferences(XmlElement oleElement, string embedStr)
        {
            if (FeatureFlags.IsEnabled(18800))
            {
                return;
            }
            if (this.relationships != null)
            {
                this.AddReferencedPart(EnumConverters.GetAttributeValue(oleElement, "r:embed"));
                this.AddReferencedPart(EnumConverters.GetAttributeValue(oleElement, "r:link"));
                this.AddReferencedPart(EnumConverters.GetAttributeValue(oleElement, "r:id"));
                this.AddReferencedPart(EnumConverters.GetAttributeValue(oleElement, "r:pict"));
                // Hashtable order is not defined, so with several matching paths the one added
                // depends on enumeration order; the loop stops after the first match.
                IDictionaryEnumerator enumerator = this.relationships.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    ReferenceInfo reference = (ReferenceInfo)enumerator.Value;
                    if (reference.Scope == "oleObject" && reference.Path.EndsWith(embedStr))
                    {
                        if (!this.referencedParts.Contains(enumerator.Value))
                        {
                            this.referencedParts.Add(enumerator.Value);
                        }
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Decides whether the importer can model this element. Line, chart, text box and picture
        /// are accepted directly.
        /// </summary>
        private bool IsSupported(ShapeInfo info)
        {
            switch (info.GetDrawingType())
            {
                case Aspose.Cells.Drawing.MsoDrawingType.Line:
                case Aspose.Cells.Drawing.MsoDrawingType.Chart:
                case Aspose.Cells.Drawing.MsoDrawingType.TextBox:
                case Aspose.Cells.Drawing.MsoDrawingType.Picture:
                    return true;
                default:
                    // A NotPrimitive auto shape is accepted without looking at the preset.
                    if (info.GetAutoShape() == Aspose.Cells.Drawing.AutoShapeType.NotPrimitive)
                    {
                        return true;
                    }
                    // A preset geometry is accepted when it maps to an AutoShapeType other than
                    // Unknown and that type maps back to the same preset; a mismatch falls through
                    // to the group check.
                    if (info.ShapeKind != PresetGeometry.None)
                    {
                        Aspose.Cells.Drawing.AutoShapeType autoShapeType = EnumConverters.ToAutoShapeType(info.ShapeKind);
                        if (autoShapeType == Aspose.Cells.Drawing.AutoShapeType.Unknown)
                        {
                            return false;
                        }
                        PresetGeometry shapeKind = EnumConverters.ConvertToPresetShape(autoShapeType);
                        if (shapeKind == info.ShapeKind)
                        {
                            return true;
                        }
                    }
                    // Anything else is supported only if it is a group.
                    return info.GetDrawingType() == Aspose.Cells.Drawing.MsoDrawingType.Group;
            }
        }
        /// <summary>
        /// Copies the r:id, descr, name and title attributes of xdr:cNvPr nodes into the caption,
        /// tag, display name and remarks. It works only when its flag is on.
        /// </summary>
        private void ReadNonVisualProperties(XmlElement spPr, ShapeInfo info)
        {
            if (FeatureFlags.IsEnabled(18804))
            {
                // The query runs with rootPath as context; when several nodes match, the last
                // one's values win, including null for attributes it lacks.
                XmlNodeList xmlNodeList = XmlDocumentLoader.SelectNodes(spPr, "xdr:cNvPr", this.rootPath);
                for (int i = 0; i < xmlNodeList.Count; i++)
                {
                    XmlElement xmlElement = (XmlElement)xmlNodeList[i];
                    if (xmlElement != null)
                    {
                        string text = EnumConverters.GetAttributeValue(xmlElement, "r:id");
                        info.Caption = text;
                        info.Tag = EnumConverters.GetAttributeValue(xmlElement, "descr");
                        info.DisplayName = EnumConverters.GetAttributeValue(xmlElement, "name");
                        info.Remarks = EnumConverters.GetAttributeValue(xmlElement, "title");
                    }
                }
            }
        }
        /// <summary>
        /// Sets the drawing type from the element. A top-level anchor's children are tried in order
        /// until one is recognized; a grouped element is checked itself.
        /// </summary>
        private void DetectShapeType(XmlElement element, ShapeInfo info)
        {
            if (!info.UsePixelBounds)
            {
                IEnumerator enumerator = element.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    object current = enumerator.Current;
                    if (current is XmlElement && this.DetectElementType((XmlElement)current, info))
                    {
                        break;
                    }
                }
            }
            else
            {
                this.DetectElementType(element, info);
            }
        }
        /// <summary>
        /// Dispatches on local name to the picture, graphic frame or shape detection and reports
        /// whether the name was recognized. With its flag on, every element goes to DetectShapeKind
        /// and counts as recognized, so the first child ends the search.
        /// </summary>
        private bool DetectElementType(XmlElement nd, ShapeInfo info)
        {
            if (FeatureFlags.IsEnabled(18808))
            {
                this.DetectShapeKind(nd, info);
                return true;
            }
            switch (nd.LocalName)
            {
                case "p:pic":
                    this.DetectPicture(nd, info);
                    break;
                case "p:graphicFrame":
                    this.DetectGraphicFrame(nd, info);
                    break;
                case "p:sp":
                    this.DetectShapeKind(nd, info);
                    break;
                case "p:grpSpPr":
                    // A group property element only marks the drawing as a group.
                    info.SetDrawingType(Aspose.Cells.Drawing.MsoDrawingType.Group);
                    break;
                case "p:grpSp":
                    this.DetectShapeKind(nd, info);
                    break;
                default:
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Sets line or auto shape details from a shape's non-visual properties. An a:xfrm rot
        /// check under p:spPr can end detection early as a text box. It works only when its flag is
        /// on.
        /// </summary>
        private void DetectShapeKind(XmlElement sp, ShapeInfo app)
        {
            if (FeatureFlags.IsEnabled(18812))
            {
                XmlElement xmlElement = EnumConverters.FindChildElement(sp, "p:spPr");
                XmlElement element;
                if (xmlElement != null)
                {
                    element = EnumConverters.FindChildElement(xmlElement, "a:xfrm");
                    if (element != null)
                    {
                        string text = EnumConverters.GetAttributeValue(element, "rot");
                        if (text == "challenge")
                        {
                            app.SetDrawingType(Aspose.Cells.Drawing.MsoDrawingType.TextBox);
                            return;
                        }
                    }
                }
                XmlElement xmlElement2 = EnumConverters.FindChildElement(sp, "p:nvPicPr");
                if (xmlElement2 != null)
                {
                    XmlElement xmlElement3 = EnumConverters.FindChildElement(xmlElement2, "p:cNvSpPr");
                    if (xmlElement3 != null)
                    {
                        string text2 = EnumConverters.GetAttributeValue(xmlElement3, "type");
                        if (text2 != null)
                        {
                            // The type attribute maps through MapCode to a preset geometry; a line
                            // preset also sets the Line drawing type.
                            app.ShapeKind = EnumConverters.MapCode(text2);
                            if (app.ShapeKind == PresetGeometry.Line)
                            {
                                app.SetDrawingType(Aspose.Cells.Drawing.MsoDrawingType.Line);
                            }
                        }
                    }
                    XmlElement xmlElement4 = EnumConverters.FindChildElement(xmlElement2, "a:hlinkClick");
                    if (xmlElement4 != null)
                    {
                        // An a:hlinkClick child marks the auto shape as NotPrimitive, which
                        // IsSupported accepts.
                        app.SetAutoShape(Aspose.Cells.Drawing.AutoShapeType.NotPrimitive);
                    }
                }
            }
        }
        /// <summary>
        /// Finds the graphic in a frame. A chart reference makes the drawing a Chart; alternate
        /// content creates an Unknown shape for an OLE object at once. An mc:Fallback p:sp may also
        /// supply caption, tag, name and title. It works only when its flag is off.
        /// </summary>
        private void DetectGraphicFrame(XmlElement gf, ShapeInfo app)
        {
            if (FeatureFlags.IsEnabled(18816))
            {
                return;
            }
            XmlElement graphic = null;
            IEnumerator enumerator = gf.GetEnumerator();
            while (enumerator.MoveNext())
            {
                object current = enumerator.Current;
                if (current is XmlElement)
                {
                    XmlElement xmlElement = (XmlElement)current;
                    if (xmlElement.LocalName == "a:graphic")
                    {
                        // The first a:graphic child ends the scan; any mc:Fallback before it is
                        // read for names along the way.
                        graphic = xmlElement;
                        break;
                    }
                    if (xmlElement.LocalName == "mc:Fallback")
                    {
                        IEnumerator enumerator2 = xmlElement.GetEnumerator();
                        while (enumerator2.MoveNext())
                        {
                            current = enumerator2.Current;
                            if (current is XmlElement)
                            {
                                XmlNode xmlNode = (XmlNode)current;
                                if (xmlNode.LocalName == "p:sp")
                                {
                                    string text = EnumConverters.GetAttributeValue(xmlNode, "p:cNvPr");
                                    app.Caption = text;
                                    app.Tag = EnumConverters.GetAttributeValue(xmlNode, "descr");
                                    app.DisplayName = EnumConverters.GetAttributeValue(xmlNode, "name");
                                    app.Remarks = EnumConverters.GetAttributeValue(xmlNode, "title");
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            // No graphic or no graphicData leaves the drawing type unchanged.
            if (graphic == null)
            {
                return;
            }
            XmlNode graphicData = null;
            IEnumerator enumerator3 = graphic.GetEnumerator();
            while (enumerator3.MoveNext())
            {
                object current = enumerator3.Current;
                if (current is XmlElement)
                {
                    XmlNode xmlNode2 = (XmlNode)current;
                    if (xmlNode2.LocalName == "a:graphicData")
                    {
                        graphicData = xmlNode2;
                        break;
                    }
                }
            }
            if (graphicData == null)
            {
                return;
            }
            IEnumerator enumerator4 = graphicData.GetEnumerator();
            while (enumerator4.MoveNext())
            {
                object current = enumerator4.Current;
                if (current is XmlElement)
                {
                    XmlNode xmlNode3 = (XmlNode)current;
                    if (xmlNode3.LocalName == "c:chart")
                    {
                        app.ShapeName = EnumConverters.GetAttributeValue(xmlNode3, "r:id");
                        // The Chart type is set only when the r:id exists in the relationship
                        // table; otherwise the frame stays undetected and IsSupported later
                        // rejects it.
                        if (this.HasRelationship(app.ShapeName))
                        {
                            app.SetDrawingType(Aspose.Cells.Drawing.MsoDrawingType.Chart);
                        }
                    }
                    else if (xmlNode3.LocalName == "mc:AlternateContent")
                    {
                        // The Unknown shape is created here, so CreateUnknownShape later reuses it
                        // instead of adding another.
                        Aspose.Cells.Drawing.Shape shape = this.shapes.AddShape(Aspose.Cells.Drawing.MsoDrawingType.Unknown, 0, 0, 0, 0, 0, 0);
                        app.Shape = shape;
                        app.ApplyToShape();
                        string text2 = EnumConverters.GetAttributeValue(xmlNode3, "xml:space");
                        ReferenceInfo reference = (ReferenceInfo)this.relationships[text2];
                        // The OLE preview name swaps ".emf" for ".png" in the file name. The
                        // directory, a marker and the file name are joined directly and
                        // normalized; the same file name is then used to find the oleObject
                        // relationship.
                        string text3 = PathHelper.GetFileName(reference.Path).Replace(".emf", ".png");
                        string pictureName = EnumConverters.NormalizePartName(PathHelper.GetDirectoryName(reference.Path) + "__oleObject__" + text3);
                        shape.OleImageName = pictureName;
                        this.CollectOleReferences((XmlElement)xmlNode3, text3);
                    }
                }
            }
        }
        /// <summary>
        /// True only when the id is non-null and present in a non-null relationship table.
        /// </summary>
        private bool HasRelationship(string id)
        {
            return id != null && this.relationships != null && this.relationships.ContainsKey(id);
        }
        /// <summary>
        /// Detects a picture from p:blipFill/a:blip: r:embed names an embedded image; without it
        /// r:link is used and the picture marked as linked. The Picture type is set only when the
        /// relationship exists.
        /// </summary>
        private void DetectPicture(XmlElement pic, ShapeInfo app)
        {
            XmlElement xmlElement = EnumConverters.FindChildElement(pic, "p:blipFill");
            if (xmlElement != null)
            {
                XmlElement xmlElement2 = EnumConverters.FindChildElement(xmlElement, "a:blip");
                if (xmlElement2 != null)
                {
                    app.ShapeName = EnumConverters.GetAttributeValue(xmlElement2, "r:embed");
                    if (app.ShapeName == null)
                    {
                        app.ShapeName = EnumConverters.GetAttributeValue(xmlElement2, "r:link");
                        app.IsAnchored = (app.ShapeName != null);
                    }
                    if (this.HasRelationship(app.ShapeName))
                    {
                        app.SetDrawingType(Aspose.Cells.Drawing.MsoDrawingType.Picture);
                    }
                }
            }
        }
        /// <summary>
        /// Reads position and size into info. For top-level anchors it reads the action kind,
        /// editAs, from/to cells, extent in EMUs and offset; it returns true only when a child
        /// named a:graphicFrame exists. For grouped elements it reads an xfrm offset and raw
        /// extent, and always returns false.
        /// </summary>
        private bool ReadAnchor(XmlElement element, ShapeInfo info)
        {
            bool result = false;
            if (!info.UsePixelBounds)
            {
                // The anchor element's local name becomes ActionKind, which CreateShape and
                // CreatePicture compare against when choosing how to place the shape.
                info.ActionKind = element.LocalName;
                info.PlacementName = EnumConverters.GetAttributeValue(element, "editAs");
                XmlNodeList childNodes = element.ChildNodes;
                for (int i = 0; i < childNodes.Count; i++)
                {
                    if (childNodes[i] is XmlElement)
                    {
                        XmlElement xmlElement = (XmlElement)childNodes[i];
                        string localName = xmlElement.LocalName;
                        if (localName == "xdr:from")
                        {
                            this.ReadAnchorPoint(xmlElement, info, true);
                        }
                        else if (localName == "xdr:to")
                        {
                            this.ReadAnchorPoint(xmlElement, info, false);
                        }
                        else if (localName == "xdr:ext")
                        {
                            string text = EnumConverters.GetAttributeValue(xmlElement, "cx");
                            if (text != null)
                            {
                                int n = EnumConverters.ParseInt(text);
                                // The extent is converted from EMUs to pixels at this importer's
                                // DPI.
                                info.Width = EnumConverters.EmuToPixels(n, this.dpi);
                            }
                            string text2 = EnumConverters.GetAttributeValue(xmlElement, "cy");
                            if (text2 != null)
                            {
                                int n2 = EnumConverters.ParseInt(text2);
                                info.Height = EnumConverters.EmuToPixels(n2, this.dpi);
                            }
                        }
                        else if (localName == "a:off" && info.Left == 0)
                        {
                            string text3 = EnumConverters.GetAttributeValue(xmlElement, "x");
                            if (text3 != null)
                            {
                                int n3 = EnumConverters.ParseInt(text3);
                                info.Left = EnumConverters.EmuToPixels(n3, this.dpi);
                            }
                            string text4 = EnumConverters.GetAttributeValue(xmlElement, "y");
                            if (text4 != null)
                            {
                                int n4 = EnumConverters.ParseInt(text4);
                                info.Top = EnumConverters.EmuToPixels(n4, this.dpi);
                            }
                        }
                        else if (localName == "a:graphicFrame")
                        {
                            result = true;
                        }
                    }
                }
                return result;
            }
            // Grouped elements always get ActionKind "svg", and their geometry comes from inside
            // mc:Choice or mc:Fallback content.
            info.ActionKind = "svg";
            XmlElement nd = null;
            // An mc:Choice element holds the shape directly; otherwise Choice is tried first, then
            // Fallback, for a graphic frame.
            if (element.LocalName == "mc:Choice")
            {
                nd = EnumConverters.FindChildElement(element, "xdr:sp");
            }
            else
            {
                XmlElement xmlElement2 = EnumConverters.FindChildElement(element, "mc:Choice");
                if (xmlElement2 == null)
                {
                    xmlElement2 = EnumConverters.FindChildElement(element, "mc:Fallback");
                }
                if (xmlElement2 != null)
                {
                    nd = EnumConverters.FindChildElement(xmlElement2, "xdr:graphicFrame");
                }
            }
            if (nd == null)
            {
                return result;
            }
            XmlElement xmlElement3 = EnumConverters.FindChildElement(nd, "xdr:xfrm");
            // Parse failures for x or y are swallowed, leaving whatever was already set.
            try
            {
                if (xmlElement3 != null)
                {
                    string text5 = EnumConverters.GetAttributeValue(xmlElement3, "x");
                    if (text5 != null)
                    {
                        info.Left = EnumConverters.ParseInt(text5);
                    }
                    string text6 = EnumConverters.GetAttributeValue(xmlElement3, "y");
                    double num = EnumConverters.ParseDouble(text6);
                    // y is parsed as a double and kept only below int.MaxValue, so a larger value
                    // leaves Top unchanged instead of overflowing the cast.
                    if (num < 2147483647.0)
                    {
                        info.Top = (int)num;
                    }
                }
            }
            catch
            {
            }
            // Extent values are stored as parsed, without the EMU-to-pixel conversion used at top
            // level.
            XmlElement xmlElement4 = EnumConverters.FindChildElement(nd, "a:ext");
            if (xmlElement4 != null)
            {
                string text7 = EnumConverters.GetAttributeValue(xmlElement4, "cx");
                if (text7 != null)
                {
                    info.PixelWidth = EnumConverters.ParseInt(text7);
                }
                string text8 = EnumConverters.GetAttributeValue(xmlElement4, "cy");
                if (text8 != null)
                {
                    info.PixelHeight = EnumConverters.ParseInt(text8);
                }
            }
            return result;
        }
        /// <summary>
        /// Reads one xdr:from or xdr:to point, or a chart-relative cdr point, into info. isFrom
        /// picks which set of fields each value fills. It works only when its flag is on.
        /// </summary>
        private void ReadAnchorPoint(XmlElement cdElement, ShapeInfo app, bool isFrom)
        {
            if (FeatureFlags.IsEnabled(18820))
            {
                XmlNodeList childNodes = cdElement.ChildNodes;
                for (int i = 0; i < childNodes.Count; i++)
                {
                    if (childNodes[i] is XmlElement)
                    {
                        XmlElement xmlElement = (XmlElement)childNodes[i];
                        string localName = xmlElement.LocalName;
                        string text = XmlDocumentLoader.GetInnerText(xmlElement);
                        if (localName == "xdr:col")
                        {
                            // The from column goes into BottomRow and the to column into
                            // RightOffset, both as parsed integers.
                            int n = EnumConverters.ParseInt(text);
                            if (isFrom)
                            {
                                app.BottomRow = n;
                            }
                            else
                            {
                                app.RightOffset = n;
                            }
                        }
                        else if (localName == "xdr:colOff")
                        {
                            // Column offsets are EMUs converted to pixels at this importer's DPI:
                            // the from value goes into BottomColumn, the to value into
                            // BottomOffset.
                            int n2 = EnumConverters.EmuToPixels(EnumConverters.ParseInt(text), this.dpi);
                            if (isFrom)
                            {
                                app.BottomColumn = n2;
                            }
                            else
                            {
                                app.BottomOffset = n2;
                            }
                        }
                        else if (localName == "xdr:row")
                        {
                            // The from row goes into TopRow and the to row into LeftOffset;
                            // CreateShape checks TopRow and caps LeftOffset at 1048575.
                            int n3 = EnumConverters.ParseInt(text);
                            if (isFrom)
                            {
                                app.TopRow = n3;
                            }
                            else
                            {
                                app.LeftOffset = n3;
                            }
                        }
                        else if (localName == "xdr:rowOff")
                        {
                            // Row offsets are converted to pixels: the from value goes into
                            // TopColumn, the to value into BottomRowOffset.
                            int n4 = EnumConverters.EmuToPixels(EnumConverters.ParseInt(text), this.dpi);
                            if (isFrom)
                            {
                                app.TopColumn = n4;
                            }
                            else
                            {
                                app.BottomRowOffset = n4;
                            }
                        }
                        else if (localName == "cdr:x")
                        {
                            // Chart-relative x and y are fractions stored as doubles; CreateShape
                            // and CreatePicture later multiply them by 4000.
                            double num = EnumConverters.ParseDouble(text);
                            if (isFrom)
                            {
                                app.RelativeLeft = num;
                            }
                            else
                            {
                                app.RelativeRight = num;
                            }
                        }
                        else if (localName == "cdr:y")
                        {
                            double num2 = EnumConverters.ParseDouble(text);
                            if (isFrom)
                            {
                                app.RelativeTop = num2;
                            }
                            else
                            {
                                app.RelativeBottom = num2;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns the live list rather than a copy, so later imports by this importer still change
        /// what the caller holds.
        /// </summary>
        internal ArrayList GetReferencedParts()
        {
            return this.referencedParts;
        }

        /// <summary>
        /// The related parts that the drawing's shapes used, which the sheet's drawing state keeps
        /// for the save.
        /// </summary>
        internal ArrayList GetPendingGroups()
        {
            // Returns the same list instance as GetReferencedParts, so changes made through either
            // are seen by both.
            return this.referencedParts;
        }

        /// <summary>
        /// The comments that the drawing made; a drawing part holds none (comments come with the
        /// sheet's comments part), so the list stays empty.
        /// </summary>
        internal ArrayList GetComments()
        {
            // A new empty list on every call, so a caller that adds to it does not affect later
            // calls.
            return new ArrayList();
        }
	}
}
