/*
 * Writes drawing data as records with id 2150, each body prefixed by a 14-byte header.
 * WriteRecords must run before WriteBody: it passes headerSize to ContinueRecordWriter so that
 * each block plus its header stays within 8224 bytes. WriteBody writes one record per block,
 * setting header byte 12 to 2 for the first block and 6 for the rest. WriteShapeRecord writes the
 * shapes prepared by InitializeShapes, with byte 12 set to 1.
 */
using BiffRecordBase;
using BiffStreams;
using Aspose.Cells;
using Aspose.Cells.Drawing;
using DrawingRecordWriting;
using ContinueRecordWriting;
using Biff;
namespace ObjectDataRecords
{
	internal class ObjectDataRecord : BiffRecord
	{
		private short headerSize;

		private ContinueRecordWriting.ContinueRecordWriter continueWriter;

		private DrawingRecordWriter shapeData;

		public ObjectDataRecord()
		{
			Runtime3.Bootstrap.Initialize();
			SetRecordId(2150);
			headerSize = 14;
		}

		internal void WriteRecords(WorksheetCollection a, BinaryDrawingGroup b)
		{
			continueWriter = new ContinueRecordWriter(a, (int)headerSize);
			continueWriter.Begin(b);
		}

		internal void WriteBody(LittleEndianWriter a)
		{
			if (Resources2.FeatureFlags.iew(5992))
				return;
			// The same first-length rule as ContinueRecordWriter.WriteTo applies; the header is
			// then added, so 8210 becomes 8224.
			int i = (continueWriter.BlockEnds == null) ? continueWriter.GetRecordLength() : (int) continueWriter.BlockEnds[0];
			a.WriteInt16(GetRecordId());
			a.WriteInt16((short) (i + headerSize));
			byte[] b = new byte[(int) headerSize];
			b[0] = 102;
			b[1] = 8;
			b[12] = 2;
			a.WriteAllBytes(b);
			a.WriteBytes(continueWriter.GetData(), i);
			System.Collections.ArrayList c = continueWriter.GetBlocks();
			if (c != null)
			{
				// One header buffer is reused for every later record, with only byte 12 changed.
				b[12] = 6;
				for (int j = 0; j < c.Count; j++)
				{
					byte[] d = (byte[]) c[j];
					if (j + 1 < continueWriter.BlockEnds.Count)
						i = (int) continueWriter.BlockEnds[j + 1];
					else
						i = d.Length;
					a.WriteInt16(GetRecordId());
					a.WriteInt16((short) (i + headerSize));
					a.WriteAllBytes(b);
					a.WriteBytes(d, i);
				}
			}
		}

		internal void InitializeShapes(ShapeCollection a)
		{
			shapeData = new DrawingRecordWriter();
			shapeData.U3fuH1T01(a);
		}

		internal void WriteShapeRecord(LittleEndianWriter a)
		{
			// InitializeShapes must have run first, or shapeData is null.
			a.WriteInt16(GetRecordId());
			a.WriteInt16((short) (shapeData.tYunJ0sgZ + headerSize));
			byte[] b = new byte[(int) headerSize];
			b[0] = 102;
			b[1] = 8;
			b[12] = 1;
			a.WriteAllBytes(b);
			a.WriteAllBytes(shapeData.yUs9FpJg8());
		}
	}
}
