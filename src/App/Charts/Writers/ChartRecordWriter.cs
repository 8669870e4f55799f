/*
 * Builds a chart record, id 2129, that embeds one other chart record in its payload. Each Write
 * method creates an inner record, lets it fill its own bytes, and passes it to WrapRecord, which
 * replaces this writer's payload. The two header methods instead write a fixed 12-byte payload.
 * Because every call replaces the payload, the writer holds only the latest inner record, and it
 * must be written out before the next call. WriteAreaFill does this itself.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Resources;
namespace App.Charts.Writers
{
  internal class ChartRecordWriter : BiffRecordBase.BiffRecord
  {
    internal ChartRecordWriter() : base()
    {
      this.SetRecordId(2129);
    }

    internal void WriteFont(Aspose.Cells.Font a, Aspose.Cells.FileFormatType b)
    {
      BiffFontRecords.FontRecord o = new BiffFontRecords.FontRecord();
      o.BuildFontRecord(a, b);
      this.WrapRecord((BiffRecordBase.BiffRecord) o);
    }

    internal void WritePlacement(App.Charts.Placement.ChartPlacement a)
    {
      ChartPlacementRecords.PlacementRecord o = new ChartPlacementRecords.PlacementRecord();
      o.fho(a);
      this.WrapRecord((BiffRecordBase.BiffRecord) o);
    }

    internal void WriteAxisDisplayUnitLabel(Aspose.Cells.Charts.Axis a, Aspose.Cells.Charts.DisplayUnitLabel b, Aspose.Cells.FileFormatType c)
    {
      LabelRecords.DataLabelsRecord o = new LabelRecords.DataLabelsRecord(c);
      o.WriteDisplayUnitLabel(a, b);
      this.WrapRecord((BiffRecordBase.BiffRecord) o);
    }

    internal void WriteHeaderSize()
    {
      this.SetRecordLength(12);
      // After the 81, 8 prefix, bytes 51, 16 give inner id 4147, with zero length and no data.
      this.bzz = new byte[12]{(byte) 81, (byte) 8, (byte) 0, (byte) 0, (byte) 51, (byte) 16, (byte) 0, (byte) 0, (byte) 0, (byte) 0, (byte) 0, (byte) 0};
    }

    internal void WriteDisplayUnit(Aspose.Cells.Charts.DisplayUnitLabel a)
    {
      ChartPositionRecord o = new ChartPositionRecord(false);
      o.SetFrame(a);
      this.WrapRecord((BiffRecordBase.BiffRecord) o);
    }

    internal bool WriteFontIndex(Aspose.Cells.Font a, int b)
    {
      // Returns false when there is neither a font nor an index. A given font's own index
      // overrides the second argument, and if the index is still -1 the method also returns false.
      if (a == null && b == -1)
        return false;
      if (a != null)
        b = a.GetIndex();
      if (b != -1)
      {
        FontIndexRecord o = new FontIndexRecord(b);
        this.WrapRecord((BiffRecordBase.BiffRecord) o);
        return true;
      }
      return false;
    }

    internal void WriteRaw(byte[] a)
    {
      SeriesRecords.SeriesTextRecords o = new SeriesRecords.SeriesTextRecords();
      o.WriteDataRecord(a);
      this.WrapRecord((BiffRecordBase.BiffRecord) o);
    }

    internal void WriteName(Aspose.Cells.FileFormatType a, string b)
    {
      ChartNameRecords.NameRecord o = new ChartNameRecords.NameRecord(a, b);
      this.WrapRecord((BiffRecordBase.BiffRecord) o);
    }

    internal void WriteFrame(bool a, Aspose.Cells.Charts.ChartFrame b)
    {
      // The first argument chooses the shadow record's constructor value: 3 when true, 2 when
      // false.
      FrameRecords.FrameShadowRecord o = !a ? new FrameRecords.FrameShadowRecord(2) : new FrameRecords.FrameShadowRecord(3);
      o.WriteShadow(b);
      this.WrapRecord((BiffRecordBase.BiffRecord) o);
    }

    internal void WriteLine(Aspose.Cells.Drawing.Line a, Aspose.Cells.FileFormatType b, Palette.ColorPalette c)
    {
      LineRecord o = new LineRecord(b, c);
      o.SetAxisLine(a, false);
      this.WrapRecord((BiffRecordBase.BiffRecord) o);
    }

    internal void WriteArea(Aspose.Cells.Drawing.Area a, Aspose.Cells.FileFormatType b, Palette.ColorPalette c)
    {
      App.Charts.Formatting.PatternFillFormatter o = new App.Charts.Formatting.PatternFillFormatter(b, c);
      o.SetTargetArea(a);
      this.WrapRecord((BiffRecordBase.BiffRecord) o);
    }

    internal void WriteAreaFill(
      Aspose.Cells.Drawing.Area a,
      Palette.ColorPalette b,
      BiffStreams.LittleEndianWriter c)
    {
      // Nothing is written for a missing area or automatic fill, so the follow-up call through
      // Write also runs only when a fill record was wrapped.
      if (a == null || !a.method_0() || a.Formatting == Aspose.Cells.Charts.FormattingType.Automatic)
        return;
      ChartFillRecords.FillRecord o = new ChartFillRecords.FillRecord();
      o.IK9Nc2m9p(a.FillFormat);
      this.WrapRecord((BiffRecordBase.BiffRecord) o);
      this.Write(c);
    }

    internal void WriteBlank()
    {
      PlotRecords.FrameRecord o = new PlotRecords.FrameRecord();
      o.WriteCoordinates(12, 0, 0);
      this.WrapRecord((BiffRecordBase.BiffRecord) o);
    }

    internal void WriteHeaderDefault()
    {
      this.SetRecordLength(12);
      // Same layout as WriteHeaderSize, except bytes 52, 16 give inner id 4148.
      this.bzz = new byte[12]{(byte) 81, (byte) 8, (byte) 0, (byte) 0, (byte) 52, (byte) 16, (byte) 0, (byte) 0, (byte) 0, (byte) 0, (byte) 0, (byte) 0};
    }

    private void WrapRecord(BiffRecordBase.BiffRecord a)
    {
      // Inner records shorter than 4 bytes still get a 12-byte payload, so a 2-byte inner record
      // leaves bytes 10-11 zero. Longer records get 8 plus their length, so a 20-byte inner record
      // gives 28.
      if ((int) a.GetRecordLength() < 4)
        this.SetRecordLength((short) 12);
      else
        this.SetRecordLength((short) (8 + (int) a.GetRecordLength()));
      this.bzz = new byte[(int) this.GetRecordLength()];
      // In the 8-byte header, bytes 0-1 are 81, 8, which read low byte first give 2129, this
      // record's id. Bytes 2-3 stay zero, bytes 4-5 hold the inner id and bytes 6-7 its length.
      // The inner data follows from offset 8.
      this.bzz[0] = (byte) 81;
      this.bzz[1] = (byte) 8;
      System.Array.Copy((Array) BitConverter.GetBytes(a.GetRecordId()), 0, (Array) this.bzz, 4, 2);
      System.Array.Copy((Array) BitConverter.GetBytes(a.GetRecordLength()), 0, (Array) this.bzz, 6, 2);
      System.Array.Copy((Array) a.GetData(), 0, (Array) this.bzz, 8, (int) a.GetRecordLength());
    }
  }
}
