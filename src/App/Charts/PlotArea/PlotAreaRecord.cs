using System.Windows.Forms;
using System.Security.Cryptography;
using System.Resources;
namespace App.Charts.PlotArea
{
  internal class PlotAreaRecord : BiffRecordBase.BiffRecord
  {
    internal PlotAreaRecord() : base()
    {
      this.method_2(4130);
    }

    internal void SetPlotAreaFlags()
    {
      this.method_0((short) 10);
      this.bzz = new byte[10];
      // Only byte 8 is set, to 15; the rest stays zero.
      this.bzz[8] = (byte) 15;
    }
  }
}
