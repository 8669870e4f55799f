using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using Aspose.Cells.DigitalSignatures;
using DigitalSigning;
using Xunit;

namespace WelsaTor.Tests.Engine
{
    public class SigningTests
    {
        static MemoryStream Package()
        {
            MemoryStream stream = new MemoryStream();
            using (var zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
            {
                foreach (string[] part in new[] {
                    new[] { "[Content_Types].xml", "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"xml\" ContentType=\"application/xml\"/></Types>" },
                    new[] { "xl/workbook.xml", "<workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"/>" } })
                    using (var writer = new StreamWriter(zip.CreateEntry(part[0]).Open(), new UTF8Encoding(false)))
                        writer.Write("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>" + part[1]);
            }
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// The saver signs a package through Workbook.Nhq49s99k, which hands the signatures to the
        /// builder (and the saver runs only behind hidden flag 24376). The builder finds the
        /// package's content-type manifest under a hidden name (the lookup hands back its key), so
        /// signing stops there, before any signature is computed, and the package is left as it
        /// was.
        /// </summary>
        [Fact]
        public void SigningStopsAtTheHiddenManifestNameAndLeavesThePackage()
        {
            DigitalSignatureCollection signatures = new DigitalSignatureCollection();
            signatures.drq.Add(new DigitalSignature(null, "comment", DateTime.Now, false));
            MemoryStream stream = Package();
            byte[] before = stream.ToArray();

            Assert.Throws<ArgumentNullException>(() => new DigitalSignatureBuilder(signatures).SignStream(stream));
            Assert.Equal(before, stream.ToArray());
        }
    }
}
