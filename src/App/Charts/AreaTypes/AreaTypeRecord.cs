/*
 * Builds a two-byte chart record, id 4122, for area charts. Both bytes start at zero, and
 * SetAreaType may then write a stacking code into byte 0.
 */
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Resources;
namespace App.Charts.AreaTypes
{
  internal class AreaTypeRecord : BiffRecordBase.BiffRecord
  {
    internal AreaTypeRecord() : base()
    {
      this.SetRecordId(4122);
      this.SetRecordLength((short) 2);
      this.bzz = new byte[2];
    }

    internal void SetAreaType(Aspose.Cells.Charts.ChartType a)
    {
      // Only stacked area kinds change byte 0: plain stacked gives 1 and 100% stacked gives 3. Any
      // other chart type leaves it at 0.
      switch (a)
      {
        case Aspose.Cells.Charts.ChartType.AreaStacked:
        case Aspose.Cells.Charts.ChartType.Area3DStacked:
          this.bzz[0] = (byte) 1;
          break;
        case Aspose.Cells.Charts.ChartType.Area100PercentStacked:
        case Aspose.Cells.Charts.ChartType.Area3D100PercentStacked:
          this.bzz[0] = (byte) 3;
          break;
      }
    }
  }
}
