namespace App.LinkCleanup
{
	using Aspose.Cells;
	using Aspose.Cells.Drawing;
	using System.Collections;

	using Resources2;
	using Descriptors;
	using ImportState;
	using App.CellFormatting;
    
		/// <summary>
		/// Tracks a workbook's external link entries, defined names and shape links, and removes
		/// the ones nothing references any more.
		/// </summary>
		internal class LinkCleaner
		{
			#region Instance Fields
			internal Workbook Workbook;
			internal LinkCleanupPackages.WorkbookPackage Package;
			internal ArrayList DefinedNames;
			internal bool IsEnabled;
			internal string SourcePath;
			internal bool AutoUpdate;
			internal bool ShowWarnings;
			internal string OutputPath;
			internal ArrayList ExcludedFiles;
			internal ArrayList FilePaths;
			internal Scanning.LinkScanner Scanner;
			internal ArrayList ShapeLinks;
			internal ArrayList LinkEntries;
			internal ExtensionDataSets.ExtensionDataSet Options;
			internal bool IsCleaned;
			#endregion
		
			#region Properties
			/// <summary>
			/// The scanner, as the record readers and writers name it.
			/// </summary>
			internal Scanning.LinkScanner yjHc20JTn
			{
				get { return Scanner; }
			}

			/// <summary>
			/// The defined names kept from the package (PackageCustomProperty items).
			/// </summary>
			internal ArrayList CTA6OEGO5
			{
				get { return DefinedNames; }
			}

			/// <summary>
			/// Whether the package held the part at OutputPath, so that a save reads it back from
			/// there, and whether the links were cleaned since.
			/// </summary>
			internal bool ayy
			{
				get { return IsEnabled; }
			}

			internal bool Sk0CBA9Q3
			{
				get { return IsCleaned; }
			}

			/// <summary>
			/// The path of the part in the source package.
			/// </summary>
			internal string lZVmjYsW0
			{
				get { return OutputPath; }
			}

			/// <summary>
			/// The package of the source.
			/// </summary>
			internal LinkCleanupPackages.WorkbookPackage f60nenXeL
			{
				get { return Package; }
			}

			/// <summary>
			/// The files the readers took from the package (pictures and the like), which a save
			/// drops when nothing names them any more.
			/// </summary>
			internal ArrayList mJSUNv6uL
			{
				get { return FilePaths; }
			}

			/// <summary>
			/// The embedded package parts the readers took, which a save does not copy again.
			/// </summary>
			internal ArrayList C5vRwEIiY
			{
				get { return ExcludedFiles; }
			}

			/// <summary>
			/// The path of the part whose content type the package reader looks for (the source
			/// part that a save copies).
			/// </summary>
			internal string ayx
			{
				get { return SourcePath; }
				set { SourcePath = value; }
			}

			/// <summary>
			/// Whether the package's main part was declared macro-enabled, and whether it held the
			/// part of the other content type the package reader looks for.
			/// </summary>
			internal bool m3WWAx0NW;

			internal bool XTfsiZBaA;
			#endregion

			#region Constructors
			internal LinkCleaner(Workbook a)
			{
			Runtime3.Bootstrap.Initialize();
				DefinedNames = new ArrayList();
				ExcludedFiles = new ArrayList();
				FilePaths = new ArrayList();
				ShapeLinks = new ArrayList();
				LinkEntries = new ArrayList();
				Options = new ExtensionDataSets.ExtensionDataSet();
				Workbook = a;
				Scanner = new Scanning.LinkScanner(this);
			}
			#endregion

			#region Instance Methods
			internal void RemoveUnusedLinks()
			{
				// The count is read once, so FilePaths must not change while this loop runs;
				// RemoveLinkEntry only touches LinkEntries.
				int m = FilePaths.Count;
				for(int i=0; i<m; i++)
				{
					string s = (string) FilePaths[i];
					// A path is dropped only when neither the link entries nor any sheet, chart or
					// sheet-level list names its file.
					if(IsReferencedByEntries(s) == false && IsReferencedInSheets(s) == false)
						RemoveLinkEntry(s);
				}
			}


			/// <summary>
			/// Matching uses file names only, so two links to the same file name in different
			/// folders count as one.
			/// </summary>
			private bool IsReferencedByEntries(string a)
			{
				// When the flag is set the search is skipped and the file is reported as
				// unreferenced.
				if (FeatureFlags.iew(2728) == false)
				{
				a = System.IO.Path.GetFileName(a);
				int m = LinkEntries.Count;
				
				for(int i=0; i<m; i++)
				{
					ImportContext ks = (ImportContext)LinkEntries[i];
					int n = ks.Items.Count;
					for(int j=0; j<n; j++)
					{
						ReferenceInfo chart = (ReferenceInfo)ks.Items[j];
						string s = System.IO.Path.GetFileName(chart.Path);
						if (a == s)
						{
							return true;
						}
					}
				}
				}
				return false;
			}

			/// <summary>
			/// A null collection, or one whose list is null, holds no references and yields false.
			/// </summary>
			private bool ContainsFile(ShapeCollection a, string b)
			{
				if (a != null)
				{
					ArrayList list = a.eTONKwuqd();
					if (list != null)
					{
						int m = list.Count;
						for (int i = 0; i < m; i++)
						{
							ReferenceInfo d = (ReferenceInfo)list[i];
							string s;
							s = System.IO.Path.GetFileName(d.Path);
							if (b == s)
							{
								return true;
							}
						}
					}
				}
				return false;
			}

			/// <summary>
			/// Checks each sheet's own shapes, then every chart's shapes, then the sheet's
			/// reference list; the first match ends the search.
			/// </summary>
			private bool IsReferencedInSheets(string a)
			{
				if (FeatureFlags.iew(2732) == false)
				{
				a = System.IO.Path.GetFileName(a);
				int m = Workbook.Worksheets.Count;
				
				for(int i=0; i<m; i++)
				{
					Worksheet sheet = Workbook.Worksheets[i];
					if (ContainsFile(sheet.GetShapeContainer(), a))
						return true;
					// A null Charts collection is treated as having no charts.
					int n =sheet.Charts == null ? 0 : sheet.Charts.Count;
					for(int j=0; j<n; j++)
					{
						Aspose.Cells.Charts.Chart c = sheet.Charts[j];
						if (ContainsFile(c.GetShapes(), a))
							return true;
					}



					if (sheet.RangeTracker != null)
					{
						System.Collections.IEnumerator id = sheet.RangeTracker.AhlcxD4mm.GetEnumerator();
						while(id.MoveNext())
						{
							ReferenceInfo entry = (ReferenceInfo)id.Current;
							string s = System.IO.Path.GetFileName(entry.Path);
							if (a == s)
							{
								return true;
							}
						}
					}
				}
				}
				return false;
			}


			/// <summary>
			/// Removes at most one entry, the first whose full path or file name equals the
			/// argument.
			/// </summary>
			internal void RemoveLinkEntry(string a)
			{
				ImportContext chart = null;
				int m = LinkEntries.Count;
				
				for(int i=0; i<m; i++)
				{
					ImportContext temp = (ImportContext)LinkEntries[i];
					// Both forms are tried because the caller may pass either a full path or a
					// bare file name.
					if (temp.SecondText == a || System.IO.Path.GetFileName(temp.SecondText) == a)
					{
						chart = temp;
						break;
					}
				}
				// Removal happens after the loop so the list is not changed while it is being
				// indexed.
				if (chart != null)
					LinkEntries.Remove(chart);
			}


			/// <summary>
			/// Gives each reference the file name from a matching entry's ThirdText while keeping
			/// its own folder part.
			/// </summary>
			internal void RedirectLinks(System.Collections.ICollection a)
			{
			// A set flag or a null collection leaves every path unchanged.
			if (FeatureFlags.iew(2736) )
				return;
			if (a == null)
				return;
			System.Collections.IEnumerator em = a.GetEnumerator();
			while(em.MoveNext())
			{
				ReferenceInfo entry = (ReferenceInfo)em.Current;
				string sn = System.IO.Path.GetFileName(entry.Path);
				string ds = EnumConverters.GetBaseName(entry.Path); 
				ArrayList jj = LinkEntries;
				int mm = jj.Count;
				for(int i=0; i<mm; i++)
				{
					ImportContext temp = (ImportContext)jj[i];
					string sn2 = System.IO.Path.GetFileName(temp.SecondText);
					string ds2 = EnumConverters.GetBaseName(temp.SecondText);
					// An entry matches only when both the file name and the base name agree; if
					// several match, the last one wins.
					if (sn == sn2 && ds == ds2)
					{
						string s = System.IO.Path.GetFileName(temp.ThirdText);
						entry.Path = EnumConverters.ReplaceFileName(entry.Path, s);
					}
				}
			}
		}

			/// <summary>
			/// Exact, case-sensitive string comparison; an empty list excludes nothing.
			/// </summary>
			internal bool IsExcluded(string str)
			{
				int m = ExcludedFiles.Count;
				
				for(int i=0; i<m; i++)
				{
					string s = (string)ExcludedFiles[i];
					if (s == str)
					{
						return true;
					}
				}

				return false;
			}


			/// <summary>
			/// Returns the first defined name whose key matches exactly, or null when none does.
			/// </summary>
			internal PackageCustomProperties.PackageCustomProperty FindDefinedName(string name)
			{
				int m = DefinedNames.Count;
				
				for (int i = 0; i < m; i++)
				{
					PackageCustomProperties.PackageCustomProperty c = (PackageCustomProperties.PackageCustomProperty)DefinedNames[i];
					if (c.DjLqU7rJG == name)
					{
						return c;
					}
				}

				return null;
			}



			internal PackageCustomProperties.PackageCustomProperty SHJIextc9(string name)
			{
				return FindDefinedName(name);
			}

			internal void bjsOixt0J()
			{
				RemoveInvalidNames();
			}

			internal void ScanLinks()
			{
				Scanner.Scan();
			}


			/// <summary>
			/// Unlike the other steps, this one runs only when its flag is set.
			/// </summary>
			internal void RemoveInvalidNames()
			{

			if (FeatureFlags.iew(2740) )
			{
				// Matches are collected first and removed afterwards, so the loop never edits the
				// list it walks.
				ArrayList _delList = new ArrayList();

				int m = DefinedNames.Count;
				for (int i = 0; i < m; i++)
				{
					PackageCustomProperties.PackageCustomProperty c = (PackageCustomProperties.PackageCustomProperty)DefinedNames[i];
					if (c.DjLqU7rJG == FeatureFlags.IUuZohKNx( 102780 ) || c.DjLqU7rJG == FeatureFlags.IUuZohKNx( 102910 ) )
						_delList.Add(c);
				}

				foreach(object o in _delList)
					DefinedNames.Remove(o);

				// The same buffer is reused for the shape link pass, so it has to be emptied
				// first.
				_delList.Clear();

				int n = ShapeLinks.Count;
				for (int i = 0; i < n; i++)
				{
					ReferenceInfo c = (ReferenceInfo)ShapeLinks[i];
					if (c.Scope == FeatureFlags.IUuZohKNx(103060) )
						_delList.Add(c);
				}

				foreach(object o in _delList)
					ShapeLinks.Remove(o);

				IsCleaned = false;
			}

		}


			#endregion
		}
}
