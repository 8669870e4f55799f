/*
 * Holds a name, a fixed 14-byte header and a 16-bit state, where 0 means enabled; the Enabled
 * setter writes 0 or 1. CopyFrom takes over another instance's values but gives this one its own
 * header array.
 */
using Aspose.Cells.Charts;
using Aspose.Cells.Pivot;
using Aspose.Cells;
using Aspose.Cells.Drawing;

namespace Pivot.Descriptors
{
	internal class PivotDescriptor
	{
		internal string Name;

		internal byte[] Header;

		internal ushort state;

		internal PivotDescriptor(string password)
		{
			Name = password;
			state = 0;
			Header = new byte[14]
			{
				0x00,0x00,0x01,0x00,0x01,0x00,0x00,0x00,
				0x00,0x00,0x02,0x00, 0x10, 0x00
			};
		}

		internal bool IsEnabled => state == 0;

		internal bool Enabled
		{
			set
			{
				if (value)
					state = 0;
				else
					state = 1;
			}
		}



		internal PivotDescriptor()
		{
			Name = "";
			state = 0;
			Header = new byte[14]
			{
				0x00,0x00,0x01,0x00,0x01,0x00,0x00,0x00,
				0x00,0x00,0x02,0x00, 0x10, 0x00
			};
		}

		internal void CopyFrom(PivotDescriptor w)
		{
			this.Name = w.Name;
			if (w.Header != null)
			{
				// The header is cloned, not shared; a null source header leaves this instance's
				// header unchanged.
				this.Header = new byte[w.Header.Length];
				System.Array.Copy(w.Header, 0, this.Header, 0, this.Header.Length);
			}
			this.state = w.state;
		}
	}//Class end

}//NameSpace end
