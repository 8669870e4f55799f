/*
 * Copies one XML entry from a sheet part's package archive into an output archive, changing one
 * attribute along the way. UpdatePart must run first, because it loads the entry into xmldoc.
 * ResetReferences then edits the document, and WritePart saves it as a new entry of the output
 * archive, copying it through a 1 KB buffer.
 */
using System;
using System.Xml;
using System.IO;
using Aspose.Cells;

namespace PackagePatch
{
    internal class XmlPartUpdater
    {
        PackageSheetParts.PackageSheetPart worksheet;

        XmlDocument xmldoc;

        /// <summary>
        /// ResetReferences writes this constructor value into the attributes. UpdatePart's own
        /// displayName parameter only names the source and target entries.
        /// </summary>
        string displayName;

        internal XmlPartUpdater(PackageSheetParts.PackageSheetPart sheet, string dname)
        {
            worksheet = sheet;
            this.displayName = dname;
        }

        internal void UpdatePart(Packaging.PackageArchive sw, string displayName)
        {
            
            PackageArchives.PackageArchive dir = worksheet.DH6604WKh.Archive;
            PackageArchiveEntries.ArchiveEntry en = dir.f60nenXeL(displayName);
            Stream ins = dir.CTA6OEGO5(en);
            xmldoc = XmlHelpers.XmlDocumentLoader.Load(ins);
            ins.Close();
            ResetReferences();

            WritePart(sw, displayName);
        }

        private void ResetReferences()
        {
            // Only direct children of the root element are visited. Of those, only elements with
            // the matching local name that already carry the attribute are changed, and no
            // attribute is added.
            XmlNodeList nodList = xmldoc.DocumentElement.ChildNodes;
            int aLen = nodList.Count;
            for (int j = 0; j < aLen; j++)
            {
                object obj = nodList[j];
                if (obj is XmlElement && ((XmlElement)obj).LocalName == Resources2.FeatureFlags.IUuZohKNx(666204))
                {
                    XmlAttribute xa = ((XmlElement)obj).GetAttributeNode(Resources2.FeatureFlags.IUuZohKNx(666224));
                    if (xa != null)
                        xa.Value = displayName;
                }
            }
        }

        private void WritePart(Packaging.PackageArchive sw, string displayName)
        {
            MemoryStream ms = new MemoryStream();
            xmldoc.Save(ms);
            if (ms.Length >= Int32.MaxValue)
                throw new CellsException(ExceptionType.InvalidData, "The corrupt content is more than 4G!");

            PackageArchiveEntries.ArchiveEntry ce = sw.kuhuTsZSe(displayName);
            ce.method_5(DateTime.Now);
            ms.Position = 0;
            byte[] buffer = new byte[1024];
            int n = 0;
            do
            {
                n = ms.Read(buffer, 0, buffer.Length);
                sw.Write(buffer, 0, n);
            } while (n > 0);
            sw.Flush();
        }

    }
}
