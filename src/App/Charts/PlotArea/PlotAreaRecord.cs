/*
 * Builds a chart record, id 4130, whose 10-byte payload SetPlotAreaFlags creates with byte 8 set
 * to 15 and the other bytes zero.
 */
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Resources;
namespace App.Charts.PlotArea
{
  internal class PlotAreaRecord : BiffRecordBase.BiffRecord
  {
    internal PlotAreaRecord() : base()
    {
      this.SetRecordId(4130);
    }

    internal void SetPlotAreaFlags()
    {
      this.SetRecordLength((short) 10);
      this.bzz = new byte[10];
      this.bzz[8] = (byte) 15;
    }
  }
}
