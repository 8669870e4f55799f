using System.Collections;

namespace SheetSmartMarkers
{
	/// <summary>
	/// The smart markers found on one sheet.
	/// </summary>
	internal class SheetMarkers
	{
		private Aspose.Cells.Worksheet worksheet;

		private ArrayList markers = new ArrayList();

		internal SheetMarkers(Aspose.Cells.Worksheet worksheet)
		{
			this.worksheet = worksheet;
		}

		internal Aspose.Cells.Worksheet GetWorksheet()
		{
			return this.worksheet;
		}

		internal int Count
		{
			get { return this.markers.Count; }
		}

		internal SmartMarkerScanning.SmartMarker GetMarker(int index)
		{
			return (SmartMarkerScanning.SmartMarker)this.markers[index];
		}

		internal void Insert(int index, SmartMarkerScanning.SmartMarker marker)
		{
			this.markers.Insert(index, marker);
		}

		internal void RemoveAt(int index)
		{
			this.markers.RemoveAt(index);
		}
	}
}
