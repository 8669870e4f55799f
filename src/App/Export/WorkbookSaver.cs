/*
 * Saves a workbook as a zip package on an output stream. Save first calls Prepare, which builds a
 * WorkbookPackager describing the parts and opens a PackageArchive over the stream. It then copies
 * parts kept from the workbook's source package and writes the package-level parts. After those
 * come each sheet with its dependent parts, then styles, workbook data, the VBA project and custom
 * properties. Each XML part gets its own XmlTextWriter from XmlReaderFactory.CreatePartWriter on
 * the shared archive and is flushed before the next part starts. When packager.UsesNewFormat is
 * false, the shared serializer writes binary records for sheets, tables, comments and
 * workbook-level parts instead.
 */
using System;
using System.Collections.Generic;
using FeatureFlags = Resources2.FeatureFlags;
using XmlReaderFactory = XmlReaderFactoryHost.XmlReaderFactory;

namespace App.Export
{
	/// <summary>
	/// A class which holds the method to save the data to Excel2007 file
	/// </summary>
	/// <exclude/>
	internal class WorkbookSaver {
		/// <summary>
		/// The workbook being saved. The constructor overwrites its FileFormat with Xlsx, so the
		/// requested type survives only in fileFormat.
		/// </summary>
		private Aspose.Cells.Workbook workbook;
		private System.IO.Stream outputStream;
		/// <summary>
		/// Output archive over outputStream, created at the end of Prepare. Every part and copied
		/// entry is written through it, so no write may run before Prepare.
		/// </summary>
		private Packaging.PackageArchive archive;
		/// <summary>
		/// Built in Prepare from the workbook, sourceArchive, isMacroEnabled and fileFormat. It
		/// supplies the sheet parts, relationship lists, pivot maps, the file suffix and the
		/// XML-or-binary switch that most writers branch on.
		/// </summary>
		private WorkbookPackageWriting.WorkbookPackager packager;
		/// <summary>
		/// True only when the constructor gets Xltm or Xlsm. WriteVbaProject requires it, and it is
		/// passed to the packager.
		/// </summary>
		private bool isMacroEnabled;
		/// <summary>
		/// Archive of the source package, set in Prepare only when workbook.ati.Package exists.
		/// Every copy method returns early while it is null, and since it comes only from
		/// workbook.ati, a non-null value means workbook.ati is non-null too.
		/// </summary>
		private PackageArchives.PackageArchive sourceArchive;
		private Aspose.Cells.FileFormatType fileFormat;
		/// <summary>
		/// Passed on to the worksheet XML writer in WriteWorksheet.
		/// </summary>
		private Aspose.Cells.OoxmlSaveOptions saveOptions;
		/// <summary>
		/// Created in Save just before WriteSheets. WriteWorksheet hands it to each worksheet
		/// writer and WriteStylesPart writes through it, so both must run after it is assigned.
		/// </summary>
		private StylesPartExport.WorkbookXmlWriter workbookWriter;
		// Writes the parts of a binary package (packager.UsesNewFormat false).
		private BinaryPartWriting.ChunkSerializer serializer = new BinaryPartWriting.ChunkSerializer();

		/// <summary>
		/// The constructor.
		/// </summary>
		/// <param name="workbook">workbook</param>
		/// <param name="outStream">output stream</param>
		/// <param name="fileFormatType">the file format type</param>
		/// <param name="opts">save options</param>
		internal WorkbookSaver(Aspose.Cells.Workbook workbook , System.IO.Stream outStream, Aspose.Cells.FileFormatType fileFormatType, Aspose.Cells.OoxmlSaveOptions opts ) 
		{
			fileFormat = Aspose.Cells.FileFormatType.Xlsx;
			this.workbook=workbook;
			outputStream = outStream;
			// This assignment replaces the Xlsx value set a few lines up, so fileFormat always
			// ends up as the caller's fileFormatType.
			fileFormat = fileFormatType;
			// Only the two macro-capable types turn on isMacroEnabled; every other type leaves it
			// false, which later blocks WriteVbaProject.
			if(fileFormatType == Aspose.Cells.FileFormatType.Xltm || fileFormatType==Aspose.Cells.FileFormatType.Xlsm)
				isMacroEnabled = true;
			// The workbook's own FileFormat is forced to Xlsx whatever was requested. The
			// requested type still reaches the packager through fileFormat.
			this.workbook.FileFormat = Aspose.Cells.FileFormatType.Xlsx;
			saveOptions = opts;
		}

		/// <summary>
		/// Nothing is written unless FeatureFlags.iew(24376) returns true. The call order below
		/// matters because later writers use state set by earlier ones: Prepare sets packager,
		/// archive and sourceArchive, and workbookWriter is created before the sheets and styles
		/// that use it.
		/// </summary>
		internal  void Save()
		{	
			if(FeatureFlags.iew(24376))
			{			
				// BeginSave is paired with the EndSave near the end of the try block, which runs
				// only when every write before it succeeds.
				workbook.Worksheets.method_4().BeginSave();
				// Prepare runs outside the try block, so an exception it throws, such as the one
				// for a workbook with no sheet parts, skips the finally cleanup below.
				Prepare();
				try
				{
					// Source parts are copied before anything new is written. Copied entries
					// therefore come first in the archive, ahead of the generated parts.
					CopySourceParts();
					WriteContentTypesPart();
					WriteRibbonXml();
					WriteCoreProperties();
					WriteExtendedProperties();
					WriteDocumentProperties();
					WriteContentTypeProperties();
					WriteXmlMaps();
					WriteMedia();
					WriteExternalLinks();
					WriteAuxiliaryPart();
					WriteWorkbookPart();
					WriteConnections();
					WriteRootRelationships();
					WritePivotCaches();

					// Built here, after the package-level parts and before WriteSheets, because
					// WriteWorksheet and WriteStylesPart both need this shared instance.
					workbookWriter = new StylesPartExport.WorkbookXmlWriter(workbook , packager.PartWriter);
					WriteSheets();
					WriteStylesPart();
					WriteWorksheetXml();
					WriteVbaProject();
					WriteCustomProperties();

					// Archive finishing and the workbook's call on outputStream come last, after
					// every part has been written.
					archive.qj1L5l5M9();
					workbook.Worksheets.method_4().EndSave();
					workbook.Nhq49s99k(outputStream);
				}
				finally
				{
					// Runs on both success and failure. Whenever a source package exists,
					// hB7ZClJjS is called on it, even if a write above threw.
					if(workbook.ati != null && workbook.ati.Package != null)
						workbook.ati.Package.hB7ZClJjS();
				}
			}		
		}

		/// <summary>
		/// Writes RibbonXml unchanged with WriteRaw, so the stored text goes into the part as is,
		/// without escaping. An absent or empty string writes no part.
		/// </summary>
		private void WriteRibbonXml()
		{
			if(packager.Workbook.RibbonXml != null && packager.Workbook.RibbonXml.Length > 0)
			{
				string constSrcPartsA = FeatureFlags.IUuZohKNx(677572);
				System.Xml.XmlTextWriter w1 = XmlReaderFactory.CreatePartWriter(constSrcPartsA,archive);
				w1.WriteRaw(packager.Workbook.RibbonXml);
				w1.Flush();
			}
		}
	
		/// <summary>
		/// Needs three things at once: the FeatureFlags gate, workbook.HasMacro, and isMacroEnabled
		/// (Xlsm or Xltm only). If any is false, no VBA part is written.
		/// </summary>
		private void WriteVbaProject()
		{
			if(FeatureFlags.iew(24380) && workbook.HasMacro && isMacroEnabled)
			{
				// When the source package records a VBA path, that project is copied from the
				// source instead of being rebuilt from the workbook.
				if(workbook.ati != null && workbook.ati.SourcePath != null)
				{
					CopySourceVbaProject();
					return;
				}
				// Otherwise the project comes from the stream returned by UDnuGM9HW. Its whole
				// length is read into one byte array, cast to int, and the stream is closed before
				// the bytes are stored.
				System.IO.Stream documentStream = workbook.Worksheets.UDnuGM9HW();
				int len = (int)documentStream.Length;
				byte[] blob = new byte[len];
				documentStream.Read(blob, 0, len);
				documentStream.Close();

				string targetData = FeatureFlags.IUuZohKNx(677618);
				// The usual entry pattern: kuhuTsZSe opens a named archive entry, method_5 is
				// given the current time, then the bytes are written to the archive and flushed.
				PackageArchiveEntries.ArchiveEntry zipArchiveItem =  archive.kuhuTsZSe(targetData);
				zipArchiveItem.method_5(System.DateTime.Now);
				
				archive.Write(blob , 0 , blob.Length);
				
				archive.Flush();
			}
		}

		/// <summary>
		/// Copies the parts listed in workbook.ati.Scanner.m3WWAx0NW from the source package. For
		/// each entry it copies the part named by a prefix plus the entry's file name, then the
		/// matching relationship part. It then copies every target listed inside that relationship
		/// part.
		/// </summary>
		private void CopyScannedParts()
		{
			if(FeatureFlags.iew(24384) && workbook.ati != null)
			{
				System.Collections.ArrayList scannedEntries = workbook.ati.Scanner.m3WWAx0NW;
				for(int i=0;i<scannedEntries.Count;i++)
				{
					DefinedNameEntries.DefinedNameEntry entry = (DefinedNameEntries.DefinedNameEntry)scannedEntries[i];
					// Only the file name of ho7Z6qjDO is kept, so any folder part of that value is
					// replaced by the constant prefix.
					string fileName = System.IO.Path.GetFileName(entry.ho7Z6qjDO);
					string partName = FeatureFlags.IUuZohKNx(677656) + fileName;
					CopyParts(partName, partName, false);
					string relsName = FeatureFlags.IUuZohKNx(677688) + fileName + FeatureFlags.IUuZohKNx(677732);
					CopyParts(relsName, relsName, false);

					if(sourceArchive == null)return;

					// The relationship part is parsed only when the lookup does not return -1 for
					// it in the source archive.
					if(sourceArchive.m3WWAx0NW(relsName, true) != -1)
					{
						System.Xml.XmlTextReader reader = WorkbookLoading.WorkbookLoader.Abim6bufA(sourceArchive, relsName);
						System.Collections.Hashtable rels = RelationshipParsing.MappingParser.emw(reader);
						reader.Close();
						if(rels != null && rels.Count > 0)
						{
							// The parsed relationships are a Hashtable, so their targets are
							// copied in the table's own enumeration order, not the order they
							// appear in the part.
							System.Collections.IEnumerator values = rels.Values.GetEnumerator();
							while(values.MoveNext())
							{
								Descriptors.ReferenceInfo rel = (Descriptors.ReferenceInfo)values.Current;
								if(rel != null)
								{
									string target = rel.Path;
									// Each target is prefixed with a constant before copying, and
									// the prefixed name is used for both the source and the output
									// entry.
									target = FeatureFlags.IUuZohKNx(677746) + target;
									CopyParts(target, target, false);
								}
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Runs only when FeatureFlags.iew(24388) returns true. It first copies the scanned source
		/// parts when there are any, then writes one definition part per non-shared pivot cache in
		/// packager.ExternalLinkMap. It adds a relationship part and, when records exist, a records
		/// part.
		/// </summary>
		private void WritePivotCaches()
		{
			if(FeatureFlags.iew(24388))
			{
				System.Collections.ArrayList encryptedPackageParts = null;
				if(workbook.ati!=null)
				{					
					encryptedPackageParts = workbook.ati.Scanner.m3WWAx0NW;
					if(encryptedPackageParts.Count>0)
						CopyScannedParts();
				}

				System.Collections.Hashtable hashtable = packager.ExternalLinkMap;

				// A missing map ends the method, but the scanned-part copy above has already run
				// by then.
				if(hashtable==null)return;

				System.Collections.IDictionaryEnumerator ienum  = hashtable.GetEnumerator();
				while(ienum.MoveNext())
				{
					Pivot.Cache.PivotTableData wbKK  = (Pivot.Cache.PivotTableData)ienum.Key;
					// Shared caches are skipped, so only caches owned by one pivot table get parts
					// of their own here.
					if(wbKK.IsSharedCache == false)
					{
						DefinedNameEntries.DefinedNameEntry pivotTable = (DefinedNameEntries.DefinedNameEntry)ienum.Value;

						string constA;
						string constB;
						string constC;
						// Chooses the three part names. If TViknTksF contains the separator, only
						// the text before it is used. If it has no separator, the whole of
						// TViknTksF is used. If it is null, names are built from Ej88A6iq5 with
						// fixed suffixes.
						if(pivotTable.TViknTksF!=null)
						{
							string sheetName = "";
							int index = pivotTable.TViknTksF.IndexOf(FeatureFlags.IUuZohKNx(677778));
							if(index!=-1)
							{
								sheetName = pivotTable.TViknTksF.Substring(0 , index);

								constA = FeatureFlags.IUuZohKNx(677784) + sheetName + FeatureFlags.IUuZohKNx(677816);
								constB = FeatureFlags.IUuZohKNx(677828) + sheetName + FeatureFlags.IUuZohKNx(677872);
								constC = FeatureFlags.IUuZohKNx(677894) + sheetName.Substring(20) + FeatureFlags.IUuZohKNx(677960);
							}
							else
							{
								constA = FeatureFlags.IUuZohKNx(677972) + pivotTable.TViknTksF;
								constB = FeatureFlags.IUuZohKNx(678004) + pivotTable.TViknTksF + FeatureFlags.IUuZohKNx(678048);
								constC = FeatureFlags.IUuZohKNx(678062) + pivotTable.TViknTksF.Substring(20);
							}
						}
						else
						{
							constA = FeatureFlags.IUuZohKNx(678128) + pivotTable.Ej88A6iq5 + FeatureFlags.IUuZohKNx(678200);
							constB = FeatureFlags.IUuZohKNx(678212) + pivotTable.Ej88A6iq5 + FeatureFlags.IUuZohKNx(678296);
							constC = FeatureFlags.IUuZohKNx(678318) + pivotTable.Ej88A6iq5 + FeatureFlags.IUuZohKNx(678384);
						}

						PivotTableXml.PivotTableXmlWriter cppDefinition = new PivotTableXml.PivotTableXmlWriter(wbKK);

						System.Xml.XmlTextWriter w1 = XmlReaderFactory.CreatePartWriter(constA,archive);
						cppDefinition.WriteDocument(w1);
						w1.Flush();

						// With relationships in LookupTable, each one whose Path contains the
						// marker is cut at the marker and packager.FileSuffix is appended, so
						// targets carry this package's suffix. The change is made in place on the
						// cache's own ReferenceInfo objects.
						if(wbKK.LookupTable!=null && wbKK.LookupTable.Count > 0)
						{
							System.Collections.ArrayList rels = new System.Collections.ArrayList();
							System.Collections.IEnumerator ienumRel = wbKK.LookupTable.Keys.GetEnumerator();
							string key;
							Descriptors.ReferenceInfo rel;
							int suffixIndex;
							string target;
							while(ienumRel.MoveNext())
							{
								key = (string)ienumRel.Current;
								rel = (Descriptors.ReferenceInfo)wbKK.LookupTable[key];
								suffixIndex = rel.Path.IndexOf(FeatureFlags.IUuZohKNx(678396));
								if(suffixIndex != -1)
								{
									target = rel.Path.Substring(0, suffixIndex) + packager.FileSuffix;
									rel.Path = target;
								}
								rels.Add(wbKK.LookupTable[key]);								
							}
							// The relationship part name is built from the text after the last
							// separator in the definition part's name, between a constant prefix
							// and suffix.
							int index = constA.LastIndexOf(FeatureFlags.IUuZohKNx(678402));
							constA = FeatureFlags.IUuZohKNx(678408) + constA.Substring(index+1) + FeatureFlags.IUuZohKNx(678452);
							w1 = XmlReaderFactory.CreatePartWriter(constA,archive);
							RelationshipPartWriting.RelationshipPartWriter.S9nuFOOsw(w1, rels);							
							w1.Flush();
						}
						else
						{
							// Without a lookup table, a single relationship is written that points
							// at the records part named from Ej88A6iq5.
							string recordsTarget = FeatureFlags.IUuZohKNx(678466) + pivotTable.Ej88A6iq5 + FeatureFlags.IUuZohKNx(678504);
							WriteSingleRelationship(constB , FeatureFlags.IUuZohKNx(678516), recordsTarget , null);
						}

						// The records part is written only when RecordCache exists. Without it,
						// the relationship written above may name a target that is not in the
						// package.
						if(wbKK.RecordCache !=null)
						{
							XmlExport.ResultSetXmlWriter pivotRecords = new XmlExport.ResultSetXmlWriter(wbKK);
							w1 = XmlReaderFactory.CreatePartWriter(constC,archive);
							pivotRecords.WriteXml(w1);
							w1.Flush();
						}
					}
				}
			}
		}

		/// <summary>
		/// Builds a one-item relationship list and writes it as the relationship part newFile. Its
		/// id is a fixed constant, and type, target and mode come from the caller. Pivot callers
		/// pass a null mode.
		/// </summary>
		private void WriteSingleRelationship(string newFile, string newRelationshipType, string newTargetData, string newTargetMode)
		{
			System.Collections.ArrayList newRels = new System.Collections.ArrayList();
			Descriptors.ReferenceInfo newRelations = new Descriptors.ReferenceInfo(FeatureFlags.IUuZohKNx(678690), newRelationshipType, newTargetData, newTargetMode);
			newRels.Add(newRelations);
			System.Xml.XmlTextWriter w1 = XmlReaderFactory.CreatePartWriter(newFile,archive);
			RelationshipPartWriting.RelationshipPartWriter.S9nuFOOsw(w1, newRels);							
			w1.Flush();
		}

		/// <summary>
		/// Numbers the external link parts with linkCnt, which counts only qualifying links. For
		/// example, links External, Self and Dde in that order produce parts 1 and 2, so the
		/// numbers have no gaps.
		/// </summary>
		private void WriteExternalLinks()
		{
			if(FeatureFlags.iew(24392))
			{
				ExternalLinkTargets.LinkTargetCollection links = workbook.Worksheets.GetExternalLinks();

				// The link collection is fetched first, but nothing is written when the packager
				// reports no displayed sheets.
				if( !packager.HasDisplayedSheets())return;

				int linkCnt = 0;
				for(int i=0;i<links.Count;i++)
				{
					LinkModel.LinkTarget link = links.Gi0KQbSth(i);

					string text = link.FilePath();
					// A link qualifies only with a non-blank FilePath and a kind of Dde, External
					// or Ole. Other links get no part and do not advance linkCnt.
					if(text!=null && text.Trim().Length != 0 && 
						(link.Kind()==CellType.LinkKind.Dde || link.Kind()==CellType.LinkKind.External || link.Kind()==CellType.LinkKind.Ole) )
					{
						linkCnt++;
						string linkName = FeatureFlags.IUuZohKNx(678702) + linkCnt + FeatureFlags.IUuZohKNx(678764);
						string relsName = FeatureFlags.IUuZohKNx(678776) + linkCnt + FeatureFlags.IUuZohKNx(678850);

						// Only External and Ole links get a relationship part. Dde links get just
						// the link part.
						if(link.Kind() == CellType.LinkKind.External || link.Kind() == CellType.LinkKind.Ole)
						{
							string textU = null;
							string retTargetData = FeatureFlags.IUuZohKNx(678872);
							// For Ole links the drive returned by SplitTargetWithDrive is dropped
							// and only the path is kept, with a different relationship type.
							// External links use ResolvedFilePath instead.
							if(link.Kind() == CellType.LinkKind.Ole)
							{
								string drive;
								string path;
								link.SplitTargetWithDrive(out drive, out path);
								textU = path;
								retTargetData = FeatureFlags.IUuZohKNx(679044);
							}
							else
								textU = link.ResolvedFilePath();
							textU = textU.Replace(FeatureFlags.IUuZohKNx(679202), FeatureFlags.IUuZohKNx(679208));
							// An empty target after the replacement writes no relationship part,
							// even though the link part itself is still written below.
							if(textU!=null && textU!="")
								WriteSingleRelationship(relsName, retTargetData, textU , FeatureFlags.IUuZohKNx(679218));
						}

						// A binary package gets the link written by InstructionWriter under the
						// numbered name plus packager.FileSuffix. The continue skips the XML
						// writer.
						if(!packager.UsesNewFormat)
						{
							new BytecodeWriter.InstructionWriter(serializer, link).Write(FeatureFlags.IUuZohKNx(678702) + linkCnt + packager.FileSuffix, archive);
							continue;
						}
						System.Xml.XmlTextWriter w1 = XmlReaderFactory.CreatePartWriter(linkName,archive);
						ValidationExport.DataValidationWriter linkWriter = new ValidationExport.DataValidationWriter(packager , link);
						linkWriter.WriteDocument(w1);
						w1.Flush();
					}
				}
			}
		}

		/// <summary>
		/// Writes the shapes part through ShapeXmlWriter, its relationship part when KJ2osZbtb is
		/// non-empty, and each embedded part in NkHguJRcY. Returns without writing anything when
		/// s2xA2CFJP is null.
		/// </summary>
		private void WriteDrawing(PackageSheetParts.PackageSheetPart ws)
		{
			if(FeatureFlags.iew(24396))
			{
				if(ws.eka.s2xA2CFJP==null)return;

				string constA = FeatureFlags.IUuZohKNx(679238) + ws.eka.BXp606pKd;

				VmlPartExport.ShapeXmlWriter emrw = new VmlPartExport.ShapeXmlWriter(ws);
				emrw.Export(archive , constA);

				string fileStr = FeatureFlags.IUuZohKNx(679266);

				string worksheetFile = fileStr + ws.eka.BXp606pKd + FeatureFlags.IUuZohKNx(679306);
				System.Xml.XmlTextWriter w1;
				if(ws.eka.KJ2osZbtb.Count > 0)
				{
					w1 = XmlReaderFactory.CreatePartWriter(worksheetFile,archive);			
					RelationshipPartWriting.RelationshipPartWriter.S9nuFOOsw(w1, ws.eka.KJ2osZbtb);
					w1.Flush();
				}
				int size = ws.eka.NkHguJRcY.Count;
				if(size==0)return;
				for(int i=0;i<size;i++)
				{
					// Each embedded part is stored, then its name eqi is passed to
					// packager.RegisterExtension.
					EmbeddedParts.EmbeddedPart chartData = (EmbeddedParts.EmbeddedPart)ws.eka.NkHguJRcY[i];
					WriteEmbeddedPart(chartData);
					packager.RegisterExtension(chartData.eqi);
				}
			}
		}

		/// <summary>
		/// Sheets are written in packager.SheetParts order.
		/// </summary>
		private void WriteSheets()
		{
			for(int i=0;i<packager.SheetParts.Count;i++)
			{
				PackageSheetParts.PackageSheetPart wsInfo = (PackageSheetParts.PackageSheetPart)packager.SheetParts[i];

				WriteSheet(wsInfo);

				// With ClearData set, a sheet's cells are cleared right after its parts are
				// written, so the workbook no longer holds that data once Save returns.
				if(workbook.SaveOptions.ClearData)
					wsInfo.B4rsHC2m0.Cells.Clear();
			}
		}

		/// <summary>
		/// Returns at once when FeatureFlags.iew(24400) is true. Only Worksheet and Chart types get
		/// a main sheet part. Every other sheet still goes through the dependent-part writers
		/// below, which each check for their own data.
		/// </summary>
		private void WriteSheet(PackageSheetParts.PackageSheetPart wsInfo)
		{
			if(FeatureFlags.iew(24400))return;
			if(wsInfo.B4rsHC2m0.Type == Aspose.Cells.SheetType.Worksheet)			
				WriteWorksheet(wsInfo);			
			else if(wsInfo.B4rsHC2m0.Type == Aspose.Cells.SheetType.Chart)
				WriteChartSheet(wsInfo);
			
			WriteSheetRelationships(wsInfo);
			WriteComments(wsInfo);
			WriteSheetDrawing(wsInfo);
			WriteDrawing(wsInfo);
			// Charts in the sheet's drawing are written here, separately from WriteSheetDrawing,
			// which writes only the drawing part and its embeddings.
			WriteCharts(wsInfo.Cl5XTMXnW.NkHguJRcY);
			WriteSheetExtension(wsInfo);
			WritePivotTables(wsInfo);
			WriteOleObjects(wsInfo);
			UpdateLinkedParts(wsInfo);
			WriteEmbeddedPackages(wsInfo);
			WriteSheetImages(wsInfo);
			WriteTables(wsInfo);
			WriteQueryTables(wsInfo);				
		}

		/// <summary>
		/// Writes one part per query table that has a part name in TD2NIffpX. Tables with a null
		/// name are skipped.
		/// </summary>
		private void WriteQueryTables(PackageSheetParts.PackageSheetPart wsInfo)
		{
			Aspose.Cells.Worksheet ws = wsInfo.B4rsHC2m0;
			Aspose.Cells.QueryTableCollection qts = ws.QueryTables;
			if(qts.Count==0)return;
			for(int i=0;i<qts.Count;i++)
			{
				Aspose.Cells.QueryTable qt = qts[i];
				string partName = qt.TD2NIffpX;
				if(partName!=null)
				{
					System.Xml.XmlTextWriter w1 = XmlReaderFactory.CreatePartWriter(partName,archive);									
					QueryTablePartWriting.QueryTablePartWriter queryTableWrapper = new QueryTablePartWriting.QueryTablePartWriter(packager , qt);
					queryTableWrapper.SNpN66QNT(w1);
					w1.Flush();
				}
			}
		}

		/// <summary>
		/// Returns when FeatureFlags.iew(24404) is true. Otherwise it stores each embedded
		/// package's bytes uytENeECe under a constant prefix plus ygRuKX36k.
		/// </summary>
		private void WriteEmbeddedPackages(PackageSheetParts.PackageSheetPart wsInfo)
		{
			if(FeatureFlags.iew(24404))return;
			int encryptedPackageParts = wsInfo.pEef0eLSE.Count;
			if(encryptedPackageParts == 0)return;

			for(int i=0;i<encryptedPackageParts;i++)
			{
				SheetEmbeddedPackages.EmbeddedPackage encryptionPackage = (SheetEmbeddedPackages.EmbeddedPackage)wsInfo.pEef0eLSE[i];
				string constA = FeatureFlags.IUuZohKNx(679320) + encryptionPackage.ygRuKX36k;
				PackageArchiveEntries.ArchiveEntry zipArchiveItem =  archive.kuhuTsZSe(constA);
				
				zipArchiveItem.method_5(System.DateTime.Now);
				
				archive.Write(encryptionPackage.uytENeECe , 0 ,encryptionPackage.uytENeECe.Length);
				
				archive.Flush();
			}
		}

		/// <summary>
		/// VG7Im4Mak maps full entry names to image bytes. Each key is used as the archive entry
		/// name unchanged, with no prefix added.
		/// </summary>
		private void WriteSheetImages(PackageSheetParts.PackageSheetPart wsInfo)
		{
			if(wsInfo.VG7Im4Mak!=null && wsInfo.VG7Im4Mak.Count!=0)
			{
				System.Collections.IEnumerator imgNames = wsInfo.VG7Im4Mak.Keys.GetEnumerator();
				
				while(imgNames.MoveNext())
				{
					string key = (string)imgNames.Current;
					PackageArchiveEntries.ArchiveEntry zipArchiveItem =  archive.kuhuTsZSe(key);
					zipArchiveItem.method_5(System.DateTime.Now);
					byte [] blob = (byte[])wsInfo.VG7Im4Mak[key];
					archive.Write(blob , 0 ,blob.Length);
					archive.Flush();
				}
			}
		}

		/// <summary>
		/// Needs the gate, workbook.ati and the sheet's RangeTracker. For each sheet relationship
		/// whose Scope matches a constant and whose Path is tracked in YkqnpOSKB, it rewrites the
		/// target part through XmlPartUpdater. It then copies that part's relationship part
		/// unchanged from the source.
		/// </summary>
		private void UpdateLinkedParts(PackageSheetParts.PackageSheetPart wsInfo)
		{
			if(FeatureFlags.iew(24408))
			{
				if(workbook.ati==null)return;
				if(wsInfo.B4rsHC2m0.RangeTracker==null)return;

				int c = wsInfo.ejz.Count;
				for(int i=0;i<c;i++)
				{
					Descriptors.ReferenceInfo rels = (Descriptors.ReferenceInfo)wsInfo.ejz[i];
					if(rels.Scope == FeatureFlags.IUuZohKNx(679330))
					{
						object obj = wsInfo.B4rsHC2m0.RangeTracker.YkqnpOSKB[rels.Path];
						if(obj != null)
						{
							TrackedRanges.RangeEntry webAxis = (TrackedRanges.RangeEntry)obj;
							PackagePatch.XmlPartUpdater wa = new PackagePatch.XmlPartUpdater(wsInfo , webAxis.fdu);
							// Only the file name of the relationship's Path is kept, placed under
							// a constant folder prefix.
							string constB = FeatureFlags.IUuZohKNx(679490) + System.IO.Path.GetFileName(rels.Path) ;

							wa.UpdatePart(archive , constB);
							string constC = FeatureFlags.IUuZohKNx(679524) + System.IO.Path.GetFileName(rels.Path) + FeatureFlags.IUuZohKNx(679570);
							
							CopyPart(constC, constC);
						}
					}
				}
			}
		}

		/// <summary>
		/// Stores the data of each OLE object that is not a link. Linked objects carry no bytes and
		/// are skipped.
		/// </summary>
		private void WriteOleObjects(PackageSheetParts.PackageSheetPart wsInfo)
		{
			if(FeatureFlags.iew(24412))
			{
				int comboCtrlParts = wsInfo.NPbGi1pPD.Count;
				if(comboCtrlParts==0)return;

				for(int j=0;j<comboCtrlParts;j++)
				{
					MediaReferences.MediaReference comboCtrl = (MediaReferences.MediaReference)wsInfo.NPbGi1pPD[j];
					if(!comboCtrl.O2WNIQFKr.IsLink)
					{
						byte [] content = comboCtrl.O2WNIQFKr.method_80();
						string path = FeatureFlags.IUuZohKNx(679584) + comboCtrl.mMPl8pnSq;
						PackageArchiveEntries.ArchiveEntry zipArchiveItem =  archive.kuhuTsZSe(path);
						
						zipArchiveItem.method_5(System.DateTime.Now);
						
						archive.Write(content , 0 , content.Length);
						
						archive.Flush();
					}	
				}	
			}
		}

		// The relationship of that id among the sheet's relationships; null when there is none.
		private static Descriptors.ReferenceInfo FindRelationship(System.Collections.ArrayList relationships, string id)
		{
			// A linear scan with ordinal string equality on Reference that returns the first
			// match.
			foreach (Descriptors.ReferenceInfo relationship in relationships)
			{
				if (relationship.Reference == id) return relationship;
			}
			return null;
		}

		/// <summary>
		/// Returns when FeatureFlags.iew(24416) is true. d2DOHeZBC maps each table to its
		/// relationship id, and the id is resolved through the sheet's relationships in ejz to find
		/// the table part path.
		/// </summary>
		private void WriteTables(PackageSheetParts.PackageSheetPart wsInfo)
		{
			if(FeatureFlags.iew(24416))return;
			if(wsInfo.d2DOHeZBC.Count==0) return;			
			System.Collections.IDictionaryEnumerator ide = wsInfo.d2DOHeZBC.GetEnumerator();
			while(ide.MoveNext())
			{
				Aspose.Cells.Tables.ListObject lstObj =  (Aspose.Cells.Tables.ListObject)ide.Key;
				string rid = (string)ide.Value;
				Descriptors.ReferenceInfo table = FindRelationship(wsInfo.ejz , rid);
				// The part name is a constant prefix plus the relationship Path with its first two
				// characters removed.
				string partName = FeatureFlags.IUuZohKNx(679616) + table.Path.Substring(2);
				
				System.Xml.XmlTextWriter w1;
				if(!packager.UsesNewFormat)
					new TableRecordWriting.TableWriter(serializer, lstObj).Save(partName, archive);
				else
				{
					w1 = XmlReaderFactory.CreatePartWriter(partName,archive);
					TableExport.TableXmlWriter listPartWrapper = new TableExport.TableXmlWriter(wsInfo , lstObj);
					listPartWrapper.WriteXml(w1);
					w1.Flush();
				}

				// Each table part is registered with the packager under a prefixed name, whichever
				// format it was written in.
				packager.AddDefaultPart(FeatureFlags.IUuZohKNx(679624) + partName  , FeatureFlags.IUuZohKNx(679630));

				// The table's own relationship part is written only when PartRelationships has
				// entries. Its name is built from the text after the last separator in the table
				// part name.
				if(lstObj.PartRelationships!=null && lstObj.PartRelationships.Count > 0)
				{
					System.Collections.ArrayList rels = new System.Collections.ArrayList();
					System.Collections.IEnumerator keys = lstObj.PartRelationships.Keys.GetEnumerator();
					string key;
					while(keys.MoveNext())
					{
						key = (string)keys.Current;							
						rels.Add(lstObj.PartRelationships[key]);
					}
					int index = partName.LastIndexOf(FeatureFlags.IUuZohKNx(679772));
					partName = FeatureFlags.IUuZohKNx(679778) + partName.Substring(index+1) + FeatureFlags.IUuZohKNx(679814);

					w1 = XmlReaderFactory.CreatePartWriter(partName,archive);	
					RelationshipPartWriting.RelationshipPartWriter.S9nuFOOsw(w1, rels);
					w1.Flush();
				}
			}
		}
		
		/// <summary>
		/// Returns when FeatureFlags.iew(24420) is true. For each pivot table it writes the
		/// definition part and a single relationship to its cache, both numbered by the index the
		/// packager assigned in PivotTableIds.
		/// </summary>
		private void WritePivotTables(PackageSheetParts.PackageSheetPart wsInfo)
		{
			if(FeatureFlags.iew(24420))return;
			Aspose.Cells.Pivot.PivotTableCollection pivotTables = wsInfo.B4rsHC2m0.ExistingPivotTables;
			if(pivotTables != null && pivotTables.Count != 0)
			{
				for(int i=0;i<pivotTables.Count;i++)
				{
					Aspose.Cells.Pivot.PivotTable pivotTable = pivotTables[i];
					// The value is unboxed to int, so every pivot table on the sheet must have an
					// entry in packager.PivotTableIds.
					int cacheIndex = (int)packager.PivotTableIds[pivotTable];

					string constA = FeatureFlags.IUuZohKNx(679828) + cacheIndex + FeatureFlags.IUuZohKNx(679882);

					string constB = FeatureFlags.IUuZohKNx(679894) + cacheIndex + FeatureFlags.IUuZohKNx(679960);

					if(pivotTable.CacheData == null)
						return;

					// The cache entry comes from the same ExternalLinkMap that WritePivotCaches
					// uses, so the relationship points at the cache written there.
					DefinedNameEntries.DefinedNameEntry cacheEntry = (DefinedNameEntries.DefinedNameEntry)packager.ExternalLinkMap[pivotTable.CacheData];

					System.Xml.XmlTextWriter w1 = XmlReaderFactory.CreatePartWriter(constA,archive);
					PivotTablePartWriting.PivotTableWriter auxtable = new PivotTablePartWriting.PivotTableWriter(pivotTable , cacheEntry.aENNXZB04);
					auxtable.WriteXml(w1);
					w1.Flush();

					string newTargetData = FeatureFlags.IUuZohKNx(679982) + cacheEntry.Ej88A6iq5 + FeatureFlags.IUuZohKNx(680054);
					WriteSingleRelationship(constB  , FeatureFlags.IUuZohKNx(680066), newTargetData, null);
				}
			}
		}

		/// <summary>
		/// Returns when FeatureFlags.iew(24424) is true. Each chart part is named from its number
		/// RO9oHE9sy, then its embeddings, relationship part and own drawing follow.
		/// </summary>
		private void WriteCharts(System.Collections.ArrayList dbSTs)
		{
			if(FeatureFlags.iew(24424))return;			
			for(int i=0;i<dbSTs.Count;i++)
			{
				SheetPartCharts.ChartEntry dbST = (SheetPartCharts.ChartEntry)dbSTs[i];
				string constA = FeatureFlags.IUuZohKNx(680246) + App.CellFormatting.EnumConverters.IntToText(dbST.RO9oHE9sy) + FeatureFlags.IUuZohKNx(680280);

				System.Xml.XmlTextWriter w1 = XmlReaderFactory.CreatePartWriter(constA,archive);
				ChartPartWriting.ChartPartWriter dbSTWrapper= new ChartPartWriting.ChartPartWriter(dbST);
				dbSTWrapper.mQXZdG9Z6(w1);
				w1.Flush();

				WriteChartEmbeddings(dbST);

				if(dbST.eql.Count!=0)
					WriteChartRelationships(dbST);

				// A chart with its own drawing goes to WriteChartDrawing. That method calls
				// WriteCharts again for charts inside the drawing, so nested charts are written
				// through the same path.
				if(dbST.EQ7PfBuhw!=null)
					WriteChartDrawing(dbST);
			}
		}

		private void WriteChartEmbeddings(SheetPartCharts.ChartEntry dbST)
		{
			int embPartCnt = dbST.JqM8uL5dA.Count;
			if(embPartCnt==0)return;
			for(int j=0;j<embPartCnt;j++)
			{
				EmbeddedParts.EmbeddedPart embPart = (EmbeddedParts.EmbeddedPart)dbST.JqM8uL5dA[j];
				WriteEmbeddedPart(embPart);
				packager.RegisterExtension(embPart.eqi);
			}
		}

		private void WriteDrawingEmbeddings(ShapeModel.ChartLookup dbSTGrSlice)
		{
			int embPartCnt = dbSTGrSlice.awYSFD0SF.Count;
			if(embPartCnt==0)return;
			for(int j=0;j<embPartCnt;j++)
			{
				EmbeddedParts.EmbeddedPart embPart = (EmbeddedParts.EmbeddedPart)dbSTGrSlice.awYSFD0SF[j];
				WriteEmbeddedPart(embPart);
				packager.RegisterExtension(embPart.eqi);
			}
		}

		/// <summary>
		/// Stores the bytes eqh under a constant prefix plus eqi. The callers then register eqi
		/// with the packager.
		/// </summary>
		private void WriteEmbeddedPart(EmbeddedParts.EmbeddedPart embPart)
		{
			string partName = FeatureFlags.IUuZohKNx(680292) + embPart.eqi;
			PackageArchiveEntries.ArchiveEntry zipArchiveItem =  archive.kuhuTsZSe(partName);
			
			zipArchiveItem.method_5(System.DateTime.Now);
			
			archive.Write(embPart.eqh , 0 ,embPart.eqh.Length);
			
			archive.Flush();
		}

		private void WriteChartRelationships(SheetPartCharts.ChartEntry dbST)
		{
			// The local holds the chart number RO9oHE9sy, the same number WriteCharts used for the
			// chart part, so this relationship part pairs with that chart.
			int slicesCnt = dbST.RO9oHE9sy;
			string constA = FeatureFlags.IUuZohKNx(680314) + App.CellFormatting.EnumConverters.IntToText(slicesCnt) + FeatureFlags.IUuZohKNx(680360);

			System.Xml.XmlTextWriter w1 = XmlReaderFactory.CreatePartWriter(constA,archive);
			RelationshipPartWriting.RelationshipPartWriter.S9nuFOOsw(w1, dbST.eql);	
			w1.Flush();
		}

		private void WriteChartDrawing(SheetPartCharts.ChartEntry dbST)
		{
			// Returns when FeatureFlags.iew(24428) is true, which also skips any charts nested in
			// the drawing.
			if(FeatureFlags.iew(24428)) return;
			
			string tablePartName = FeatureFlags.IUuZohKNx(680382) + dbST.EQ7PfBuhw.QKNi19bau;
			System.Xml.XmlTextWriter w1 = XmlReaderFactory.CreatePartWriter(tablePartName,archive);
			
			DrawingExport.SheetDrawingWriter sstWrapper = new DrawingExport.SheetDrawingWriter(dbST.EQ7PfBuhw);
			sstWrapper.WriteDrawing(w1);
			w1.Flush();

			System.Collections.ArrayList tableCol= dbST.EQ7PfBuhw.xhMb7n5Ai;
			if(tableCol!=null && tableCol.Count > 0)
			{
				string constD = FeatureFlags.IUuZohKNx(680410) + dbST.EQ7PfBuhw.QKNi19bau + FeatureFlags.IUuZohKNx(680450);

				w1 = XmlReaderFactory.CreatePartWriter(constD,archive);
				RelationshipPartWriting.RelationshipPartWriter.S9nuFOOsw(w1, tableCol);
				w1.Flush();	
			}

			// The drawing part is registered with the packager under a prefixed name after its
			// relationship part is written.
			packager.AddDefaultPart(FeatureFlags.IUuZohKNx(680464)+ tablePartName, FeatureFlags.IUuZohKNx(680470));

			if( dbST.EQ7PfBuhw.NkHguJRcY.Count != 0)			
				WriteCharts(dbST.EQ7PfBuhw.NkHguJRcY);		
		}
		
		/// <summary>
		/// Returns when FeatureFlags.iew(24432) is true. The extension part and its relationship
		/// part are written only when the extension data has relationships in KJ2osZbtb.
		/// </summary>
		private void WriteSheetExtension(PackageSheetParts.PackageSheetPart wsInfo)
		{
			if(FeatureFlags.iew(24432)) return;
			SheetPartExtensions.SheetExtensionData extC7wrkshs= wsInfo.QGTaUJ6Zy;

			if (extC7wrkshs != null && extC7wrkshs.KJ2osZbtb != null && extC7wrkshs.KJ2osZbtb.Count != 0) 
			{
				string worksheetExtParts = FeatureFlags.IUuZohKNx(680616) + extC7wrkshs.BXp606pKd;
				System.Xml.XmlTextWriter w1 = XmlReaderFactory.CreatePartWriter(worksheetExtParts ,archive);
				SheetExtensionPartWriting.SheetExtensionPartWriter cpStWrapper = new SheetExtensionPartWriting.SheetExtensionPartWriter(wsInfo);
				cpStWrapper.mPsNtW2at(w1);
				w1.Flush();

				if(extC7wrkshs.KJ2osZbtb != null && extC7wrkshs.KJ2osZbtb.Count > 0)
				{
					string constA = FeatureFlags.IUuZohKNx(680644) + extC7wrkshs.BXp606pKd + FeatureFlags.IUuZohKNx(680684);
					w1 = XmlReaderFactory.CreatePartWriter(constA,archive);	
					RelationshipPartWriting.RelationshipPartWriter.S9nuFOOsw(w1, extC7wrkshs.KJ2osZbtb);	
					w1.Flush();
				}												
			}
		}
		
		/// <summary>
		/// Returns when FeatureFlags.iew(24436) is true or when the drawing's KJ2osZbtb is null.
		/// The relationship part is still decided by xhMb7n5Ai, not by KJ2osZbtb.
		/// </summary>
		private void WriteSheetDrawing(PackageSheetParts.PackageSheetPart wsInfo)
		{
			if(FeatureFlags.iew(24436)) return;
			if(wsInfo.Cl5XTMXnW.KJ2osZbtb==null)return;
			string constA = FeatureFlags.IUuZohKNx(680698)+ wsInfo.Cl5XTMXnW.QKNi19bau;
			string constB = FeatureFlags.IUuZohKNx(680726)+ wsInfo.Cl5XTMXnW.QKNi19bau + FeatureFlags.IUuZohKNx(680766);

			System.Xml.XmlTextWriter w1 = XmlReaderFactory.CreatePartWriter(constA,archive);
			DrawingExport.SheetDrawingWriter sstWrapper = new DrawingExport.SheetDrawingWriter(wsInfo.Cl5XTMXnW);
			sstWrapper.WriteDrawing(w1);
			w1.Flush();

			WriteDrawingEmbeddings(wsInfo.Cl5XTMXnW);

			if(wsInfo.Cl5XTMXnW.xhMb7n5Ai != null && wsInfo.Cl5XTMXnW.xhMb7n5Ai.Count > 0)
			{
				w1 = XmlReaderFactory.CreatePartWriter(constB,archive);
				RelationshipPartWriting.RelationshipPartWriter.S9nuFOOsw(w1, wsInfo.Cl5XTMXnW.xhMb7n5Ai);	
				w1.Flush();
			}
		}

		private void WriteComments(PackageSheetParts.PackageSheetPart wsInfo)
		{
			// Sheets for which WKAdlFRJt returns false get no comments part.
			if(!wsInfo.WKAdlFRJt())return;			
			string constSrcPartsA = FeatureFlags.IUuZohKNx(680780) + wsInfo.NuKp7841G;
			if(!packager.UsesNewFormat)
			{
				new WorkbookFiles.Export.CommentExporter(serializer, wsInfo).Save(constSrcPartsA, archive);
				return;
			}
			System.Xml.XmlTextWriter w1 = XmlReaderFactory.CreatePartWriter(constSrcPartsA,archive);
			CommentExport.CommentsWriter ctrlProp = new CommentExport.CommentsWriter(wsInfo);
			ctrlProp.WriteComments(w1);
			w1.Flush();
		}

		/// <summary>
		/// The relationship part takes the sheet number ejy, the same number the sheet part uses,
		/// so the two stay paired. Chart sheets use their own prefix and suffix.
		/// </summary>
		private void WriteSheetRelationships(PackageSheetParts.PackageSheetPart wsInfo)
		{
			if(wsInfo.ejz != null && wsInfo.ejz.Count != 0)
			{
				string constSrcPartsA = FeatureFlags.IUuZohKNx(680790) + App.CellFormatting.EnumConverters.IntToText(wsInfo.ejy) + FeatureFlags.IUuZohKNx(680844);
				if(wsInfo.B4rsHC2m0.Type == Aspose.Cells.SheetType.Chart)constSrcPartsA = FeatureFlags.IUuZohKNx(680866) + App.CellFormatting.EnumConverters.IntToText(wsInfo.ejy) + FeatureFlags.IUuZohKNx(680922);
			
				System.Xml.XmlTextWriter w1 = XmlReaderFactory.CreatePartWriter(constSrcPartsA,archive);
				RelationshipPartWriting.RelationshipPartWriter.S9nuFOOsw(w1, wsInfo.ejz);
				w1.Flush();
			}
		}

		private void WriteChartSheet(PackageSheetParts.PackageSheetPart wsInfo)
		{
			// The part name is a constant prefix plus the sheet number ejy. The XML path below
			// appends a constant extension.
			string constSrcPartsA = FeatureFlags.IUuZohKNx(680944) + App.CellFormatting.EnumConverters.IntToText(wsInfo.ejy);
			// A binary package's sheet part holds the sheet's records, under the binary suffix.
			if(!packager.UsesNewFormat)
			{
				new WorkbookFiles.Export.WorksheetExporter(serializer, wsInfo).Save(constSrcPartsA + packager.FileSuffix, archive);
				return;
			}
			System.Xml.XmlTextWriter w1 = XmlReaderFactory.CreatePartWriter(constSrcPartsA + FeatureFlags.IUuZohKNx(680988),archive);
			ChartSheetWriting.ChartSheetWriter cpStWrapper = new ChartSheetWriting.ChartSheetWriter(wsInfo);
			cpStWrapper.fvl(w1);
			w1.Flush();
		}

		private void WriteWorksheet(PackageSheetParts.PackageSheetPart wsInfo)
		{
			// Named the same way as chart sheets, from a prefix and ejy, but with the worksheet
			// prefix.
			string constSrcPartsA = FeatureFlags.IUuZohKNx(681000) + App.CellFormatting.EnumConverters.IntToText(wsInfo.ejy);
			// A binary package's sheet part holds the sheet's records, under the binary suffix.
			if(!packager.UsesNewFormat)
			{
				new WorkbookFiles.Export.WorksheetExporter(serializer, wsInfo).Save(constSrcPartsA + packager.FileSuffix, archive);
				return;
			}
			System.Xml.XmlTextWriter w1 = XmlReaderFactory.CreatePartWriter(constSrcPartsA + FeatureFlags.IUuZohKNx(681042),archive);
			AutoFilterConditionWriting.ConditionWriter cpStWrapper = new AutoFilterConditionWriting.ConditionWriter(wsInfo , packager.PartWriter , saveOptions);
			// The shared workbookWriter is handed to the worksheet writer before est writes the
			// sheet.
			cpStWrapper.iL8NuH3pfn=workbookWriter;
			cpStWrapper.est(w1);
			w1.Flush();
		}

		/// <summary>
		/// Writes packager.PropertyEntries as the package's root relationship part. Save calls it
		/// after the property and workbook parts.
		/// </summary>
		private void WriteRootRelationships()
		{
			string constSrcPartsA = FeatureFlags.IUuZohKNx(681054);
			System.Xml.XmlTextWriter w1 = XmlReaderFactory.CreatePartWriter(constSrcPartsA,archive);
			RelationshipPartWriting.RelationshipPartWriter.S9nuFOOsw(w1, packager.PropertyEntries);
			w1.Flush();
		}

		private void WriteWorkbookPart()
		{
			string constSrcPartsA = FeatureFlags.IUuZohKNx(681110);
			System.Xml.XmlTextWriter w1 = XmlReaderFactory.CreatePartWriter(constSrcPartsA,archive);
			WorkbookParts.WorkbookPartWriter cpStWrapper = new WorkbookParts.WorkbookPartWriter(packager);
			cpStWrapper.WritePart(w1);
			w1.Flush();

			// With link state present, the source relationship part named after the file name of
			// ati.OutputPath is copied to a fixed target. CopyRelationships passes it through
			// RedirectLinks on the way.
			if(workbook.ati!=null)
			{
				string sourceRels = FeatureFlags.IUuZohKNx(681152) + System.IO.Path.GetFileName(workbook.ati.OutputPath) + FeatureFlags.IUuZohKNx(681186);
				string targetRels = FeatureFlags.IUuZohKNx(681200);
				CopyRelationships(sourceRels , targetRels);
			}
		}

		private void WriteConnections()
		{
			// No connections part is written while axkmQBgmd is null.
			if(workbook.axkmQBgmd==null)return;

			string constSrcPartsA = FeatureFlags.IUuZohKNx(681264);
			System.Xml.XmlTextWriter w1 = XmlReaderFactory.CreatePartWriter(constSrcPartsA,archive);
			ConnectionsPartWriting.ConnectionsPartWriter cpStWrapper = new ConnectionsPartWriting.ConnectionsPartWriter(packager);
			cpStWrapper.dxHNOSgKe(w1);
			w1.Flush();
		}

		private void WriteWorksheetXml()
		{
			string constSrcPartsA = FeatureFlags.IUuZohKNx(681304);
			// In a binary package, Path.ChangeExtension swaps the last extension for FileSuffix,
			// adding a dot if the suffix has none. For example, "a/b.x" with suffix "y" becomes
			// "a/b.y".
			if(!packager.UsesNewFormat)
			{
				new WorkbookPartWriting.WorkbookWriter(serializer, workbook).Save(System.IO.Path.ChangeExtension(constSrcPartsA, packager.FileSuffix), archive);
				return;
			}
			System.Xml.XmlTextWriter w1 = XmlReaderFactory.CreatePartWriter(constSrcPartsA,archive);
			WorksheetExport.WorksheetXmlWriter cpStWrapper = new WorksheetExport.WorksheetXmlWriter(packager);
			cpStWrapper.WriteXml(w1);
			w1.Flush();
		}

		private void WriteStylesPart()
		{
			string constSrcPartsA = FeatureFlags.IUuZohKNx(681348);
			if(!packager.UsesNewFormat)
			{
				new StylesPartWriting.StylesWriter(serializer, packager).Save(System.IO.Path.ChangeExtension(constSrcPartsA, packager.FileSuffix), archive);
				return;
			}
			System.Xml.XmlTextWriter w1 = XmlReaderFactory.CreatePartWriter(constSrcPartsA,archive);
			// Writes through the shared workbookWriter created in Save, so this must not run
			// before that assignment.
			workbookWriter.WriteWorkbook(w1);
			w1.Flush();
		}

		/// <summary>
		/// Follows the same XML-or-binary switch as the parts around it, with the binary name taken
		/// from ChangeExtension.
		/// </summary>
		private void WriteAuxiliaryPart()
		{
			string constSrcPartsA = FeatureFlags.IUuZohKNx(681378);
			if(!packager.UsesNewFormat)
			{
				new XlsbWorkbookExport.WorkbookWriter(serializer, packager).WriteEntry(System.IO.Path.ChangeExtension(constSrcPartsA, packager.FileSuffix), archive);
				return;
			}
			System.Xml.XmlTextWriter w1 = XmlReaderFactory.CreatePartWriter(constSrcPartsA,archive);
			WorkbookPartXmlWriting.WorkbookPartXmlWriter cpStWrapper = new WorkbookPartXmlWriting.WorkbookPartXmlWriter(packager);
			cpStWrapper.fwp(w1);
			w1.Flush();
		}

		/// <summary>
		/// ImageWriter writes the images straight into the archive, creating its own entries.
		/// </summary>
		private void WriteMedia()
		{
			ImageExport.ImageWriter cpStWrapper = new ImageExport.ImageWriter(packager);
			cpStWrapper.WriteImages(archive);
		}

		/// <summary>
		/// Writes a fixed XML document whose element names, attribute and values all come from
		/// constants. Only WriteContentTypeProperties calls it.
		/// </summary>
		private void WriteDocumentInformation()
		{
			string constSrcPartsA = FeatureFlags.IUuZohKNx(681412);
			System.Xml.XmlTextWriter w1 = XmlReaderFactory.CreatePartWriter(constSrcPartsA,archive);
			w1.WriteStartDocument(true);
			w1.WriteStartElement(FeatureFlags.IUuZohKNx(681454));
			w1.WriteAttributeString(FeatureFlags.IUuZohKNx(681484),null,FeatureFlags.IUuZohKNx(681498));
			w1.WriteElementString(FeatureFlags.IUuZohKNx(681622),FeatureFlags.IUuZohKNx(681640));
			w1.WriteElementString(FeatureFlags.IUuZohKNx(681682),FeatureFlags.IUuZohKNx(681694));
			w1.WriteElementString(FeatureFlags.IUuZohKNx(681736),FeatureFlags.IUuZohKNx(681746));
			w1.WriteEndElement();
			w1.WriteEndDocument();
			w1.Flush();
		}

		/// <summary>
		/// Runs only when FeatureFlags.iew(24440) returns true, unlike its neighbours, which return
		/// on true. It writes a root with two attributes and a container holding nine elements,
		/// each with one attribute.
		/// </summary>
		private void WriteContentTypeSchema()
		{
			if(FeatureFlags.iew(24440))
			{
				string constSrcPartsA = FeatureFlags.IUuZohKNx(681788);
				System.Xml.XmlTextWriter w1 = XmlReaderFactory.CreatePartWriter(constSrcPartsA,archive);
				w1.WriteStartDocument(true);
				w1.WriteStartElement(FeatureFlags.IUuZohKNx(681840));
				w1.WriteAttributeString(FeatureFlags.IUuZohKNx(681876),null,FeatureFlags.IUuZohKNx(681898));
				w1.WriteAttributeString(FeatureFlags.IUuZohKNx(681978),FeatureFlags.IUuZohKNx(681992),null,FeatureFlags.IUuZohKNx(682000));
				w1.WriteStartElement(FeatureFlags.IUuZohKNx(682130),null);

				{
					w1.WriteStartElement(FeatureFlags.IUuZohKNx(682160),null);
					w1.WriteAttributeString(FeatureFlags.IUuZohKNx(682188),FeatureFlags.IUuZohKNx(682204));
					w1.WriteEndElement();
				}

				{
					w1.WriteStartElement(FeatureFlags.IUuZohKNx(682328),null);
					w1.WriteAttributeString(FeatureFlags.IUuZohKNx(682356),FeatureFlags.IUuZohKNx(682372));
					w1.WriteEndElement();
				}

				{
					w1.WriteStartElement(FeatureFlags.IUuZohKNx(682440),null);
					w1.WriteAttributeString(FeatureFlags.IUuZohKNx(682468),FeatureFlags.IUuZohKNx(682484));
					w1.WriteEndElement();
				}

				{
					w1.WriteStartElement(FeatureFlags.IUuZohKNx(682544),null);
					w1.WriteAttributeString(FeatureFlags.IUuZohKNx(682572),FeatureFlags.IUuZohKNx(682588));
					w1.WriteEndElement();
				}

				{
					w1.WriteStartElement(FeatureFlags.IUuZohKNx(682722),null);
					w1.WriteAttributeString(FeatureFlags.IUuZohKNx(682750),FeatureFlags.IUuZohKNx(682766));
					w1.WriteEndElement();
				}

				{
					w1.WriteStartElement(FeatureFlags.IUuZohKNx(682820),null);
					w1.WriteAttributeString(FeatureFlags.IUuZohKNx(682848),FeatureFlags.IUuZohKNx(682864));
					w1.WriteEndElement();
				}

				{
					w1.WriteStartElement(FeatureFlags.IUuZohKNx(682998),null);
					w1.WriteAttributeString(FeatureFlags.IUuZohKNx(683026),FeatureFlags.IUuZohKNx(683042));
					w1.WriteEndElement();
				}

				{
					w1.WriteStartElement(FeatureFlags.IUuZohKNx(683118),null);
					w1.WriteAttributeString(FeatureFlags.IUuZohKNx(683146),FeatureFlags.IUuZohKNx(683162));
					w1.WriteEndElement();
				}

				{
					w1.WriteStartElement(FeatureFlags.IUuZohKNx(683308),null);
					w1.WriteAttributeString(FeatureFlags.IUuZohKNx(683336),FeatureFlags.IUuZohKNx(683352));
					w1.WriteEndElement();
				}

				w1.WriteEndElement();
				w1.WriteEndDocument();
				w1.Flush();
			}
		}

		/// <summary>
		/// Returns when FeatureFlags.iew(24444) is true. It writes a root with two attributes and
		/// one nested element pair carrying a single attribute.
		/// </summary>
		private void WriteContentTypeSchemaItem()
		{
			if(FeatureFlags.iew(24444))return;
			string constSrcPartsA = FeatureFlags.IUuZohKNx(683428);
			System.Xml.XmlTextWriter w1 = XmlReaderFactory.CreatePartWriter(constSrcPartsA,archive);
			w1.WriteStartDocument(true);
			w1.WriteStartElement(FeatureFlags.IUuZohKNx(683480));
			w1.WriteAttributeString(FeatureFlags.IUuZohKNx(683516),null,FeatureFlags.IUuZohKNx(683538));
			w1.WriteAttributeString(FeatureFlags.IUuZohKNx(683618),FeatureFlags.IUuZohKNx(683632),null,FeatureFlags.IUuZohKNx(683640));
			{
				w1.WriteStartElement(FeatureFlags.IUuZohKNx(683770),null);
				w1.WriteStartElement(FeatureFlags.IUuZohKNx(683800),null);
				w1.WriteAttributeString(FeatureFlags.IUuZohKNx(683828),FeatureFlags.IUuZohKNx(683844));
				w1.WriteEndElement();
				w1.WriteEndElement();
			}
			w1.WriteEndDocument();
			w1.Flush();
		}

		/// <summary>
		/// Returns when FeatureFlags.iew(24448) is true. It writes a root with two attributes and a
		/// container of eleven elements, each with one attribute.
		/// </summary>
		private void WriteContentTypeSchemaProperties()
		{
			if(FeatureFlags.iew(24448))return;
			string constSrcPartsA = FeatureFlags.IUuZohKNx(683968);
			System.Xml.XmlTextWriter w1 = XmlReaderFactory.CreatePartWriter(constSrcPartsA,archive);
			w1.WriteStartDocument(true);
			w1.WriteStartElement(FeatureFlags.IUuZohKNx(684020));
			w1.WriteAttributeString(FeatureFlags.IUuZohKNx(684056),null,FeatureFlags.IUuZohKNx(684078));
			w1.WriteAttributeString(FeatureFlags.IUuZohKNx(684158),FeatureFlags.IUuZohKNx(684172),null,FeatureFlags.IUuZohKNx(684180));
			w1.WriteStartElement(FeatureFlags.IUuZohKNx(684310),null);
			{
				w1.WriteStartElement(FeatureFlags.IUuZohKNx(684340),null);
				w1.WriteAttributeString(FeatureFlags.IUuZohKNx(684368),FeatureFlags.IUuZohKNx(684384));
				w1.WriteEndElement();
			}
			{
				w1.WriteStartElement(FeatureFlags.IUuZohKNx(684510),null);
				w1.WriteAttributeString(FeatureFlags.IUuZohKNx(684538),FeatureFlags.IUuZohKNx(684554));
				w1.WriteEndElement();
			}
			{
				w1.WriteStartElement(FeatureFlags.IUuZohKNx(684708),null);
				w1.WriteAttributeString(FeatureFlags.IUuZohKNx(684736),FeatureFlags.IUuZohKNx(684752));
				w1.WriteEndElement();
			}
			{
				w1.WriteStartElement(FeatureFlags.IUuZohKNx(684820),null);
				w1.WriteAttributeString(FeatureFlags.IUuZohKNx(684848),FeatureFlags.IUuZohKNx(684864));
				w1.WriteEndElement();
			}
			{
				w1.WriteStartElement(FeatureFlags.IUuZohKNx(684988),null);
				w1.WriteAttributeString(FeatureFlags.IUuZohKNx(685016),FeatureFlags.IUuZohKNx(685032));
				w1.WriteEndElement();
			}
			{
				w1.WriteStartElement(FeatureFlags.IUuZohKNx(685108),null);
				w1.WriteAttributeString(FeatureFlags.IUuZohKNx(685136),FeatureFlags.IUuZohKNx(685152));
				w1.WriteEndElement();
			}
			{
				w1.WriteStartElement(FeatureFlags.IUuZohKNx(685286),null);
				w1.WriteAttributeString(FeatureFlags.IUuZohKNx(685314),FeatureFlags.IUuZohKNx(685330));
				w1.WriteEndElement();
			}
			{
				w1.WriteStartElement(FeatureFlags.IUuZohKNx(685464),null);
				w1.WriteAttributeString(FeatureFlags.IUuZohKNx(685492),FeatureFlags.IUuZohKNx(685508));
				w1.WriteEndElement();
			}
			{
				w1.WriteStartElement(FeatureFlags.IUuZohKNx(685654),null);
				w1.WriteAttributeString(FeatureFlags.IUuZohKNx(685682),FeatureFlags.IUuZohKNx(685698));
				w1.WriteEndElement();
			}
			{
				w1.WriteStartElement(FeatureFlags.IUuZohKNx(685766),null);
				w1.WriteAttributeString(FeatureFlags.IUuZohKNx(685794),FeatureFlags.IUuZohKNx(685810));
				w1.WriteEndElement();
			}
			{
				w1.WriteStartElement(FeatureFlags.IUuZohKNx(685864),null);
				w1.WriteAttributeString(FeatureFlags.IUuZohKNx(685892),FeatureFlags.IUuZohKNx(685908));
				w1.WriteEndElement();
			}
			w1.WriteEndElement();
			w1.WriteEndDocument();
			w1.Flush();
		}

		/// <summary>
		/// Returns when FeatureFlags.iew(24452) is true, or when any imported link entry's
		/// SecondText contains a constant marker. Otherwise it writes its parts only if the
		/// workbook has content-type properties or PropertyEntries already names a certain part.
		/// </summary>
		private void WriteContentTypeProperties()
		{
			if(FeatureFlags.iew(24452))return;
			App.LinkCleanup.LinkCleaner linkCleaner = workbook.ati;
			if(linkCleaner!=null)
			{
				System.Collections.ArrayList parts = linkCleaner.LinkEntries;
				foreach(ImportState.ImportContext part in parts)
					if(part.SecondText.IndexOf(FeatureFlags.IUuZohKNx(685994))!=-1)return;
			}

			bool hasPart = packager.ContainsPartName(packager.PropertyEntries , FeatureFlags.IUuZohKNx(686016));
			Aspose.Cells.Properties.ContentTypePropertyCollection contentTypeProperties = packager.Workbook.ContentTypeProperties;
			if(contentTypeProperties.Count == 0 && !hasPart)return; 

			string constSrcPartsA = FeatureFlags.IUuZohKNx(686174);
			System.Xml.XmlTextWriter w1 = XmlReaderFactory.CreatePartWriter(constSrcPartsA,archive);
			ContentTypeWriting.ContentTypePropertiesWriter cpStWrapper = new ContentTypeWriting.ContentTypePropertiesWriter(packager);
			cpStWrapper.WriteProperties(w1);
			w1.Flush();

			// After the properties part come the document information, the custom properties part,
			// the three schema parts, and then three relationship parts of one relationship each.
			WriteDocumentInformation();

			constSrcPartsA = FeatureFlags.IUuZohKNx(686216);
			w1 = XmlReaderFactory.CreatePartWriter(constSrcPartsA,archive);
			WorkbookFiles.Export.CustomProperties.CustomPropertiesWriter cpStWrapper4 = new WorkbookFiles.Export.CustomProperties.CustomPropertiesWriter(packager);
			cpStWrapper4.WriteCustomProperties(w1);
			w1.Flush();

			WriteContentTypeSchema();
			WriteContentTypeSchemaItem();
			WriteContentTypeSchemaProperties();

			// Each of the three relationship parts is built from constants only: id, type, target
			// and part name.
			System.Collections.ArrayList rels = new System.Collections.ArrayList();
			Descriptors.ReferenceInfo rel = new Descriptors.ReferenceInfo();
			rel.Reference = FeatureFlags.IUuZohKNx(686258);
			rel.Scope = FeatureFlags.IUuZohKNx(686270);
			rel.Path = FeatureFlags.IUuZohKNx(686438);
			rels.Add(rel);
			string relsName = FeatureFlags.IUuZohKNx(686470);
			w1 = XmlReaderFactory.CreatePartWriter(relsName,archive);
			RelationshipPartWriting.RelationshipPartWriter.S9nuFOOsw(w1, rels);
			w1.Flush();

			rels = new System.Collections.ArrayList();
			rel = new Descriptors.ReferenceInfo();
			rel.Reference = FeatureFlags.IUuZohKNx(686534);
			rel.Scope = FeatureFlags.IUuZohKNx(686546);
			rel.Path = FeatureFlags.IUuZohKNx(686714);
			rels.Add(rel);
			relsName = FeatureFlags.IUuZohKNx(686746);
			w1 = XmlReaderFactory.CreatePartWriter(relsName,archive);
			RelationshipPartWriting.RelationshipPartWriter.S9nuFOOsw(w1, rels);
			w1.Flush();

			rels = new System.Collections.ArrayList();
			rel = new Descriptors.ReferenceInfo();
			rel.Reference = FeatureFlags.IUuZohKNx(686810);
			rel.Scope = FeatureFlags.IUuZohKNx(686822);
			rel.Path = FeatureFlags.IUuZohKNx(686990);
			rels.Add(rel);
			relsName = FeatureFlags.IUuZohKNx(687022);
			w1 = XmlReaderFactory.CreatePartWriter(relsName,archive);
			RelationshipPartWriting.RelationshipPartWriter.S9nuFOOsw(w1, rels);
			w1.Flush();
		}

		private void WriteDocumentProperties()
		{
			// Nothing is written unless the packager reports custom properties.
			if(!packager.HasCustomProperties())return;
			string constSrcPartsA = FeatureFlags.IUuZohKNx(687086);
			System.Xml.XmlTextWriter w1 = XmlReaderFactory.CreatePartWriter(constSrcPartsA,archive);
			global::DocumentProperties.DocumentPropertiesWriter cpStWrapper = new global::DocumentProperties.DocumentPropertiesWriter(packager);
			cpStWrapper.WriteDocument(w1);
			w1.Flush();
		}

		private void WriteExtendedProperties()
		{
			string constSrcPartsA = FeatureFlags.IUuZohKNx(687128);
			System.Xml.XmlTextWriter w1 = XmlReaderFactory.CreatePartWriter(constSrcPartsA,archive);
			ExtendedProperties.ExtendedPropertiesWriter cpStWrapper = new ExtendedProperties.ExtendedPropertiesWriter(packager);
			cpStWrapper.WriteXml(w1);
			w1.Flush();
		}

		private void WriteCoreProperties()
		{
			string constSrcPartsA = FeatureFlags.IUuZohKNx(687164);
			System.Xml.XmlTextWriter w1 = XmlReaderFactory.CreatePartWriter(constSrcPartsA,archive);
			CoreProperties.CorePropertiesWriter cpStWrapper = new CoreProperties.CorePropertiesWriter(packager);
			cpStWrapper.WriteXml(w1);
			w1.Flush();
		}

		private void WriteContentTypesPart()
		{
			// Writes the packager's part list through RelationshipPartWriter.epv. It comes first
			// after the source copies.
			string constSrcPartsA = FeatureFlags.IUuZohKNx(687202);
			System.Xml.XmlTextWriter w1 = XmlReaderFactory.CreatePartWriter(constSrcPartsA,archive);
			RelationshipPartWriting.RelationshipPartWriter.epv(packager, w1);
			w1.Flush();
		}

		/// <summary>
		/// Written on every save, with no condition, as the last part before the archive is
		/// finished.
		/// </summary>
		private void WriteCustomProperties()
		{
			System.Xml.XmlTextWriter w1 = XmlReaderFactory.CreatePartWriter(FeatureFlags.IUuZohKNx(687228),archive);
			global::CustomProperties.CustomPropertiesWriter cpStWrapper = new global::CustomProperties.CustomPropertiesWriter(packager);
			cpStWrapper.WriteXml(w1);
			w1.Flush();
		}

		private void WriteXmlMaps()
		{
			Aspose.Cells.XmlMapCollection xmlMaps = packager.Workbook.Worksheets.XmlMaps;
			// Skipped when XmlMaps is null or empty.
			if(xmlMaps != null && xmlMaps.Count != 0)
			{
				string constSrcPartsA = FeatureFlags.IUuZohKNx(687270);
				System.Xml.XmlTextWriter w1 = XmlReaderFactory.CreatePartWriter(constSrcPartsA,archive);
				XmlMapPartWriting.XmlMapsWriter cpStWrapper = new XmlMapPartWriting.XmlMapsWriter(packager);
				cpStWrapper.Write(w1);
				w1.Flush();
			}
		}

		/// <summary>
		/// Copies, byte for byte, every source entry whose name starts with a constant prefix,
		/// unless ati.IsExcluded rejects its file name. Unlike CopyMatchingParts, it neither checks
		/// method_18 nor routes relationship parts through CopyRelationships.
		/// </summary>
		private void CopyRemainingLinkParts()
		{
			if(sourceArchive == null)return;
			string prefix = FeatureFlags.IUuZohKNx(687302);
			System.Collections.IEnumerator entries = sourceArchive.GetEnumerator();
			while(entries.MoveNext())
			{
				PackageArchiveEntries.ArchiveEntry entry = (PackageArchiveEntries.ArchiveEntry)entries.Current;
				if(entry.bfd().StartsWith(prefix) && !workbook.ati.IsExcluded(System.IO.Path.GetFileName(entry.bfd())))
					CopyEntry(entry, entry.bfd());
			}
		}

		private void CopySourceVbaProject()
		{
			// The project part at ati.SourcePath and its relationship part are copied to fixed
			// target names. The relationship part's source name is built from the project's file
			// name.
			string vbaPath = workbook.ati.SourcePath;
			CopyPart(vbaPath, FeatureFlags.IUuZohKNx(687332));
			CopyPart(FeatureFlags.IUuZohKNx(687370) + System.IO.Path.GetFileName(vbaPath) + FeatureFlags.IUuZohKNx(687392), FeatureFlags.IUuZohKNx(687406));
			PackageCustomProperties.PackageCustomProperty signature = workbook.ati.SHJIextc9(FeatureFlags.IUuZohKNx(687466));
			if(signature != null)
			{
				string target = signature.S9nuFOOsw;
				// A leading slash is removed before the signature part is copied, turning "/a/b"
				// into "a/b".
				if(target[0] == '/')
					target = target.Substring(1);
				CopyPart(target, target);
			}
		}

		/// <summary>
		/// Runs only when FeatureFlags.iew(24456) returns true and link state exists. It copies
		/// source parts by prefix in a fixed order: two prefixes are included only when
		/// Settings.method_7() or IsDigitallySigned holds, and one exact part is renamed. It
		/// finishes with the remaining link parts and the imported parts.
		/// </summary>
		private void CopySourceParts()
		{
			if(FeatureFlags.iew(24456))
			{
				if(workbook.ati == null)return;
				CopyPartsWithPrefix(FeatureFlags.IUuZohKNx(687560));
				CopyPartsWithPrefix(FeatureFlags.IUuZohKNx(687588));
				if(workbook.Settings.method_7())
					CopyPartsWithPrefix(FeatureFlags.IUuZohKNx(687612));
				CopyPartsWithPrefix(FeatureFlags.IUuZohKNx(687642));
				if(workbook.IsDigitallySigned)
					CopyPartsWithPrefix(FeatureFlags.IUuZohKNx(687682));
				CopyPartsWithPrefix(FeatureFlags.IUuZohKNx(687716));
				CopyPartsWithPrefix(FeatureFlags.IUuZohKNx(687740));
				CopyPartsWithPrefix(FeatureFlags.IUuZohKNx(687776));
				CopyPartsWithPrefix(FeatureFlags.IUuZohKNx(687802));
				CopyPart(FeatureFlags.IUuZohKNx(687820), FeatureFlags.IUuZohKNx(687870));
				CopyPartsWithPrefix(FeatureFlags.IUuZohKNx(687920));
				CopyRemainingLinkParts();
				CopyImportedParts();
			}
		}

		/// <summary>
		/// Returns when FeatureFlags.iew(24460) is true. Each imported link entry copies its part
		/// from SecondText to ThirdText, then copies the matching relationship parts, named through
		/// DecorateFileName, with their links redirected.
		/// </summary>
		private void CopyImportedParts()
		{
			if(FeatureFlags.iew(24460))return;
			if(workbook.ati != null && workbook.ati.LinkEntries.Count != 0)
			{
				System.Collections.ArrayList parts = workbook.ati.LinkEntries;
				for(int i=0;i<parts.Count;i++)
				{
					ImportState.ImportContext part = (ImportState.ImportContext)parts[i];
					CopyPart(part.SecondText, part.ThirdText);
					string sourceRels = App.CellFormatting.EnumConverters.DecorateFileName(part.SecondText);
					string targetRels = App.CellFormatting.EnumConverters.DecorateFileName(part.ThirdText);
					CopyRelationships(sourceRels, targetRels);
				}
			}
		}

		/// <summary>
		/// Parses the source relationship part into a list and passes it to ati.RedirectLinks
		/// before writing the same list to target. Any change RedirectLinks makes to it therefore
		/// appears in the output.
		/// </summary>
		private void CopyRelationships(string source, string target)
		{
			if(sourceArchive == null)return;
			if(sourceArchive.m3WWAx0NW(source, true) != -1)
			{
				System.Xml.XmlTextReader reader = WorkbookLoading.WorkbookLoader.Abim6bufA(sourceArchive, source);
				System.Collections.ArrayList rels = RelationshipParsing.MappingParser.emv(reader);
				reader.Close();
				workbook.ati.RedirectLinks(rels);
				System.Xml.XmlTextWriter w1 = XmlReaderFactory.CreatePartWriter(target,archive);
				RelationshipPartWriting.RelationshipPartWriter.S9nuFOOsw(w1, rels);
				w1.Flush();
			}
		}

		private void CopyPartsWithPrefix(string prefix)
		{
			CopyParts(prefix, prefix, true);
		}

		private void CopyPart(string source, string target)
		{
			CopyParts(source, target, false);
		}

		private void CopyParts(string source, string target, bool byPrefix)
		{
			CopyMatchingParts(source, target, byPrefix, null);
		}

		/// <summary>
		/// Runs only when FeatureFlags.iew(24464) returns true and a source archive exists. In
		/// prefix mode, each match keeps its own name because target is reassigned per entry. In
		/// exact mode, the one named entry goes to target. For example, prefix "p/" copies "p/a"
		/// and "p/b" to those same names.
		/// </summary>
		private void CopyMatchingParts(string source, string target, bool byPrefix, string excluded)
		{
			if(FeatureFlags.iew(24464))
			{
				if(sourceArchive == null)return;
				System.Collections.IEnumerator entries = sourceArchive.GetEnumerator();
				while(entries.MoveNext())
				{
					PackageArchiveEntries.ArchiveEntry entry = (PackageArchiveEntries.ArchiveEntry)entries.Current;
					string name = entry.bfd();
					bool matches = byPrefix ? name.StartsWith(source) : name == source;
					// The excluded filter applies only when a non-null text is given. Every shown
					// caller passes null through CopyParts.
					if(matches && (excluded == null || name.IndexOf(excluded) == -1))
					{
						if(byPrefix)
							target = name;
						// Entries for which method_18 returns true are skipped.
						if(!entry.method_18())
						{
							// Targets ending in a constant suffix are parsed and rewritten through
							// CopyRelationships. All other entries are copied raw by CopyEntry.
							if(target.EndsWith(FeatureFlags.IUuZohKNx(687952)))
								CopyRelationships(name, target);
							else
								CopyEntry(entry, target);
						}
					}
				}
			}
		}

		/// <summary>
		/// Streams the source entry into a new entry in 1024-byte chunks until Read returns 0. The
		/// final pass writes zero bytes before the loop ends.
		/// </summary>
		private void CopyEntry(PackageArchiveEntries.ArchiveEntry entry, string target)
		{
			PackageArchiveEntries.ArchiveEntry zipArchiveItem = archive.kuhuTsZSe(target);
			zipArchiveItem.method_5(System.DateTime.Now);
			byte[] buffer = new byte[1024];
			int read = 0;
			System.IO.Stream input = sourceArchive.CTA6OEGO5(entry);
			do
			{
				read = input.Read(buffer, 0, buffer.Length);
				archive.Write(buffer, 0, read);
			}
			while(read > 0);
			archive.Flush();
		}

		/// <summary>
		/// Returns when FeatureFlags.iew(24468) is true. Otherwise it may add a sheet, refreshes
		/// names, and opens the source package when one exists. It then builds the packager, throws
		/// CellsException with InvalidData when there are no sheet parts, and opens the output
		/// archive.
		/// </summary>
		private void Prepare()
		{
			if(FeatureFlags.iew(24468))return;
			AddEvaluationSheet(workbook.Worksheets);
			workbook.Worksheets.RefreshNames();
			if(workbook.ati != null && workbook.ati.Package != null)
			{
				// eeq is called on the source package before its archive Obo86LMKT is read into
				// sourceArchive.
				workbook.ati.Package.eeq();
				sourceArchive = workbook.ati.Package.Obo86LMKT;
			}
			// The packager is built after the sheet changes above, so any added sheet is counted
			// among its sheet parts.
			packager = new WorkbookPackageWriting.WorkbookPackager(workbook, sourceArchive, isMacroEnabled, fileFormat);
			if(packager.SheetParts.Count == 0)
				throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.InvalidData, FeatureFlags.IUuZohKNx(687966));
			archive = new Packaging.PackageArchive(outputStream);
			// The archive is set up with ArchiveSetting.Always and EntryCompressionLevel.None
			// before any entry is added.
			archive.method_6(ArchiveCompression.ArchiveSetting.Always);
			archive.method_10(ArchiveEntryEncoding.EntryCompressionLevel.None);
		}

		private static void AddEvaluationSheet(Aspose.Cells.WorksheetCollection worksheets)
		{
			// Returns unless vo.PX6uNHFgW() returns 0. Otherwise every existing sheet is
			// deselected and a new sheet is appended.
			if(rPWPTHCvx0DJfkC1kGg.vo.PX6uNHFgW() != 0)return;
			for(int i=0;i<worksheets.Count;i++)
				worksheets[i].IsSelected = false;
			// worksheets.Add() returns the new sheet's index, which is used to fetch it before
			// passing it to NumericText.NJWB2vtJV.
			Aspose.Cells.Worksheet worksheet = worksheets[worksheets.Add()];
			NumericTextParsing.NumericText.NJWB2vtJV(worksheet);
		}
	}
}
