using System;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Text;

namespace DefaultWidth
{
    /// <summary>
    /// Represents the DEFCOLWIDTH record.
    /// </summary>
    /// <remarks>
    /// This record stores the default width of the columns.
    /// </remarks>
    internal class DefaultColumnWidthRecord : BiffRecordBase.BiffRecord
    {
        /// <summary>
        /// Creates an instance of this class.
        /// </summary>
        internal DefaultColumnWidthRecord(ushort width)
        {
            //nitialize method
            Runtime3.Bootstrap.Initialize();

            //The default value.
            if (width == 0) width = 8;
            //Set the id.
            SetRecordId(85);

            //Set the size of this record.
            SetRecordLength(2);

            //Write the value.
            bzz = System.BitConverter.GetBytes(width);
        }
    }
}
