/*
 * Turns a worksheet part's comment notes, pictures, frames and form controls into one XML document
 * and writes it into a package archive entry. The constructor reads five content flags from the
 * sheet part, and Export returns at once when all are false. Otherwise BuildDocument loads the
 * sheet's stored XML, patching shape elements that still match and dropping stale ones, or starts
 * a fresh root. It then appends missing templates and one shape element per comment, picture,
 * frame and control, using shared node factories, the namespace fields and the nextShapeIndex
 * counter. Save serializes the finished document.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Xml;

using Aspose.Cells;
using Aspose.Cells.Drawing;
using App.CellFormatting;
using Attributes;
using DrawingImport;
using Packaging;
using Resources2;
using PackageArchiveEntries;
using XmlHelpers;

namespace VmlPartExport
{
    /// <summary>
    /// State lives in fields filled during one BuildDocument run; updatedComments, updatedShapes,
    /// the template flags and nextShapeIndex are not reset between runs.
    /// </summary>
    internal class ShapeXmlWriter
    {
        /// <summary>
        /// Source of every flag, collection and lookup the writer reads: comments, media
        /// references, frames, controls, shape ids and the range tracker consulted when pruning a
        /// loaded document.
        /// </summary>
        private PackageSheetParts.PackageSheetPart worksheet;
        /// <summary>
        /// Set in BuildDocument and used by every Add helper, which create nodes through it;
        /// XmlNode.AppendChild rejects nodes created by a different XmlDocument, so every element
        /// and attribute added to this tree must come from this instance.
        /// </summary>
        private XmlDocument document;
        /// <summary>
        /// Comments whose existing note element UpdateComments patched in place; BuildDocument
        /// skips these when appending comment shapes, so a patched comment does not appear twice.
        /// </summary>
        private ArrayList updatedComments;
        /// <summary>
        /// Shapes whose existing element UpdateShape patched; BuildDocument compares each frame's
        /// bwx shape against this list and skips matches, while pictures and controls are not
        /// checked against it.
        /// </summary>
        private ArrayList updatedShapes;
        /// <summary>
        /// Used both as the namespace URI argument for many elements and attributes and as the
        /// value of the first xmlns declaration written by CreateRootElement, so changing it
        /// changes both.
        /// </summary>
        private string vmlNamespace;
        /// <summary>
        /// Namespace URI given to the xlct element, the layout element and most qualified
        /// attributes; on a new root it is declared under the x prefix.
        /// </summary>
        private string officeNamespace;
        /// <summary>
        /// Namespace URI of the client-data children built by WriteClientData, WritePicture,
        /// WriteFrame and WriteComment; on a new root it is declared under the v prefix.
        /// </summary>
        private string excelNamespace;
        /// <summary>
        /// When true, BuildDocument starts from the sheet's stored XML and prunes it instead of
        /// building a root from scratch; set once in the constructor.
        /// </summary>
        private bool loadExisting;
        /// <summary>
        /// The has-content flags are read once in the constructor and decide which templates and
        /// which shape groups BuildDocument writes.
        /// </summary>
        private bool hasComments;
        /// <summary>
        /// The template flags start false and are set only by RemoveObsoleteShapes when a loaded
        /// document already holds the matching ObjectType element, which keeps BuildDocument from
        /// appending a second template.
        /// </summary>
        private bool hasCommentTemplate;
        private bool hasPictures;
        private bool hasPictureTemplate;
        private bool hasControls;
        private bool hasControlTemplate;
        private bool hasFrames;
        /// <summary>
        /// Next index handed out by NextShapeIndex to shapes with no imported index; it starts at 0
        /// and is raised past every imported index it sees.
        /// </summary>
        private int nextShapeIndex;

        /// <summary>
        /// The five content flags come from the sheet part's accessor methods here and are not
        /// re-read, so later changes to the sheet do not change which groups are written.
        /// </summary>
        internal ShapeXmlWriter(PackageSheetParts.PackageSheetPart sheet)
        {
            // The three namespace strings stay fixed for the instance and are passed to every
            // qualified node the writer creates.
            vmlNamespace = "x:";
            officeNamespace = "http://schemas.microsoft.com/office/excel/2006/main";
            excelNamespace = "http://schemas.microsoft.com/office/excel/2006/2";
            worksheet = sheet;
            hasComments = worksheet.WKAdlFRJt();
            loadExisting = worksheet.rAXSsRwqZ();
            hasPictures = worksheet.SVOWtYe0U();
            hasControls = worksheet.ekc();
            hasFrames = worksheet.dtxFNcHxX();
            // Both lists start empty and fill only while RemoveObsoleteShapes patches a loaded
            // document.
            updatedComments = new ArrayList();
            updatedShapes = new ArrayList();
        }

        /// <summary>
        /// Writes the entry only when the sheet has content to describe or stored XML to carry
        /// over; when all five flags are false no entry is created in the archive.
        /// </summary>
        internal void Export(PackageArchive archive, string entryName)
        {
            // Example: a sheet with no comments, pictures, controls or frames and no stored XML
            // returns here, so the archive gets no entry named entryName.
            if (!hasComments && !loadExisting && !hasPictures
                && !hasControls && !hasFrames) return;
            // BuildDocument must run first because Save serializes the document field, which is
            // unset until then.
            BuildDocument();
            Save(archive, entryName);
        }

        /// <summary>
        /// Produces the document in three stages: obtain a root, loaded and pruned or newly built;
        /// append the templates the content needs and the loaded document lacks; then append a
        /// shape element for each comment, picture, frame and control. Patched comments and frames
        /// are skipped by checking the lists that pruning filled.
        /// </summary>
        private void BuildDocument()
        {
            // An empty document is created up front so CreateNewDocument in the else branch has a
            // document to build the root in; the load branch replaces it.
            document = new XmlDocument();
            if (loadExisting)
            {
                // The stored part is read from the sheet part's archive; a null result falls
                // through to the new-document path below.
                document = SpreadsheetDrawingImporter.LoadXmlDocument(worksheet.DH6604WKh.Archive, worksheet.B4rsHC2m0.RangeTracker.VuhPpv3is);
                // Pruning runs only on a loaded document; it also sets the template flags and
                // fills the updated lists that the loops below consult.
                if (document != null)
                    RemoveObsoleteShapes();
            }
            else
                CreateNewDocument();
            // Fallback when loading yields null: a fresh document and root replace it, so every
            // later step can rely on a DocumentElement.
            if (document == null)
            {
                document = new XmlDocument();
                CreateNewDocument();
            }
            // A sheet with stored XML but no current content ends here, so the saved part is the
            // pruned and patched copy with nothing new appended.
            if (!hasComments && !hasPictures
                && !hasControls && !hasFrames) return;

            // Templates are appended before any shape but after whatever children the loaded
            // document kept; pictures and frames share one picture template, so a sheet with both
            // still gets it once.
            if (hasComments && !hasCommentTemplate) WriteCommentTemplate();
            if (hasPictures || hasFrames) if (!hasPictureTemplate) WritePictureTemplate();
            if (hasControls && !hasControlTemplate) WriteControlTemplate();
            if (hasComments)
            {
                // Comments are read by position from the sheet's comment collection.
                for (int i = 0; i < worksheet.B4rsHC2m0.Comments.Count; i++)
                {
                    Comment c = worksheet.B4rsHC2m0.Comments[i];
                    // The Count test lets an empty list skip Contains; a comment already patched
                    // in place during pruning is not written again.
                    if (updatedComments.Count <= 0 || !updatedComments.Contains(c))
                        WriteComment(c);
                }
            }
            if (hasPictures)
            {
                // Every media reference gets a new picture element; unlike comments and frames,
                // there is no check against the patched lists here.
                int num = worksheet.NPbGi1pPD.Count;
                for (int i = 0; i < num; i++)
                {
                    MediaReferences.MediaReference k =
                        (MediaReferences.MediaReference)worksheet.NPbGi1pPD[i];
                    WritePicture(k);
                }
            }
            if (hasFrames)
            {
                int num2 = worksheet.AWECHribF.Count;
                for (int i = 0; i < num2; i++)
                {
                    SheetPartFrames.SheetPartFrame o =
                        (SheetPartFrames.SheetPartFrame)worksheet.AWECHribF[i];
                    // Frames whose bwx shape UpdateShape patched are left as they stand in the
                    // loaded document.
                    if (updatedShapes.Count <= 0 || !updatedShapes.Contains(o.bwx))
                        WriteFrame(o);
                }
            }
            if (hasControls)
            {
                // Controls come from the enumerable worksheet.eka.emc in its enumeration order,
                // which sets the order of their elements; each entry is cast to Shape, so an entry
                // of another type throws InvalidCastException.
                IEnumerator enumerator3 = worksheet.eka.emc.GetEnumerator();
                while (enumerator3.MoveNext())
                {
                    Shape shape = (Shape)enumerator3.Current;
                    WriteControl(shape);
                }
            }
        }

        /// <summary>
        /// The root must exist before WriteLayout, which appends its element to
        /// document.DocumentElement.
        /// </summary>
        private void CreateNewDocument()
        {
            CreateRootElement();
            WriteLayout();
        }

        /// <summary>
        /// Converts points to millimetres: dividing by 72 gives inches, times 2.54 gives
        /// centimetres, times 10 gives millimetres. Example: 36 pt gives 0.5 in, 1.27 cm, 12.7 mm.
        /// </summary>
        private double PointsToMillimeters(double points)
        {
            return points / 72d * 2.54 * 10d;
        }

        /// <summary>
        /// For a check box, label, button, radio button or group box, writes a text-box child
        /// holding margins, the autofit flag and the font runs of the control's text, and returns
        /// that control's text body so WriteClientData can read its alignment. Any other type
        /// returns null before anything is written.
        /// </summary>
        [MarkerAttribute(true)]
        private RichTextFormatting.CommentTextBody WriteTextBox(XmlElement shapeElement, Shape shape)
        {
            RichTextFormatting.CommentTextBody result = null;
            if (shape.MsoDrawingType == MsoDrawingType.CheckBox)
                result = ((CheckBox)shape).GetTextBody();
            else if (shape.MsoDrawingType == MsoDrawingType.Label)
                result = ((Label)shape).GetTextBody();
            else if (shape.MsoDrawingType == MsoDrawingType.Button)
                result = ((Button)shape).GetTextBody();
            else if (shape.MsoDrawingType == MsoDrawingType.RadioButton)
                result = ((RadioButton)shape).GetTextBody();
            else if (shape.MsoDrawingType == MsoDrawingType.GroupBox)
                result = ((GroupBox)shape).GetTextBody();
            else return null;
            // Margins are written only when the frame does not use automatic margins; the values
            // go left, top, right, bottom, each converted to millimetres and joined with ", ",
            // followed by a suffix from FeatureFlags. Example: a left margin of 3.6 pt becomes
            // about 1.27.
            MsoTextFrame textFrame = shape.TextFrame;
            string margins = null;
            if (!textFrame.IsAutoMargin)
                margins = PointsToMillimeters(textFrame.LeftMarginPt) +
                    ", " + PointsToMillimeters(textFrame.TopMarginPt) +
                    ", " + PointsToMillimeters(textFrame.RightMarginPt) +
                    ", " + PointsToMillimeters(textFrame.BottomMarginPt) +
                    FeatureFlags.IUuZohKNx(432034);
            // The Protection child is created before any run is built and always gets LockText, as
            // an empty string when AutoSize is off.
            XmlElement protection = AddElement(shapeElement, "xctrl", "Protection", vmlNamespace);
            // Example: AutoSize true gives LockText "TextToFit:shape"; false gives LockText "".
            string autofit = "";
            if (shape.TextFrame.AutoSize)
                autofit += "TextToFit:shape";
            AddAttribute(protection, "LockText", autofit);
            if (margins != null)
                AddAttribute(protection, "Default", margins);
            AddQualifiedAttribute(protection, "32", "2", officeNamespace, "20");
            // FmlaTxbx is a plain element without namespace that collects one Font child per text
            // run; its TextRunCount is "0" whatever the number of runs.
            XmlElement formattedText = AddPlainElement(protection, "FmlaTxbx");
            AddAttribute(formattedText, "TextRunCount", "0");
            AddQualifiedAttribute(formattedText, "0", "2", officeNamespace, "0");
            // The body font stands in for text outside any font setting and for settings whose
            // Font is null.
            Font defaultFont = result.GetBodyFont();
            // With font settings, the body text is cut into runs: text before the first setting,
            // each setting's own span, then whatever follows the last one; without settings, a
            // non-null body becomes one run in the body font. Example: "Hello world" with one
            // setting at StartIndex 6 and Length 5 gives "Hello " in the body font and "world" in
            // the setting's font, and no tail because 6 + 5 equals the length 11.
            if (result.GetFontSettingList() != null && result.GetFontSettingList().Count > 0)
            {
                int num = result.GetFontSettingList().Count;
                for (int i = 0; i < num; i++)
                {
                    FontSetting fontSetting = (FontSetting)result.GetFontSettingList()[i];
                    Font font = fontSetting.Font;
                    if (font == null) font = defaultFont;
                    // The leading run is emitted only on the first pass, and only when the first
                    // setting does not start at 0.
                    if (i == 0 && fontSetting.StartIndex != 0)
                        WriteFontRun(formattedText, defaultFont, result.GetBodyText().Substring(0, fontSetting.StartIndex));
                    // Each setting's span must lie within the body text, or Substring throws
                    // ArgumentOutOfRangeException.
                    WriteFontRun(formattedText, font, result.GetBodyText().Substring(fontSetting.StartIndex, fontSetting.Length));
                    // On the last setting, num2 is the index just past its span and num3 the count
                    // of characters left; a tail run is written only when num3 is positive.
                    if (i == num - 1)
                    {
                        int num2 = fontSetting.StartIndex + fontSetting.Length;
                        int num3 = result.GetBodyText().Length - num2;
                        if (num3 > 0)
                            WriteFontRun(formattedText, defaultFont, result.GetBodyText().Substring(num2, num3));
                    }
                }
            }
            else if (result.GetBodyText() != null) WriteFontRun(formattedText, defaultFont, result.GetBodyText());
            // The built FmlaTxbx element is serialized, removed from protection, and its markup is
            // passed to XmlDocumentLoader.AppendMarkup together with protection.
            string outerXml = formattedText.OuterXml;
            protection.RemoveChild(formattedText);
            XmlDocumentLoader.AppendMarkup(protection, outerXml);
            // The text body is handed back so WriteClientData can write HTAlign and VTAlign from
            // it.
            return result;
        }

        /// <summary>
        /// Writes one Font child for a run with the face name, the size times 20, and a colour that
        /// is "auto" when StoredColor.method_2() is true and the font's colour index otherwise. The
        /// text goes through HtmlWriterHelper.fnx and is added with AppendMarkup rather than set as
        /// inner text.
        /// </summary>
        [MarkerAttribute(true)]
        private void WriteFontRun(XmlElement parent, Font font, string text)
        {
            XmlElement fontElement = AddPlainElement(parent, "Font");
            AddAttribute(fontElement, "attr", font.Name);
            // Example: an 11 point font gives IntToText(220).
            AddAttribute(fontElement, "size", EnumConverters.IntToText(font.Size * 20));
            string color = "auto";
            if (!font.StoredColor.method_2())
                color = EnumConverters.IntToText(font.GetColorIndex());
            AddAttribute(fontElement, "color", color);
            text = HtmlWriterHelpers.HtmlWriterHelper.fnx(text);
            XmlDocumentLoader.AppendMarkup(fontElement, text);
        }

        /// <summary>
        /// Builds one control shape in a fixed child order: attributes, type element, optional
        /// Outline, Fill for check boxes and radio buttons, the xlct element, the text box from
        /// WriteTextBox, then client data. The output's child order follows this call order.
        /// </summary>
        private void WriteControl(Shape shape)
        {
            MsoDrawingType type = shape.MsoDrawingType;
            // Appended directly under the document root, after any templates and earlier shapes.
            XmlElement mainElement = AddElement(document.DocumentElement,
                "Shape", "x", vmlNamespace);
            WriteControlAttributes(mainElement, shape);
            WriteShapeTypeElement(mainElement, shape);
            // An Outline child appears only for a visible line and carries the dash-style and
            // line-style names.
            if (shape.LineFormat.IsVisible)
            {
                XmlElement outline = AddElement(mainElement,
                    "Outline", "x", vmlNamespace);
                AddAttribute(outline, "DashStyle", EnumConverters.DashStyleName(shape.LineFormat.DashStyle));
                AddAttribute(outline, "Style", EnumConverters.LineStyleName(shape.LineFormat.Style));
            }
            // Check boxes and radio buttons get a Fill child with fixed Visible, Type and
            // BackColorIndex values; other control types get none.
            if (type == MsoDrawingType.CheckBox ||
                type == MsoDrawingType.RadioButton)
            {
                XmlElement fill = AddElement(mainElement,
                    "Fill", "x", vmlNamespace);
                AddAttribute(fill, "Visible", "1");
                AddAttribute(fill, "Type", "Solid");
                AddAttribute(fill, "BackColorIndex", "2");
            }
            // The xlct element always carries TextFormat "3" and one qualified attribute in
            // vmlNamespace.
            XmlElement textBox = AddElement(mainElement,
                "xlct", "x", officeNamespace);
            AddQualifiedAttribute(textBox, "0", "2", vmlNamespace, "0");
            AddAttribute(textBox, "TextFormat", "3");
            // Button, ComboBox, ListBox, ScrollBar and Spinner add VertAlign "5"; other types
            // leave it out.
            switch (type)
            {
                case MsoDrawingType.Button:
                case MsoDrawingType.ComboBox:
                case MsoDrawingType.ListBox:
                case MsoDrawingType.ScrollBar:
                case MsoDrawingType.Spinner:
                    AddAttribute(textBox, "VertAlign", "5");
                    break;
            }
            // newFp is null for types WriteTextBox does not handle; WriteClientData passes it on
            // to WriteTextAlignment, which ignores null.
            RichTextFormatting.CommentTextBody newFp = WriteTextBox(mainElement, shape);
            WriteClientData(mainElement, shape, newFp);
        }

        /// <summary>
        /// Writes the attributes of a control's shape element. The NoThreeD2 value comes from
        /// GetStyle, which takes a shape index from NextShapeIndex; for a shape without an imported
        /// index, each call advances the counter, so a second call for the same shape would give a
        /// different fedit number.
        /// </summary>
        private void WriteControlAttributes(XmlElement element, Shape shape)
        {
            MsoDrawingType type = shape.MsoDrawingType;
            // The name attribute is left out when GetShapeName returns null.
            string name = GetShapeName(shape);
            if (name != null)
                AddAttribute(element, "name", name);

            // The object id exists only for shapes that carry import state.
            string objectId = GetShapeId(shape);
            if (objectId != null)
                AddQualifiedAttribute(element, "8", "2", officeNamespace, objectId);
            AddAttribute(element, "Locked", "True");
            // The tooltip is the hyperlink's address, added only when the shape has a hyperlink.
            Hyperlink hyperlink = shape.Hyperlink;
            if (hyperlink != null)
                AddAttribute(element, "ToolTip", hyperlink.Address);
            AddAttribute(element, "NoThreeD2", GetStyle(shape));
            // Buttons get a qualified attribute set to "64"; list boxes and scroll bars get
            // nothing here; every other type gets DefaultSize "65793" when a visible fill exists
            // and "0" otherwise.
            if (type == MsoDrawingType.Button)
                AddQualifiedAttribute(element, "6", "2", officeNamespace, "64");
            else if (type != MsoDrawingType.ListBox &&
                type != MsoDrawingType.ScrollBar)
            {
                string fill = "0";
                if (shape.FillFormat != null && shape.FillFormat.IsVisible)
                    fill = "65793";
                AddAttribute(element, "DefaultSize", fill);
            }

            // GetFillColor already returns null for list boxes and scroll bars; this guard keeps
            // the attribute off those elements entirely.
            if (type != MsoDrawingType.ListBox &&
                type != MsoDrawingType.ScrollBar)
            {
                AddAttribute(element, "LinkedCell", GetFillColor(shape));
            }

            // Selected mirrors line visibility: "True" for a visible line, "False" otherwise.
            string selected = "True";
            if (!shape.LineFormat.IsVisible) selected = "False";
            AddAttribute(element, "Selected", selected);
            // Weight is concatenated with an empty string, so the double is formatted by ToString
            // under the current culture.
            if (shape.LineFormat.IsVisible)
            {
                AddAttribute(element, "Color", GetLineColor(shape));
                AddAttribute(element, "Weight", shape.LineFormat.Weight + "");
            }
            // When bSHNNXiUoC is set, one more qualified attribute with "True" is added.
            if (shape.bSHNNXiUoC)
                AddQualifiedAttribute(element, "64", "2", officeNamespace, "True");
        }

        /// <summary>
        /// Writes the client-data child for a control, appending in a set order: placement markers,
        /// CellLink with the anchor, Locked and PrintObject when needed, Disabled and DefaultSize
        /// by type, DisplayedRange, alignment, check state, the linked-cell element, NoThreeD, then
        /// the type-specific children from the per-type writers.
        /// </summary>
        private void WriteClientData(XmlElement shapeElement, Shape shape, RichTextFormatting.CommentTextBody textBody)
        {
            MsoDrawingType type = shape.MsoDrawingType;
            XmlElement controlElement = AddElement(shapeElement,
                "xctrl", "x", excelNamespace);
            // The object type name ends in a space; a type missing from GetObjectTypeName yields
            // null here.
            string shapeName = GetObjectTypeName(shape);
            AddAttribute(controlElement, "ShapeName", shapeName);
            // Placement decides the markers: FreeFloating writes both the Disabled and Editable
            // elements, Move writes only Editable, and any other placement writes neither.
            if (shape.Placement == PlacementType.FreeFloating)
                AddElement(controlElement, "Disabled", FeatureFlags.IUuZohKNx(433020), excelNamespace);
            if (shape.Placement == PlacementType.FreeFloating || shape.Placement == PlacementType.Move)
                AddElement(controlElement, "Editable", FeatureFlags.IUuZohKNx(433056), excelNamespace);
            XmlElement cellLink = AddElement(controlElement,
                "CellLink", FeatureFlags.IUuZohKNx(433092), excelNamespace);
            // CellLink carries GetAnchor's text, which for a shape inside a chart is computed in
            // pixels against the sheet's columns and rows.
            XmlDocumentLoader.SetInnerText(cellLink, GetAnchor(shape));

            // The Locked element, with "True", is written only when IsLocked is false;
            // PrintObject, with "False", only when IsPrintable is false.
            if (!shape.IsLocked)
            {
                XmlElement locked = AddElement(controlElement,
                    "Locked", FeatureFlags.IUuZohKNx(433114), excelNamespace);
                XmlDocumentLoader.SetInnerText(locked, "True");
            }
            if (!shape.IsPrintable)
            {
                XmlElement printObject = AddElement(controlElement,
                    "PrintObject", FeatureFlags.IUuZohKNx(433150), excelNamespace);
                XmlDocumentLoader.SetInnerText(printObject, "False");
            }
            // Spinners and scroll bars get neither element; list boxes and group boxes get
            // Disabled "False" only; every other type gets Disabled "False" and DefaultSize
            // "True".
            switch (type)
            {
                case MsoDrawingType.Spinner:
                case MsoDrawingType.ScrollBar:
                    break;
                default:
                    {
                        XmlElement disabled = AddElement(controlElement,
                            "Disabled", FeatureFlags.IUuZohKNx(433196), excelNamespace);
                        XmlDocumentLoader.SetInnerText(disabled, "False");
                        switch (type)
                        {
                            case MsoDrawingType.ListBox:
                            case MsoDrawingType.GroupBox:
                                break;
                            default:
                                {
                                    XmlElement defaultSize = AddElement(controlElement,
                                        "DefaultSize", FeatureFlags.IUuZohKNx(433236), excelNamespace);
                                    XmlDocumentLoader.SetInnerText(defaultSize, "True");
                                    break;
                                }
                        }
                    }
                    break;
            }
            // DisplayedRange copies LinkedCell verbatim when it is set.
            if (shape.LinkedCell != null)
            {
                XmlElement displayedRange = AddElement(controlElement,
                    "DisplayedRange", FeatureFlags.IUuZohKNx(433276), excelNamespace);
                XmlDocumentLoader.SetInnerText(displayedRange, shape.LinkedCell);
            }
            // Group boxes never get alignment elements; other types without a text body get none
            // either, since WriteTextAlignment ignores null.
            if (type != MsoDrawingType.GroupBox)
                WriteTextAlignment(controlElement, textBody);
            if (type == MsoDrawingType.CheckBox)
                WriteCheckBox(controlElement, shape);
            // The element is written when GetLinkedCellName is non-null, and its text is the
            // LinkedCell string. Its local name is "FmlaGroup" for buttons and group boxes and
            // "CF" for other types, with a prefix taken from FeatureFlags.
            if (shape.GetLinkedCellName() != null)
            {
                string target = "CF";
                if (type == MsoDrawingType.Button ||
                    type == MsoDrawingType.GroupBox)
                    target = "FmlaGroup";
                XmlElement controlRange = AddElement(controlElement,
                    FeatureFlags.IUuZohKNx(433338), target, excelNamespace);
                XmlDocumentLoader.SetInnerText(controlRange, shape.LinkedCell);
            }

            // NoThreeD for check boxes, spinners, radio buttons and group boxes is written here;
            // combo boxes and list boxes write their own inside WriteComboBox and WriteListBox, so
            // each type gets it at most once.
            WriteNoThreeD(controlElement, shape);

            // At most one per-type writer runs; buttons, check boxes, labels and group boxes have
            // none here.
            if (type == MsoDrawingType.ComboBox)
            {
                WriteComboBox(controlElement, shape);
            }
            else if (type == MsoDrawingType.Spinner)
            {
                WriteSpinner(controlElement, shape);
            }
            else if (type == MsoDrawingType.ListBox)
            {
                WriteListBox(controlElement, shape);
            }
            else if (type == MsoDrawingType.RadioButton)
            {
                WriteRadioButton(controlElement, shape);
            }
            else if (type == MsoDrawingType.ScrollBar)
                WriteScrollBar(controlElement, shape);
        }

        /// <summary>
        /// A radio button adds a Selected element with "True" only when checked; an unchecked one
        /// adds nothing.
        /// </summary>
        private void WriteRadioButton(XmlElement controlElement, Shape shape)
        {
            RadioButton rdb = (RadioButton)shape;
            XmlElement selectedElement = null;
            if (rdb.IsChecked)
            {
                selectedElement = AddElement(controlElement,
                    "Selected", FeatureFlags.IUuZohKNx(433350), excelNamespace);
                XmlDocumentLoader.SetInnerText(selectedElement, "True");
            }
        }

        /// <summary>
        /// Writes the scroll bar's value, minimum, maximum, increment and page change in that
        /// order, each through IntToText, then Horiz when horizontal and Dx fixed at 15.
        /// </summary>
        private void WriteScrollBar(XmlElement controlElement, Shape shape)
        {
            ScrollBar s = (ScrollBar)shape;
            XmlElement element = null;
            element = AddElement(controlElement, "Val",
                FeatureFlags.IUuZohKNx(433380), excelNamespace);
            XmlDocumentLoader.SetInnerText(element, EnumConverters.IntToText(s.CurrentValue));
            element = AddElement(controlElement, "Min",
                FeatureFlags.IUuZohKNx(433396), excelNamespace);
            XmlDocumentLoader.SetInnerText(element, EnumConverters.IntToText(s.Min));
            element = AddElement(controlElement, "Max",
                FeatureFlags.IUuZohKNx(433412), excelNamespace);
            XmlDocumentLoader.SetInnerText(element, EnumConverters.IntToText(s.Max));
            element = AddElement(controlElement, "Inc",
                FeatureFlags.IUuZohKNx(433428), excelNamespace);
            XmlDocumentLoader.SetInnerText(element, EnumConverters.IntToText(s.IncrementalChange));
            element = AddElement(controlElement, "Page",
                FeatureFlags.IUuZohKNx(433444), excelNamespace);
            XmlDocumentLoader.SetInnerText(element, EnumConverters.IntToText(s.PageChange));
            // Horiz is an empty marker element; its presence alone marks a horizontal bar.
            if (s.IsHorizontal)
                element = AddElement(controlElement, "Horiz",
                    FeatureFlags.IUuZohKNx(433462), excelNamespace);
            // Dx does not depend on the shape; every scroll bar writes 15.
            element = AddElement(controlElement, "Dx",
                FeatureFlags.IUuZohKNx(433482), excelNamespace);
            XmlDocumentLoader.SetInnerText(element, EnumConverters.IntToText(15));
        }

        /// <summary>
        /// Writes a list box's children: count and selection values from the list box's own
        /// accessors, its page change as LCT, Dx 15, the input range when set, First, NoThreeD when
        /// not shadowed, MultiSel, and the selected items when multi-select applies.
        /// </summary>
        private void WriteListBox(XmlElement controlElement, Shape shape)
        {
            ListBox lb = (ListBox)shape;
            XmlElement element = null;
            element = AddElement(controlElement, "ListCount",
                FeatureFlags.IUuZohKNx(433496), excelNamespace);
            XmlDocumentLoader.SetInnerText(element, EnumConverters.IntToText(lb.method_74()));
            element = AddElement(controlElement, "Sel",
                FeatureFlags.IUuZohKNx(433512), excelNamespace);
            XmlDocumentLoader.SetInnerText(element, EnumConverters.IntToText(lb.method_76()));
            element = AddElement(controlElement, "Sel2",
                FeatureFlags.IUuZohKNx(433528), excelNamespace);
            XmlDocumentLoader.SetInnerText(element, EnumConverters.IntToText(lb.method_78()));
            element = AddElement(controlElement, "MySel2",
                FeatureFlags.IUuZohKNx(433544), excelNamespace);
            XmlDocumentLoader.SetInnerText(element, EnumConverters.IntToText(lb.dkk()));
            element = AddElement(controlElement, "LCT",
                FeatureFlags.IUuZohKNx(433560), excelNamespace);
            XmlDocumentLoader.SetInnerText(element, EnumConverters.IntToText(lb.PageChange));
            element = AddElement(controlElement, "Dx",
                FeatureFlags.IUuZohKNx(433578), excelNamespace);
            XmlDocumentLoader.SetInnerText(element, EnumConverters.IntToText(15));
            // FmlaRange is omitted when InputRange is null.
            string inputRange = lb.InputRange;
            if (inputRange != null)
            {
                element = AddElement(controlElement, "FmlaRange",
                    FeatureFlags.IUuZohKNx(433592), excelNamespace);
                XmlDocumentLoader.SetInnerText(element, inputRange);
            }
            // SelectedIndex is shifted by one before writing: -1 becomes 0 and 2 becomes 3.
            int i = lb.SelectedIndex + 1;
            element = AddElement(controlElement, "First", "x", excelNamespace);
            XmlDocumentLoader.SetInnerText(element, EnumConverters.IntToText(i));

            // The list box writes its own NoThreeD because WriteNoThreeD does not handle list
            // boxes.
            if (!lb.Shadow) AddElement(controlElement, "NoThreeD", "x", excelNamespace);
            element = AddElement(controlElement, "MultiSel",
                FeatureFlags.IUuZohKNx(433664), excelNamespace);
            XmlDocumentLoader.SetInnerText(element, EnumConverters.FormatSelectionType(lb.SelectionType));
            // MultiSelRange is written only for a non-single selection type with at least one
            // selected entry. Entries are unboxed as ushort, so each must be a boxed ushort, and
            // are written 1-based and comma-joined. Example: entries 0, 3 and 4 give "1,4,5".
            if (lb.SelectionType != SelectionType.Single &&
                lb.method_72() != null && lb.method_72().Count > 0)
            {
                // The first entry seeds the builder so there is no leading comma; the loop from
                // index 1 puts a comma before each later entry.
                int index = (ushort)lb.method_72()[0] + 1;
                StringBuilder sbSeled = new StringBuilder(index + "");
                for (int i1 = 1; i1 < lb.method_72().Count; i1++)
                    sbSeled.Append(",").Append((ushort)(lb.method_72()[i1]) + 1);
                element = AddElement(controlElement, "MultiSelRange",
                    FeatureFlags.IUuZohKNx(433696), excelNamespace);
                XmlDocumentLoader.SetInnerText(element, sbSeled.ToString());
            }
            element = AddElement(controlElement, "LCT",
                FeatureFlags.IUuZohKNx(433722), excelNamespace);
            XmlDocumentLoader.SetInnerText(element, "0");
        }

        /// <summary>
        /// Adds an empty NoThreeD element for a check box, spinner, radio button or group box whose
        /// Shadow is false; a shadowed control, or any other type, adds nothing.
        /// </summary>
        private void WriteNoThreeD(XmlElement controlElement, Shape shape)
        {
            MsoDrawingType type = shape.MsoDrawingType;
            if (type == MsoDrawingType.CheckBox)
            {
                CheckBox cb = (CheckBox)shape;
                if (cb.Shadow) return;
                AddElement(controlElement, "NoThreeD", "x", excelNamespace);
            }
            else if (type == MsoDrawingType.Spinner)
            {
                Spinner sp = (Spinner)shape;
                if (sp.Shadow) return;
                AddElement(controlElement, "NoThreeD", "x", excelNamespace);
            }
            else if (type == MsoDrawingType.RadioButton)
            {
                RadioButton rb = (RadioButton)shape;
                if (rb.Shadow) return;
                AddElement(controlElement, "NoThreeD", "x", excelNamespace);
            }
            else if (type == MsoDrawingType.GroupBox)
            {
                GroupBox gb = (GroupBox)shape;
                if (!gb.Shadow)
                    AddElement(controlElement, "NoThreeD", "x", excelNamespace);
            }
        }

        /// <summary>
        /// Writes a spinner's value, minimum, maximum, increment and the page value from HjAGRvPwN
        /// in that order, then Dx fixed at 15; unlike the scroll bar there is no Horiz element.
        /// </summary>
        private void WriteSpinner(XmlElement controlElement, Shape shape)
        {
            Spinner s = (Spinner)shape;
            XmlElement element = null;
            element = AddElement(controlElement, "Val",
                FeatureFlags.IUuZohKNx(433858), excelNamespace);
            XmlDocumentLoader.SetInnerText(element, EnumConverters.IntToText(s.CurrentValue));
            element = AddElement(controlElement, "Min",
                FeatureFlags.IUuZohKNx(433874), excelNamespace);
            XmlDocumentLoader.SetInnerText(element, EnumConverters.IntToText(s.Min));
            element = AddElement(controlElement, "Max",
                FeatureFlags.IUuZohKNx(433890), excelNamespace);
            XmlDocumentLoader.SetInnerText(element, EnumConverters.IntToText(s.Max));
            element = AddElement(controlElement, "Inc",
                FeatureFlags.IUuZohKNx(433906), excelNamespace);
            XmlDocumentLoader.SetInnerText(element, EnumConverters.IntToText(s.IncrementalChange));
            element = AddElement(controlElement, "Page",
                FeatureFlags.IUuZohKNx(433922), excelNamespace);
            XmlDocumentLoader.SetInnerText(element, EnumConverters.IntToText(s.HjAGRvPwN()));
            element = AddElement(controlElement, "Dx",
                FeatureFlags.IUuZohKNx(433940), excelNamespace);
            XmlDocumentLoader.SetInnerText(element, EnumConverters.IntToText(15));
        }

        /// <summary>
        /// Writes a combo box's children in order: LCT 1, Dx 15, FmlaRange when an input range
        /// exists, Sel, NoThreeD when not shadowed, DropLines "0", one Str per entry of ooVKiv6k6,
        /// UiObj "0" and DropDownLines.
        /// </summary>
        private void WriteComboBox(XmlElement controlElement, Shape shape)
        {
            ComboBox cb = (ComboBox)shape;
            XmlElement element = null;
            element = AddElement(controlElement, "LCT",
                FeatureFlags.IUuZohKNx(433954), excelNamespace);
            XmlDocumentLoader.SetInnerText(element, EnumConverters.IntToText(1));
            element = AddElement(controlElement, "Dx",
                FeatureFlags.IUuZohKNx(433970), excelNamespace);
            XmlDocumentLoader.SetInnerText(element, EnumConverters.IntToText(15));
            string inputRange = cb.InputRange;
            if (inputRange != null)
            {
                element = AddElement(controlElement, "FmlaRange",
                    FeatureFlags.IUuZohKNx(433984), excelNamespace);
                XmlDocumentLoader.SetInnerText(element, inputRange);
            }
            // Sel is shifted by one and never negative: SelectedIndex -1 gives 0, 2 gives 3, and
            // -5 is clamped to 0.
            int i = Math.Max(0, cb.SelectedIndex + 1);
            element = AddElement(controlElement, "Sel",
                FeatureFlags.IUuZohKNx(434012), excelNamespace);
            XmlDocumentLoader.SetInnerText(element, EnumConverters.IntToText(i));
            if (!cb.Shadow) AddElement(controlElement, "NoThreeD", "x", excelNamespace);
            element = AddElement(controlElement, "DropLines",
                FeatureFlags.IUuZohKNx(434056), excelNamespace);
            XmlDocumentLoader.SetInnerText(element, "0");
            // A null ooVKiv6k6 writes no Str elements; otherwise each string, empty ones included,
            // is written in array order.
            if (cb.ooVKiv6k6 != null)
            {
                int num2 = cb.ooVKiv6k6.Length;
                for (int i2 = 0; i2 < num2; i2++)
                {
                    string name = cb.ooVKiv6k6[i2];
                    element = AddElement(controlElement, "Str",
                        FeatureFlags.IUuZohKNx(434088), excelNamespace);
                    XmlDocumentLoader.SetInnerText(element, name);
                }
            }

            element = AddElement(controlElement, "UiObj",
                FeatureFlags.IUuZohKNx(434114), excelNamespace);
            XmlDocumentLoader.SetInnerText(element, "0");
            element = AddElement(controlElement, "DropDownLines",
                FeatureFlags.IUuZohKNx(434156), excelNamespace);
            // DropDownLines comes from the combo box's own property, unlike the fixed DropLines
            // "0" above.
            XmlDocumentLoader.SetInnerText(element, EnumConverters.IntToText(cb.DropDownLines));
        }

        /// <summary>
        /// Writes Checked only when dkg() is not Unchecked: "2" for Mixed and "True" for any other
        /// value.
        /// </summary>
        private void WriteCheckBox(XmlElement controlElement, Shape shape)
        {
            CheckBox check = (CheckBox)shape;
            if (check.dkg() != CheckValueType.Unchecked)
            {
                string value = "True";
                if (check.dkg() == CheckValueType.Mixed)
                    value = "2";
                XmlElement xmlElement = AddElement(controlElement, "Checked",
                    FeatureFlags.IUuZohKNx(434196), excelNamespace);
                XmlDocumentLoader.SetInnerText(xmlElement, value);
            }
        }

        /// <summary>
        /// Adds HTAlign and VTAlign from the text body's horizontal and vertical alignment. A null
        /// body writes nothing, General alignment is skipped, and a null result from the converter
        /// also leaves the element out.
        /// </summary>
        private void WriteTextAlignment(XmlElement controlElement, RichTextFormatting.CommentTextBody textBody)
        {
            if (textBody != null)
            {
                if (textBody.GetTextHorizontalAlignment() != TextAlignmentType.General)
                {
                    string htAlign = EnumConverters.TextAlignmentToString(textBody.GetTextHorizontalAlignment());
                    if (htAlign != null)
                    {
                        XmlElement element = AddElement(controlElement, "HTAlign",
                            FeatureFlags.IUuZohKNx(434220), excelNamespace);
                        XmlDocumentLoader.SetInnerText(element, htAlign);
                    }
                }
                if (textBody.GetTextVerticalAlignment() != TextAlignmentType.General)
                {
                    string vAlign = EnumConverters.TextAlignmentToString(textBody.GetTextVerticalAlignment());
                    if (vAlign != null)
                    {
                        XmlElement element = AddElement(controlElement, "VTAlign",
                            FeatureFlags.IUuZohKNx(434250), excelNamespace);
                        XmlDocumentLoader.SetInnerText(element, vAlign);
                    }
                }
            }
        }

        /// <summary>
        /// Maps a control type to the text written as ShapeName; every returned name ends with a
        /// space, and any type not listed, such as OleObject or Comment, returns null.
        /// </summary>
        private string GetObjectTypeName(Shape shape)
        {
            switch (shape.MsoDrawingType)
            {
                case MsoDrawingType.Button:
                    return "Button ";
                case MsoDrawingType.CheckBox:
                    return "Check Box ";
                case MsoDrawingType.RadioButton:
                    return "Option Button ";
                case MsoDrawingType.Label:
                    return "Group Label ";
                case MsoDrawingType.Spinner:
                    return "Spinner ";
                case MsoDrawingType.ScrollBar:
                    return "Scroll Bar ";
                case MsoDrawingType.ListBox:
                    return "List Box ";
                case MsoDrawingType.GroupBox:
                    return "GroupBox ";
                case MsoDrawingType.ComboBox:
                    return "Drop Down ";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Appends a note shape for one comment: attributes from its CommentShape, the type
        /// element, an Outline for a visible line, a fixed solid Fill, an empty Macro element, a
        /// text box with AutoSize and a Meta child, and ClientData with ObjectType "Note", the
        /// anchor and the comment's Row and Column.
        /// </summary>
        private void WriteComment(Comment comment)
        {
            CommentShape drawing = comment.CommentShape;
            XmlElement objectElement = AddElement(document.DocumentElement, "Shape",
                "x", vmlNamespace);
            string name = GetShapeName(drawing);
            if (name != null)
                AddAttribute(objectElement, "name", name);

            // shapeName holds the fill string from GetFillColor and is written as fmcfstheepl
            // below; lineColor is null for a hidden line and is used only inside the visibility
            // check.
            string shapeName = GetFillColor(drawing);
            string lineColor = GetLineColor(drawing);
            AddAttribute(objectElement, "HidPEHnIden", "True");
            // GetStyle here takes an index from NextShapeIndex, advancing the counter for a
            // comment shape without an imported index.
            AddAttribute(objectElement, "NoThreeD2", GetStyle(drawing));
            AddAttribute(objectElement, "fmcfstheepl", shapeName);
            if (drawing.LineFormat.IsVisible)
            {
                AddAttribute(objectElement, "Color", lineColor);
                AddAttribute(objectElement, "Weight", drawing.LineFormat.Weight + "");
            }

            AddQualifiedAttribute(objectElement, "8", "2", officeNamespace, "12");
            WriteShapeTypeElement(objectElement, drawing);
            if (drawing.LineFormat.IsVisible)
            {
                XmlElement outline = AddElement(objectElement,
                    "Outline", "x", vmlNamespace);
                AddAttribute(outline, "DashStyle", EnumConverters.DashStyleName(drawing.LineFormat.DashStyle));
                AddAttribute(outline, "Style", EnumConverters.LineStyleName(drawing.LineFormat.Style));
            }
            // The Fill child is always written with fixed values and two further attributes from
            // FeatureFlags, whatever the comment's own fill is.
            XmlElement fill = AddElement(objectElement, "Fill",
                "x", vmlNamespace);
            AddAttribute(fill, "Visibile", "True");
            AddAttribute(fill, "Type", "Solid");
            AddAttribute(fill, FeatureFlags.IUuZohKNx(434740), FeatureFlags.IUuZohKNx(434758));
            AddAttribute(fill, FeatureFlags.IUuZohKNx(434766), FeatureFlags.IUuZohKNx(434786));

            // The Macro element is left empty.
            AddElement(objectElement, "Macro", "x", vmlNamespace);
            AddQualifiedAttribute(objectElement, "8", "2", officeNamespace, "3");
            XmlElement textboxElement = AddElement(objectElement,
                "TextBox", FeatureFlags.IUuZohKNx(434860), vmlNamespace);
            // An auto-size frame writes "True"; otherwise "False" is written.
            string autosize = "False";
            if (drawing.TextFrame.AutoSize)
                autosize = "True";
            AddAttribute(textboxElement, "AutoSize", autosize);
            // Meta is a plain element without namespace inside the text box, with Type "Text".
            XmlElement metaElement = AddPlainElement(textboxElement, "Meta");
            AddAttribute(metaElement, "Type", "Text");

            // ClientData holds three children in order: Anchor, BeginRow and BeginCol.
            XmlElement clientDataElement = AddElement(objectElement,
                "ClientData", "x", excelNamespace);
            AddAttribute(clientDataElement, "ObjectType", "Note");
            XmlElement anchorElement = AddElement(clientDataElement,
                "Anchor", "x", excelNamespace);
            XmlDocumentLoader.SetInnerText(anchorElement, GetAnchor(drawing));
            XmlElement rowElement = AddElement(clientDataElement,
                "BeginRow", "x", excelNamespace);
            // Row and Column come straight from the comment and are formatted by IntToText.
            XmlDocumentLoader.SetInnerText(rowElement, EnumConverters.IntToText(comment.Row));
            XmlElement columnElement = AddElement(clientDataElement,
                "BeginCol", "x", excelNamespace);
            XmlDocumentLoader.SetInnerText(columnElement, EnumConverters.IntToText(comment.Column));
        }

        /// <summary>
        /// Returns null for a hidden line, otherwise "#" followed by ColorToRgbHex of the line's
        /// fore colour; callers write it only inside their own visibility checks.
        /// </summary>
        private string GetLineColor(Shape shape)
        {
            if (!shape.LineFormat.IsVisible) return null;
            return "#" + EnumConverters.ColorToRgbHex(shape.LineFormat.ForeColor);
        }

        /// <summary>
        /// Works out the fill value for a shape: list boxes and scroll bars always get null; a
        /// solid fill gives "0" for an empty colour and "#" plus the RGB hex otherwise; a non-solid
        /// fill gives "17" for buttons and "65793" for every other type.
        /// </summary>
        private string GetFillColor(Shape shape)
        {
            string linkCell = null;
            MsoDrawingType type = shape.MsoDrawingType;
            if (type != MsoDrawingType.ListBox &&
                type != MsoDrawingType.ScrollBar)
            {
                if (shape.Fill.Type == FillType.Solid)
                {
                    System.Drawing.Color color = shape.Fill.SolidFill.Color;
                    if (color.IsEmpty)
                        linkCell = "0";
                    else linkCell = "#" + EnumConverters.ColorToRgbHex(color);
                }
                else if (type == MsoDrawingType.Button)
                    linkCell = "17";
                else linkCell = "65793";
            }
            return linkCell;
        }

        /// <summary>
        /// Picks the shape's name in this precedence: a non-empty value from the anchor properties
        /// under key 50048, then the import state's fco, then, except for OLE objects, shape.Name.
        /// The result passes through XmlConvert.EncodeName, so "My Shape" comes out as
        /// "My_x0020_Shape".
        /// </summary>
        private string GetShapeName(Shape shape)
        {
            string name = null;
            if (shape.ImportState != null)
                name = shape.ImportState.fco;
            string title = shape.GetAnchorData().GetProperties().I90x9N7eg(50048);
            if (title != null && title != "")
                name = title;
            // An OLE object never falls back to shape.Name; with no title and no import state,
            // EncodeName receives null and returns it, so callers omit the name attribute.
            if (shape.MsoDrawingType == MsoDrawingType.OleObject)
                return System.Xml.XmlConvert.EncodeName(name);
            if (name == null)
                name = shape.Name;
            return System.Xml.XmlConvert.EncodeName(name);
        }

        /// <summary>
        /// Returns the encoded hPNZtWh3q from the import state, or null for a shape without import
        /// state; FindShape matches against the same field.
        /// </summary>
        private string GetShapeId(Shape shape)
        {
            if (shape.ImportState != null)
                return System.Xml.XmlConvert.EncodeName(shape.ImportState.hPNZtWh3q);
            return null;
        }

        /// <summary>
        /// Adds the child that types a shape: Object for OLE objects, Note for comments, Button for
        /// buttons, and for any other type a Rect, only when an object id exists or
        /// FillFormat.method_0() differs from 1. The id comes from worksheet.eka.eG3ZrPuqS.
        /// </summary>
        private void WriteShapeTypeElement(XmlElement shapeElement, Shape shape)
        {
            string objectId = worksheet.eka.eG3ZrPuqS(shape);
            if (shape.MsoDrawingType == MsoDrawingType.OleObject)
            {
                XmlElement objectElement = AddElement(shapeElement, "Object",
                    "x", vmlNamespace);
                // Without an id, the Object element still gets Enabled, but the return below skips
                // Visible.
                if (objectId != null)
                    AddQualifiedAttribute(objectElement, "5", "2", officeNamespace, objectId);
                AddAttribute(objectElement, "Enabled", "True");
                if (objectId == null)
                    return;
                AddAttribute(objectElement, "Visible", "Visible");
            }
            else if (shape.MsoDrawingType == MsoDrawingType.Comment)
            {
                XmlElement noteElement = AddElement(shapeElement, "Note",
                   "x", vmlNamespace);
                if (objectId != null)
                    AddQualifiedAttribute(noteElement, "1639", "2", officeNamespace, objectId);
                // The comparison with 1D is exact: only a value other than exactly 1 writes
                // FillColor through DoubleToText.
                if (shape.FillFormat.method_0() != 1D)
                    AddAttribute(noteElement, "FillColor", EnumConverters.DoubleToText(shape.FillFormat.method_0()));

                AddAttribute(noteElement, "Fmcstheeple", GetFillColor(shape));
                // As for OLE objects, the trailing attribute is added only when an id exists.
                if (objectId == null)
                    return;
                AddAttribute(noteElement, "_x0000_x007d_", "True");
            }
            else if (shape.MsoDrawingType == MsoDrawingType.Button)
            {
                XmlElement buttonElement = AddElement(shapeElement, "Button",
                   "x", vmlNamespace);
                AddAttribute(buttonElement, "AutoFill", "False");
                // Buttons get fixed attributes whatever their id or fill.
                AddQualifiedAttribute(buttonElement, "1262", "2", officeNamespace, "False");
            }
            else if (objectId != null || shape.FillFormat.method_0() != 1D)
            {
                // Reached only when an id exists or method_0() is not 1; any other shape of these
                // types gets no type element.
                XmlElement rectElement = AddElement(shapeElement, "Rect",
                    "x", vmlNamespace);
                if (objectId != null)
                    AddQualifiedAttribute(rectElement, "1639", "2", officeNamespace, objectId);
                if (shape.FillFormat.method_0() != 1D)
                    AddAttribute(rectElement, "FillColor", EnumConverters.DoubleToText(shape.FillFormat.method_0()));
                if (objectId != null)
                    AddAttribute(rectElement, "_x0000_x007d_", "True");
            }
        }

        /// <summary>
        /// Appends a picture shape for one media reference: naming attributes, fixed and style
        /// attributes, the type element, an Outline for a visible line, ImageData when gkT8AhiWT is
        /// set, then client data with the anchor, optional range, image marker and autosize marker.
        /// </summary>
        private void WritePicture(MediaReferences.MediaReference picture)
        {
            Shape shape = picture.O2WNIQFKr;
            XmlElement mainElement = AddElement(document.DocumentElement, "Shape",
                "x", vmlNamespace);
            string name = GetShapeName(shape);
            if (name != null)
                AddAttribute(mainElement, "name", name);

            // Naming has three cases: an imported id is written as a qualified attribute; with no
            // id and no name, name becomes "Picture " plus BnoZQKGn4; with a name whose
            // TrailingNumber differs from that of BnoZQKGn4, "Picture " plus BnoZQKGn4 goes into a
            // qualified attribute. A name whose trailing number matches adds nothing more.
            string objectId = GetShapeId(shape);
            if (objectId != null)
                AddQualifiedAttribute(mainElement, "8", "2", officeNamespace, objectId);
            else if (name == null)
                AddAttribute(mainElement, "name", "Picture " + picture.BnoZQKGn4);
            else if (EnumConverters.TrailingNumber(name) != EnumConverters.TrailingNumber(picture.BnoZQKGn4))
                AddQualifiedAttribute(mainElement, "8", "2", officeNamespace, "Picture " + picture.BnoZQKGn4);

            // Pictures write Type "2"; frames write "0".
            AddAttribute(mainElement, "Type", "2");
            // Empty or null alternative text writes no UserCaption.
            string text = shape.AlternativeText;
            if (text != null && text != "")
                AddAttribute(mainElement, "UserCaption", text);

            Hyperlink hyperlink = shape.Hyperlink;
            if (hyperlink != null)
                AddAttribute(mainElement, "ToolTip", hyperlink.Address);
            AddAttribute(mainElement, "NoThreeD2", GetStyle(shape));
            AddAttribute(mainElement, "Sel", "0");
            AddAttribute(mainElement, "LinkedCell", GetFillColor(shape));
            if (shape.LineFormat.IsVisible)
            {
                AddAttribute(mainElement, "Printed", "True");
                AddAttribute(mainElement, "Color", GetLineColor(shape));
                // Weight is written only when the import state recorded a line-weight field, so a
                // shape without import state never gets one.
                if (shape.ImportState != null &&
                    shape.ImportState.Fields != null &&
                    shape.ImportState.Fields.HasField(ShapeFields.FieldFlags.LineWeight))
                    AddAttribute(mainElement, "Weight", shape.LineFormat.Weight + "");
            }

            AddQualifiedAttribute(mainElement, "8", "2", officeNamespace, "0");
            WriteShapeTypeElement(mainElement, shape);
            if (shape.LineFormat.IsVisible)
            {
                XmlElement outline = AddElement(mainElement,
                    "Outline", "x", vmlNamespace);
                AddAttribute(outline, "DashStyle", EnumConverters.DashStyleName(shape.LineFormat.DashStyle));
                AddAttribute(outline, "Style", EnumConverters.LineStyleName(shape.LineFormat.Style));
            }

            // ImageData appears only when gkT8AhiWT is set and carries it in a qualified
            // attribute. Each crop side is written only when non-zero, as the fraction times 65536
            // truncated to int with an "f" suffix. Example: TopCrop 0.25 gives "16384f"; 0.1 gives
            // 6553.6, written as "6553f".
            if (picture.gkT8AhiWT != null)
            {
                XmlElement imageDataElement = AddElement(mainElement,
                    "ImageData", "x", vmlNamespace);
                AddQualifiedAttribute(imageDataElement, "m", "2", officeNamespace, picture.gkT8AhiWT);
                AddQualifiedAttribute(imageDataElement, "title", "2", officeNamespace, "");
                double cropValue = shape.FormatPicture.TopCrop;
                if (cropValue != 0)
                    AddQualifiedAttribute(imageDataElement, "Crop", "2", officeNamespace, (int)(cropValue * 65536) + "f");
                cropValue = shape.FormatPicture.BottomCrop;
                if (cropValue != 0)
                    AddQualifiedAttribute(imageDataElement, "Crop2", "2", officeNamespace, (int)(cropValue * 65536) + "f");
                cropValue = shape.FormatPicture.LeftCrop;
                if (cropValue != 0)
                    AddQualifiedAttribute(imageDataElement, "Crop3", "2", officeNamespace, (int)(cropValue * 65536) + "f");
                cropValue = shape.FormatPicture.RightCrop;
                if (cropValue != 0)
                    AddQualifiedAttribute(imageDataElement, "Crop4", "2", officeNamespace, (int)(cropValue * 65536) + "f");
            }
            // The picture's client data uses the fixed ShapeName "Picture ".
            XmlElement xclientDataElement = AddElement(mainElement,
                "xctrl", "x", excelNamespace);
            AddAttribute(xclientDataElement, "ShapeName", "Picture ");
            // Same placement markers as for controls: FreeFloating writes both, Move writes only
            // the Editable element.
            if (shape.Placement == PlacementType.FreeFloating)
                AddElement(xclientDataElement, "Disabled", FeatureFlags.IUuZohKNx(436370), excelNamespace);
            if (shape.Placement == PlacementType.FreeFloating ||
                shape.Placement == PlacementType.Move)
                AddElement(xclientDataElement, "Editable", FeatureFlags.IUuZohKNx(436406), excelNamespace);
            XmlElement cellLinkElement = AddElement(xclientDataElement,
                "CellLink", FeatureFlags.IUuZohKNx(436442), excelNamespace);
            XmlDocumentLoader.SetInnerText(cellLinkElement, GetAnchor(shape));
            if (shape.LinkedCell != null)
            {
                XmlElement displayedRangeElement = AddElement(xclientDataElement,
                    "DisplayedRange", FeatureFlags.IUuZohKNx(436464), excelNamespace);
                XmlDocumentLoader.SetInnerText(displayedRangeElement, shape.LinkedCell);
            }
            // With an image reference, the CF child carries "Bitmap"; without one, an element
            // prefixed mso-picture-display is added instead.
            if (picture.gkT8AhiWT != null)
            {
                XmlElement currentElement = AddElement(xclientDataElement,
                    "CF", FeatureFlags.IUuZohKNx(436492), excelNamespace);
                XmlDocumentLoader.SetInnerText(currentElement, "Bitmap");
            }
            else
                AddElement(xclientDataElement, "mso-picture-display", FeatureFlags.IUuZohKNx(436518), excelNamespace);
            // O2WNIQFKr is the same shape read at the top, so this checks that shape's IsAutoSize.
            if (picture.O2WNIQFKr.IsAutoSize)
                AddElement(xclientDataElement, "Fill", FeatureFlags.IUuZohKNx(436534), excelNamespace);
        }

        /// <summary>
        /// Appends a frame shape for a frame whose shape was not patched in place. It follows
        /// WritePicture's naming rules using "Frame " and MKWZeekNU, writes Type "0", writes
        /// ImageData before the type element, and uses ShapeName "Group Box " with a FmlaGroup
        /// child holding the shape's formula.
        /// </summary>
        private void WriteFrame(SheetPartFrames.SheetPartFrame frame)
        {
            Shape shape = frame.bwx;
            XmlElement mainElement = AddElement(document.DocumentElement, "Shape",
                "x", vmlNamespace);
            string name = GetShapeName(shape);
            if (name != null)
                AddAttribute(mainElement, "name", name);

            string objectId = GetShapeId(shape);
            if (objectId != null)
                AddQualifiedAttribute(mainElement, "8", "2", officeNamespace, objectId);
            else if (name == null)
                AddAttribute(mainElement, "name", "Frame " + frame.MKWZeekNU);
            else if (EnumConverters.TrailingNumber(name) != EnumConverters.TrailingNumber(frame.MKWZeekNU))
                AddQualifiedAttribute(mainElement, "8", "2", officeNamespace, "Frame " + frame.MKWZeekNU);
            AddAttribute(mainElement, "Type", "0");

            string text = shape.AlternativeText;
            if (text != null && text != "")
                AddAttribute(mainElement, "UserCaption", text);

            Hyperlink hyperlink = shape.Hyperlink;
            if (hyperlink != null)
                AddAttribute(mainElement, "ToolTip", hyperlink.Address);
            AddAttribute(mainElement, "NoThreeD2", GetStyle(shape));
            AddAttribute(mainElement, FeatureFlags.IUuZohKNx(436740), FeatureFlags.IUuZohKNx(436756));
            AddAttribute(mainElement, "LinkedCell", GetFillColor(shape));
            if (shape.LineFormat.IsVisible)
            {
                AddAttribute(mainElement, "Selected", "True");
                AddAttribute(mainElement, "Color", GetLineColor(shape));
                if (shape.ImportState != null &&
                    shape.ImportState.Fields != null &&
                    shape.ImportState.Fields.HasField(ShapeFields.FieldFlags.LineWeight))
                    AddAttribute(mainElement, "Weight", shape.LineFormat.Weight + "");
            }
            AddQualifiedAttribute(mainElement, FeatureFlags.IUuZohKNx(436870), FeatureFlags.IUuZohKNx(436876), officeNamespace, FeatureFlags.IUuZohKNx(436898));

            // This Outline is written for every frame; a visible line adds a second one carrying
            // the dash and line styles.
            XmlElement outlineElement = AddElement(mainElement,
                "Outline", "x", vmlNamespace);
            AddAttribute(outlineElement, "Selected", "True");
            if (shape.LineFormat.IsVisible)
            {
                XmlElement outline = AddElement(mainElement,
                    "Outline", "x", vmlNamespace);
                AddAttribute(outline, "DashStyle", EnumConverters.DashStyleName(shape.LineFormat.DashStyle));
                AddAttribute(outline, "Style", EnumConverters.LineStyleName(shape.LineFormat.Style));
            }

            // Same crop encoding as pictures: non-zero fractions times 65536, truncated, with an
            // "f" suffix.
            if (frame.bwy != null)
            {
                XmlElement imageDataElement = AddElement(mainElement,
                    "ImageData", "x", vmlNamespace);
                AddQualifiedAttribute(imageDataElement, "m", "2", officeNamespace, frame.bwy);
                AddQualifiedAttribute(imageDataElement, "title", "2", officeNamespace, "");
                double cropValue = shape.FormatPicture.TopCrop;
                if (cropValue != 0)
                    AddQualifiedAttribute(imageDataElement, "Crop", "2", officeNamespace, (int)(cropValue * 65536) + "f");
                cropValue = shape.FormatPicture.BottomCrop;
                if (cropValue != 0)
                    AddQualifiedAttribute(imageDataElement, "Crop2", "2", officeNamespace, (int)(cropValue * 65536) + "f");
                cropValue = shape.FormatPicture.LeftCrop;
                if (cropValue != 0)
                    AddQualifiedAttribute(imageDataElement, "Crop3", "2", officeNamespace, (int)(cropValue * 65536) + "f");
                cropValue = shape.FormatPicture.RightCrop;
                if (cropValue != 0)
                    AddQualifiedAttribute(imageDataElement, "Crop4", "2", officeNamespace, (int)(cropValue * 65536) + "f");
            }
            // Here the type element follows ImageData, the reverse of WritePicture's order.
            WriteShapeTypeElement(mainElement, shape);
            XmlElement xclientDataElement = AddElement(mainElement,
                "xctrl", "x", excelNamespace);
            AddAttribute(xclientDataElement, "ShapeName", "Group Box ");
            if (shape.Placement == PlacementType.FreeFloating)
                AddElement(xclientDataElement, "Disabled", FeatureFlags.IUuZohKNx(437308), excelNamespace);
            if (shape.Placement == PlacementType.FreeFloating ||
                shape.Placement == PlacementType.Move)
                AddElement(xclientDataElement, "Editable", FeatureFlags.IUuZohKNx(437344), excelNamespace);
            XmlElement cellLinkElement = AddElement(xclientDataElement,
                "CellLink", FeatureFlags.IUuZohKNx(437380), excelNamespace);
            XmlDocumentLoader.SetInnerText(cellLinkElement, GetAnchor(shape));
            if (shape.LinkedCell != null)
            {
                XmlElement displayedRangeElement = AddElement(xclientDataElement,
                    "DisplayedRange", FeatureFlags.IUuZohKNx(437402), excelNamespace);
                XmlDocumentLoader.SetInnerText(displayedRangeElement, shape.LinkedCell);
            }
            XmlElement fmlaGroupElement = AddElement(xclientDataElement,
                "FmlaGroup", FeatureFlags.IUuZohKNx(437430), excelNamespace);
            // The FmlaGroup text is the shape's formula from GetFormula.
            XmlDocumentLoader.SetInnerText(fmlaGroupElement, shape.GetFormula());
            // A typed element with fixed text is written when bwy is set, another fixed element
            // when it is not, and the last element is written for every frame.
            if (frame.bwy != null)
            {
                XmlElement imageTypeElement = AddElement(xclientDataElement,
                    FeatureFlags.IUuZohKNx(437450), FeatureFlags.IUuZohKNx(437456), excelNamespace);
                XmlDocumentLoader.SetInnerText(imageTypeElement, FeatureFlags.IUuZohKNx(437464));
            }
            else
                AddElement(xclientDataElement, FeatureFlags.IUuZohKNx(437476), FeatureFlags.IUuZohKNx(437482), excelNamespace);
            AddElement(xclientDataElement, FeatureFlags.IUuZohKNx(437492), FeatureFlags.IUuZohKNx(437498), excelNamespace);
        }

        /// <summary>
        /// Returns the anchor text. For a shape inside a chart, the shape's position is scaled by
        /// the chart object's width and height over 4000, turned into sheet pixels, and the columns
        /// and rows are walked to find the cell and pixel offset of both corners. Other shapes use
        /// GetAnchorText directly.
        /// </summary>
        private string GetAnchor(Shape shape)
        {
            if (shape.IsInChart())
            {
                Aspose.Cells.Charts.Chart chart = (Aspose.Cells.Charts.Chart)shape.GetShapeCollection().method_35();
                ChartShape chartObject = chart.ChartObject;
                Cells cells = shape.GetWorksheet().Cells;

                // Each value is rounded to the nearest pixel by adding 0.5 before truncating.
                // Example: chart left 100 and width 400 with LeftInShape 1000 and WidthInShape
                // 2000 give left 100 + 1000 * 400 / 4000 = 200 and width 200.
                int left = (int)(chartObject.GetLeft() + shape.LeftInShape * chartObject.Width / 4000d + 0.5d);
                int top = (int)(chartObject.GetTop() + shape.TopInShape * chartObject.Height / 4000d + 0.5d);
                int width = (int)(shape.WidthInShape * chartObject.Width / 4000d + 0.5d);
                int height = (int)(shape.HeightInShape * chartObject.Height / 4000d + 0.5d);

                // -1 marks a corner not found yet; a corner past LowerRightColumn or LowerRightRow
                // keeps -1 as its index in the result.
                int fromCol = -1;
                int fromOffsetX = -1;
                int fromRow = -1;
                int fromOffsetY = -1;
                int toCol = -1;
                int toOffsetX = -1;
                int toRow = -1;
                int toOffsetY = -1;

                // Column widths are summed in pixels; the first column whose running right edge
                // reaches a corner holds it, and the offset is measured from that column's left
                // edge. Continuing the example with 64-pixel columns, the sums run 64, 128, 192,
                // 256, so left 200 lands in column 3 at offset 8, and the right edge 400 in column
                // 6 at offset 16.
                int sumWidths = 0;
                for (int i = 0; i <= chartObject.LowerRightColumn; i++)
                {
                    int colWidth = cells.GetViewColumnWidthPixel(i);
                    sumWidths += colWidth;
                    // The >= test puts a point lying exactly on a boundary in the earlier column
                    // at full width: left 192 gives column 2 with offset 64, not column 3 with
                    // offset 0.
                    if (sumWidths >= left && fromCol == -1)
                    {
                        fromCol = i;
                        fromOffsetX = left - (sumWidths - colWidth);
                    }
                    if (sumWidths >= left + width && toCol == -1)
                    {
                        toCol = i;
                        toOffsetX = left + width - (sumWidths - colWidth);
                    }
                }

                // Rows are walked the same way with row heights, reusing sumWidths as the running
                // bottom edge.
                sumWidths = 0;
                for (int i = 0; i <= chartObject.LowerRightRow; i++)
                {
                    int rowWidth = cells.GetRowHeightPixel(i);
                    sumWidths += rowWidth;
                    if (sumWidths >= top && fromRow == -1)
                    {
                        fromRow = i;
                        fromOffsetY = top - (sumWidths - rowWidth);
                    }
                    if (sumWidths >= top + height && toRow == -1)
                    {
                        toRow = i;
                        toOffsetY = top + height - (sumWidths - rowWidth);
                    }
                }
                // The order is from column, x offset, from row, y offset, to column, x offset, to
                // row, y offset; offsets are floored at 0 but indexes are not, so a corner not
                // found shows as -1.
                return fromCol + "," + Math.Max(0, fromOffsetX) + "," +
                    fromRow + "," + Math.Max(0, fromOffsetY) + "," +
                    toCol + "," + Math.Max(0, toOffsetX) + "," +
                    toRow + "," + Math.Max(0, toOffsetY);
            }
            return shape.GetAnchorText();
        }

        /// <summary>
        /// Builds the comma-separated style string written as NoThreeD2 or y:value: position and
        /// size, fixed zero fields, fedit from NextShapeIndex and fpositioned=0, plus flags for
        /// comments, hidden shapes and buttons. Each call takes an index, which for a shape without
        /// an imported index advances the counter.
        /// </summary>
        private string GetStyle(Shape shape)
        {
            string thisid = null;
            if (shape.IsInChart())
            {
                Aspose.Cells.Charts.Chart chart = (Aspose.Cells.Charts.Chart)shape.GetShapeCollection().method_35();
                ChartShape chartObject = chart.ChartObject;
                Cells cells = shape.GetWorksheet().Cells;

                // The chart-relative pixel box is computed exactly as in GetAnchor, so the style
                // and the anchor describe the same rectangle.
                int left = (int)(chartObject.GetLeft() + shape.LeftInShape * chartObject.Width / 4000d + 0.5d);
                int top = (int)(chartObject.GetTop() + shape.TopInShape * chartObject.Height / 4000d + 0.5d);
                int width = (int)(shape.WidthInShape * chartObject.Width / 4000d + 0.5d);
                int height = (int)(shape.HeightInShape * chartObject.Height / 4000d + 0.5d);
                // gapCx and gapCy hold the left and top; gapw and gaph hold the width and height.
                thisid = "gapY=0, gapX=0, gapCx=" + left + ", gapCy=" + top + ", gapw=" + EnumConverters.IntToText(width) + ", gaph=" + EnumConverters.IntToText(height) + ", fposx=0, fposy=0, fvalx=0, fvaly=0, fedit=" + NextShapeIndex(shape) + ", fpositioned=0";
            }
            else
                thisid = "gapY=0, gapX=0, gapCx=" + shape.GetLeft() +
                    ", gapCy=" + shape.GetTop() + ", gapw=" + EnumConverters.IntToText(shape.Width) +
                    ", gaph=" + EnumConverters.IntToText(shape.Height) + ", fposx=0, fposy=0, fvalx=0, fvaly=0, fedit=" + NextShapeIndex(shape) + ", fpositioned=0";
            // Comments get flockText=0 when visible and 65536 when hidden; other shapes get
            // frecalcalign=1 when hidden. Example ending for a hidden comment: "fedit=3,
            // fpositioned=0, flockText=65536".
            if (shape.MsoDrawingType == MsoDrawingType.Comment)
            {
                Comment comment = ((CommentShape)shape).method_69();
                if ((comment).IsVisible)
                    thisid += ", flockText=0";
                else thisid += ", flockText=65536";
            }
            else if (shape.IsHidden) thisid += ", frecalcalign=1";
            // Buttons get fcenterbutton=1 appended last.
            if (shape.MsoDrawingType == MsoDrawingType.Button)
                thisid += ", fcenterbutton=1";
            return thisid;
        }

        /// <summary>
        /// Returns an imported index unchanged and moves the counter past it; otherwise returns the
        /// counter and then increments it. Example from a counter of 0: a new shape gets 0 and the
        /// counter becomes 1, an imported index 5 is returned as 5 and the counter becomes 6, and
        /// the next new shape gets 6.
        /// </summary>
        private int NextShapeIndex(Shape shape)
        {
            if (shape.ImportState != null &&
                shape.ImportState.wAEumC8rb != -1)
            {
                // The counter only rises; an imported index below the counter leaves it as it is.
                if (nextShapeIndex <= shape.ImportState.wAEumC8rb)
                    nextShapeIndex = shape.ImportState.wAEumC8rb + 1;
                return shape.ImportState.wAEumC8rb;
            }
            return nextShapeIndex++;
        }

        /// <summary>
        /// Appends the comment template shape with the fixed name "Shape 1025", a hidden flag, an
        /// Outline and a Fill with fixed attributes; BuildDocument calls it only when comments
        /// exist and no Pict ObjectType element was found.
        /// </summary>
        private void WriteCommentTemplate()
        {
            XmlElement mainElement = AddElement(document.DocumentElement, "Shape",
                "x", vmlNamespace);
            AddAttribute(mainElement, "name", "Shape 1025");
            AddAttribute(mainElement, "fmcstheesp", "20");
            AddQualifiedAttribute(mainElement, "8", "2", officeNamespace, "1025");
            AddAttribute(mainElement, "Hidden", "True");
            XmlElement outbox = AddElement(mainElement, "Outline", "x", vmlNamespace);
            AddAttribute(outbox, "8", "");
            XmlElement filbox = AddElement(mainElement, "Fill", "x", vmlNamespace);
            AddAttribute(filbox, "Val", "0");
            AddQualifiedAttribute(filbox, FeatureFlags.IUuZohKNx(438394), FeatureFlags.IUuZohKNx(438400), officeNamespace, FeatureFlags.IUuZohKNx(438426));
        }

        /// <summary>
        /// Appends the template shared by pictures and frames: fixed name and attributes, an
        /// Outline, and a TextBox holding twelve Row children whose values come from FeatureFlags.
        /// </summary>
        private void WritePictureTemplate()
        {
            XmlElement objectElement = AddElement(document.DocumentElement, "Shape",
                "x", vmlNamespace);
            AddAttribute(objectElement, "name", "Button 1137");
            AddAttribute(objectElement, "HidPEHnIden", "True");
            AddQualifiedAttribute(objectElement, "8", "2", officeNamespace, "1137");
            AddQualifiedAttribute(objectElement, "8", "2", officeNamespace, "1290");
            AddAttribute(objectElement, "flockText", "0");
            AddAttribute(objectElement, "fautoText", "0");
            AddAttribute(objectElement, "fautoTexts", "-4142");

            XmlElement foputbox = AddElement(objectElement, "Outline", "x", vmlNamespace);
            AddAttribute(foputbox, "8", "");
            XmlElement tixeboxs = AddElement(objectElement, "TextBox", "x", vmlNamespace);
            WriteRow(tixeboxs, FeatureFlags.IUuZohKNx(438804));
            WriteRow(tixeboxs, FeatureFlags.IUuZohKNx(438866));
            WriteRow(tixeboxs, FeatureFlags.IUuZohKNx(438890));
            WriteRow(tixeboxs, FeatureFlags.IUuZohKNx(438914));
            WriteRow(tixeboxs, FeatureFlags.IUuZohKNx(438940));
            WriteRow(tixeboxs, FeatureFlags.IUuZohKNx(438992));
            WriteRow(tixeboxs, FeatureFlags.IUuZohKNx(439046));
            WriteRow(tixeboxs, FeatureFlags.IUuZohKNx(439070));
            WriteRow(tixeboxs, FeatureFlags.IUuZohKNx(439096));
            WriteRow(tixeboxs, FeatureFlags.IUuZohKNx(439148));
            WriteRow(tixeboxs, FeatureFlags.IUuZohKNx(439180));
            WriteRow(tixeboxs, FeatureFlags.IUuZohKNx(439234));
        }

        /// <summary>
        /// Appends the control template with the fixed name "Drop Down 1025", an Outline and Fill
        /// with fixed attributes, and a GUI child carrying a qualified attribute in vmlNamespace.
        /// </summary>
        private void WriteControlTemplate()
        {
            XmlElement objectElement = AddElement(document.DocumentElement, "Shape",
                "x", vmlNamespace);
            AddAttribute(objectElement, "name", "Drop Down 1025");
            AddAttribute(objectElement, "HidPEHnIden", "True");
            AddQualifiedAttribute(objectElement, "8", "2", officeNamespace, "1025");
            AddAttribute(objectElement, "NoThreeD2", "");

            XmlElement foputbox = AddElement(objectElement, "Outline", "x", vmlNamespace);
            AddAttribute(foputbox, "Selected", "True");
            XmlElement filbox = AddElement(objectElement, "Fill", "x", vmlNamespace);
            AddAttribute(filbox, "Selected", "True");
            AddQualifiedAttribute(filbox, "8", "2", officeNamespace, "1");
            AddAttribute(filbox, "Color", "16777215");
            AddAttribute(filbox, FeatureFlags.IUuZohKNx(439636), FeatureFlags.IUuZohKNx(439652));
            AddQualifiedAttribute(filbox, "8", "2", officeNamespace, "0");
            XmlElement gui = AddElement(objectElement, "GUI", FeatureFlags.IUuZohKNx(439708), officeNamespace);
            AddQualifiedAttribute(gui, "8", "2", vmlNamespace, "1");
            AddAttribute(gui, FeatureFlags.IUuZohKNx(439748), FeatureFlags.IUuZohKNx(439770));
        }

        /// <summary>
        /// Adds one Row child with its Val attribute; used only by WritePictureTemplate.
        /// </summary>
        private void WriteRow(XmlElement parent, string value)
        {
            XmlElement xmlElement = AddElement(parent, "Row",
                "x", vmlNamespace);
            AddAttribute(xmlElement, "Val", value);
        }

        /// <summary>
        /// Adds the layout ClientData element with a qualified ObjectType attribute and a FmlaLink
        /// child; it runs only for new documents, right after the root is created, so it comes
        /// before templates and shapes.
        /// </summary>
        private void WriteLayout()
        {
            XmlElement dsConfigElement = AddElement(document.DocumentElement,
                "ClientData", "x", officeNamespace);
            AddQualifiedAttribute(dsConfigElement, "ObjectType", "3", vmlNamespace, "25");
            XmlElement linkElement = AddElement(dsConfigElement,
                "FmlaLink", "x", officeNamespace);
            AddQualifiedAttribute(linkElement, "addr", "3", vmlNamespace, "");
            AddAttribute(linkElement, FeatureFlags.IUuZohKNx(439906), FeatureFlags.IUuZohKNx(439918));
        }

        /// <summary>
        /// Walks the loaded root's children once. Each element with local name Shape is patched or
        /// marked for removal, and each ObjectType element sets the template flag for its value:
        /// Pict for comments, Scrl for pictures, Drop for controls. Marked elements are removed
        /// after the walk, because ChildNodes is a live list and removing during the loop would
        /// shift indexes and skip siblings.
        /// </summary>
        private void RemoveObsoleteShapes()
        {
            ArrayList pAM =
                new ArrayList();
            XmlNodeList nodeList = document.DocumentElement.ChildNodes;
            for (int i = 0; i < nodeList.Count; i++)
                if (nodeList[i] is XmlElement)
                {
                    XmlElement element = (XmlElement)nodeList[i];
                    if (element.LocalName == "Shape")
                    {
                        // Order matters: UpdateComments runs only when UpdateShape returns false
                        // and IsRemovedControl is false, and both Update methods patch nodes and
                        // fill the updated lists as they go.
                        if (UpdateShape(element))
                            pAM.Add(element);
                        else if (IsRemovedControl(element) ||
                            UpdateComments(element))
                            pAM.Add(element);
                    }
                    else if (element.LocalName == "ObjectType")
                    {
                        String type = XmlDocumentLoader.GetNamedAttribute(element, "y:value").Value;
                        if (type == "Pict") hasCommentTemplate = true;
                        else if (type == "Scrl") hasPictureTemplate = true;
                        else if (type == "Drop") hasControlTemplate = true;
                    }
                }
            // Removal happens only here, after the walk has finished.
            for (int i = 0; i < pAM.Count; i++)
            {
                XmlNode remove = (XmlNode)pAM[i];
                document.DocumentElement.RemoveChild(remove);
            }
        }

        /// <summary>
        /// Reports an existing shape element for removal when its y:UserShapes child's y:href is
        /// one of the fixed control names, or when the decoded xlObjectType attribute is listed in
        /// the range tracker's IeemfD8pa collection.
        /// </summary>
        private bool IsRemovedControl(XmlNode shapeNode)
        {
            XmlElement uiElement = EnumConverters.FindChildElement(shapeNode, "y:UserShapes");
            string refStr;
            if (uiElement != null)
            {
                refStr = EnumConverters.GetAttributeValue(uiElement, "y:href");
                if (IsKnownControlName(refStr))
                    return true;
            }
            XmlAttribute refr = XmlDocumentLoader.GetNamedAttribute((XmlElement)shapeNode, "xlObjectType");
            if (refr != null)
            {
                string type = EnumConverters.DecodeName(refr.Value);
                if (worksheet.B4rsHC2m0.RangeTracker.IeemfD8pa.Contains(type))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Exact, case-sensitive match against nine fixed names, with null returning false.
        /// Example: "Button 17" matches, while "Button 18" and "button 17" do not.
        /// </summary>
        private bool IsKnownControlName(string name)
        {
            if (name == null) return false;
            switch (name)
            {
                case "Button 17":
                case "Check Box 151":
                case "Option Button 19":
                case "Group Box 4":
                case "Spinner 1":
                case "Scroll Bar 3":
                case "List Box 24":
                case "Drop Down 8":
                case "Label 65":
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Patches note elements in a loaded shape node and reports whether the node should go. For
        /// each nested Shape child whose ObjType attribute is "21", the TheCol text is used as the
        /// row and the NumCells text as the column; when both are non-empty they name a cell whose
        /// comment is looked up. A found comment is patched and recorded; a missing comment, or a
        /// missing row or column, marks the node for removal.
        /// </summary>
        private bool UpdateComments(XmlNode shapeNode)
        {
            XmlNode typeIDElement = null;
            bool remove = false;
            XmlNodeList elements = shapeNode.ChildNodes;
            for (int i = 0; i < elements.Count; i++)
            {
                if (!(elements[i] is XmlElement)) continue;
                XmlElement element = (XmlElement)elements[i];
                // LeftCell is remembered only when it comes before the nested Shape in child
                // order, because both are handled in the same pass.
                if (element.LocalName == "LeftCell")
                    typeIDElement = element;
                // Nested elements with another local name, or with no attributes, are passed over.
                if (element.LocalName != "Shape" ||
                    element.Attributes.Count <= 0) continue;
                XmlAttribute attr = XmlDocumentLoader.GetNamedAttribute(element, "ObjType");
                if (attr == null || attr.Value != "21") continue;
                string row = null, column = null;
                XmlNode fmlaNode = null;
                XmlNode rowNode = null;
                XmlNodeList objElems = element.ChildNodes;
                for (int i2 = 0; i2 < objElems.Count; i2++)
                {
                    if (!(objElems[i2] is XmlElement)) continue;
                    XmlElement e = (XmlElement)objElems[i2];
                    if (e.LocalName == "TheCol")
                    {
                        row = XmlDocumentLoader.GetInnerText(e);
                        rowNode = e;
                    }
                    else if (e.LocalName == "NumCells")
                        column = XmlDocumentLoader.GetInnerText(e);
                    else if (e.LocalName == "Rapt")
                        fmlaNode = e;
                }
                // Example: TheCol "2" and NumCells "1" give CellIndexToName(2, 1), which is "B3"
                // with zero-based indexes, and the comment at B3 is looked up.
                if (row != null && column != null
                    && row.Length != 0 && column.Length != 0)
                {
                    int rowInt = EnumConverters.ParseInvariantInt(row);
                    int columnInt = EnumConverters.ParseInvariantInt(column);
                    String key = CellsHelper.CellIndexToName(rowInt, columnInt);
                    Comment rc = worksheet.B4rsHC2m0.Comments[key];
                    // Once remove is set it stays set, so a node with one matched and one
                    // unmatched note is patched and still removed.
                    if (rc == null)
                        remove = true;
                    else
                    {
                        // Arguments map onto UpdateComment's parameters: the nested Shape goes in
                        // as the data node, Rapt as the anchor node, TheCol as the row node and
                        // LeftCell as the text-box node.
                        UpdateComment(shapeNode, element, fmlaNode, rowNode, typeIDElement, rc);
                        updatedComments.Add(rc);
                    }
                }
                else remove = true;
            }
            return remove;
        }

        /// <summary>
        /// Returns the y:value attribute of the first direct ObjType child, or null when there is
        /// none.
        /// </summary>
        private string GetObjectType(XmlNode shapeNode)
        {
            XmlNodeList elements = shapeNode.ChildNodes;
            for (int i = 0; i < elements.Count; i++)
                if (elements[i] is XmlElement)
                {
                    XmlElement objTypeElement = (XmlElement)elements[i];
                    if (objTypeElement.LocalName == "ObjType")
                        return EnumConverters.GetAttributeValue(objTypeElement, "y:value");
                }
            return null;
        }

        /// <summary>
        /// Handles loaded shape nodes whose ObjType is "Form". The decoded fmcstheeplu and
        /// fmcstheesp values must form a key found in the range tracker's ehe set, or the node is
        /// left alone. If no sheet shape matches them, the node is removed; otherwise, when a
        /// UserShapes child exists, the node gets the current style, anchor, picture reference and
        /// formula, and the shape is recorded. Only a true result removes the node.
        /// </summary>
        private bool UpdateShape(XmlNode shapeNode)
        {
            string objType = GetObjectType(shapeNode);
            if (objType != "Form")
                return false;

            string shapeName = EnumConverters.DecodeName(EnumConverters.GetAttributeValue(shapeNode, "fmcstheeplu"));
            string shapeType = EnumConverters.DecodeName(EnumConverters.GetAttributeValue(shapeNode, "fmcstheesp"));
            string shapeId = shapeName + " " + shapeType;
            // The key is the decoded name, a space and the decoded type; a node whose key is not
            // in ehe is kept untouched.
            if (!worksheet.B4rsHC2m0.RangeTracker.ehe.Contains(shapeId)) return false;
            Shape format = FindShape(shapeName, shapeType);
            // A listed shape that no sheet shape matches any more: returning true removes the
            // node.
            if (format == null)
                return true;
            XmlElement controlElement = EnumConverters.FindChildElement((XmlElement)shapeNode, "UserShapes");
            // Without a UserShapes child nothing is patched and the node is kept.
            if (controlElement == null)
                return false;
            if (format.MsoDrawingType == MsoDrawingType.Picture)
            {
                XmlElement imageDataElement = EnumConverters.FindChildElement((XmlElement)shapeNode, "ImageData");
                // XmlDocumentLoader.GetNamedAttribute is called with the ImageData child and "y:href", and
                // the value of the attribute it returns is set directly.
                XmlAttribute refIdAttr = XmlDocumentLoader.GetNamedAttribute(imageDataElement, "y:href");
                // For a picture, the ImageData reference is replaced with the string QKNi19bau
                // holds under the picture's method_70() key.
                refIdAttr.Value = (string)worksheet.eka.QKNi19bau[((Aspose.Cells.Drawing.Picture)format).method_70()];
            }
            XmlElement macroElement = EnumConverters.FindChildElement(controlElement, "Macro");
            XmlElement nameElement = EnumConverters.FindChildElement(controlElement, "Name");
            // GetStyle takes an index here too, so the patched node's fedit and the counter
            // advance together.
            string newName = GetStyle(format);
            XmlAttribute nameAttr = XmlDocumentLoader.GetNamedAttribute((XmlElement)shapeNode, "y:value");
            if (nameAttr != null)
                nameAttr.Value = newName;
            else AddAttribute((XmlElement)shapeNode, "y:value", newName);
            string anchor = GetAnchor(format);
            // The anchor goes into the Macro element only when that element exists.
            if (macroElement != null)
                XmlDocumentLoader.SetInnerText(macroElement, anchor);
            // The shape is recorded before the formula check, so a patched frame is skipped by
            // BuildDocument even when its Name element stays unchanged.
            updatedShapes.Add(format);
            // The Name text is replaced only by a non-empty formula.
            if (nameElement != null && format.GetFormula() != null
                && format.GetFormula().Length > 0)
            {
                XmlDocumentLoader.SetInnerText(nameElement, format.GetFormula());
            }
            // Returning false keeps the patched node in the document.
            return false;
        }

        /// <summary>
        /// Returns the first sheet shape whose import state matches both values with ordinal string
        /// equality; shapes without import state never match, and no match returns null.
        /// </summary>
        private Shape FindShape(string name, string type)
        {
            IEnumerator enumerator = worksheet.B4rsHC2m0.Shapes.GetEnumerator();
            while (enumerator.MoveNext())
            {
                Shape shape = (Shape)enumerator.Current;
                if (shape.ImportState != null &&
                    shape.ImportState.fco == name &&
                    shape.ImportState.hPNZtWh3q == type)
                {
                    return shape;
                }
            }
            return null;
        }

        /// <summary>
        /// Refreshes an existing note node for a comment: the shape node's y:value gets the style
        /// string, the anchor element gets the current anchor, the text-box node's y:value gets the
        /// autofit text, and y:TheOle's y:value gets the object id. Each attribute is updated when
        /// present and added otherwise.
        /// </summary>
        private void UpdateComment(XmlNode shapeNode, XmlNode dataNode, XmlNode anchorNode, XmlNode rowNode, XmlNode textBoxNode, Comment comment)
        {
            CommentShape drawing = comment.CommentShape;
            string lineColor = GetStyle(drawing);
            XmlAttribute nameAttr = XmlDocumentLoader.GetNamedAttribute((XmlElement)shapeNode, "y:value");
            if (nameAttr != null)
                nameAttr.Value = lineColor;
            else AddAttribute((XmlElement)shapeNode, "y:value", lineColor);
            string anchorStr = GetAnchor(drawing);
            // When the note has no anchor element, a new one is created in the namespace of the
            // row element and passed, together with the data node and row node, to
            // XmlDocumentLoader.InsertBefore.
            if (anchorNode != null)
                XmlDocumentLoader.SetInnerText(anchorNode, anchorStr);
            else
            {
                // rowNode is non-null here because UpdateComments only calls this method after a
                // TheCol element supplied the row text.
                anchorNode = document.CreateElement("Anchor", ((XmlElement)rowNode).NamespaceURI);
                XmlDocumentLoader.SetInnerText(anchorNode, anchorStr);
                XmlDocumentLoader.InsertBefore(dataNode, anchorNode, rowNode);
            }
            if (textBoxNode != null)
            {
                // Example: comment AutoSize true writes "TextToFit:shape|AutosizeHeight"; false
                // writes "TextToFit:shape".
                string newAutofit = "TextToFit:shape";
                if (comment.AutoSize)
                    newAutofit = newAutofit + "|AutosizeHeight";
                XmlAttribute autoSizeAttr = XmlDocumentLoader.GetNamedAttribute((XmlElement)textBoxNode, "y:value");
                if (autoSizeAttr != null)
                    autoSizeAttr.Value = newAutofit;
                else AddAttribute((XmlElement)textBoxNode, "y:value", newAutofit);
            }
            // Without an id, or without a y:TheOle child, nothing more is written.
            string objName = worksheet.eka.eG3ZrPuqS(comment.CommentShape);
            if (objName != null)
            {
                XmlNode objId = EnumConverters.FindChildElement(shapeNode, "y:TheOle");
                if (objId != null)
                {
                    XmlAttribute valAttr = XmlDocumentLoader.GetNamedAttribute((XmlElement)objId, "y:value");
                    if (valAttr != null)
                    {
                        valAttr.Value = objName;
                        return;
                    }
                    else AddAttribute((XmlElement)objId, "y:value", objName);
                }
            }
        }

        /// <summary>
        /// Serializes into memory first so the size can be checked before the archive entry is
        /// created; 2147483647 bytes or more throws CellsException. The stream is rewound, since
        /// saving leaves it at the end, and copied into the archive in 1024-byte blocks; the loop
        /// stops after a read returns 0, which still makes one Write with count 0, and the archive
        /// is flushed at the end.
        /// </summary>
        private void Save(PackageArchive archive, string entryName)
        {
            MemoryStream stream = new MemoryStream();
            document.Save(stream);
            if (stream.Length >= 2147483647)
                throw new CellsException(ExceptionType.InvalidData, "Xml file is too large! For now, Aspose.Cells only supports OLE zip file less than 2G.");
            ArchiveEntry entry = archive.kuhuTsZSe(entryName);
            // The entry is stamped with the local time from DateTime.Now.
            entry.method_5(DateTime.Now);
            stream.Position = 0;
            byte[] buffer = new byte[1024];
            int read = 0;
            do
            {
                // Example: a 2500-byte document is read as 1024, 1024, 452 and then 0 bytes.
                read = stream.Read(buffer, 0, buffer.Length);
                archive.Write(buffer, 0, read);
            } while (read > 0);
            archive.Flush();
        }

        /// <summary>
        /// Creates a root element with no namespace and declares three prefixes on it: one named by
        /// FeatureFlags bound to vmlNamespace, x bound to officeNamespace, and v bound to
        /// excelNamespace.
        /// </summary>
        private void CreateRootElement()
        {
            XmlElement mainElement = document.CreateElement("OfficeDocumentSettings");
            document.AppendChild(mainElement);
            string xmlns = "xmlns";
            XmlAttribute officeAttr = document.CreateAttribute("xmlns", FeatureFlags.IUuZohKNx(440952), xmlns);
            officeAttr.Value = vmlNamespace;
            mainElement.Attributes.Append(officeAttr);
            officeAttr = document.CreateAttribute("xmlns", "x", xmlns);
            officeAttr.Value = officeNamespace;
            mainElement.Attributes.Append(officeAttr);
            officeAttr = document.CreateAttribute("xmlns", "v", xmlns);
            officeAttr.Value = excelNamespace;
            mainElement.Attributes.Append(officeAttr);
        }

        /// <summary>
        /// Adds an attribute by plain name with no namespace URI argument; the value is set before
        /// the attribute is appended.
        /// </summary>
        private void AddAttribute(XmlElement element, string name, string value)
        {
            XmlAttribute attr = document.CreateAttribute(name);
            attr.Value = value;
            element.Attributes.Append(attr);
        }

        /// <summary>
        /// The first string is the prefix and the second the local name.
        /// XmlAttributeCollection.Append replaces an existing attribute with the same local name
        /// and namespace, so repeated calls with the same pair on one element leave only the last
        /// value.
        /// </summary>
        private void AddQualifiedAttribute(XmlElement element, string prefix, string localName, string namespaceUri, string value)
        {
            XmlAttribute attr = document.CreateAttribute(prefix, localName, namespaceUri);
            attr.Value = value;
            element.Attributes.Append(attr);
        }

        /// <summary>
        /// Uses CreateElement(prefix, localName, namespaceURI), so the first string is the prefix
        /// and the second the local name: AddElement(root, "Shape", "x", ns) yields an element
        /// named Shape:x. The new element is appended as the parent's last child and returned.
        /// </summary>
        private XmlElement AddElement(XmlElement parent, string prefix, string localName, string namespaceUri)
        {
            XmlElement element = document.CreateElement(prefix, localName, namespaceUri);
            parent.AppendChild(element);
            return element;
        }

        /// <summary>
        /// Creates an element by plain name with no namespace, appends it as the parent's last
        /// child and returns it.
        /// </summary>
        private XmlElement AddPlainElement(XmlElement parent, string name)
        {
            XmlElement element = document.CreateElement(name);
            parent.AppendChild(element);
            return element;
        }
    }
}
