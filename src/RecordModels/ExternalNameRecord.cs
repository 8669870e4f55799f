/*
 * Fills the body of record 0x23 from one LinkedExternalName: method_10 in two bytes, method_1 in
 * four, then a length byte, a flag byte, the name bytes, and any bytes method_12 gives.
 */
using System;
using LinkModel;
using BiffRecordBase;
using NumericTextParsing;
using Aspose.Cells;
namespace RecordModels
{

	internal class ExternalNameRecord:BiffRecord
	{
		internal ExternalNameRecord()
		{
			SetRecordId(0x23);
		}
		internal void Write(NameModels.LinkedExternalName name)
		{
			byte[] nameBytes = null;
			// When method_14 holds, the name is the single byte cak with length 1 and flag 0;
			// otherwise the flag is 1 only if encoding changed the byte count.
			if(name.method_14())
				nameBytes = new byte[]{(byte)name.cak};
			else
				nameBytes = NumericText.Sk0CBA9Q3(name.ouu8e7pcq());
			SetRecordLength((short)(0x8+nameBytes.Length));
			if(name.method_12()!=null)
				SetRecordLength((short)(GetRecordLength()+(short)name.method_12().Length));
			bzz = new byte[GetRecordLength()];
			Array.Copy(BitConverter.GetBytes(name.method_10()),0,bzz,0,2);
			Array.Copy(BitConverter.GetBytes(name.method_1()),0,bzz,0x2,0x4);
			if(name.method_14())
				bzz[0x6] = 1;
			else
			{
				bzz[0x6] = (byte)name.ouu8e7pcq().Length;
				bzz[0x7] = (byte)((nameBytes.Length == name.ouu8e7pcq().Length)?0:1);
			}
			Array.Copy(nameBytes,0,bzz,8,nameBytes.Length);
			if(name.method_12() != null)
				Array.Copy(name.method_12(),0,bzz,0x8+nameBytes.Length,name.method_12().Length);
		}
	}
}
