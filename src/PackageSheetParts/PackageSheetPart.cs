using System.Collections;
using Aspose.Cells;
using Aspose.Cells.Drawing;

namespace PackageSheetParts
{
    /// <summary>
    /// One sheet part of a workbook package being written.
    /// </summary>
    internal class PackageSheetPart
    {
        private WorkbookPackageWriting.WorkbookPackager packager;
        private Worksheet worksheet;
        private int sheetIndex;
        private int number;

        // The relationship id of the part in the workbook part.
        internal string RelationId;

        // The relationships of the part, its tables (table to relationship id), its embedded
        // objects, the media of its objects, its frames, its embedded packages and its images
        // (part name to bytes).
        internal ArrayList ejz = new ArrayList();
        internal Hashtable d2DOHeZBC = new Hashtable();
        internal ArrayList NPbGi1pPD = new ArrayList();
        internal ArrayList Media = new ArrayList();
        internal ArrayList AWECHribF = new ArrayList();
        internal ArrayList pEef0eLSE = new ArrayList();
        internal Hashtable VG7Im4Mak = new Hashtable();

        // The file names of the comments part and of the background image; null when the sheet
        // has none.
        internal string NuKp7841G;
        internal string JNZvDiE1T;

        // The legacy drawings of comments and controls and of header and footer pictures, the
        // drawing part, the drawing of the sheet's shapes and charts and the extension part.
        internal VmlDrawing eka = new VmlDrawing();
        internal VmlDrawing HeaderVml = new VmlDrawing();
        internal DrawingPart Drawing = new DrawingPart();
        internal ShapeModel.ChartLookup Cl5XTMXnW;
        internal SheetPartExtensions.SheetExtensionData QGTaUJ6Zy;

        internal PackageSheetPart(WorkbookPackageWriting.WorkbookPackager packager, Worksheet worksheet, int sheetIndex, int partNumber)
        {
            this.packager = packager;
            this.worksheet = worksheet;
            this.sheetIndex = sheetIndex;
            this.number = partNumber;
        }

        internal Worksheet Sheet => worksheet;

        internal Worksheet B4rsHC2m0 => worksheet;

        internal Worksheet Worksheet => worksheet;

        internal Workbook Workbook => packager.Workbook;

        internal Workbook wxtiSYFTW => packager.Workbook;

        /// <summary>
        /// The number of the part among the parts of its kind, which its file names carry.
        /// </summary>
        internal int Number => number;

        internal int ejy => number;

        /// <summary>
        /// The position of the sheet among the sheets that get a part, from 1.
        /// </summary>
        internal int SheetIndex => sheetIndex;

        internal VmlDrawing CommentVml => eka;

        internal string CommentsPart => NuKp7841G;

        /// <summary>
        /// The package the workbook was read from, which the parts kept as read come from.
        /// </summary>
        internal WorkbookPackageWriting.WorkbookPackager DH6604WKh => packager;

        internal bool WKAdlFRJt()
        {
            return worksheet.Comments.Count > 0;
        }

        internal bool SVOWtYe0U()
        {
            return NPbGi1pPD.Count > 0;
        }

        internal bool ekc()
        {
            return eka.emc.Count > 0;
        }

        internal bool dtxFNcHxX()
        {
            return AWECHribF.Count > 0;
        }

        /// <summary>
        /// Whether the sheet's legacy drawing as read is there to be updated.
        /// </summary>
        internal bool rAXSsRwqZ()
        {
            return packager.Archive != null && worksheet.RangeTracker != null && worksheet.RangeTracker.VuhPpv3is != null;
        }

        /// <summary>
        /// Collects what the part writes beside its cells: the embedded objects with their media,
        /// the frames and the controls of the legacy drawing, and the tables. The names of the
        /// parts and the relationships to them are the package's hidden strings (see the notes).
        /// </summary>
        internal void Prepare()
        {
            NPbGi1pPD.Clear();
            Media.Clear();
            AWECHribF.Clear();
            eka.emc.Clear();
            ShapeCollection shapes = worksheet.GetShapeContainer();
            if (shapes != null)
            {
                int objectNumber = 0;
                for (int i = 0; i < shapes.Count; i++)
                {
                    Shape shape = shapes[i];
                    switch (shape.MsoDrawingType)
                    {
                        case MsoDrawingType.OleObject:
                        {
                            objectNumber++;
                            MediaReferences.MediaReference media = new MediaReferences.MediaReference((OleObject)shape);
                            media.BnoZQKGn4 = objectNumber.ToString(System.Globalization.CultureInfo.InvariantCulture);
                            NPbGi1pPD.Add(media);
                            Media.Add(media);
                            break;
                        }
                        case MsoDrawingType.GroupBox:
                        {
                            SheetPartFrames.SheetPartFrame frame = new SheetPartFrames.SheetPartFrame(shape);
                            frame.MKWZeekNU = (AWECHribF.Count + 1).ToString(System.Globalization.CultureInfo.InvariantCulture);
                            AWECHribF.Add(frame);
                            break;
                        }
                        case MsoDrawingType.Button:
                        case MsoDrawingType.CheckBox:
                        case MsoDrawingType.RadioButton:
                        case MsoDrawingType.Label:
                        case MsoDrawingType.Spinner:
                        case MsoDrawingType.ScrollBar:
                        case MsoDrawingType.ListBox:
                        case MsoDrawingType.ComboBox:
                            eka.emc.Add(shape);
                            break;
                    }
                }
            }
            if (WKAdlFRJt() || SVOWtYe0U() || ekc() || dtxFNcHxX())
            {
                eka.Content = worksheet;
            }
            d2DOHeZBC.Clear();
        }
    }
}
