/*
 * Save options for the Excel 97–2003 format, or a format the caller gives, that can carry a
 * LightCellsDataProvider. The internal constructor also copies another options object's settings.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Aspose.Cells
{
	[ComVisible(true)]
	public class XlsSaveOptions : SaveOptions
	{
		public XlsSaveOptions()
		{
			this.m_SaveFormat = SaveFormat.Excel97To2003;
		}

		public XlsSaveOptions(SaveFormat format)
		{
			this.m_SaveFormat = format;
		}

		internal XlsSaveOptions(SaveOptions saveOptions)
		{
			this.m_SaveFormat = SaveFormat.Excel97To2003;
			this.CopySettings(saveOptions);
		}

		public LightCellsDataProvider LightCellsDataProvider
		{
			get
			{
				return this.lightCellsDataProvider;
			}
			set
			{
				this.lightCellsDataProvider = value;
			}
		}

		private LightCellsDataProvider lightCellsDataProvider;
	}
}
