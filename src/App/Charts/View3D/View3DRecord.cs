/*
 * Builds a 14-byte chart record, id 4154, holding 3-D view settings. There are six 16-bit fields
 * at offsets 0 to 10 and a flag byte at offset 12. The constructor writes defaults into the
 * fields' low bytes. ApplyChart overwrites all six fields from the chart and then computes the
 * flag byte, which is zero until ApplyChart runs.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Resources;
namespace App.Charts.View3D
{
  internal class View3DRecord : BiffRecordBase.BiffRecord
  {
    internal View3DRecord() : base()
    {
      this.SetRecordId(4154);
      this.SetRecordLength((short) 14);
      this.bzz = new byte[14];
      this.bzz[0] = (byte) 20;
      this.bzz[2] = (byte) 15;
      this.bzz[4] = (byte) 30;
      this.bzz[6] = (byte) 100;
      this.bzz[8] = (byte) 100;
      this.bzz[10] = (byte) 150;
    }

    internal void SetRotation(int a)
    {
      // Rotation, depth and gap are cast to unsigned 16 bits, while elevation, perspective and
      // height are cast to signed 16 bits. A negative elevation such as -10 is therefore stored in
      // two's complement, and wider values lose their high bits.
      System.Array.Copy((Array) BitConverter.GetBytes((ushort) a), 0, (Array) this.bzz, 0, 2);
    }

    internal void SetElevation(int a)
    {
      System.Array.Copy((Array) BitConverter.GetBytes((short) a), 0, (Array) this.bzz, 2, 2);
    }

    internal void SetPerspective(int a)
    {
      System.Array.Copy((Array) BitConverter.GetBytes((short) a), 0, (Array) this.bzz, 4, 2);
    }

    internal void SetHeightPercent(int a)
    {
      System.Array.Copy((Array) BitConverter.GetBytes((short) a), 0, (Array) this.bzz, 6, 2);
    }

    internal void SetDepthPercent(int a)
    {
      System.Array.Copy((Array) BitConverter.GetBytes((ushort) a), 0, (Array) this.bzz, 8, 2);
    }

    internal void SetGapDepth(int a)
    {
      System.Array.Copy((Array) BitConverter.GetBytes((ushort) a), 0, (Array) this.bzz, 10, 2);
    }

    internal void ApplyChart(Aspose.Cells.Charts.Chart a)
    {
      this.SetRotation(a.RotationAngle);
      this.SetElevation(a.Elevation);
      this.SetPerspective(a.Perspective);
      this.SetHeightPercent(a.HeightPercent);
      this.SetDepthPercent(a.DepthPercent);
      this.SetGapDepth(a.GapDepth);
      // The flags start with bits 4 and 16 set. AutoScaling off clears bit 4, RightAngleAxes off
      // sets bit 1, the listed clustered types set bit 2, and 2-D walls set bit 32. Example: right
      // angles off with Column3DClustered gives 20|1|2 = 23.
      byte b = 20;
      if (!a.AutoScaling)
        b &= (byte) 251;
      if (!a.RightAngleAxes)
        b |= (byte) 1;
      switch (a.Type)
      {
        case Aspose.Cells.Charts.ChartType.Bar3DClustered:
        case Aspose.Cells.Charts.ChartType.Column3DClustered:
        case Aspose.Cells.Charts.ChartType.Cone:
        case Aspose.Cells.Charts.ChartType.ConicalBar:
        case Aspose.Cells.Charts.ChartType.Cylinder:
        case Aspose.Cells.Charts.ChartType.CylindricalBar:
        case Aspose.Cells.Charts.ChartType.Pyramid:
        case Aspose.Cells.Charts.ChartType.PyramidBar:
          b |= (byte) 2;
          break;
      }
      if (a.WallsAndGridlines2D)
        b |= (byte) 32;
      this.bzz[12] = b;
    }
  }
}
