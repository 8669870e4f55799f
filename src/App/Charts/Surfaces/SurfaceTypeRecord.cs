/*
 * Builds a two-byte chart record, id 4159. Byte 0 starts at 1, and SetSurfaceType clears it to 0
 * for wireframe surface types.
 */
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Resources;
namespace App.Charts.Surfaces
{
  internal class SurfaceTypeRecord : BiffRecordBase.BiffRecord
  {
    internal SurfaceTypeRecord() : base()
    {
      this.SetRecordId(4159);
      this.SetRecordLength((short) 2);
      this.bzz = new byte[2];
      this.bzz[0] = (byte) 1;
    }

    internal void SetSurfaceType(Aspose.Cells.Charts.ChartType a, Model.ChartGroup b)
    {
      switch (a)
      {
        case Aspose.Cells.Charts.ChartType.SurfaceWireframe3D:
        case Aspose.Cells.Charts.ChartType.SurfaceContourWireframe:
          this.bzz[0] = (byte) 0;
          break;
      }
      // A chart-group check then adds bit 2, so a wireframe type gives 2 and a filled type gives
      // 3.
      if (!b.method_22())
        return;
      this.bzz[0] |= (byte) 2;
    }
  }
}
