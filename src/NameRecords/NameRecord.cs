using System;
using Aspose.Cells;

namespace NameRecords
{
	class NameRecord:BiffRecordBase.BiffRecord
	{

		internal NameRecord():base()
		{
			SetRecordId(0x0894);
		}

		internal void WriteName(Name dataItem)
		{
			if(Resources2.FeatureFlags.iew(0x1858)) {

			string alias = dataItem.ho7Z6qjDO();
			string comment = dataItem.Comment;

			// 16 fixed bytes plus 2 option bytes and both encoded strings give the record length.
			SetRecordLength(16);

			byte[] tb1 = NumericTextParsing.NumericText.Sk0CBA9Q3(alias);
			byte[] tb2 = NumericTextParsing.NumericText.Sk0CBA9Q3(comment);
			SetRecordLength((short)(GetRecordLength() + (short)(2 + tb1.Length + tb2.Length)));
			bzz = new byte[GetRecordLength()];
			bzz[0]=0x94;
			bzz[1]=0x08;

			// The two 16-bit character counts sit at offsets 12 and 14; the text follows from 16,
			// each string after its option byte.
			int pos=12;
			Array.Copy(BitConverter.GetBytes((ushort)alias.Length),0,bzz,12,2);
			Array.Copy(BitConverter.GetBytes((ushort)comment.Length),0,bzz,12+2,2);
			pos = 12+4;
			if(tb1.Length == alias.Length)
				bzz[pos++] = 0x00; //Compressed bit flag set to true
			else
				bzz[pos++] = 0x01; //Compressed bit flag set to false
			Array.Copy(tb1,0,bzz,pos,tb1.Length);
			pos += (int)tb1.Length;
			if(tb2.Length == comment.Length)
				bzz[pos++] = 0x00; //Compressed bit flag set to true
			else
				bzz[pos++] = 0x01; //Compressed bit flag set to false
			Array.Copy(tb2,0,bzz,pos,tb2.Length);
			pos += (int)tb2.Length;
			}
		}
	}
}
