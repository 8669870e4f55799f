/*
 * Fills the 10-byte body of record 0x41 from a PaneCollection: four 16-bit values at offsets 0, 2,
 * 4 and 6, then the byte from method_0 at offset 8, leaving byte 9 zero. Both methods write the
 * same layout, but WritePane writes only when iew(7156) is false and WriteSplitPane only when
 * iew(7160) is true.
 */
using System;
using System.Text;
using Aspose.Cells;

namespace Biff.PaneRecords
{
	internal class PanesRecord : BiffRecordBase.BiffRecord
	{
		internal PanesRecord() : base()
		{
			Runtime3.Bootstrap.Initialize();
			SetRecordId(0x41); //Pane Record
		}

		internal void WritePane(PaneCollection panes)
		{
			if(Resources2.FeatureFlags.iew(7156)) return;

			SetRecordLength((short)10); 

			bzz = new byte[10];

			// Each value is cast to ushort, so anything above 65535 keeps only its low 16 bits.
			System.Array.Copy(System.BitConverter.GetBytes((ushort)panes.method_6()), 0, bzz, 0, 2);
			System.Array.Copy(System.BitConverter.GetBytes((ushort)panes.method_4()), 0, bzz, 2, 2);
			System.Array.Copy(System.BitConverter.GetBytes((ushort)panes.nCWgOF89p()), 0, bzz, 4, 2);
			System.Array.Copy(System.BitConverter.GetBytes((ushort)panes.cez()), 0, bzz, 6, 2);
			bzz[8] = panes.method_0();
		}

		internal void WriteSplitPane(PaneCollection panes)
		{
			if(Resources2.FeatureFlags.iew(7160))
			{
				SetRecordLength((short)10); 

				bzz = new byte[10];

				System.Array.Copy(System.BitConverter.GetBytes((ushort)panes.method_6()), 0, bzz, 0, 2);
				System.Array.Copy(System.BitConverter.GetBytes((ushort)panes.method_4()), 0, bzz, 2, 2);
				System.Array.Copy(System.BitConverter.GetBytes((ushort)panes.nCWgOF89p()), 0, bzz, 4, 2);
				System.Array.Copy(System.BitConverter.GetBytes((ushort)panes.cez()), 0, bzz, 6, 2);
				bzz[8] = panes.method_0();
			}
		}
	}
}
