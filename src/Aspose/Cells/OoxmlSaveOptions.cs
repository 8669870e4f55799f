/*
 * Save settings for OOXML output: a format fixed at construction (Xlsx by default), plus a
 * cell-name export flag and a LightCellsDataProvider.
 */
using System.Runtime.InteropServices;

namespace Aspose.Cells
{
	[ComVisible(true)]
	public class OoxmlSaveOptions : SaveOptions
	{
		private LightCellsDataProvider lightCellsDataProvider;
		/// <summary>
		/// Backing field for ExportCellName; it stays false until it is set.
		/// </summary>
		private bool i2PuxPf0v;

		public bool ExportCellName
		{
			get
			{
				return i2PuxPf0v;
			}
			set
			{
				i2PuxPf0v = value;
			}
		}

		public LightCellsDataProvider LightCellsDataProvider
		{
			get
			{
				return lightCellsDataProvider;
			}
			set
			{
				lightCellsDataProvider = value;
			}
		}

		public OoxmlSaveOptions()
		{
			m_SaveFormat = Aspose.Cells.SaveFormat.Xlsx;
		}

		public OoxmlSaveOptions(SaveFormat saveFormat)
		{
			m_SaveFormat = saveFormat;
		}

		internal OoxmlSaveOptions(SaveFormat saveFormat, SaveOptions source)
		{
			m_SaveFormat = saveFormat;
			CopySettings(source);
		}

		internal OoxmlSaveOptions(SaveOptions source)
		{
			// Takes the format from the source instead of choosing one, then copies the source's
			// other settings.
			m_SaveFormat = source.SaveFormat;
			CopySettings(source);
		}
	}
}
