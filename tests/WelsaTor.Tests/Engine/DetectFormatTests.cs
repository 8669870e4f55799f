using System;
using System.IO;
using System.IO.Compression;
using Xunit;

namespace WelsaTor.Tests.Engine
{
    public class DetectFormatTests
    {
        /// <summary>
        /// Nothing in the engine calls PackageReader.DetectFormat (opening tells the kinds apart by
        /// their parts). It opens the manifest part under a hidden name; the lookup hands back its
        /// key, which names no part of a package, so no reader is made and the root check fails.
        /// </summary>
        [Fact]
        public void DetectingAFormatStopsAtTheHiddenManifestName()
        {
            MemoryStream stream = new MemoryStream();
            using (ZipArchive zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
            using (StreamWriter writer = new StreamWriter(zip.CreateEntry("[Content_Types].xml").Open()))
                writer.Write("<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"/>");
            stream.Position = 0;
            PackageArchives.PackageArchive archive = PackageArchives.PackageArchive.Open(stream);
            Assert.Throws<NullReferenceException>(() => SpreadsheetPackageReader.PackageReader.DetectFormat(archive));
        }
    }
}
