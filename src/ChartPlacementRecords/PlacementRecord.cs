namespace ChartPlacementRecords
{
    /// <summary>
    /// Chart record of the placement of a chart (type 4192): the width and height basis, the font
    /// height, the scale basis and the font index, each in 16 bits.
    /// </summary>
    internal class PlacementRecord : BiffRecordBase.BiffRecord
    {
        internal PlacementRecord()
        {
            this.SetRecordId(4192);
            this.SetRecordLength((short) 10);
            this.bzz = new byte[10];
        }

        internal void fho(App.Charts.Placement.ChartPlacement a)
        {
            System.Array.Copy(System.BitConverter.GetBytes(a.Width), 0, this.bzz, 0, 2);
            System.Array.Copy(System.BitConverter.GetBytes(a.Height), 0, this.bzz, 2, 2);
            System.Array.Copy(System.BitConverter.GetBytes(a.Offset), 0, this.bzz, 4, 2);
            System.Array.Copy(System.BitConverter.GetBytes(a.Style), 0, this.bzz, 6, 2);
            System.Array.Copy(System.BitConverter.GetBytes((ushort) a.FontIndex), 0, this.bzz, 8, 2);
        }
    }
}
