/*
 * Save options for image output that hold an ImageOrPrintOptions whose image format starts as
 * TIFF, whatever save format is passed. CastOrCreate returns the given object when it already is
 * image options; otherwise it builds fresh image options that keep only the save format.
 */
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Aspose.Cells.Rendering;

namespace Aspose.Cells
{
	[ComVisible(true)]
	public class ImageSaveOptions : SaveOptions
	{
		public ImageSaveOptions()
		{
			this.m_SaveFormat = SaveFormat.TIFF;
			this.imageOrPrintOptions = new ImageOrPrintOptions();
			this.imageOrPrintOptions.ImageFormat = ImageFormat.Tiff;
		}

		public ImageSaveOptions(SaveFormat saveFormat)
		{
			this.m_SaveFormat = saveFormat;
			this.imageOrPrintOptions = new ImageOrPrintOptions();
			this.imageOrPrintOptions.ImageFormat = ImageFormat.Tiff;
		}

		public ImageOrPrintOptions ImageOrPrintOptions
		{
			get
			{
				return this.imageOrPrintOptions;
			}
		}

		internal void CopyFrom(ImageSaveOptions other)
		{
			this.CopySettings(other);
			this.imageOrPrintOptions = other.imageOrPrintOptions;
		}

		internal static ImageSaveOptions CastOrCreate(SaveOptions saveOptions)
		{
			if (saveOptions is ImageSaveOptions)
			{
				ImageSaveOptions result = (ImageSaveOptions)saveOptions;
				return result;
			}
			// Settings other than the save format are not carried over to the new object.
			return new ImageSaveOptions(saveOptions.SaveFormat);
		}

		private ImageOrPrintOptions imageOrPrintOptions;
	}
}
