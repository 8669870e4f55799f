using System.Collections;
using Aspose.Cells;
using App.Names;
using App.Styles;
using Biff.Records.Text;
using Biff.Records.WorkbookSettings;
using Biff.Records.WorksheetCollection;
using CellType;
using dz;
using PackageSheetParts;
using BinaryPartRecords;
using LinkModel;
using MKsGPfRrExcrM1QaKbd;
using NameModels;
using BinaryPartWriting;
using nw;
using Packaging;
using Resources2;
using ExternalLinkTargets;
using WorkbookPackageWriting;
using tj1eHWdk4SqeNv4d5Ok;

namespace XlsbWorkbookExport
{
    /// <summary>
    /// Writes the workbook stream into the package as one entry, framed by start and end records
    /// with the settings, styles, sheet parts, sheets and defined names in between.
    /// </summary>
    internal class WorkbookWriter
    {
        WorkbookPackager packager;
        Workbook workbook;
        WorksheetCollection worksheets;

        System.IO.MemoryStream stream;
        ChunkSerializer serializer;

        internal WorkbookWriter(ChunkSerializer chunkSerializer, WorkbookPackager workbookPackager)
        {
            serializer = chunkSerializer;
            packager = workbookPackager;
            workbook = workbookPackager.Workbook;
            worksheets = workbook.Worksheets;
            stream = new System.IO.MemoryStream();
        }

        /// <summary>
        /// Single use: the stream is closed and set to null here, so a second call fails.
        /// </summary>
        internal void WriteEntry(string name, PackageArchive archive)
        {
            WriteWorkbook();
            ChunkSerializer.Z1pUpi1uS(name, stream, archive);
            stream.Close();
            stream = null;
        }

        /// <summary>
        /// The order below is the record order inside the stream: start record, header, settings,
        /// worksheet collection, styles, sheet parts, sheets, defined names, end record. A reader
        /// meets them in this sequence.
        /// </summary>
        private void WriteWorkbook()
        {
            RecordBase DocStart = new RecordBase(131);
            DocStart.O2WNIQFKr(stream);

            HeaderRecord aa4 = new HeaderRecord();
            aa4.O2WNIQFKr(stream);

            WorkbookSettingsRecord r1 = new WorkbookSettingsRecord();
            r1.BuildSettingsData(workbook);
            r1.O2WNIQFKr(stream);

            WriteWorksheetCollection();

            WriteStyles();

            WriteSheetParts();

            WriteSheets();

            WriteDefinedNames();

            RecordBase DocEnd = new RecordBase(132);
            DocEnd.O2WNIQFKr(stream);
        }

        // 写入Styles  BEGIN 
        private void WriteStyles()
        {
            // Styles go out between start record 135 and end record 136.
            RecordBase StylesStart = new RecordBase(135);
            StylesStart.O2WNIQFKr(stream);

            WorkbookWindowWriter st = new WorkbookWindowWriter();
            st.Build(workbook);
            st.O2WNIQFKr(stream);

            RecordBase StylesEnd = new RecordBase(136);
            StylesEnd.O2WNIQFKr(stream);
        }
        // END


        private void WriteSheetParts()
        {
            // Every sheet part is written between records 143 and 144, in the order the packager
            // holds them; with no parts only the pair is written.
            RecordBase starttag = new RecordBase(143);
            starttag.O2WNIQFKr(stream);

            int size = packager.SheetParts.Count;

            for (int i = 0; i < size; i++)
            {
                PackageSheetParts.PackageSheetPart sound = (PackageSheetParts.PackageSheetPart)packager.SheetParts[i];

                SheetWriter soundstag = new SheetWriter();
                soundstag.Build(sound);
                soundstag.O2WNIQFKr(stream);
            }

            RecordBase endtag = new RecordBase(144);
            endtag.O2WNIQFKr(stream);
        }

        private void WriteWorksheetCollection()
        {
            // The worksheet collection record is written only when one of these two checks holds;
            // otherwise nothing goes out for it.
            if (!workbook.Worksheets.GetStructureProtected()
                && !workbook.Worksheets.GetWindowProtected()) return;

            WorksheetCollectionRecord wi = new WorksheetCollectionRecord(workbook.Worksheets);
            wi.O2WNIQFKr(stream);
        }


        // 写入工作表 BEGIN  
        private void WriteSheets()
        {
            // When this flag is set the whole sheet block is skipped, start and end records
            // included.
            if (FeatureFlags.iew(18892)) return;

            RecordBase starttag = new RecordBase(353);
            starttag.O2WNIQFKr(stream);

            LinkTarget sheet;
            RecordBase endtag;

            RecordBase starttag2;


            LinkTargetCollection wscollection = worksheets.GetExternalLinks();
            for (int i = 0; i < wscollection.Count; i++)
            {
                sheet = wscollection.Gi0KQbSth(i);
                LinkKind type;
                // Worksheet and dialog kinds write only their text record; empty and chart kinds
                // write a single marker record. The chart case writes its comments only when its
                // list is not empty.
                switch (type = sheet.Kind())
                {
                    case LinkKind.Worksheet: WriteLinkText(sheet);
                        continue;
                    case LinkKind.Empty:
                        starttag = new RecordBase(357);
                        starttag.O2WNIQFKr(stream);
                        continue;
                    case LinkKind.Chart:
                        starttag = new RecordBase(667);
                        starttag.O2WNIQFKr(stream);

                        ArrayList charts = sheet.Names();
                        if (charts.Count == 0)
                        {
                            continue;
                        }

                        WriteComments(charts);

                        continue;
                    case LinkKind.Dialog:
                        WriteLinkText(sheet);
                        continue;
                    // The pictures case ends with break instead of continue; since it is the last
                    // statement in the loop body, both lead to the next item.
                    case LinkKind.Pictures:
                        starttag2 = new RecordBase(358);
                        starttag2.O2WNIQFKr(stream);

                        ArrayList pictures = sheet.Names();

                        if (pictures.Count != 0) WriteComments(pictures);
                        break;
                }
            }
            // The sheet collection record and end record 354 come after every item, so they are
            // written even when the list is empty.
            SheetCollectionWriter p = new SheetCollectionWriter(worksheets);
            p.O2WNIQFKr(stream);

            endtag = new RecordBase(354);
            endtag.O2WNIQFKr(stream);
        }

        private void WriteComments(ArrayList a)
        {
            for (int i = 0; i < a.Count; i++)
            {
                LinkedExternalName ch = (LinkedExternalName)a[i];
                ExternalNameWriter chap = new ExternalNameWriter(ch);
                chap.O2WNIQFKr(stream);
            }
        }

        private void WriteLinkText(LinkTarget a)
        {
            worksheets.GetExternalLinks();
            string title = a.FilePath();
            if (title != null && title.Trim().Length != 0)
            {
                // A text record is written only when the file path has characters other than white
                // space and the kind is macro, worksheet or dialog; the text comes from the
                // packager's table keyed by this target.
                if (a.Kind() == LinkKind.Macro || a.Kind() == LinkKind.Worksheet || a.Kind() == LinkKind.Dialog)
                {
                    var passoword = (string)packager.HiddenSheetNames[a];
                    TextRecord o = new TextRecord(passoword);
                    o.O2WNIQFKr(stream);
                }
            }
        }


        // 写入自定义命名区域  BEGIN
        private void WriteDefinedNames()
        {
            // One record for each defined name, in the order the name collection enumerates them.
            NameCollection namelist = workbook.Worksheets.Names;
            foreach (Aspose.Cells.Name n in namelist)
            {
                DefinedNameRecord defineName = new DefinedNameRecord();
                defineName.Serialize(n);
                defineName.O2WNIQFKr(stream);
            }
        }
    }
}
