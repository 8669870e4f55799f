/*
 * Builds a static catalogue that maps font family names to font files and collection files. It
 * also loads font faces from those files on demand and writes rebuilt font files. A FontLoader
 * constructor fills fontFiles the first time, or when asked to rescan, from the configured
 * folders, extra files and the system fonts; ResolveFamilyName, LookupFont and FindFontFamily then
 * turn a requested name into a cached family whose faces come from LoadCachedFont. Each instance
 * keeps the reader and parsed tables of one font, so the Read methods run in order: table
 * directory first, then the tables that later readers depend on. SaveFont and SaveFontSubset
 * reopen a face's source file, rebuild its glyph data and write the table directory twice: once to
 * reserve space, then again after the table data with the new offsets filled in.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Drawing;
using Microsoft.Win32;

namespace FontCatalog
{
	/// <summary>
	/// Instance fields hold the parse state of the font read most recently, and every Read method
	/// overwrites them; FindFontFamily therefore uses a fresh loader for each file, while the
	/// catalogue and caches are static and shared.
	/// </summary>
	internal class FontLoader
	{

		internal static ArrayList FontFolders; //The font directories.  Initialized upon startup.
		internal static ArrayList ExtraFontFolders; //User's font file names.
		static string currentFontFile; //Current font file name.
		/// <summary>
		/// Replaced each time a method opens a file; its stream is closed when that method's using
		/// block ends, so only work done inside that block may read through it.
		/// </summary>
		internal FontFileReading.FontBinaryReader Reader; //Reader.
		/// <summary>
		/// Keyed by each entry's tag string, which is how GetTableEntry finds entries;
		/// SortedList.Add throws on a repeated tag, so a directory that lists a tag twice fails to
		/// load.
		/// </summary>
		public SortedList Tables; //Table Directory.
		internal FontHeadTables.FontHeadTable headTable; //head table
		internal FontHeaders.FontHeaderTable horizontalHeader;//hhea table
		internal FontMetrics.FontMetricsTable maxProfile; //maxp table
		Hashtable nameTable; //name table
		FontOs2Tables.Os2Table os2Table; //os/2
		CharacterMaps.CharacterMap cmapTable; //cmap
		Models.CharacterMapTable postTable; //post
		GlyphMergeTables.GlyphMergeTable glyphTable; //Glyf Table
		FontFileWriting.FontBinaryWriter writer;
		/// <summary>
		/// These three streams come from the glyph rebuilder in SaveFont or SaveFontSubset and are
		/// written by AddTableData; they stay null until one of those methods runs.
		/// </summary>
		MemoryStream offsetsData;
		MemoryStream glyphData;
		MemoryStream compositeData;

		/// <summary>
		/// Caches ResolveFamilyName results under the NUL-trimmed requested name, and is also the
		/// lock object for that method.
		/// </summary>
		static Hashtable resolvedNames;
		/// <summary>
		/// Maps each English family name to a table whose keys are that family's names in other
		/// languages; ReadFontNamesFromFile fills it.
		/// </summary>
		static Hashtable familyAliases;
		static Hashtable spareNames;
		/// <summary>
		/// Maps "family,subfamily" keys to the file that supplied them; the scans keep the first
		/// file for a key except in the last step of ScanSystemFonts. The constructor locks it
		/// while scanning.
		/// </summary>
		static readonly Hashtable fontFiles;
		/// <summary>
		/// Cached faces, keyed by file path and family name joined with no separator.
		/// </summary>
		static readonly Hashtable loadedFonts;
		/// <summary>
		/// Families cached under the name given to LookupFont, which FindFont has already resolved.
		/// </summary>
		static readonly Hashtable fontFamilies;
		/// <summary>
		/// Nine tags that the directory writers include in this array order; CollectTables drops
		/// any tag the source font lacks.
		/// </summary>
		static readonly string[] RequiredTables = new string[]{"\x0063\x006D\x0061\x0070", "\x0063\x0076\x0074\x0020" 
			, "\x0066\x0070\x0067\x006D", "\x0067\x0061\x0073\x0070", "\x0068\x0065\x0061\x0064", 
			"\x0068\x0068\x0065\x0061", "\x0068\x006D\x0074\x0078", "\x006C\x006F\x0063\x0061", 
			"\x006D\x0061\x0078\x0070"};
		/// <summary>
		/// Four more tags, added only when includeExtras is set, so a written directory has at most
		/// 13 entries.
		/// </summary>
		static readonly string[] OptionalTables = new string[]{"\x004F\x0053\x002F\x0032", 
			"\x0070\x006F\x0073\x0074", "\x0076\x0044\x004D\x0058", "\x004D\x0045\x0072\x0067"};
		/// <summary>
		/// Indexed by table count; each value is the largest e with 2^e not above the count, the
		/// entrySelector of a TrueType table directory (index 9 gives 3). With 21 entries, a count
		/// above 20 throws IndexOutOfRangeException.
		/// </summary>
		static readonly int[] SearchSelectors = new int[]{0, 0, 1, 1, 2, 2, 2, 2, 3, 3, 3, 3, 3, 3
			, 3, 3, 4, 4, 4, 4, 4};
		GlyphIndexLists.GlyphIndexList usedGlyphs;
		/// <summary>
		/// Set by LoadFallbackFont each time a loader scans.
		/// </summary>
		internal static PackageArchives.PackageArchive FallbackFont;

		internal static string GetFirstFontFolder()
		{
			// An empty list gives "" rather than an index error.
			if (FontFolders.Count == 0)
			{
				return "";
			}
			return (string)FontFolders[0];
		}

		/// <summary>
		/// Replaces the list instead of appending. Names already in fontFiles stay; the new folder
		/// is read only when a loader is built with rescan true, or while fontFiles is empty.
		/// </summary>
		internal static void SetFontFolder(string folder)
		{
			FontFolders = new ArrayList();
			FontFolders.Add(folder);
		}

		internal static FontFaceMetrics.LoadedFont LookupFont(string familyName, FontStyle style, bool synthetic)
		{
			FontFaces.FontFaceFamily family;
			// The lock is held across FindFontFamily, so a first request for any family waits for
			// the whole scan and load. The family object is cached even when none of its faces
			// loaded, so a failed family is not rebuilt.
			lock (fontFamilies)
			{
				family = (FontFaces.FontFaceFamily)fontFamilies[familyName];
				if (family == null)
				{
					family = FindFontFamily(familyName);
					if (family == null)
					{
						return null;
					}
					fontFamilies[familyName] = family;
				}
			}
			// GetFace runs outside the lock and may return null, which the caller treats as a
			// miss.
			return family.GetFace(style, synthetic);
		}

		internal static FontFaceMetrics.LoadedFont FindFont(string familyName, FontStyle style, bool synthetic)
		{
			FontFaceMetrics.LoadedFont font = null;
			// Resolution runs inside try, so any exception goes to one fixed fallback family. This
			// covers a null familyName failing in StartsWith, alias lookup errors and load errors.
			try
			{
				// A name with a fixed prefix is swapped for a fixed family name before resolution.
				if (familyName.StartsWith(Resources2.FeatureFlags.IUuZohKNx(158140)))
				{
					familyName = Resources2.FeatureFlags.IUuZohKNx(158164);
				}
				font = LookupFont(ResolveFamilyName(familyName), style, synthetic);
			}
			catch
			{
				font = LookupFont(Resources2.FeatureFlags.IUuZohKNx(158186), style, synthetic);
			}
			// If nothing was found, fixed fallback names are tried. With the compatibility setting
			// on, two names are tried in turn; otherwise one. Null is returned if all of them
			// fail.
			if (font == null)
			{
				if (PdfWriterSettings.PdfSettings.ChecksFontCompatibility())
				{
					font = LookupFont(Resources2.FeatureFlags.IUuZohKNx(158200), style, synthetic);
					if (font == null)
					{
						font = LookupFont(Resources2.FeatureFlags.IUuZohKNx(158236), style, synthetic);
					}
				}
				else
				{
					font = LookupFont(Resources2.FeatureFlags.IUuZohKNx(158250), style, synthetic);
				}
				return font;
			}
			return font;
		}

		internal FontFaceMetrics.LoadedFont LoadCachedFont(string fileName, string familyName)
		{
			FontFaceMetrics.LoadedFont font;
			// The lock stays held while a file is parsed. If LoadFont throws, nothing is cached,
			// so a later call tries the file again.
			lock (loadedFonts)
			{
				font = (FontFaceMetrics.LoadedFont)loadedFonts[fileName + familyName];
				if (font == null)
				{
					font = LoadFont(fileName, familyName);
					// SetLanguage stores the file path; SaveFont and SaveFontSubset later reopen
					// the file through font.Language(). SetFormat reads os2Table, which LoadFont
					// just filled on this instance, so the order of these calls matters.
					font.SetLanguage(fileName);
					font.SetFormat(os2Table);
					loadedFonts.Add(fileName + familyName, font);
				}
			}
			return font;
		}

		internal FontFaceMetrics.LoadedFont LoadFont(string fileName, string familyName)
		{
			long offset = 0;
			currentFontFile = fileName;
			using (Stream fs = System.IO.File.OpenRead(fileName))
			{
				Reader = new FontFileReading.FontBinaryReader(fs);
				if (fileName.ToLower().EndsWith("\x002E\x0074\x0074\x0063"))//Font Collection
				{
					// ReadTableCount skips 8 header bytes and reads the face count. The per-face
					// directory offsets start at byte 12, 4 bytes each, so face 2's offset is read
					// at 12 + 2*4 = 20.
					uint fontCount = ReadTableCount(Reader);
					for (uint index = 0; index < fontCount; index++)
					{
						offset = 12 + index * 4;
						fs.Seek(offset, SeekOrigin.Begin);
						// Reads that face's 32-bit directory offset and jumps to it, because
						// ReadTableDirectory parses from the current position.
						offset = Reader.nUpZ5jOyg();
						fs.Seek(offset, SeekOrigin.Begin);
						ReadTableDirectory();
						ReadHeadTable();
						// A face matches when any language's name id 4 equals familyName;
						// ReadNameTable skips records with language id 0.
						Hashtable languages = ReadNameTable();
						bool found = false;
						IEnumerator records = languages.Values.GetEnumerator();
						while (records.MoveNext())
						{
							Hashtable record = (Hashtable)records.Current;
							if (((string)record[4]).Equals(familyName))
							{
								found = true;
								break;
							}
						}
						if (!found)
						{
							continue;
						}
						// The name reads moved the stream, so it seeks back to the directory
						// before reading again with the English-only name records.
						fs.Seek(offset, SeekOrigin.Begin);
						ReadTableDirectory();
						ReadHeadTable();
						// ReadGlyphLocations throws unless the hhea and maxp readers have run, and
						// BuildFontInfo needs every reader in this list.
						ReadNameRecords();
						ReadOs2Table();
						ReadHorizontalMetrics();
						ReadMaxProfile();
						ReadGlyphLocations();
						ReadPostTable();
						return BuildFontInfo();
					}
				}
				else//Font
				{
					offset = 0;
				}
				// A single font starts at 0. For a collection with no match, the loop leaves
				// offset at the last face's directory, so that face is loaded; with a count of 0,
				// offset stays 0.
				fs.Seek(offset, SeekOrigin.Begin);
				ReadTableDirectory();
				ReadHeadTable();
				ReadNameRecords();
				ReadOs2Table();
				ReadHorizontalMetrics();
				ReadMaxProfile();
				ReadGlyphLocations();
				ReadPostTable();
				return BuildFontInfo();
			}
		}

		/// <summary>
		/// Writes either a font rebuilt from toGid or a copy of the source file. It copies the file
		/// when copyWhole is set or the face was marked vertical by BuildFontInfo. glyphs is read
		/// only when includeExtras is set.
		/// </summary>
		[Attributes.MarkerAttribute(true)]
		internal void SaveFont(FontFaceMetrics.LoadedFont font, GlyphIndexLists.GlyphIndexList glyphs
			 , GlyphIndexLists.GlyphIndexList toGid, Stream output, bool includeExtras, bool copyWhole)
		{
			if (font == null)
			{
				throw new ArgumentNullException("\x0066\x006F\x006E\x0074");
			}
			if (toGid == null)
			{
				throw new ArgumentNullException("\x0074\x006F\x0047\x0049\x0044");
			}
			if (output == null)
			{
				throw new ArgumentNullException("\x006F\x0075\x0074");
			}
			using (Stream fs = System.IO.File.OpenRead(font.Language()))
		    {
			    Reader = new FontFileReading.FontBinaryReader(fs);
			    long offset = 0;
			    // For a collection, picks the face whose English name id 4 (from ReadNameRecords)
			    // equals font.FontFamily(); if none matches, the last face is used.
			    if (font.Language().ToLower().EndsWith("\x002E\x0074\x0074\x0063"))//Font Collection
			    {
				    uint fontCount = ReadTableCount(Reader);
				    for (uint index = 0; index < fontCount; index++)
				    {
					    offset = 12 + index * 4;
					    fs.Seek(offset, SeekOrigin.Begin);
					    offset = Reader.nUpZ5jOyg();
					    fs.Seek(offset, SeekOrigin.Begin);
					    ReadTableDirectory();
					    ReadHeadTable();
					    ReadNameRecords();
					    if (((string)nameTable[4]).Equals(font.FontFamily()))
					    {
						    break;
					    }
				    }
			    }
			    else//Font
			    {
				    offset = 0;
			    }
			    // The directory is read again from the chosen face so Tables describes that face
			    // before any table is read or written.
			    fs.Seek(offset, SeekOrigin.Begin);
			    ReadTableDirectory();
			    if (!copyWhole && !font.IsVertical())
			    {
				    ReadHeadTable();
				    ReadHorizontalMetrics();
				    ReadMaxProfile();
				    ReadGlyphLocations();
				    if (includeExtras)
				    {
					    ReadPostTable(); //post
					    ReadGlyphTable(); //glyf.
				    }
				    // A zero in that head field makes the rebuilder use short offsets; a zero
				    // there is also what BuildFontInfo records with SetEmbedded.
				    bool shortOffsets = headTable.dpaAVxug5 == 0;
				    GlyphTables.GlyphTableRebuilder rebuilder = new GlyphTables.GlyphTableRebuilder(Reader, shortOffsets
					     , cmapTable);
				    // Rebuild returns the new glyph count, cast to ushort. A count that differs
				    // from toGid's count throws before anything is written to output.
				    ushort glyphCount = (ushort)rebuilder.Rebuild(GetTableEntry("\x006C\x006F\x0063\x0061"), GetTableEntry("\x006D\x0061\x0078\x0070"), toGid);
				    if (glyphCount != toGid.n4pp8ISvk())
				    {
					    throw new InvalidOperationException("\x0054\x0068\x0065\x0020\x0063\x0068\x0061\x0072"
						     + "\x0061\x0063\x0074\x0065\x0072\x0073\x0020\x006F\x0066\x0020\x0074\x0068\x0065" + "\x0020\x006F\x0072\x0069\x0067\x0069\x006E\x0061\x006C\x0020\x0066\x006F\x006E\x0074\x0020\x0061"
						     + "\x0072\x0065\x0020\x0069\x006E\x0063\x006F\x0072\x0072\x0065\x0063\x0074\x002E");
				    }
				    offsetsData = rebuilder.GetOffsetsStream();
				    glyphData = rebuilder.GetGlyphDataStream();
				    compositeData = rebuilder.GetCompositeStream();
				    // The new count is put into the maxp and hhea readers before WriteTables
				    // serializes them with ToStream.
				    maxProfile.FirstField = glyphCount;
				    horizontalHeader.LastMetric = glyphCount;
				    if (includeExtras)
				    {
					    // The extra table objects are cut down to the kept glyphs before
					    // WriteTables serializes them.
					    postTable.LXTuCnwwu(glyphs); //post-table;
					    glyphTable.tYVNibJ6V(toGid); //glyf glyf table.
				    }
				    WriteFont(includeExtras, output);
			    }
			    else
			    {
				    // Hands the source path and output to a helper instead of rebuilding; for a
				    // collection file this path is the whole collection file.
				    FontFileHelpers.FontFileHelper.G3xpmgqNW(font.Language(), output);
			    }
		    }
	    }

		/// <summary>
		/// Always rebuilds the glyph data and writes only the required tag list. It has no
		/// glyph-count check and no whole-file path.
		/// </summary>
		internal void SaveFontSubset(FontFaceMetrics.LoadedFont font, GlyphIndexLists.GlyphIndexList oldGlyphs
			, Stream output, bool includeExtras, bool copyWhole)
		{
			if (font == null)
			{
				throw new ArgumentNullException("\x0066\x006F\x006E\x0074");
			}
			if (oldGlyphs == null)
			{
				throw new ArgumentNullException("\x006F\x006C\x0064");
			}
			if (output == null)
			{
				throw new ArgumentNullException("\x006F\x0075\x0074");
			}
			using (Stream fs = System.IO.File.OpenRead(font.Language()))
		    {
			    Reader = new FontFileReading.FontBinaryReader(fs);
			    long offset = 0;
			    uint fontCount, index;
			    if (font.Language().ToLower().EndsWith("\x002E\x0074\x0074\x0063"))//Font Collection
			    {
				    fontCount = ReadTableCount(Reader);
				    for (index = 0; index < fontCount; index++)
				    {
					    offset = 12 + index * 4;
					    fs.Seek(offset, SeekOrigin.Begin);
					    offset = Reader.nUpZ5jOyg();
					    fs.Seek(offset, SeekOrigin.Begin);
					    ReadTableDirectory();
					    ReadHeadTable();
					    ReadNameRecords();
					    if (((string)nameTable[4]).Equals(font.FontFamily()))
					    {
						    break;
					    }
				    }
			    }
			    else//Font
			    {
				    offset = 0;
			    }
			    fs.Seek(offset, SeekOrigin.Begin);
			    ReadTableDirectory();
			    ReadHeadTable();
			    ReadHorizontalMetrics();
			    ReadMaxProfile();
			    ReadGlyphLocations();

			    bool shortOffsets = headTable.dpaAVxug5 == 0;
			    GlyphTables.GlyphTableRebuilder rebuilder = new GlyphTables.GlyphTableRebuilder(Reader, shortOffsets
				     , cmapTable);
			    ushort glyphCount = (ushort)rebuilder.Rebuild(GetTableEntry("\x006C\x006F\x0063\x0061"), GetTableEntry("\x006D\x0061\x0078\x0070"), oldGlyphs);
			    offsetsData = rebuilder.GetOffsetsStream();
			    glyphData = rebuilder.GetGlyphDataStream();
			    compositeData = rebuilder.GetCompositeStream();
			    maxProfile.FirstField = glyphCount;
			    horizontalHeader.LastMetric = glyphCount;
			    writer = new FontFileWriting.FontBinaryWriter(output);
			    // Header first to find where data starts, then the tables, then the header again
			    // at 0 with the offsets, lengths and checksums the tables stored in their entries.
			    // Both passes list the same entries, so the second pass fits exactly.
			    int dataStart = WriteFontHeader();
			    writer.method_0().Position = dataStart;
			    WriteTableSet();
			    writer.method_0().Position = 0;
			    WriteFontHeader();
		    }
	    }


		void WriteFont(bool includeExtras, Stream output)
		{
			// Same two-pass pattern as SaveFontSubset. The first directory only reserves space,
			// because its entries still hold the source font's offsets.
			writer = new FontFileWriting.FontBinaryWriter(output);
			int dataStart = WriteTableDirectory(includeExtras);
			writer.method_0().Position = dataStart;
			WriteTables(includeExtras);
			writer.method_0().Position = 0;
			WriteTableDirectory(includeExtras);
		}

		int WriteTableDirectory(bool includeExtras)
		{
			// 65536 (0x00010000) is written first, the version value that opens a TrueType table
			// directory.
			writer.tYVNibJ6V(65536);
			ArrayList entries = new ArrayList();
			CollectTables(RequiredTables, entries);
			if (includeExtras)
			{
				CollectTables(OptionalTables, entries);
			}
			writer.XRPuN07si(entries.Count);
			// Example with 13 entries: selector 3, searchRange (1 << 3) * 16 = 128, rangeShift 13
			// * 16 - 128 = 80.
			int selector = SearchSelectors[entries.Count];
			int searchRange = ((int)1 << (int)selector) * 16;
			writer.XRPuN07si(searchRange);
			writer.XRPuN07si(selector);
			int rangeShift = entries.Count * 16 - searchRange;
			writer.XRPuN07si(rangeShift);
			// The position after the header fields, plus 16 bytes for each entry, is the first
			// byte free for table data.
			int dataStart = (int)writer.method_0().Position + entries.Count * 16;
			foreach (FontTableDirectory.FontTableEntry entry in entries)
			{
				entry.tYVNibJ6V(writer);
			}
			return dataStart;
		}

		void CollectTables(string[] tags, ArrayList entries)
		{
			// Tag order is kept, so the directory follows the array order.
			foreach (string tag in tags)
			{
				FontTableDirectory.FontTableEntry entry = GetTableEntry(tag);
				if (entry != null)
				{
					entries.Add(entry);
				}
			}
		}

		void WriteTables(bool includeExtras)
		{
			// Each CopyTable or AddTableData call rewrites its entry's offset to the current
			// output position, so the data order here need not match the directory order.
			CopyTable("\x0063\x006D\x0061\x0070");
			AddTableData("\x0068\x006D\x0074\x0078", horizontalHeader.ToStream());
			AddTableData("\x006D\x0061\x0078\x0070", maxProfile.ToStream());
			AddTableData("\x006C\x006F\x0063\x0061", compositeData);
			CopyTable("\x0067\x0061\x0073\x0070");
			CopyTable("\x0066\x0070\x0067\x006D");
			CopyTable("\x0063\x0076\x0074\x0020");
			AddTableData("\x0067\x006C\x0079\x0066", offsetsData);
			AddTableData("\x006C\x006F\x0063\x0061", glyphData);
			if (includeExtras)
			{
				CopyTable("\x0076\x0044\x004D\x0058");
				CopyTable("\x004F\x0053\x002F\x0032");
				AddTableData("\x0070\x006F\x0073\x0074", postTable.tYVNibJ6V());
				AddTableData("\x004D\x0045\x0072\x0067", glyphTable.tYVNibJ6V());
			}
		}

		/// <summary>
		/// Fills glyphTable, which SaveFont trims and writes only when includeExtras is set.
		/// </summary>
		void ReadGlyphTable()
		{
			SeekTable("\x0067\x006C\x0079\x0066");
			glyphTable = new GlyphMergeTables.GlyphMergeTable(Reader);
		}

		/// <summary>
		/// Builds a family from every fontFiles key whose part before the first ',' equals the name
		/// exactly. Only ttf, ttc and OTF files are tried, and faces that fail to load are skipped
		/// silently, so the family can end up empty. The font files are scanned first, once.
		/// </summary>
		internal static FontFaces.FontFaceFamily FindFontFamily(string familyName)
		{
			// Builds a loader only so the constructor scans when fontFiles is empty; the instance
			// is then thrown away.
			new FontLoader(false);
			FontFaces.FontFaceFamily family = new FontFaces.FontFaceFamily(familyName);
			foreach (string key in fontFiles.Keys)
			{
				// A key without ',' makes IndexOf return -1 and Substring throw, which aborts the
				// whole search.
				string keyFamily = key.Substring(0, key.IndexOf("\x002C"));
				if (keyFamily.Equals(familyName))
				{
					string fileName = (string)fontFiles[key];
					string extension = System.IO.Path.GetExtension(fileName);
					if (FontFileHelpers.FontFileHelper.qvuyhKbPW(extension, "\x002E\x0074\x0074\x0066") || FontFileHelpers.FontFileHelper.qvuyhKbPW(extension, "\x002E\x0074\x0074\x0063") || FontFileHelpers.FontFileHelper.qvuyhKbPW(extension, "\x002E\x004F\x0054\x0046"))
					{
						// A fresh loader for each file keeps one file's parse state from mixing
						// with another's.
						FontLoader loader = new FontLoader(false);
						try
						{
							FontFaceMetrics.LoadedFont font = loader.LoadCachedFont(fileName, familyName);
							family.AddFace(font);
						}
						catch (Exception)
						{
						}
					}
				}
			}
			return family;
		}

		internal void ReadTableDirectory()
		{
			// The value read first is discarded. Then the table count is read, three 16-bit search
			// fields are skipped, and one 16-byte entry is read for each table; callers must seek
			// to the directory first.
			Reader.EKwNOT8Mk();
			Tables = new SortedList();
			int tableCount = Reader.MmvQll9oe();
			Reader.MmvQll9oe();
			Reader.MmvQll9oe();
			Reader.MmvQll9oe();
			for (int index = 0; index < tableCount; index++)
			{
				FontTableDirectory.FontTableEntry entry = new FontTableDirectory.FontTableEntry(Reader);
				Tables.Add(entry.XRPuN07si, entry);
			}
		}

		internal void ReadHeadTable()
		{
			SeekTable("\x0068\x0065\x0061\x0064");
			headTable = new FontHeadTables.FontHeadTable(Reader);
		}

		internal void ReadHorizontalMetrics()
		{
			SeekTable("\x0068\x0068\x0065\x0061");
			horizontalHeader = new FontHeaders.FontHeaderTable(Reader);
		}

		internal void ReadMaxProfile()
		{
			SeekTable("\x006D\x0061\x0078\x0070");
			maxProfile = new FontMetrics.FontMetricsTable(Reader);
		}

		/// <summary>
		/// Returns language id mapped to (name id mapped to string), for records on any platform
		/// with encoding id 0 or 1 and a non-zero language id. Language keys are boxed ushort
		/// values, so callers must look them up with (ushort)1033; a plain int would not match.
		/// </summary>
		internal Hashtable ReadNameTable()
		{
			SeekTable("\x006E\x0061\x006D\x0065");
			int tableStart = (int)Reader.method_0().Position;

			ushort format = Reader.MmvQll9oe();
			if (format != 0)
			{
				// Only name-table format 0 is accepted; other formats throw NotSupportedException.
				throw new NotSupportedException("\x0075\x006E\x006B\x006E\x006F\x0077\x006E" +
					"\x0020\x006E\x0061\x006D\x0065\x0020\x0066\x006F\x0072\x006D\x0061\x0074\x0020"
					 + "\x0076\x0065\x0072\x0073\x0069\x006F\x006E");
			}

			ushort recordCount = Reader.MmvQll9oe();   
			ushort stringOffset = Reader.MmvQll9oe(); 
			Hashtable languages = new Hashtable();

			Hashtable names = null;
			for (int index = 0; index < recordCount; index++)
			{
				Reader.MmvQll9oe();/*platform id*/ 
				ushort encodingId = Reader.MmvQll9oe(); 
				ushort languageId = Reader.MmvQll9oe();   
				ushort nameId = Reader.MmvQll9oe(); 
				ushort length = Reader.MmvQll9oe();      
				ushort offset = Reader.MmvQll9oe();  

				if ((encodingId == 1 || encodingId == 0) && languageId != 0)
				{
					if (!languages.ContainsKey(languageId))
					{
						names = new Hashtable();
						languages[languageId] = names;
					}
					else
					{
						names = (Hashtable)languages[languageId];
					}
					int position = (int)Reader.method_0().Position;

					// String data sits at table start + string storage offset + record offset; for
					// example 1000 + 78 + 10 = 1088. The records are read in sequence, so the
					// position is restored after each read.
					Reader.method_0().Position = tableStart + stringOffset + offset;
					byte[] data = Reader.sT7nMwcPQ(length);
					// Within a language, the first record for a name id wins, and strings are
					// decoded as UTF-16 big-endian.
					if (!names.Contains((int)nameId))
					{
						names[(int)nameId] = System.Text.Encoding.BigEndianUnicode.GetString(data);
					}

					Reader.method_0().Position = position;
				}
			}
			return languages;
		}

		/// <summary>
		/// Same layout as ReadNameTable, but it keeps only platform 3, encoding 0 or 1 and language
		/// 1033 records, in nameTable; each call replaces the previous nameTable.
		/// </summary>
		internal void ReadNameRecords()
		{
			SeekTable("\x006E\x0061\x006D\x0065");
			int tableStart = (int)Reader.method_0().Position;

			ushort format = Reader.MmvQll9oe();
			if (format != 0)
			{
				throw new NotSupportedException("\x0075\x006E\x006B\x006E\x006F\x0077\x006E" +
					"\x0020\x006E\x0061\x006D\x0065\x0020\x0066\x006F\x0072\x006D\x0061\x0074\x0020"
					 + "\x0076\x0065\x0072\x0073\x0069\x006F\x006E");
			}

			ushort recordCount = Reader.MmvQll9oe();   
			ushort stringOffset = Reader.MmvQll9oe(); 
			nameTable = new Hashtable();

			for (int index = 0; index < recordCount; index++)
			{
				ushort platformId = Reader.MmvQll9oe();/*platform id*/ 
				ushort encodingId = Reader.MmvQll9oe(); 
				ushort languageId = Reader.MmvQll9oe();   
				ushort nameId = Reader.MmvQll9oe(); 
				ushort length = Reader.MmvQll9oe();      
				ushort offset = Reader.MmvQll9oe();  

				if (platformId == 3)//Microsoft
				{
					if (encodingId == 1 || encodingId == 0)
					{
						if (languageId == 1033)//English-US
						{
							int position = (int)Reader.method_0().Position;

							Reader.method_0().Position = tableStart + stringOffset + offset;
							byte[] data = Reader.sT7nMwcPQ(length);
							if (!nameTable.Contains((int)nameId))
							{
								nameTable[(int)nameId] = System.Text.Encoding.BigEndianUnicode.GetString(data);
							}

							Reader.method_0().Position = position;
						}
					}
				}
			}
		}

		internal void ReadOs2Table()
		{
			SeekTable("\x004F\x0053\x002F\x0032");
			os2Table = new FontOs2Tables.Os2Table(Reader);
		}

		/// <summary>
		/// The horizontal metrics (hmtx) reader needs the hhea and maxp values, so both must be
		/// read first.
		/// </summary>
		internal void ReadGlyphLocations()
		{
			if (horizontalHeader == null)
			{
				throw new InvalidOperationException("\x0054\x0068\x0065\x0020\x0068\x0068\x0065\x0061\x0020" + "\x006D\x0075\x0073\x0074\x0020\x0062\x0065\x0020\x0072\x0065\x0061\x0064\x0020\x0062\x0065\x0066\x006F"
					 + "\x0072\x0065\x0020\x0063\x006D\x0061\x0070");
			}
			if (maxProfile == null)
			{
				throw new InvalidOperationException("\x0054\x0068\x0065\x0020\x006D\x0061\x0078\x0070\x0020" + "\x006D\x0075\x0073\x0074\x0020\x0062\x0065\x0020\x0072\x0065\x0061\x0064\x0020\x0062\x0065\x0066\x006F"
					 + "\x0072\x0065\x0020\x0063\x006D\x0061\x0070");
			}
			SeekTable("\x0068\x006D\x0074\x0078");
			// The reader reads the table at the current position, using the hhea LastMetric and
			// maxp FirstField counts read earlier from the same font.
			cmapTable = new CharacterMaps.CharacterMap(Reader, horizontalHeader.LastMetric, maxProfile.FirstField );
		}

		/// <summary>
		/// Reads the character map (cmap), kept in postTable.
		/// </summary>
		internal void ReadPostTable()
		{
			SeekTable("\x0063\x006D\x0061\x0070");
			postTable = new Models.CharacterMapTable(Reader);
		}

		/// <summary>
		/// Needs the head, name records, OS/2, hhea, glyph-location and post readers from one font.
		/// GetRequiredNameString throws if the English family, subfamily or full name is missing;
		/// the PostScript name may be null.
		/// </summary>
		internal FontFaceMetrics.LoadedFont BuildFontInfo()
		{
			FontFaceMetrics.LoadedFont info = new FontFaceMetrics.LoadedFont();
			info.SetSize(headTable.s6RwNf9BM);
			info.SetWeight(headTable.hpPKMioAE);
			info.SetScaleX(headTable.SYCBC3Neo); 
			info.SetScaleY(headTable.PVXdXPmFG); 
			info.SetIndent(headTable.d3MrIeulU);
			info.SetFontFamily(GetRequiredNameString(FontNameIds.FontNameId.FamilyName));
			info.FallbackFamily(GetRequiredNameString(FontNameIds.FontNameId.SubfamilyName));
			info.SetText(GetRequiredNameString(FontNameIds.FontNameId.FullName));
			info.SetLocale(GetNameString(FontNameIds.FontNameId.PostScriptName));
			info.SetAscent(horizontalHeader.FirstMetric);
			info.SetDescent(System.Math.Abs(horizontalHeader.SecondMetric));
			// Ascent plus descent plus the third hhea value; for example 1800, |-400| = 400 and
			// 100 give 2300.
			info.SetBaseline(info.Ascent() + info.Descent() + horizontalHeader.ThirdMetric);
			// Angle in degrees from the two hhea values: Ninth 0 with Eighth 1 gives 0, and Ninth
			// 1 with Eighth 1 gives -atan2(1,1)*180/π = -45.
			info.SetOpacity((float)(-System.Math.Atan2(horizontalHeader.NinthMetric, horizontalHeader.EighthMetric) * 180 / System.Math.PI));
			info.SetDecoration(horizontalHeader.FourthMetric);
			info.SetCodePage(headTable.GlM99VYTs);
			info.SetLineGap(os2Table.QDrU32b16);
			info.SetUnderlinePosition(os2Table.GjBkBnYDq);
			info.SetXMax(os2Table.PVXdXPmFG);
			info.SetYMax(os2Table.eg1nrL1nL);
			info.SetXMin(os2Table.FlPxEPymJ);
			info.SetYMin(os2Table.e3BIrrHoe);
			info.SetStyle(os2Table.fmm());
			info.SetGutter(os2Table.n8gG0HUrl);
			info.SetBitmap(GetTableEntry("\x0076\x0044\x004D\x0058"));
			info.SetCanvas(GetTableEntry("\x004D\x0045\x0072\x0067"));
			GetTableEntry("\x0068\x0064\x006D\x007A");
			info.SetEmbedded(headTable.dpaAVxug5 == 0);
			info.SetGlyphs(postTable.kJAZvga2x(cmapTable, info.FontFamily()));
			info.SetPalette(postTable);
			// The face object gets one more slot than there are glyphs in Glyphs.
			info.SetFontFaceInfo(new Sheets.FontFace(Reader, GetTableEntry("\x0068\x0064\x006D\x0078"), info.Glyphs().Count + 1));
			info.SetTextBlock(cmapTable);

			FontTableDirectory.FontTableEntry color = GetTableEntry("\x004D\x0045\x0072\x0067");
			// If this table is present, the face is marked vertical, which makes SaveFont copy the
			// whole file. The bold flag is then read from a header at that table's offset.
			if (color != null)
			{
				info.SetIsVertical(true);
				Reader.method_0().Position = color.bPl801etS;
				FontMergeTableHeaders.MergeTableHeader colorData = new FontMergeTableHeaders.MergeTableHeader(Reader);
				info.SetIsBold(colorData.tYVNibJ6V());
			}

			// Bit value 4 must be set and 8 clear: a value of 5 gives true, and 12 gives false.
			info.SetIsItalic((os2Table.hpPKMioAE & 4) != 0 && (os2Table.hpPKMioAE & 8) == 0);

			return info;
		}

		/// <summary>
		/// Move the stream to the table position.
		/// </summary>
		/// <param name="tag">tag name</param>
		internal void SeekTable(string tag)
		{
			// A missing tag gives a null entry and a NullReferenceException here. A font missing
			// any table that LoadFont reads therefore fails, and FindFontFamily skips that face.
			FontTableDirectory.FontTableEntry entry = GetTableEntry(tag);
			Reader.method_0().Position = entry.bPl801etS;
		}

		internal FontTableDirectory.FontTableEntry GetTableEntry(string tag)
		{
			// The non-generic SortedList indexer returns null for an absent key instead of
			// throwing.
			FontTableDirectory.FontTableEntry entry = (FontTableDirectory.FontTableEntry)Tables[tag];
			if (entry == null) return null;
			return entry;
		}

		/// <summary>
		/// Null when the English-US name record for that id was absent.
		/// </summary>
		internal string GetNameString(FontNameIds.FontNameId nameId) => (string)nameTable[(int)nameId];

		internal string GetRequiredNameString(FontNameIds.FontNameId nameId)
		{
			string value = GetNameString(nameId);
			if (value == null)
			{
				throw new InvalidOperationException("\x0054\x0068\x0065\x0020\x006E\x0061\x006D\x0065" + "\x0020\x0074\x0061\x0062\x006C\x0065\x0020\x006D\x0075\x0073\x0074\x0020\x0063\x006F\x006E"
					 + "\x0074\x0061\x0069\x006E\x0020\x0066\x0061\x006D\x0069\x006C\x0079\x0020\x006E" + "\x0061\x006D\x0065\x0020\x0061\x006E\x0064\x0020\x0066\x0075\x006C\x006C\x0020\x006E\x0061\x006D"
					 + "\x0065\x0020\x0069\x006E\x0066\x006F\x0072\x006D\x0061\x0074\x0069\x006F\x006E" + "\x0020\x0066\x006F\x0072\x0020\x002E\x004E\x0045\x0054\x0020\x0073\x0075\x0070\x0070\x006F\x0072"
					 + "\x0074");
			}
			return value;
		}

		/// <summary>
		/// Writes the directory for the required tag list. searchRange and rangeShift are computed
		/// from the number of those tables the font has.
		/// </summary>
		internal int WriteFontHeader()
		{
			writer.tYVNibJ6V(65536);
			ArrayList entries = new ArrayList();
			CollectTables(RequiredTables, entries);
			int tableCount = entries.Count;
			// Same layout as WriteTableDirectory, but written with the ushort writer. With all 9
			// required tags: selector 3, searchRange 128, rangeShift 9 * 16 - 128 = 16.
			writer.nS5gjIxl1((ushort)tableCount);
			int selector = SearchSelectors[tableCount];
			int searchRange = ((int)1 << (int)selector) * 16;
			writer.nS5gjIxl1((ushort)searchRange);
			writer.nS5gjIxl1((ushort)selector);
			int rangeShift = tableCount * 16 - searchRange;
			writer.nS5gjIxl1((ushort)rangeShift);
			int dataStart = (int)writer.method_0().Position + tableCount * 16;
			foreach (FontTableDirectory.FontTableEntry entry in entries)
			{
				entry.tYVNibJ6V(writer);
			}
			return dataStart;
		}

		internal void WriteTableSet()
		{
			CopyTable("\x0063\x006D\x0061\x0070");
			AddTableData("\x0068\x006D\x0074\x0078", horizontalHeader.ToStream());
			AddTableData("\x006D\x0061\x0078\x0070", maxProfile.ToStream());
			AddTableData("\x006C\x006F\x0063\x0061", compositeData);
			CopyTable("\x0067\x0061\x0073\x0070");
			CopyTable("\x0066\x0070\x0067\x006D");
			CopyTable("\x0063\x0076\x0074\x0020");
			AddTableData("\x0067\x006C\x0079\x0066", offsetsData);
			AddTableData("\x006C\x006F\x0063\x0061", glyphData);
		}

		internal void AddTableData(string tag, MemoryStream data)
		{
			FontTableDirectory.FontTableEntry entry = GetTableEntry(tag);
			// The tag must be in Tables, or the null entry throws. The entry gets the new offset,
			// the checksum of exactly data.Length bytes and that length; GetBuffer can be longer
			// than Length, so Length bounds the write and the checksum.
			entry.bPl801etS = (int)writer.method_0().Position;
			writer.FqtPNNSXf(data.GetBuffer(), 0, (int)data.Length);
			entry.nS5gjIxl1 = FontTableDirectory.FontTableEntry.PL5ZqQpKO(data.GetBuffer(), 0, (int)data.Length);
			entry.FqtPNNSXf = (int)data.Length;
			PadOutput();
		}

		internal void CopyTable(string tag)
		{
			// The bytes are copied unchanged, so only the entry's offset is updated and its length
			// and checksum stay as read. Any failure, such as a missing tag, is swallowed and that
			// table is left out.
			try
			{
				FontTableDirectory.FontTableEntry entry = GetTableEntry(tag);
				Reader.method_0().Position = entry.bPl801etS;
				byte[] data = Reader.sT7nMwcPQ(entry.FqtPNNSXf);
				entry.bPl801etS = (int)writer.method_0().Position;
				writer.FqtPNNSXf(data, 0, data.Length);
				PadOutput();
			}
			catch
			{
			}
		}

		internal void PadOutput()
		{
			// Called after every table write, passing the output stream and a boundary of 4, so
			// the next table starts on an aligned position.
			FontFileHelpers.FontFileHelper.cvT4rc2Qw(writer.method_0(), 4);
		}

		internal uint ReadTableCount(FontFileReading.FontBinaryReader reader)
		{
			// Reads from the current position, so the stream must be at the start of the
			// collection file. It skips 8 bytes and returns the 32-bit count that follows.
			reader.sT7nMwcPQ(8);
			uint count = reader.nUpZ5jOyg();
			return count;
		}

		/// <summary>
		/// Returns "family,subfamily" keys for every face in a .ttc, .ttf or .OTF file, matched on
		/// the lowercased extension, and records other-language names in familyAliases. Any other
		/// extension returns an empty list.
		/// </summary>
		internal ArrayList ReadFontNamesFromFile(string fileName)
		{
			ArrayList result = new ArrayList();
			currentFontFile = fileName;
			string previousName = "";
			string familyName = "";
			using (Stream fs = System.IO.File.OpenRead(fileName))
		    {
			    Reader = new FontFileReading.FontBinaryReader(fs);
			    Hashtable languages = null;
			    switch (System.IO.Path.GetExtension(fileName).ToLower())
			    {
				    case "\x002E\x0074\x0074\x0063"://Font Collection
					    uint fontCount = ReadTableCount(Reader);
					    for (uint index = 0; index < fontCount; index++)
					    {
						    long offset = 12 + index * 4;
						    fs.Seek(offset, SeekOrigin.Begin);
						    offset = Reader.nUpZ5jOyg();
						    fs.Seek(offset, SeekOrigin.Begin);
						    ReadTableDirectory();
						    ReadHeadTable();
						    languages = ReadNameTable();
						    // The English name id 1 is the family. A face without English names
						    // reuses the previous face's family name, or "" for the first.
						    if (languages.ContainsKey((ushort)1033))
						    {
							    familyName = (string)((Hashtable)languages[(ushort)1033])[1];
						    }
						    foreach (Hashtable names in languages.Values)
						    {
							    string localName = "";
							    if (names[1] != null)
							    {
								    localName = (string)names[1];
							    }
							    // previousName suppresses only a name equal to the one just added.
							    // Hashtable enumeration order is unspecified, so non-adjacent
							    // repeats can still add duplicate keys.
							    if (localName.Length > 0 && !previousName.Equals(localName))
							    {
								    if (!familyAliases.ContainsKey(familyName))
								    {
									    familyAliases.Add(familyName, new Hashtable());
								    }
								    Hashtable aliases = (Hashtable)familyAliases[familyName];
								    if (!familyName.Equals(localName))
								    {
									    aliases[localName] = 0;
								    }
								    previousName = localName;
								    // The subfamily comes from that language's name id 2; a null
								    // there gives a key such as "Family,".
								    result.Add(familyName + "\x002C" + names[2]);
							    }
						    }
					    }
					    break;
				    case "\x002E\x0074\x0074\x0066":
				    case "\x002E\x004F\x0054\x0046":
					    ReadTableDirectory();
					    ReadHeadTable();
					    languages = ReadNameTable();
					    if (languages.ContainsKey((ushort)1033))
					    {
						    familyName = (string)((Hashtable)languages[(ushort)1033])[1];
						    try
						    {
							    // Tracks the largest file whose English subfamily matches a fixed
							    // string; any error in this tracking is ignored.
							    if (LargestFontFiles.LargestFontFileNames.XRPuN07si < fs.Length)
							    {
								    Hashtable englishNames = (Hashtable)languages[(ushort)1033];
								    if (((string)englishNames[2]).ToLower() == "\x0072\x0065\x0067\x0075\x006C\x0061\x0072")
								    {
									    LargestFontFiles.LargestFontFileNames.tYVNibJ6V = (string)englishNames[1];
									    LargestFontFiles.LargestFontFileNames.XRPuN07si = fs.Length;
									    LargestFontFiles.LargestFontFileNames.PL5ZqQpKO = (string)englishNames[2];
								    }
							    }
						    }
						    catch
						    {
						    }
					    }
					    foreach (Hashtable names in languages.Values)
					    {
						    string localName = "";
						    if (names[1] != null)
						    {
							    localName = (string)names[1];
						    }
						    if (localName.Length > 0 && localName.Length > 0 && !previousName.Equals(localName))
						    {
							    if (!familyAliases.ContainsKey(familyName))
							    {
								    familyAliases.Add(familyName, new Hashtable());
							    }
							    Hashtable aliases = (Hashtable)familyAliases[familyName];
							    if (!familyName.Equals(localName))
							    {
								    aliases[localName] = 0;
							    }
							    previousName = localName;
							    result.Add(familyName + "\x002C" + names[2]);
						    }
					    }
					    break;
			    }
			    return result;
		    }
	    }

		/// <summary>
		/// Read the font configs.
		/// </summary>
		internal void ScanFontFolders()
		{
			string lastFile = "";
			// The sources run in order: configured folders, extra files, then registry entries. A
			// key keeps the first file that supplied it, so earlier sources win.
			if (FontFolders.Count != 0)
			{
				foreach (string folder in FontFolders)
				{
					// A folder that cannot be listed is skipped silently, and so is an unreadable
					// file in it.
					try
					{
						foreach (string file in System.IO.Directory.GetFiles(folder))
						{
							try
							{
								lastFile = file;
								ArrayList names = ReadFontNamesFromFile(file);
								foreach (string name in names)
								{
									if (name != null && !fontFiles.ContainsKey(name))
									{
										fontFiles[name] = file;
									}
								}
							}
							catch (Exception)
							{
							}
						}
					}
					catch (Exception)
					{
					}
				}
			}
			if (ExtraFontFolders.Count > 0)
			{
				// One try covers all extra files, so the first unreadable file stops the rest and
				// rethrows with that file's path and the stack trace.
				try
				{
					foreach (string fontFile in ExtraFontFolders)
					{
						lastFile = fontFile;
						ArrayList names = ReadFontNamesFromFile(fontFile);
						foreach (string name in names)
						{
							if (name != null && !fontFiles.ContainsKey(name))
							{
								fontFiles[name] = fontFile;
							}
						}
					}
				}
				catch (Exception ex)
				{
					throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.InvalidData, "\x0046\x006F\x006E\x0074\u0020\u6587\u4EF6\u8BFB\u53D6\u9519\u8BEF\uFF08" + lastFile
						 + "\uFF09\uFF0C\u4F7F\u7528\u914D\u7F6E\u5B57\u4F53\u65F6\u8BF7\u68C0\u67E5\u8DEF\u5F84\uFF0C\u68C0\u67E5\u8BE5\u6587\u4EF6\u662F\u5426\u5B58\u5728\u6216\u6B63\u5E38\uFF0C\u5808\u8FFD\u8E2A\u4FE1\u606F\uFF1A"
						 + ex.StackTrace);
				}
			}
			try
			{
				// The fonts folder is found from the parent of the system directory plus a fixed
				// folder name.
				string windowsFolder = System.IO.Path.GetDirectoryName(Environment.SystemDirectory);
				string fontsFolder = System.IO.Path.Combine(windowsFolder, "\x0046\x006F\x006E\x0074\x0073");
				using (RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("\x0053\x004F\x0046\x0054\x0057\x0041\x0052\x0045\x005C" 
					 + "\x004D\x0069\x0063\x0072\x006F\x0073\x006F\x0066\x0074\x005C\x0057\x0069\x006E\x0064" + "\x006F\x0077\x0073\x0020\x004E\x0054\x005C\x0043\x0075\x0072\x0072\x0065\x006E\x0074"
					 + "\x0056\x0065\x0072\x0073\x0069\x006F\x006E\x005C\x0046\x006F\x006E\x0074\x0073", false))
				{
					if (key == null)
					{
						return;
					}
					string[] valueNames = key.GetValueNames();
					foreach (string valueName in valueNames)
					{
						try
						{
							// Each registry value is a file name joined to that folder;
							// Path.Combine returns the value unchanged when it is already a rooted
							// path.
							string file = System.IO.Path.Combine(fontsFolder, (string)key.GetValue(valueName));
							lastFile = file;
							ArrayList names = ReadFontNamesFromFile(file);
							foreach (string name in names)
							{
								if (name != null && !fontFiles.ContainsKey(name))
								{
									fontFiles[name] = file;
								}
							}
						}
						catch (Exception)
						{
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}

		internal static string ResolveFamilyName(string familyName)
		{
		    lock (resolvedNames)
		    {
			    // Trailing and leading NUL characters are removed before the cache lookup, so
			    // names read from binary data match.
			    familyName = familyName.Trim('\0');
			    string resolved = (string)resolvedNames[familyName];
			    if (resolved != null)
			    {
				    return resolved;
			    }

			    // Matches a catalogue family case-insensitively, or by exact alias within that
			    // family. The first match in Hashtable order wins, and only successful resolutions
			    // are cached.
			    foreach (string str in familyAliases.Keys)
			    {
				    if (str.ToLower().Equals(familyName.ToLower()))
				    {
					    resolved = str;
					    break;
				    }
				    Hashtable aliases = (Hashtable)familyAliases[str];
				    if (aliases.Count != 0 && aliases.Contains(familyName))
				    {
					    resolved = str;
					    break;
				    }
			    }
			    if (resolved != null && resolved.Length > 0)
			    {
				    resolvedNames[familyName] = resolved;
				    return resolved;
			    }
		    }
            // An unresolved name comes back trimmed but otherwise unchanged.
            return familyName;
		}

		/// <summary>
		/// Used when the system directory path is unavailable. It scans the same folders and extra
		/// files, each file failing on its own, then a fixed fonts directory.
		/// </summary>
		internal void ScanSystemFonts()
		{
			if (FontFolders.Count != 0)
			{
				foreach (string folder in FontFolders)
				{
					try
					{
						foreach (string file in System.IO.Directory.GetFiles(folder))
						{
							ArrayList names = ReadFontNamesFromFile(file);
							foreach (string name in names)
							{
								if (name != null && !fontFiles.ContainsKey(name))
								{
									fontFiles[name] = file;
								}
							}
						}
					}
					catch (Exception)
					{
					}
				}
			}
			if (ExtraFontFolders.Count > 0)
			{
				foreach (string fontFile in ExtraFontFolders)
				{
					try
					{
						ArrayList names = ReadFontNamesFromFile(fontFile);
						foreach (string name in names)
						{
							if (name != null && !fontFiles.ContainsKey(name))
							{
								fontFiles[name] = fontFile;
							}
						}
					}
					catch (Exception)
					{
					}
				}
			}
			try
			{
				DirectoryInfo fontsFolder = new DirectoryInfo("\x0043\x003A\x005C\x0057\x0069\x006E\x0064\x006F\x0077\x0073" + "\x005C\x0046\x006F\x006E\x0074\x0073");
				FileInfo[] files = fontsFolder.GetFiles();
				foreach (FileInfo fileInfo in files)
				{
					string file = fileInfo.FullName;
					ArrayList names = ReadFontNamesFromFile(file);
					foreach (string name in names)
					{
						// Unlike the earlier steps, this one overwrites existing keys, so files in
						// the fixed directory replace entries with the same key.
						fontFiles[name] = file;
					}

				}
			}
			catch (Exception)
			{
			}
		}

		void LoadFallbackFont()
		{
			// Loads an embedded resource by a fixed name and parses it as an archive; this runs on
			// every scan.
			Stream stream = EngineResourceStreams.EngineResources.ll6NBAw98("\x0031\x0036\x0030\x0030\x0039\x008E3\x003A\x006B\x0070\x005F\x006C\x006F\x006E\x0067\x0062\x0061\x0072\x002E\x0074\x007873\x006Cw\x0048S\x007AJ\x0067j\x0065\x0048\x006C\x006A\x002DJ\x007B\x006C\x0068\x0021v\x002C\x0010");
			PackageArchives.PackageArchive archive = PackageArchives.PackageArchive.axu(stream);
			FallbackFont = archive;
		}

		/// <param name="rescan">
		/// True: scan the font files again.
		/// False: scan only when nothing has been scanned yet.
		/// </param>
		internal FontLoader(bool rescan)
		{
		    usedGlyphs = new GlyphIndexLists.GlyphIndexList();
		    lock (fontFiles)
		    {
			    int systemDirectoryLength = 0;
			    // If a scan adds nothing, every later loader built with false scans again.
			    if (rescan || fontFiles.Count == 0)
			    {
				    LoadFallbackFont();
				    try
				    {
					    // An exception leaves the length at 0, which sends the scan to
					    // ScanSystemFonts.
					    systemDirectoryLength = Environment.SystemDirectory.Length;
				    }
				    catch
				    {
				    }
				    if (systemDirectoryLength < 2)
				    {
					    ScanSystemFonts();
				    }
				    else
				    {
					    ScanFontFolders();
				    }
			    }
		    }
		}

		/// <param name="text">
		/// chars.
		/// </param>
		internal static bool CanRenderText(string familyName, FontStyle style, string text)
		{
			FontFaceMetrics.LoadedFont font = FindFont(familyName, style, false);
			// A fallback face from FindFont has a different family name, so it counts as unable to
			// render.
			if (font == null || font.FontFamily() != ResolveFamilyName(familyName))
			{
				return false;
			}
			// Every character except CR and LF must be a key in Glyphs; empty text returns true
			// once the face matches.
			for (int index = 0; index < text.Length; index++)
			{
				if (text[index] != '\n' && text[index] != '\r' && !font.Glyphs().ContainsKey(text[index]))
				{
					return false;
				}
			}
			return true;
		}
	
		static FontLoader()
		{
		    FontFolders = new ArrayList();
		    ExtraFontFolders = new ArrayList();
		    // Every catalogue and cache table is made by the same factory before any instance or
		    // static lookup uses it.
		    resolvedNames = FontCatalogueTables.FontCatalogueTableFactory.tYVNibJ6V();
		    familyAliases = FontCatalogueTables.FontCatalogueTableFactory.tYVNibJ6V();
		    spareNames = FontCatalogueTables.FontCatalogueTableFactory.tYVNibJ6V();
		    fontFiles = FontCatalogueTables.FontCatalogueTableFactory.tYVNibJ6V();
		    loadedFonts = FontCatalogueTables.FontCatalogueTableFactory.tYVNibJ6V();
		    fontFamilies = FontCatalogueTables.FontCatalogueTableFactory.tYVNibJ6V();
		    FallbackFont = null;
		}

	}
}
