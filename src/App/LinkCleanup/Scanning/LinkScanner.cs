/*
 * Removes package links and defined names that no worksheet still refers to. Scan first gathers
 * two lists from each worksheet's tracked range entries: prefixed reference names, and
 * relationship targets found in the package. It then passes the targets to the link pass and the
 * names to the name pass. Both passes delete items from lists that other code also reads: this
 * scanner's PendingLinks and the owner's DefinedNames. Running Scan therefore changes the owning
 * LinkCleaner's state. Each of the three steps is gated by its own FeatureFlags check.
 */
using System;
namespace App.LinkCleanup.Scanning
{
	using Aspose.Cells;
	using Aspose.Cells.Charts;
	using Aspose.Cells.Drawing;

	using Resources2;
	using PathHelpers;

	using System.Collections;
    


		internal class LinkScanner
		{
			#region Instance Fields
			/// <summary>
			/// Set once by the constructor; every pass reaches the workbook, the package and the
			/// defined names through it.
			/// </summary>
			internal LinkCleaner Owner;
			internal string ExternalName;
			internal string ExternalPath;
			internal string ExternSuffix;
			internal string WorkbookPath;
			internal string PackageName;
			internal System.Collections.ArrayList DefinedNames;
			internal System.Collections.ArrayList PendingLinks;
			internal System.Collections.ArrayList ChartLinks;
			internal System.Collections.ArrayList ShapeLinks;
			internal string BackupPath;
			internal string TempPath;
			/// <summary>
			/// Workbook property texts as read (binary record or package part), written back.
			/// </summary>
			internal string SHJIextc9;
			internal string bjsOixt0J;
			internal string FirstSetting;
			internal string SecondSetting;
			/// <summary>
			/// The entries met while scanning and reading (parts to copy, warnings).
			/// </summary>
			internal System.Collections.ArrayList m3WWAx0NW;
			#endregion
			
			#region Constructors
			internal LinkScanner(LinkCleaner a)
			{
			Runtime3.Bootstrap.Initialize();
				DefinedNames = new System.Collections.ArrayList();
				PendingLinks = new System.Collections.ArrayList();
				ChartLinks = new System.Collections.ArrayList();
				ShapeLinks = new System.Collections.ArrayList();
				m3WWAx0NW = new System.Collections.ArrayList();
				Owner = a;
			}
			#endregion

			#region Instance Methods
			/// <summary>
			/// Order matters because both removal passes compare against what CollectReferences
			/// gathered. When that step adds nothing, every pending link and every name of the
			/// checked kinds counts as unreferenced.
			/// </summary>
			internal void Scan()
			{
				System.Collections.ArrayList list = new System.Collections.ArrayList();
				System.Collections.ArrayList excludeList = new System.Collections.ArrayList();
				CollectReferences(list, excludeList);
				RemoveUnreferencedLinks(excludeList);
				RemoveUnreferencedNames(list);
			}


			private void CollectReferences(System.Collections.ArrayList a, System.Collections.ArrayList b)
			{

			if (FeatureFlags.iew(2744) )
			{
				WorksheetCollection worksheets = Owner.Workbook.Worksheets;
				int m = worksheets.Count;

				for(int i=0; i<m; i++)
				{
					Worksheet sheet = worksheets[i];
					// A sheet with no tracker, or with an empty one, adds nothing to either list.
					if (sheet.RangeTracker == null || sheet.RangeTracker.YkqnpOSKB.Count == 0)
						continue;

					System.Collections.IDictionaryEnumerator en = sheet.RangeTracker.YkqnpOSKB.GetEnumerator();
					while(en.MoveNext())
					{
						// Only the dictionary values are used; null values are skipped and the
						// keys are never read.
						TrackedRanges.RangeEntry img = (TrackedRanges.RangeEntry)en.Value;
						if (img == null)
							continue;

						string chartName = PathHelper.wHdZDarrJ(img.HpuNTjLia);
						// Each entry adds one prefixed name to the name list. When its
						// relationships part resolves to a target, it also adds one path to the
						// target list.
						a.Add(FeatureFlags.IUuZohKNx( 103234 ) + chartName);
						string includeOleFile = FeatureFlags.IUuZohKNx( 103270 ) + chartName + FeatureFlags.IUuZohKNx( 103316 );

						string oleFile = this.FindTarget(includeOleFile, FeatureFlags.IUuZohKNx( 103330 ) );
						if (oleFile != null)
							b.Add(oleFile);

					}
				}
				}
			}

private string FindTarget(string a, string b)
			{
				// The part is read only when the package lookup returns an index other than -1.
				// Otherwise, or when the parsed map is empty or has no entry for b, the result is
				// null.
				if (Owner.Package.Obo86LMKT.m3WWAx0NW(a, true) != -1)
				{
					System.Xml.XmlTextReader reader = XmlReaderNavigation.XmlReaderHelper.C5Os8pMZf(Owner.Package.Obo86LMKT, a);
					System.Collections.Hashtable hash = RelationshipParsing.MappingParser.emw(reader);
					// The parser has already put the mappings into the hashtable, so the reader is
					// closed before the lookup.
					reader.Close();
					if (hash != null && hash.Count > 0)
					{
						Descriptors.ReferenceInfo entry = RelationshipParsing.MappingParser.emx(hash, b);
						if (entry != null)
						{
							string name = entry.Path;
							// A path that starts with the given prefix loses its first three
							// characters before it is returned.
							if (name.StartsWith( FeatureFlags.IUuZohKNx( 103510 ) ) )
								name = name.Substring(3);
							return name;
						}
					}
				}
				return null;
			}

			private void RemoveUnreferencedLinks(System.Collections.ArrayList a)
			{

			if (FeatureFlags.iew(2748) )
			{
				ArrayList a2 = new ArrayList();
				// This first loop only marks entries. Removal waits until afterwards because the
				// loop indexes PendingLinks up to a count taken beforehand.
				int m = PendingLinks.Count;
				
				for(int i=0; i<m; i++)
				{
					DefinedNameEntries.DefinedNameEntry c = (DefinedNameEntries.DefinedNameEntry)PendingLinks[i];
					bool find = false;
					
					int n = a.Count;
					for(int j=0; j<n; j++)
					{
						string s2 = (string)a[j];
						// A pending link counts as referenced only when both wHdZDarrJ and ehl
						// give the same results for it as for one gathered target.
						if (PathHelper.wHdZDarrJ(s2) == PathHelper.wHdZDarrJ(c.ho7Z6qjDO) && PathHelper.ehl(s2) == PathHelper.ehl(c.ho7Z6qjDO))
						{
							find = true; 
							break;
						}
					}

					if (find == false)
						a2.Add(c);
				}

				ArrayList a3 = new ArrayList();
				int p = a2.Count;
				
				for(int i=0; i<p; i++)
				{
					DefinedNameEntries.DefinedNameEntry c = (DefinedNameEntries.DefinedNameEntry)a2[i];
					PendingLinks.Remove(c);

					// Each dropped link contributes its own name and, when one is found, its
					// relationships target. Defined names whose text mentions either are removed
					// below.
					a3.Add(PathHelper.wHdZDarrJ(c.ho7Z6qjDO));

					string s1 = FeatureFlags.IUuZohKNx( 103520 ) + PathHelper.wHdZDarrJ(c.ho7Z6qjDO) + FeatureFlags.IUuZohKNx( 103564 );
					string s2 = this.FindTarget(s1, FeatureFlags.IUuZohKNx( 103578 ));
					if (s2 != null)
						a3.Add(s2);

				}

				ArrayList a4 = new ArrayList();
				int j2 = Owner.DefinedNames.Count;
				
				for(int j=0; j<j2; j++)
				{
					PackageCustomProperties.PackageCustomProperty c = (PackageCustomProperties.PackageCustomProperty)Owner.DefinedNames[j];
					// Only names with ept false and one of the two checked kinds are candidates.
					// ContainsAnyName matches by substring, so the name's text need only contain
					// one collected name.
					if (c.ept == false && (c.DjLqU7rJG == FeatureFlags.IUuZohKNx( 103752 ) || c.DjLqU7rJG == FeatureFlags.IUuZohKNx( 103924 )) && ContainsAnyName(c.S9nuFOOsw, a3))
						a4.Add(c);
				}

				
				for(int i=0; i<a4.Count; i++)
				{
					PackageCustomProperties.PackageCustomProperty c = (PackageCustomProperties.PackageCustomProperty)a4[i];
					Owner.DefinedNames.Remove(c);
				}
			}
			}

			private bool ContainsAnyName(string a, System.Collections.ArrayList b)
			{
				int m = b.Count;
				
				for(int i=0; i<m; i++)
				{
					string s = PathHelper.wHdZDarrJ((string)b[i]);
					// Stops at the first hit; an empty list gives false.
					if (a.IndexOf(s) != -1)
						return true;
				}
				return false;
			}

			private void RemoveUnreferencedNames(System.Collections.ArrayList a)
			{
				// Unlike the other two steps, this pass is skipped when its flag is true.
				if (FeatureFlags.iew(2752) )
					return;
				ArrayList a2 = new ArrayList();
				int m = Owner.DefinedNames.Count;
				
				for(int i=0; i<m; i++)
				{
					PackageCustomProperties.PackageCustomProperty c = (PackageCustomProperties.PackageCustomProperty)Owner.DefinedNames[i];
					// Only names with ept false and this single kind are checked. They use the
					// same two-part comparison as the link pass.
					if (c.ept == false && c.DjLqU7rJG == FeatureFlags.IUuZohKNx( 104090 ) )
					{
						bool find = false;
						
						int n = a.Count;
						for(int j=0; j<n; j++)
						{
							string s = (string)a[j];
							if (PathHelper.wHdZDarrJ(s) == PathHelper.wHdZDarrJ(c.S9nuFOOsw) && PathHelper.ehl(s) == PathHelper.ehl(c.S9nuFOOsw))
							{
								find = true;
								break;
							}
						}
						if (find == false)
							a2.Add(c);
					}
				}
				
				// Removal happens after the scan so the indexed loop above never sees a shrinking
				// list.
				int p = a2.Count;
				for(int i=0; i<p; i++)
				{
					PackageCustomProperties.PackageCustomProperty c = (PackageCustomProperties.PackageCustomProperty)a2[i];
					Owner.DefinedNames.Remove(c);
				}
			}

			#endregion
		}
}
