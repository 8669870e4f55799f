/*
 * Serializes one PaneSelection into the body of record 0x1d, only when iew(7172) is true: the pane
 * byte, active row and column, active area index, the area count and then one 6-byte entry per
 * area.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Biff.SelectionRecords
{
	internal class AnchorRecord : BiffRecordBase.BiffRecord
	{
		internal AnchorRecord()  : base()
		{
			Runtime3.Bootstrap.Initialize();
			SetRecordId(0x1d); //Selection Record
		}

		internal void WriteSelection(Biff.Selections.PaneSelection entry)
		{
            if(Resources2.FeatureFlags.iew(7172))
            {
                // Nine header bytes plus six per area: two areas give 9 + 12 = 21.
                SetRecordLength((short)(9 + 6 * entry.GetAreas().Count)); 
                bzz = new byte[GetRecordLength()];

                bzz[0] = entry.GetPaneType();  //Pane Number

                System.Array.Copy(BitConverter.GetBytes((ushort)entry.GetRow()), 0, bzz, 1, 2);	//row
                System.Array.Copy(BitConverter.GetBytes((ushort)entry.GetColumn()), 0, bzz, 3, 2);	//col
                System.Array.Copy(BitConverter.GetBytes((ushort)entry.GetActiveAreaIndex()), 0, bzz, 5, 2);	//reference no. of reference

                ArrayList areaList = entry.GetAreas();

                System.Array.Copy(BitConverter.GetBytes((ushort)areaList.Count), 0, bzz, 7, 2);

                int c = 9;//Cell Range List

                for(int i = 0; i < areaList.Count; i++)
                {
                    Aspose.Cells.CellArea cellarea =  (Aspose.Cells.CellArea)areaList[i];

                    // Each entry holds the start and end rows as ushorts, then the start and end
                    // columns as single bytes, so a column above 255 keeps only its low byte.
                    System.Array.Copy(BitConverter.GetBytes((ushort)cellarea.StartRow), 0, bzz, c, 2);

                    System.Array.Copy(BitConverter.GetBytes((ushort)cellarea.EndRow), 0, bzz, c + 2, 2);

                    bzz[c + 4]= (byte)cellarea.StartColumn;	
                    bzz[c + 5]= (byte)cellarea.EndColumn;

                    c = c + 6;						
                }
            }           
		}
	}
}
