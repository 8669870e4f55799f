/*
 * Save options preset to the DIF format; the internal constructor also copies another options
 * object's settings.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Aspose.Cells
{
	[ComVisible(true)]
	public class DifSaveOptions : SaveOptions
	{
		public DifSaveOptions()
		{
			this.m_SaveFormat = SaveFormat.Dif;
		}

		internal DifSaveOptions(SaveOptions saveOptions)
		{
			this.m_SaveFormat = SaveFormat.Dif;
			this.CopySettings(saveOptions);
		}
	}
}
