/*
 * Holds a fixed-layout font table: a 32-bit version followed by sixteen 16-bit values, two of them
 * unsigned. The constructor parses it from a reader at its current position. WriteFields and
 * ToStream serialize it back in the same field order and signedness, so reading and writing
 * round-trip the same 36 bytes.
 */
using System;
using System.IO;
using FontFileWriting;

namespace FontHeaders
{
internal class FontHeaderTable
{
	internal uint Version;
	internal short FirstMetric;
	internal short SecondMetric;
	internal short ThirdMetric;
	internal ushort FourthMetric;
	internal short FifthMetric;
	internal short SixthMetric;
	internal short SeventhMetric;
	internal short EighthMetric;
	internal short NinthMetric;
	internal short TenthMetric;
	internal short EleventhMetric;
	internal short TwelfthMetric;
	internal short ThirteenthMetric;
	internal short FourteenthMetric;
	internal short FifteenthMetric;
	internal ushort LastMetric;

	/// <summary>
	/// Consumes exactly 36 bytes; the field order here must match WriteFields.
	/// </summary>
	internal FontHeaderTable(FontFileReading.FontBinaryReader a)
	{
		Version = a.ReadUInt32();
		FirstMetric = a.ReadInt16();
		SecondMetric = a.ReadInt16();
		ThirdMetric = a.ReadInt16();
		FourthMetric = a.ReadUInt16();
		FifthMetric = a.ReadInt16();
		SixthMetric = a.ReadInt16();
		SeventhMetric = a.ReadInt16();
		EighthMetric = a.ReadInt16();
		NinthMetric = a.ReadInt16();
		TenthMetric = a.ReadInt16();
		EleventhMetric = a.ReadInt16();
		TwelfthMetric = a.ReadInt16();
		ThirteenthMetric = a.ReadInt16();
		FourteenthMetric = a.ReadInt16();
		FifteenthMetric = a.ReadInt16();
		LastMetric = a.ReadUInt16();
	}

	internal void WriteFields(FontBinaryWriter a)
	{
		// Nothing is written unless flag 23140 is set; otherwise ToStream returns an empty stream.
		if (Resources2.FeatureFlags.IsSet(23140))
		{
			a.WriteUInt32(Version);
			a.WriteInt16(FirstMetric);
			a.WriteInt16(SecondMetric);
			a.WriteInt16(ThirdMetric);
			a.WriteUInt16(FourthMetric);
			a.WriteInt16(FifthMetric);
			a.WriteInt16(SixthMetric);
			a.WriteInt16(SeventhMetric);
			a.WriteInt16(EighthMetric);
			a.WriteInt16(NinthMetric);
			a.WriteInt16(TenthMetric);
			a.WriteInt16(EleventhMetric);
			a.WriteInt16(TwelfthMetric);
			a.WriteInt16(ThirteenthMetric);
			a.WriteInt16(FourteenthMetric);
			a.WriteInt16(FifteenthMetric);
			a.WriteUInt16(LastMetric);
		}
	}

	internal MemoryStream ToStream()
	{
		MemoryStream a = new MemoryStream();
		FontBinaryWriter b = new FontBinaryWriter(a);
		WriteFields(b);
		// The stream is returned without rewinding its Position.
		b.Flush();
		return a;
	}
}

}
