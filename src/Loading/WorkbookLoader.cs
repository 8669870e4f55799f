/*
 * Loads a workbook package into an existing Aspose workbook. The constructor resets the workbook
 * and wraps it in a WorkbookStore that every reader shares. Each load entry point ends in
 * LoadFromPackage, which runs, over one package and in a fixed order, embedded-file copying, part
 * reading, a first workbook pass, settings and a second workbook pass, then closes the package.
 */
using System.IO;
using System.Xml;

using App.Spreadsheet;
using Parts;
using Spreadsheet.EmbeddedFiles;
using WorkbookFiles.Reading;
using WorkbookData;
using PackageArchives;
using XmlReaderNavigation;

namespace Loading
{
    class WorkbookLoader
    {
        Aspose.Cells.Workbook omwb;
        PackageArchive ms;
        WorkbookStore xwb;

        /// <summary>
        /// Clearing the worksheets before any read keeps sheets already in the workbook from mixing
        /// with the ones loaded from the package.
        /// </summary>
        internal WorkbookLoader(Aspose.Cells.Workbook wb)
        {
            this.omwb = wb;
            xwb = new WorkbookStore(wb);
            wb.Initialize();
            wb.Worksheets.Clear();
        }

        internal void LoadFromFile(string fileName)
        {
            FileStream fs = null;
            try
            {
                // FileShare.ReadWrite lets the file open even while another handle has it open for
                // writing, and the finally block closes the stream whether or not loading throws.
                fs = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

                LoadFromStream(fs);
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
        }

        internal void LoadFromStream(Stream stream)
        {
            LoadFromPackage(PackageArchive.Open(stream));
        }

        internal void LoadFromPackage(PackageArchive stream)
        {
            // ms must be set before the helpers below run, because they take the package from this
            // field rather than from a parameter.
            ms = stream;
            xwb.Options = stream;

            try
            {
                EmbeddedFileCopier copier = new EmbeddedFileCopier(stream, omwb);
                copier.CopyFilesWithPrefix();

                ReadParts();

                ReadWorkbook(false);

                // Settings are read after the first workbook pass because the settings reader
                // finds sheets by name and changes only the sheets present at that moment.
                ReadSettings();

                ReadWorkbook(true);
            }
            finally
            {
                stream.Close();
            }
        }

        /// <summary>
        /// chart is false for the first pass and true for the second, and each call builds a new
        /// WorkbookReader over the same store.
        /// </summary>
        private void ReadWorkbook(bool chart)
        {
            WorkbookReader reader = new WorkbookReader(omwb, xwb, chart);
            reader.LoadWorkbookPart(ms);
        }

        private void ReadSettings()
        {
            WorkbookSettingsReader reader = new WorkbookSettingsReader(xwb);
            reader.ReadSettings(ms);
        }

        private void ReadParts()
        {
            WorkbookPartReader reader = new WorkbookPartReader(xwb);
            reader.ReadParts(ms);
        }

        internal static XmlTextReader OpenXmlReader(PackageArchive package, string fileName)
        {
            return XmlReaderHelper.GetXmlReader(package, fileName);
        }
    }
}
