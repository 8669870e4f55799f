/*
 * Builds a two-byte chart record, id 4120, for line charts. Byte 0 stays zero until SetLineType
 * sees a stacked line type.
 */
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Resources;
namespace App.Charts.LineTypes
{
  internal class LineTypeRecord : BiffRecordBase.BiffRecord
  {
    internal LineTypeRecord() : base()
    {
      this.SetRecordId(4120);
      this.SetRecordLength((short) 2);
      this.bzz = new byte[2];
    }

    internal void SetLineType(Aspose.Cells.Charts.ChartType a)
    {
      // Marker variants map like their plain forms: stacked gives 1 and 100% stacked gives 3. Any
      // other chart type leaves 0.
      switch (a)
      {
        case Aspose.Cells.Charts.ChartType.LineStacked:
        case Aspose.Cells.Charts.ChartType.LineStackedWithDataMarkers:
          this.bzz[0] = (byte) 1;
          break;
        case Aspose.Cells.Charts.ChartType.Line100PercentStacked:
        case Aspose.Cells.Charts.ChartType.Line100PercentStackedWithDataMarkers:
          this.bzz[0] = (byte) 3;
          break;
      }
    }
  }
}
