/*
 * Writes a workbook's embedded images into a package archive. WriteImages collects pictures and
 * then shapes from the worksheets and passes each collector, with its id table, to
 * WritePictureEntries. It then writes each sheet part's background image. Every entry is opened
 * with kuhuTsZSe, stamped with the current time, and then written and flushed through the archive
 * itself, so entries are produced one after another.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using PackageSheetParts;
using Packaging;
using Resources2;
using slIqCpMvtP2QMM3cMOd;
using WorkbookPackageWriting;
using PackageArchiveEntries;
using wOmXBXMPZK7tQgwhNNH;

namespace ImageExport
{
	internal class ImageWriter
	{
		internal ImageWriter(WorkbookPackager workbookPackager)
		{
			this.packager = workbookPackager;
			this.workbook = workbookPackager.Workbook;
		}

		internal void WriteImages(PackageArchive controler)
		{
            if (FeatureFlags.iew(18904))
            {
                if (packager.PictureIds != null && packager.PictureIds.Count > 0)
				{
					DrawingCollector collector = new DrawingCollector();
					collector.CollectPictures(workbook.Worksheets);
					WritePictureEntries(collector, packager.PictureIds, controler);
				}
				if (packager.ShapeIds != null && packager.ShapeIds.Count > 0)
				{
					DrawingCollector collector2 = new DrawingCollector();
					collector2.CollectShapes(workbook.Worksheets);
					WritePictureEntries(collector2, packager.ShapeIds, controler);
				}
				int num = packager.SheetParts.Count;
				for (int i = 0; i < num; i++)
				{
					PackageSheetPart sheet = (PackageSheetPart)packager.SheetParts[i];
					// Only sheet parts with a non-null JNZvDiE1T get a background entry. That
					// value also forms the entry name and is passed to RegisterExtension once the
					// bytes are written.
					if (sheet.JNZvDiE1T != null)
					{
						byte[] array = sheet.B4rsHC2m0.BackgroundImage;
						string text = FeatureFlags.IUuZohKNx(431736) + sheet.JNZvDiE1T;
						Image image = Image.FromStream(new MemoryStream(array));
						// BMP data is re-encoded as PNG. If conversion fails, the sheet is
						// skipped, so no entry is opened and no extension is registered.
						if (image.RawFormat.Equals(ImageFormat.Bmp))
						{
							array = ConvertToPng(image);
							if (array == null)
							{
								continue;
							}
						}
						ArchiveEntry entry = controler.kuhuTsZSe(text);
						entry.method_5(DateTime.Now);
						controler.Write(array, 0, array.Length);
						controler.Flush();
						packager.RegisterExtension(sheet.JNZvDiE1T);
					}
				}
			}
		}

		/// <summary>
		/// Returns the image re-encoded as PNG bytes, or null if any step throws.
		/// </summary>
		private byte[] ConvertToPng(Image img)
		{
			byte[] array;
			try
			{
				Bitmap bitmap = new Bitmap(img);
				MemoryStream memoryStream = new MemoryStream();
				bitmap.Save(memoryStream, ImageFormat.Png);
				// The stream must be rewound after saving, or Read would start at the end and
				// return nothing.
				memoryStream.Position = 0L;
				int num = (int)memoryStream.Length;
				byte[] array2 = new byte[num];
				memoryStream.Read(array2, 0, num);
				array = array2;
			}
			catch
			{
				array = null;
			}
			return array;
		}

		internal void WritePictureEntries(DrawingCollector charts, Hashtable chartfilename, PackageArchive controler)
		{
            if (FeatureFlags.iew(18908))
            {
                int count = charts.Count;
				for (int i = 0; i < count; i++)
				{
					DrawingObject drawing = charts.GetItem(i);
					// The id table uses 1-based keys, so drawing index 0 is looked up under key 1.
					// Drawings with no image data or no matching key produce no entry.
					if (drawing.GetImageData() != null && chartfilename.ContainsKey(i + 1))
					{
						string filename = (string)chartfilename[i + 1];
						string text = FeatureFlags.IUuZohKNx(431758) + filename;
						ArchiveEntry entry = controler.kuhuTsZSe(text);
						entry.method_5(DateTime.Now);
						controler.Write(drawing.GetImageData(), 0, drawing.GetImageData().Length);
						controler.Flush();
					}
				}
			}
		}

        private WorkbookPackager packager;

        private Aspose.Cells.Workbook workbook;
	}
}
