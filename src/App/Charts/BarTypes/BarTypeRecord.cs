/*
 * Builds a six-byte chart record, id 4119, for bar and column groups. It holds two signed 16-bit
 * values from the constructor, then a flag byte at offset 4 that SetBarType derives from the chart
 * type. The constructor also stores the target file format, and byte 5 stays zero.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Resources;
namespace App.Charts.BarTypes
{
  internal class BarTypeRecord : BiffRecordBase.BiffRecord
  {
    internal BarTypeRecord(Aspose.Cells.FileFormatType a, int b, int c) : base()
    {
      this.SetRecordId(4119);
      this.TargetFormat = a;
      this.SetRecordLength((short) 6);
      this.bzz = new byte[6];
      // The first argument is negated before it is stored, so passing 50 writes -50. The second
      // argument is stored unchanged at offset 2. Both values are cut to 16 bits.
      System.Array.Copy((Array) BitConverter.GetBytes((short) -b), 0, (Array) this.bzz, 0, 2);
      System.Array.Copy((Array) BitConverter.GetBytes((short) c), 0, (Array) this.bzz, 2, 2);
    }

    internal void SetBarType(Aspose.Cells.Charts.ChartType a, bool b)
    {
      // Going by the cases, byte 4 sets bit 1 for every bar type, bit 2 for every stacked type and
      // bit 4 for every 100% type. So BarStacked gives 3, Column100PercentStacked gives 6 and
      // Bar100PercentStacked gives 7. Clustered columns and unlisted types keep 0.
      switch (a)
      {
        case Aspose.Cells.Charts.ChartType.Bar:
        case Aspose.Cells.Charts.ChartType.Bar3DClustered:
          this.bzz[4] = (byte) 1;
          break;
        case Aspose.Cells.Charts.ChartType.BarStacked:
        case Aspose.Cells.Charts.ChartType.Bar3DStacked:
          this.bzz[4] = (byte) 3;
          break;
        case Aspose.Cells.Charts.ChartType.Bar100PercentStacked:
        case Aspose.Cells.Charts.ChartType.Bar3D100PercentStacked:
          this.bzz[4] = (byte) 7;
          break;
        case Aspose.Cells.Charts.ChartType.ColumnStacked:
        case Aspose.Cells.Charts.ChartType.Column3DStacked:
        case Aspose.Cells.Charts.ChartType.ConeStacked:
        case Aspose.Cells.Charts.ChartType.PyramidStacked:
          this.bzz[4] = (byte) 2;
          break;
        case Aspose.Cells.Charts.ChartType.Column100PercentStacked:
        case Aspose.Cells.Charts.ChartType.Column3D100PercentStacked:
        case Aspose.Cells.Charts.ChartType.Cone100PercentStacked:
        case Aspose.Cells.Charts.ChartType.Pyramid100PercentStacked:
          this.bzz[4] = (byte) 6;
          break;
        case Aspose.Cells.Charts.ChartType.ConicalBar:
        case Aspose.Cells.Charts.ChartType.PyramidBar:
          this.bzz[4] = (byte) 1;
          break;
        case Aspose.Cells.Charts.ChartType.ConicalBarStacked:
        case Aspose.Cells.Charts.ChartType.PyramidBarStacked:
          this.bzz[4] = (byte) 3;
          break;
        case Aspose.Cells.Charts.ChartType.ConicalBar100PercentStacked:
        case Aspose.Cells.Charts.ChartType.PyramidBar100PercentStacked:
          this.bzz[4] = (byte) 7;
          break;
        case Aspose.Cells.Charts.ChartType.CylinderStacked:
          this.bzz[4] = (byte) 2;
          break;
        case Aspose.Cells.Charts.ChartType.Cylinder100PercentStacked:
          this.bzz[4] = (byte) 6;
          break;
        case Aspose.Cells.Charts.ChartType.CylindricalBar:
          this.bzz[4] = (byte) 1;
          break;
        case Aspose.Cells.Charts.ChartType.CylindricalBarStacked:
          this.bzz[4] = (byte) 3;
          break;
        case Aspose.Cells.Charts.ChartType.CylindricalBar100PercentStacked:
          this.bzz[4] = (byte) 7;
          break;
      }
      // When the flag argument is true, bit 8 is added after the switch, so BarStacked becomes 3 |
      // 8 = 11.
      if (!b)
        return;
      this.bzz[4] |= (byte) 8;
    }
  }
}
