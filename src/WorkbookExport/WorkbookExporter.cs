/*
 * Writes a workbook into a compressed package archive on a caller's stream. The archive holds XML
 * parts, embedded files, drawing and chart data, and finally a list of every entry written. The
 * constructor adjusts the workbook's sheets and then builds the export Model. Export runs a fixed
 * sequence of steps, each of which writes archive entries and appends string pairs to the shared
 * Entries list; the list itself is written near the end. The writer field is opened by
 * WriteDocumentInfo and reused, through nested elements, by WriteBody, WriteSheets and
 * WriteDefinedNames in that order.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Xml;

using Aspose.Cells;
using Aspose.Cells.Drawing;

namespace WorkbookExport
{
	internal class WorkbookExporter
	{
		/// <summary>
		/// Filled during Export with one or more pairs per written part (OLE storages add one per
		/// copied stream). WriteEntryList casts every element to Pairs.StringPair, so adding any
		/// other type makes it throw InvalidCastException.
		/// </summary>
		internal ArrayList			Entries;
		/// <summary>
		/// Created by Export; every write method uses it, so the internal write methods can only
		/// run after Export has assigned it.
		/// </summary>
		Packaging.PackageArchive	archive;
		/// <summary>
		/// 指定する<see cref="Aspose.Cells.Workbook"/>。
		/// </summary>
		Workbook		sourceWorkbook;
		internal ExcelExport.WorkbookExporter		Model;
		/// <summary>
		/// Assigned in WriteDocumentInfo; WriteBody, WriteSheets and WriteDefinedNames expect it to
		/// be open with the root element already started.
		/// </summary>
		XmlTextWriter		writer;

		/// <summary>
		/// Clears IsSelected on every existing sheet, then appends one new sheet and passes it to
		/// NumericTextParsing.NumericText.NJWB2vtJV. This changes the caller's workbook: a 3-sheet
		/// workbook has 4 sheets after the exporter is constructed.
		/// </summary>
		static void PrepareWorksheets( WorksheetCollection worksheets )
		{
		    for( int i = 0 ; i < worksheets.Count ; i++ )
				worksheets[i].IsSelected = false;
		    int idx = worksheets.Add();
			Worksheet worksheet = worksheets[idx];
			NumericTextParsing.NumericText.NJWB2vtJV( worksheet );
		}

		
		public WorkbookExporter( Workbook workbook )
		{
			// Runs before Model is built, so the model sees the added sheet and the cleared
			// selection.
			PrepareWorksheets( workbook.Worksheets );
		    sourceWorkbook = workbook;
		    Model = new ExcelExport.WorkbookExporter(sourceWorkbook);
		    Entries = new ArrayList();
		}
		
		internal void Export( Stream streamOut )
		{
		    archive = new Packaging.PackageArchive(streamOut);
		    // Compression settings are applied before any entry is written, so they cover every
		    // entry in the archive.
		    archive.method_6(ArchiveCompression.ArchiveSetting.Deflated);
		    archive.method_10(ArchiveEntryEncoding.EntryCompressionLevel.Best);
		    // Embedded files are written before Model.Initialize, so their pairs come first in
		    // Entries, followed by contentTypes.
		    WriteStoredEntries();
		    Model.Initialize();
		    
		    Pairs.StringPair contentTypes = new Pairs.StringPair( Resources2.FeatureFlags.IUuZohKNx(182134), Resources2.FeatureFlags.IUuZohKNx(182230) );
		    Entries.Add( contentTypes );
			
		    WriteDocumentInfo();
			
		    // 各ブック情報を作成する。
		    WorkbookXmlExport.WorkbookXmlWriter bookWriter = new WorkbookXmlExport.WorkbookXmlWriter(Model);
		    // Both part writers receive the same Entries list and archive, so their entries and
		    // pairs fall between the document info and the drawings.
		    bookWriter.WriteDocument(Entries, archive);

			SettingsDocumentExport.WorkbookXmlWriter partWriter = new SettingsDocumentExport.WorkbookXmlWriter(Model);
			partWriter.WriteDocument(Entries, archive);

			// 図形のコンテンツの内容を作成する。
		    WriteDrawings();
			
		    // Must follow every step that adds to Entries; a pair added after this call would be
		    // missing from the written list.
		    WriteEntryList();

		    // Last call on the archive; no entry is written after it.
		    archive.qj1L5l5M9();

			// Reached only if no earlier step throws; an exception skips this call.
			Model.RestoreSheetNames();
		}
		
		internal void WriteDocumentInfo()
		{
		    // The new entry stays current for everything writer produces until the next entry is
		    // started.
		    writer = CreateXmlEntry( Resources2.FeatureFlags.IUuZohKNx(182236), archive );
			
			Pairs.StringPair documentPair = new Pairs.StringPair( Resources2.FeatureFlags.IUuZohKNx(182262), Resources2.FeatureFlags.IUuZohKNx(182282) );
		    Entries.Add( documentPair );

		    writer.WriteStartDocument();
		    writer.WriteStartElement( Resources2.FeatureFlags.IUuZohKNx(182308) );

		    // Read in groups of three ids: prefix, local name and value. The first group, 182358,
		    // 182372 and 182388, gives one attribute. The 72 ids give 24 attributes, and the
		    // length must stay a multiple of three or attributeIds[i + 2] runs past the end.
		    int[] attributeIds =
		    {
		        182358, 182372, 182388,
		        182488, 182502, 182516,
		        182614, 182628, 182640,
		        182736, 182750, 182764,
		        182862, 182876, 182888,
		        182990, 183004, 183012,
		        183134, 183148, 183162,
		        183222, 183236, 183244,
		        183312, 183326, 183338,
		        183434, 183448, 183464,
		        183570, 183584, 183594,
		        183710, 183724, 183738,
		        183836, 183850, 183862,
		        183958, 183972, 183984,
		        184056, 184070, 184082,
		        184178, 184192, 184208,
		        184308, 184322, 184332,
		        184402, 184416, 184428,
		        184498, 184512, 184524,
		        184590, 184604, 184614,
		        184684, 184698, 184714,
		        184776, 184790, 184800,
		        184868, 184882, 184892,
		        184978, 184994, 185012
		    };
		    for( int i = 0 ; i < attributeIds.Length ; i += 3 )
		    {
		        // Passing a null namespace lets XmlTextWriter resolve the prefix from declarations
		        // in scope. Every attribute must be written before the styles writer adds child
		        // content to the root element.
		        writer.WriteAttributeString( Resources2.FeatureFlags.IUuZohKNx(attributeIds[i]), Resources2.FeatureFlags.IUuZohKNx(attributeIds[i + 1]), null, Resources2.FeatureFlags.IUuZohKNx(attributeIds[i + 2]) );
		    }

		    SpreadsheetExport.StylesXmlWriter stylesWriter = new SpreadsheetExport.StylesXmlWriter( Model );
		    stylesWriter.WriteDocument( writer );
		    // The body is written after the styles output, inside the same root element.
		    WriteBody();

		    writer.WriteEndElement();
		    writer.WriteEndDocument();

		    // Flushed but not closed, because closing an XmlTextWriter also closes the archive
		    // stream it writes to, and later entries still need that stream.
		    writer.Flush();
		}
		
		void WriteBody()
		{
		    writer.WriteStartElement( Resources2.FeatureFlags.IUuZohKNx(185022) );
		    WriteSheets();
		    writer.WriteEndElement();
		}
		
		void WriteSheets()
		{
		    writer.WriteStartElement( Resources2.FeatureFlags.IUuZohKNx(185048) );
		    // CheckInterrupt runs once before each sheet. Each handler is cast to
		    // SheetLayoutBuilder, so a handler of any other type throws here.
		    for( int i = 0 ; i < Model.SheetHandlers.Count ; i++ )
		    {
				this.sourceWorkbook.CheckInterrupt();
		        ExportedSheetWriting.SheetWriter sheetWriter = new ExportedSheetWriting.SheetWriter( (SheetExport.SheetLayoutBuilder)Model.SheetHandlers[i] );
		        sheetWriter.fue( writer );
		    }
			// Defined names go inside the same element, after every sheet.
			WriteDefinedNames();
		    writer.WriteEndElement();
		    
		}
		void WriteDefinedNames()
		{
		    Aspose.Cells.NameCollection names = this.sourceWorkbook.Worksheets.Names;
		    // With no names, not even the wrapper element is written.
		    if( names.Count == 0 )
		        return;
		    writer.WriteStartElement( Resources2.FeatureFlags.IUuZohKNx(185088) );
		    for( int i = 0 ; i < names.Count ; i++ )
		    {
		        Aspose.Cells.Name name = names[i];
		        writer.WriteStartElement( Resources2.FeatureFlags.IUuZohKNx(185138) );
		        string nm = name.Text;
		        byte nameType = name.GetBuiltInCode();
		        // Built-in codes 6, 7 and 13 replace the text with a fixed prefix followed by
		        // SheetIndex; for example, code 6 with SheetIndex 2 gives that prefix plus "2".
		        // Any other code keeps name.Text.
		        switch( nameType )
		        {
		            case 6: nm = Resources2.FeatureFlags.IUuZohKNx(185250) + name.SheetIndex; break;
		            case 7: nm = Resources2.FeatureFlags.IUuZohKNx(185304) + name.SheetIndex; break;
		            case 13: nm = Resources2.FeatureFlags.IUuZohKNx(185186) + name.SheetIndex; break;
		        }
		        writer.WriteAttributeString( Resources2.FeatureFlags.IUuZohKNx(185362), Resources2.FeatureFlags.IUuZohKNx(185376), null, nm );
		        // SheetIndex 3 selects Worksheets[2]. When SheetIndex is 0 or less, the area sheet
		        // index is used instead, and a value outside the sheet range falls back to sheet
		        // 0; for example, area index 7 in a 5-sheet book gives 0.
		        int index = name.SheetIndex - 1;
		        if( index < 0 )
		        {
		            index = name.GetAreaSheetIndex();
		            if( index < 0 || index >= this.sourceWorkbook.Worksheets.Count )
		                index = 0;
		        }
		        writer.WriteAttributeString( Resources2.FeatureFlags.IUuZohKNx(185388), Resources2.FeatureFlags.IUuZohKNx(185402), null, Resources2.FeatureFlags.IUuZohKNx(185440) + this.sourceWorkbook.Worksheets[index].Name + Resources2.FeatureFlags.IUuZohKNx(185446) );
		        string val = XmlValues.XmlValueConverter.NameRefersToText( sourceWorkbook.Worksheets, name );
		        // Removes one leading '=', so "=Sheet1!A1" becomes "Sheet1!A1". Null and empty
		        // values pass through unchanged.
		        if( val != null && val != "" && val[0] == '=' )
		            val = val.Substring( 1 );
		        writer.WriteAttributeString( Resources2.FeatureFlags.IUuZohKNx(185460), Resources2.FeatureFlags.IUuZohKNx(185474), null, val );
		        writer.WriteEndElement();
		    }
		    writer.WriteEndElement();
		}

		/// <summary>
		/// Writes each pair in insertion order as one element, with the first and second strings as
		/// its two attributes.
		/// </summary>
		internal void WriteEntryList()
		{
		    XmlTextWriter listWriter = CreateXmlEntry( Resources2.FeatureFlags.IUuZohKNx(185498), archive );
		    listWriter.WriteStartDocument();
		    listWriter.WriteStartElement( Resources2.FeatureFlags.IUuZohKNx(185544) );
		    listWriter.WriteAttributeString( Resources2.FeatureFlags.IUuZohKNx(185582), Resources2.FeatureFlags.IUuZohKNx(185596), null, Resources2.FeatureFlags.IUuZohKNx(185616) );
		    for( int i = 0 ; i < Entries.Count ; i++ )
		    {
		        Pairs.StringPair item = (Pairs.StringPair)Entries[i];
		        listWriter.WriteStartElement( Resources2.FeatureFlags.IUuZohKNx(185720) );
		        listWriter.WriteAttributeString( Resources2.FeatureFlags.IUuZohKNx(185762), Resources2.FeatureFlags.IUuZohKNx(185782), null, item.GetFirst() );
		        listWriter.WriteAttributeString( Resources2.FeatureFlags.IUuZohKNx(185806), Resources2.FeatureFlags.IUuZohKNx(185826), null, item.GetSecond() );
		        listWriter.WriteEndElement();
		    }
		    listWriter.WriteEndElement();
		    listWriter.WriteEndDocument();
		    listWriter.Formatting = Formatting.Indented;
		    listWriter.Flush();
		}

		
		/// <summary>
		///	ブック内の図形が貼り付けられているファイルを、ファイルに書き込みます。
		/// </summary>
		internal void WriteDrawings()
		{
		    // Keys of images already written. Pictures and OLE images share this one table, so
		    // shapes with the same key produce one image entry, and only the first shape writes
		    // it.
		    Hashtable htwrited = new Hashtable();
		    if( Model.Workbook.Worksheets != null && Model.Workbook.Worksheets.Count > 0 )
		    {
		        IEnumerator sheetEnumerator = Model.Workbook.Worksheets.GetEnumerator();
		        while( sheetEnumerator.MoveNext() )
		        {
		            Worksheet sheet = (Worksheet)sheetEnumerator.Current;
		            if( sheet.Shapes != null && sheet.Shapes.Count > 0 )
		            {
		                foreach( Aspose.Cells.Drawing.Shape shape in sheet.Shapes )
		                {
							switch( shape.MsoDrawingType )
							{
								case (Aspose.Cells.Drawing.MsoDrawingType.OleObject):
			                        // オブジェクトの場合
			                        Aspose.Cells.Drawing.OleObject oObj = (Aspose.Cells.Drawing.OleObject)shape;
			                        // Fixed prefix plus the formatted object id; this path names
			                        // either the raw entry or the stem of the copied storage
			                        // streams.
			                        string oPath = Resources2.FeatureFlags.IUuZohKNx(185848) + StreamKeyFormatting.KeyFormatter.t41Oj7SwQ( oObj.GetObjectId() );
			                        
			                        // When the data cannot be read as a storage, the raw bytes
			                        // become one entry. WriteEntry writes nothing for null data,
			                        // but the pair is still added.
			                        if( !WriteOleStorage(oPath, oObj.ObjectData) )
			                        {
			                            WriteEntry( oPath, oObj.ObjectData );
			                            Entries.Add( new Pairs.StringPair( Resources2.FeatureFlags.IUuZohKNx(185874), oPath ) );
			                        }
			                        else
			                        {
			                            Entries.Add( new Pairs.StringPair( Resources2.FeatureFlags.IUuZohKNx(185946), oPath ) );
			                        }
			                        if( htwrited[(object)oObj.method_75()] == null )
			                        {
			                            WriteEntry( Resources2.FeatureFlags.IUuZohKNx(186028) + oObj.method_75(), oObj.ImageData );
			                            Entries.Add( new Pairs.StringPair( Resources2.FeatureFlags.IUuZohKNx(186084), Resources2.FeatureFlags.IUuZohKNx(186226) + oObj.method_75() ) );
			                            htwrited.Add( (object)oObj.method_75(), (object)true );
			                        }
			                        break;
			                    case( Aspose.Cells.Drawing.MsoDrawingType.Chart ):  // チャート
			                        string tChartName = XmlValues.XmlValueConverter.ChartObjectName( (Aspose.Cells.Drawing.ChartShape)shape );
			                        string PicturePath = Resources2.FeatureFlags.IUuZohKNx(186282) + tChartName;

			                        // Four pairs are built from one base path: three with fixed
			                        // suffixes and one with the bare path. ChartExporter then
			                        // writes the chart files through the same archive.
			                        Entries.Add( new Pairs.StringPair( Resources2.FeatureFlags.IUuZohKNx(186300), PicturePath + Resources2.FeatureFlags.IUuZohKNx(186320) ) );
			                        Entries.Add( new Pairs.StringPair( Resources2.FeatureFlags.IUuZohKNx(186348), PicturePath + Resources2.FeatureFlags.IUuZohKNx(186368) ) );
			                        Entries.Add( new Pairs.StringPair( Resources2.FeatureFlags.IUuZohKNx(186394), PicturePath + Resources2.FeatureFlags.IUuZohKNx(186414) ) );
			                        Entries.Add( new Pairs.StringPair( Resources2.FeatureFlags.IUuZohKNx(186436), PicturePath ) );

		                             // ファイル生成
			                        ChartExporting.ChartExporter chartExporter = new ChartExporting.ChartExporter( archive, (Aspose.Cells.Drawing.ChartShape)shape, tChartName );
			                        chartExporter.RCON39ndS();

		                            break;
								case (Aspose.Cells.Drawing.MsoDrawingType.TextBox):
									// 図形の場合
									Aspose.Cells.Drawing.MsoFillFormat pattern = shape.FillFormat;
									// The image entry is written only when the fill has image
									// data, but the pair is added in either case.
									if( pattern.ImageData != null )
										WriteEntry( pattern.method_2() , pattern.ImageData );
									Entries.Add( new Pairs.StringPair( Resources2.FeatureFlags.IUuZohKNx(186520), pattern.method_2() ) );
									break;
			                    case( Aspose.Cells.Drawing.MsoDrawingType.Picture ):// 図
			                        // 画像
			                        Aspose.Cells.Drawing.Picture pic = (Aspose.Cells.Drawing.Picture)shape;
			                        // The entry name is a prefix, the picture key, a separator and
			                        // the ImageFormat. The pair's second string is built from the
			                        // same key and format.
			                        if( htwrited[(object)pic.method_70()] == null )
			                        {
			                            WriteEntry( Resources2.FeatureFlags.IUuZohKNx(186544) + pic.method_70() + Resources2.FeatureFlags.IUuZohKNx(186566) + pic.ImageFormat, pic.Data );
			                            Entries.Add( new Pairs.StringPair( Resources2.FeatureFlags.IUuZohKNx(186572), Resources2.FeatureFlags.IUuZohKNx(186596) + pic.method_70() + Resources2.FeatureFlags.IUuZohKNx(186618) + pic.ImageFormat ) );
			                            htwrited.Add( (object)pic.method_70(), (object)true );
			                        }
			                        break;

			                    // Buttons, and any drawing type not listed in this switch, write
			                    // nothing and add no pair.
			                    case( Aspose.Cells.Drawing.MsoDrawingType.Button ):
			                        break;  // 未実装
							}
		                }
		            }
		        }
		    }
		}

		/// <summary>
		/// Returns false without writing when buffer is null or
		/// NumericTextParsing.NumericText.FV3KOagYu rejects the stream. Otherwise it copies each
		/// entry that is not skipped to name plus a separator plus the entry name, adds one pair
		/// per copy, and returns true even if nothing was copied.
		/// </summary>
		bool WriteOleStorage( string name, byte[] buffer )
		{
		    if( buffer == null )
		        return false;
		    MemoryStream ms = new MemoryStream( buffer );
		    if( NumericTextParsing.NumericText.FV3KOagYu( ms ) == false )
		        return false;
		    //OLEファイルを開く
		    PackageArchives.PackageArchive svr = PackageArchives.PackageArchive.axu( ms );
		    foreach( PackageArchiveEntries.ArchiveEntry item in svr )
		    {
		        //ストレージ要素の場合、取得をスキップする
		        if( item.method_18() || item.bfd() == Resources2.FeatureFlags.IUuZohKNx(186624) )
		            continue;
		        Stream stream = svr.CTA6OEGO5( item );

		        // The array is sized from the entry length cast to int and filled with a single
		        // Read call.
		        byte[] data = new byte[(int)item.bwwNpjE9qV()];
		        stream.Read( data, 0, (int)item.bwwNpjE9qV() );

		        stream.Close();

		        //ファイルを書き込み
				PackageArchiveEntries.ArchiveEntry newEntry = archive.kuhuTsZSe( name + Resources2.FeatureFlags.IUuZohKNx(186670) + item.bfd() );
		        newEntry.method_5( DateTime.Now );
		        archive.Write( data, 0, data.Length );
		        archive.Flush();
		        Entries.Add( new Pairs.StringPair( Resources2.FeatureFlags.IUuZohKNx(186676), name + Resources2.FeatureFlags.IUuZohKNx(186696) + item.bfd() ) );
		    }

		    // ms is closed and svr released only after the loop, so an exception inside the loop
		    // skips both.
		    ms.Close();
		    svr.lZVmjYsW0();
		    return true;
		}

		/// <summary>
		/// A null buffer creates no entry at all, although callers may still add a pair naming it.
		/// </summary>
		void WriteEntry( string name, byte[] buffer )
		{
		    if( buffer == null )
		        return;
		    PackageArchiveEntries.ArchiveEntry newEntry = archive.kuhuTsZSe( name );
		    newEntry.method_5( DateTime.Now );
		    archive.Write( buffer, 0, buffer.Length );
		    archive.Flush();
		}

		/// <summary>
		/// Starts a new entry in comp and returns a UTF-8 XmlTextWriter over the archive itself.
		/// Output lands in that entry, so the caller must flush before another entry is started.
		/// </summary>
		internal static XmlTextWriter CreateXmlEntry( string name, Packaging.PackageArchive comp )
		{
		    PackageArchiveEntries.ArchiveEntry newEntry = comp.kuhuTsZSe( name );
		    newEntry.method_5( DateTime.Now );
		    return new XmlTextWriter( comp, Encoding.UTF8 );
		    
		}

		/// <summary>
		/// Each embedded file's key becomes the entry name and its bytes are written unchanged,
		/// with one pair per file. Keys are cast to string and values to byte[], so other types
		/// throw InvalidCastException.
		/// </summary>
		internal void WriteStoredEntries()
		{
		    if( this.sourceWorkbook.GetEmbeddedFiles().Count > 0 )
		    {
		        IDictionaryEnumerator asyncEnumerator = this.sourceWorkbook.GetEmbeddedFiles().GetEnumerator();
		        while( asyncEnumerator.MoveNext() )
		        {
		            byte[] buffer = (byte[])asyncEnumerator.Value;
					
					PackageArchiveEntries.ArchiveEntry newEntry = archive.kuhuTsZSe( (string)asyncEnumerator.Key );
		            newEntry.method_5( DateTime.Now );
					archive.Write( buffer, 0, buffer.Length );

					Pairs.StringPair item = new Pairs.StringPair( Resources2.FeatureFlags.IUuZohKNx(186702), (string)asyncEnumerator.Key );
		            Entries.Add( item );
		        }
		    }
		}
	}
}
