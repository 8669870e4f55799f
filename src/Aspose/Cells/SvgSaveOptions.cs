/*
 * Image save options for SVG output that add a sheet index, starting at -1. ToSvgOptions turns any
 * save options into SVG options and returns an existing SvgSaveOptions unchanged.
 */
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Aspose.Cells.Rendering;

namespace Aspose.Cells
{
	[ComVisible(true)]
	public class SvgSaveOptions : ImageSaveOptions
	{
		public SvgSaveOptions()
			: base(SaveFormat.SVG)
		{
			this.sheetIndex = -1;
		}

		public SvgSaveOptions(SaveFormat saveFormat)
			: base(SaveFormat.SVG)
		{
			this.sheetIndex = -1;
			this.m_SaveFormat = saveFormat;
		}

		internal static SvgSaveOptions ToSvgOptions(SaveOptions saveOptions)
		{
			if (saveOptions as SvgSaveOptions != null)
			{
				SvgSaveOptions result = (SvgSaveOptions)saveOptions;
				return result;
			}
			SvgSaveOptions svgSaveOptions = new SvgSaveOptions();
			// From other image options, the settings and print options are copied and the print
			// options' save format is set to SVG. Any other kind of options gives defaults.
			if (saveOptions as ImageSaveOptions != null)
			{
				ImageSaveOptions imageOptions = (ImageSaveOptions)saveOptions;
				((ImageSaveOptions)svgSaveOptions).CopyFrom(imageOptions);
				svgSaveOptions.ImageOrPrintOptions.SaveFormat = SaveFormat.SVG;
			}
			return svgSaveOptions;
		}

		public int SheetIndex
		{
			get
			{
				return this.sheetIndex;
			}
			set
			{
				this.sheetIndex = value;
			}
		}

		private int sheetIndex;
	}
}
