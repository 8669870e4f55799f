/*
 * Holds a font table whose length depends on its version. It has a 32-bit version and one 16-bit
 * value, then thirteen more 16-bit values unless the version is exactly 0x00005000. The
 * constructor and WriteFields apply the same test, so WriteFields emits 6 bytes for version
 * 0x00005000 and 32 bytes for any other version.
 */
using System;
using System.IO;
using FontFileWriting;

namespace FontMetrics
{
internal class FontMetricsTable
{
	internal uint Version;
	internal ushort FirstField;
	internal ushort SecondField;
	internal ushort ThirdField;
	internal ushort FourthField;
	internal ushort FifthField;
	internal ushort SixthField;
	internal ushort SeventhField;
	internal ushort EighthField;
	internal ushort NinthField;
	internal ushort TenthField;
	internal ushort EleventhField;
	internal ushort TwelfthField;
	internal ushort ThirteenthField;
	internal ushort FourteenthField;

	/// <summary>
	/// Reads the table at the reader's position: the version and the glyph count, then, past
	/// version 0.5 (0x00005000), the thirteen limits of version 1.0.
	/// </summary>
	internal FontMetricsTable(FontFileReading.FontBinaryReader a)
	{
		Version = a.nUpZ5jOyg();
		FirstField = a.MmvQll9oe();
		// Stopping here leaves the thirteen later fields at zero.
		if (Version == 0x00005000) return;
		SecondField = a.MmvQll9oe();
		ThirdField = a.MmvQll9oe();
		FourthField = a.MmvQll9oe();
		FifthField = a.MmvQll9oe();
		SixthField = a.MmvQll9oe();
		SeventhField = a.MmvQll9oe();
		EighthField = a.MmvQll9oe();
		NinthField = a.MmvQll9oe();
		TenthField = a.MmvQll9oe();
		EleventhField = a.MmvQll9oe();
		TwelfthField = a.MmvQll9oe();
		ThirteenthField = a.MmvQll9oe();
		FourteenthField = a.MmvQll9oe();
	}

	internal void WriteFields(FontBinaryWriter a)
	{
		// Without flag 23148 nothing is written, so ToStream yields an empty stream.
		if (Resources2.FeatureFlags.IsSet(23148))
		{
			a.WriteUInt32(Version);
			a.WriteUInt16(FirstField);
			// Uses the same version test as the constructor, so a parsed table is written back at
			// the same length.
			if (Version == 0x00005000) return;
			a.WriteUInt16(SecondField);
			a.WriteUInt16(ThirdField);
			a.WriteUInt16(FourthField);
			a.WriteUInt16(FifthField);
			a.WriteUInt16(SixthField);
			a.WriteUInt16(SeventhField);
			a.WriteUInt16(EighthField);
			a.WriteUInt16(NinthField);
			a.WriteUInt16(TenthField);
			a.WriteUInt16(EleventhField);
			a.WriteUInt16(TwelfthField);
			a.WriteUInt16(ThirteenthField);
			a.WriteUInt16(FourteenthField);
		}
	}

	internal MemoryStream ToStream()
	{
		MemoryStream a = new MemoryStream();
		FontBinaryWriter b = new FontBinaryWriter(a);
		WriteFields(b);
		// The returned stream is not rewound.
		b.Flush();
		return a;
	}
}

}
