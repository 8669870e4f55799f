/*
 * Writes a flat list of 16-bit values as a BIFF record with id 0x0017: a count of triples, then
 * the values themselves.
 */
using System;
using System.Collections;
using Aspose.Cells;

namespace ExternSheetRecords
{
	class ExternSheetRecord:BiffRecordBase.BiffRecord
	{
		/// <summary>
		/// WriteTo unboxes each element as ushort, so callers must add boxed ushort values.
		/// </summary>
		internal ArrayList	Entries;

		internal ExternSheetRecord(FileFormatType  outputXlsType):base()
		{
			TargetFormat			= outputXlsType;
			SetRecordId(0x0017);
			SetRecordLength(0x0002);
			Entries = new ArrayList();
		}

		internal override void WriteTo(BiffStreams.LittleEndianWriter  stream)
		{
			if(Resources2.FeatureFlags.iew(0x185C)) return;
			SetRecordLength((short)(2+Entries.Count*2));
			// Up to 0x100A values fit in one record. A longer list sends 0x1008 values under a
			// fixed length of 0x2012, then chunks of up to 0x100E values, each headed by 0x3C and
			// its own byte length.
			if(Entries.Count<0x100B)
			{
				stream.WriteInt16(GetRecordId());
				stream.WriteInt16(GetRecordLength());
				stream.WriteUInt16((ushort)(Entries.Count/3));
				for(int i=0;i<Entries.Count;i++)
					stream.WriteUInt16((ushort)Entries[i]);
			}
			else
			{
				stream.WriteInt16(GetRecordId());
				stream.WriteInt16((short)0x2012);
				stream.WriteUInt16((ushort)(Entries.Count/3));
				int i;
				for(i=0;i<0x1008;i++)
					stream.WriteUInt16((ushort)Entries[i]);

				int  count=0x1008;
				int remainlen=Entries.Count-0x1008;
				stream.WriteInt16FromInt(0x3C);
				while(remainlen>0x100E)
				{
					stream.WriteInt16((short)0x201C);
					for(i=0;i<0x100E;i++)
						stream.WriteUInt16((ushort)Entries[count+i]);
					count+=0x100E;
					remainlen = Entries.Count - count;
					stream.WriteInt16FromInt(0x3C);
				}
				stream.WriteInt16((short)(remainlen*2));
				for(int j=0; j<remainlen; j++)
					stream.WriteUInt16((ushort)Entries[count+j]);
			}
		}
	}
}
