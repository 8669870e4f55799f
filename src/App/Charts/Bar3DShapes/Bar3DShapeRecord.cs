/*
 * Builds a two-byte chart record, id 4191, that encodes a 3-D bar shape. Byte 0 is 1 for cylinder
 * and cone shapes. Byte 1 is 0, 1 or 2 to match the plain, ToPoint and ToMax variants. The
 * constructor zeroes both bytes. SetBarShape fills them from an explicit shape, and
 * SetShapeForType derives them from a chart type.
 */
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Resources;
namespace App.Charts.Bar3DShapes
{
  internal class Bar3DShapeRecord : BiffRecordBase.BiffRecord
  {
    internal Bar3DShapeRecord() : base()
    {
      this.SetRecordId(4191);
      this.SetRecordLength((short) 2);
      this.bzz = new byte[2];
    }

    /// <summary>
    /// Shapes not listed leave both bytes as they are. Bytes are only written, never reset, so
    /// values from an earlier call on the same record stay. For example, Cylinder after
    /// PyramidToPoint leaves 1 and 1.
    /// </summary>
    internal void SetBarShape(Aspose.Cells.Charts.Bar3DShapeType a)
    {
      switch (a)
      {
        case Aspose.Cells.Charts.Bar3DShapeType.PyramidToPoint:
          this.bzz[1] = (byte) 1;
          break;
        case Aspose.Cells.Charts.Bar3DShapeType.PyramidToMax:
          this.bzz[1] = (byte) 2;
          break;
        case Aspose.Cells.Charts.Bar3DShapeType.Cylinder:
          this.bzz[0] = (byte) 1;
          break;
        case Aspose.Cells.Charts.Bar3DShapeType.ConeToPoint:
          this.bzz[0] = (byte) 1;
          this.bzz[1] = (byte) 1;
          break;
        case Aspose.Cells.Charts.Bar3DShapeType.ConeToMax:
          this.bzz[0] = (byte) 1;
          this.bzz[1] = (byte) 2;
          break;
      }
    }

    /// <summary>
    /// Maps chart families onto the byte pairs that SetBarShape uses. Cone kinds give 1,1 like
    /// ConeToPoint, cylinder kinds give 1,0 like Cylinder, and pyramid kinds give 0,1 like
    /// PyramidToPoint. This method never writes the ToMax value 2.
    /// </summary>
    internal void SetShapeForType(Aspose.Cells.Charts.ChartType a)
    {
      switch (a)
      {
        case Aspose.Cells.Charts.ChartType.Cone:
        case Aspose.Cells.Charts.ChartType.ConeStacked:
        case Aspose.Cells.Charts.ChartType.Cone100PercentStacked:
        case Aspose.Cells.Charts.ChartType.ConicalBar:
        case Aspose.Cells.Charts.ChartType.ConicalBarStacked:
        case Aspose.Cells.Charts.ChartType.ConicalBar100PercentStacked:
        case Aspose.Cells.Charts.ChartType.ConicalColumn3D:
          this.bzz[0] = (byte) 1;
          this.bzz[1] = (byte) 1;
          break;
        case Aspose.Cells.Charts.ChartType.Cylinder:
        case Aspose.Cells.Charts.ChartType.CylinderStacked:
        case Aspose.Cells.Charts.ChartType.Cylinder100PercentStacked:
        case Aspose.Cells.Charts.ChartType.CylindricalBar:
        case Aspose.Cells.Charts.ChartType.CylindricalBarStacked:
        case Aspose.Cells.Charts.ChartType.CylindricalBar100PercentStacked:
        case Aspose.Cells.Charts.ChartType.CylindricalColumn3D:
          this.bzz[0] = (byte) 1;
          break;
        case Aspose.Cells.Charts.ChartType.Pyramid:
        case Aspose.Cells.Charts.ChartType.PyramidStacked:
        case Aspose.Cells.Charts.ChartType.Pyramid100PercentStacked:
        case Aspose.Cells.Charts.ChartType.PyramidBar:
        case Aspose.Cells.Charts.ChartType.PyramidBarStacked:
        case Aspose.Cells.Charts.ChartType.PyramidBar100PercentStacked:
        case Aspose.Cells.Charts.ChartType.PyramidColumn3D:
          this.bzz[1] = (byte) 1;
          break;
      }
    }
  }
}
