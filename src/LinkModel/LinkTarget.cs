using System;
using System.Collections;
using System.Text;
using Aspose.Cells;
namespace LinkModel
{
	internal class LinkTarget
	{
		private CellType.LinkKind kind;
		/// <summary>
		/// External names owned by this link; FindOrAddName hands out 1-based positions in this
		/// list.
		/// </summary>
		private ArrayList names;
		private String[] sheetNames;
		/// <summary>
		/// One SortedCellIndex per sheet, at the sheet's position in sheetNames; entries may be
		/// null.
		/// </summary>
		private ArrayList slots;
		private String target;
		/// <summary>
		/// Only names is created; sheetNames, slots and target stay null until set.
		/// </summary>
		internal LinkTarget()
		{
			names = new ArrayList();
		}
		internal LinkTarget(CellType.LinkKind value)
		{
			kind = value;
			names = new ArrayList();
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal CellType.LinkKind Kind()
		{
			return kind;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal void SetKind(CellType.LinkKind value)
		{
			kind = value;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal ArrayList Names()
		{
			return names;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal void SetNames(ArrayList value)
		{
			names = value;
		}
		/// <summary>
		/// Compares upper-cased names and returns the 1-based position of the match. Otherwise it
		/// appends a new name owned by this link and returns the new count, for example 3 when two
		/// names exist. The result is never 0.
		/// </summary>
		internal int FindOrAddName(WorksheetCollection sheets, String name)
		{
			int index;
			bool found;
			index = -1;found = false;int i;
			for(i=0;i<Names().Count;i++)
			{
				NameModels.LinkedExternalName entry = (NameModels.LinkedExternalName)Names()[i];
				if(entry.ouu8e7pcq().ToUpper() == name.ToUpper())
				{
					index = i+1;found = true;
					break;
				}
			}
			if (found == false)
			{
				NameModels.LinkedExternalName added = new NameModels.LinkedExternalName(this);
				added.SetName(name);
				Names().Add(added);
				index = Names().Count;
			}
			return index;
		}
		/// <summary>
		/// Grows the array by one, copying the old entries; a duplicate is appended again.
		/// </summary>
		internal void AddSheetName(String name)
		{
			if(sheetNames == null)
				sheetNames = new String[]{name};
			else
			{
				String[] grown = new String[sheetNames.Length+1];
				for(int i=0;i<sheetNames.Length;i++)
					grown[i] = sheetNames[i];
				grown[grown.Length-1] = name; 
				sheetNames = grown;
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal String[] SheetNames()
		{
			return sheetNames;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal void SetSheetNames(String[] value)
		{
			sheetNames = value;
		}
		/// <summary>
		/// Returns the 0-based position of the first case-insensitive match, or -1 when there is
		/// none or there are no sheet names.
		/// </summary>
		internal int IndexOfSheet(String name)
		{
			if(sheetNames == null || sheetNames.Length==0)return -1;
			int i;
			for(i=0;i<sheetNames.Length;i++)
				if(String.Compare(sheetNames[i],name,true)==0)
					return i;
			return -1;
		}
		internal ArrayList GetSlots()
		{
			return slots;
		}
		internal void SetSlots(ArrayList value)
		{
			slots = value;
		}
		/// <summary>
		/// Pads with nulls until index is valid, then fills an empty position: index 3 with one
		/// slot adds three nulls (count 4) and creates the slot at 3.
		/// </summary>
		internal Biff.CellIndex.SortedCellIndex GetOrCreateSlot(int index)
		{
			if(slots == null)slots = new ArrayList();
			if(index >= slots.Count)
			{
				int i = slots.Count;
				for(;i<index+1;i++)slots.Add(null);
			}
			Biff.CellIndex.SortedCellIndex slot = (Biff.CellIndex.SortedCellIndex)slots[index];
			if(slot==null)
			{
				slot = new Biff.CellIndex.SortedCellIndex();
				slots[index] = slot;
			}
			return slot;
		}
		/// <summary>
		/// Never grows the list: returns null for an index past the end or for a slot not yet
		/// created.
		/// </summary>
		internal Biff.CellIndex.SortedCellIndex GetSlot(int index)
		{
			if(slots == null)return null;
			if(index >= slots.Count)return null;
			return (Biff.CellIndex.SortedCellIndex)slots[index];
		}
		/// <summary>
		/// Returns the slot at the position of the first upper-case match in sheetNames, or null.
		/// </summary>
		internal Biff.CellIndex.SortedCellIndex GetSlotByName(String name)
		{
			name = name.ToUpper();
			if(sheetNames!=null)
			{
				int i = 0;
				for(;i<sheetNames.Length;i++)
					if(sheetNames[i].ToUpper() == name)
						return GetSlot(i);
			}
			return null;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal bool IsSelfReference()
		{
			return kind == CellType.LinkKind.SelfReference;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal void SetSelfReference(bool value)
		{
			kind = CellType.LinkKind.SelfReference;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal bool IsAddIn()
		{
			return kind == CellType.LinkKind.AddIn;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal bool IsNoKind()
		{
			return kind == CellType.LinkKind.External;
		}
		/// <summary>
		/// Makes a deep copy. Sheet names go into a new array, and each external name is rebuilt
		/// with this link as owner via gk1NnpXI7 and appended to this link's list. Each slot is
		/// copied into a new SortedCellIndex, with null entries kept so positions still match the
		/// sheet names.
		/// </summary>
		internal void CopyFrom(LinkTarget source)
		{		
			kind = source.kind;
			target = source.target;

			if(source.sheetNames!=null)
			{
				sheetNames = new String[source.sheetNames.Length];
				for(int i=0;i<source.sheetNames.Length;i++)
					sheetNames[i] = source.sheetNames[i];
			}

			if(source.names!=null && source.names.Count>0)
			{
				for(int i=0;i<source.names.Count;i++)
				{
					NameModels.LinkedExternalName original = (NameModels.LinkedExternalName)source.names[i];
					NameModels.LinkedExternalName copy = new NameModels.LinkedExternalName(this);
					copy.gk1NnpXI7(original);
					names.Add(copy);
				}
			}
			if(source.slots != null)
			{
				slots = new ArrayList();
				for(int i=0;i<source.slots.Count;i++)
				{
					Biff.CellIndex.SortedCellIndex original = (Biff.CellIndex.SortedCellIndex)source.slots[i];
					if(original == null)slots.Add(null);
					else
					{
						Biff.CellIndex.SortedCellIndex copy = new Biff.CellIndex.SortedCellIndex();
						copy.CopyFrom(original);
						slots.Add(copy);
					}
				}
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal String Target()
		{
			return target;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal void SetTargetText(String value)
		{
			target = value;
		}
		/// <summary>
		/// The names the binary readers give: the kind, the encoded file name as the record holds
		/// it, the sheet names, and the path a package relationship gives (null clears it).
		/// </summary>
		internal void oKcRbrS0w(CellType.LinkKind value)
		{
			SetKind(value);
		}

		internal void method_17(String value)
		{
			SetTargetText(value);
		}

		internal void SetFileName(String value)
		{
			SetTargetText(value);
		}

		internal void method_5(String[] value)
		{
			SetSheetNames(value);
		}

		/// <summary>
		/// Null or empty clears the target; otherwise SetFilePath strips any file: prefix and
		/// encodes the rest.
		/// </summary>
		internal void SetPath(String value)
		{
			if(value == null || value == "")
				target = null;
			else
				SetFilePath(value);
		}

		internal String GetFullPath()
		{
			if(target == null || target == "")
				return null;
			return DenormalizePath(target);
		}
		internal String ExpandTarget(Workbook workbook)
		{
			if(target == null || target == "")
				return null;
			String text = target;
			StringBuilder result = new StringBuilder();
			char[] chars = text.ToCharArray();
			switch(chars[0])
			{
				case (char)(byte)1:
					break;
					
				case (char)2:
					return "";
					
				case (char)(byte)0:
					return "";
					
				default:
					if(workbook.GetFileName()!= null)result.Append(workbook.GetFileName());
					result.Append(text);
					return result.ToString();
			}
			for(int i=1;i<chars.Length;i++)
			{
				switch(chars[i])
				{
					case '\'':
						if(i+1 < chars.Length && chars[i+1] != '\'')
						{
							result.Append("");
						}
						break;
					// A 1 followed by '@' writes one backslash; a 1 followed by another character
					// writes that character and a backslash and consumes it.
					case (char)(byte)1:
						if(chars[i+1] == '@')
						{
							i++;
							result.Append(@"\");
						}
						else
						{
							result.Append(chars[i+1]);
							i++;
							result.Append(@"\");
						}
						break;
					case (char)(byte)2:
						if(workbook.GetFileName() != null)
							result.Append(PathHelpers.PathHelper.vlANoysA9(workbook.GetFileName()));
						else
							result.Append("");
						break;
					// A 3 adds the workbook's file name only while the result is still empty.
					case (char)(byte)3:
						if(workbook.GetFileName() != null && result.Length == 0)
							result.Append(workbook.GetFileName());
						else
							result.Append("");
						break;
					// A 4 adds the workbook's folder: for D:\a\b.xls the last backslash is at 4,
					// giving D:\a\. A name without a backslash, or one ending in a backslash, is
					// added whole.
					case (char)(byte)4:
						if(workbook.GetFileName() != null)
						{
							int j = workbook.GetFileName().LastIndexOf('\\');
							if(j != -1 && j != workbook.GetFileName().Length-1)
							{
								result.Append(workbook.GetFileName().Substring(0,j+1));
							}
							else
							{
								result.Append(workbook.GetFileName());
							}
						}
						else
							result.Append("");
						break;
					// A 5 right after the prefix returns the raw target from its fourth character
					// on.
					case (char)(byte)5:
						if(i==1)
							return target.Substring(i+2);
						result.Append(chars[i]);
						break;
					// A 6, 7 or 8 adds the CellsHelper startup, library or alternate start folder,
					// or nothing when that folder is null.
					case (char)(byte)6:
						if(Aspose.Cells.CellsHelper.StartupPath != null)
						{
							result.Append(Aspose.Cells.CellsHelper.StartupPath);	
						}
						break;
					case (char)(byte)7:
						if(Aspose.Cells.CellsHelper.LibraryPath != null)
						{
							result.Append(Aspose.Cells.CellsHelper.LibraryPath);
						}
						break;
					case (char)(byte)8:	//第二启动目录
						if(Aspose.Cells.CellsHelper.AltStartPath == null)
							break;
						result.Append(Aspose.Cells.CellsHelper.AltStartPath);	
						break;
					// Plain characters are copied; the first one gets the workbook's file name in
					// front.
					default:
						if(i == 1 && workbook.GetFileName()!= null)result.Append(workbook.GetFileName());
						result.Append(chars[i]);
						break;
				}
			}
			return result.ToString();
		}
		/// <summary>
		/// Only Dde and Ole targets are split, at the \x3 that JoinTarget puts in; other kinds give
		/// two empty strings.
		/// </summary>
		internal void SplitTarget(out String first,out String second)
		{
			second = first = "";
			if(kind == CellType.LinkKind.Dde || kind == CellType.LinkKind.Ole)
			{
				String[] parts = target.Split('\x3');
				first = parts[0];
				second = parts[1];
			}
		}
		internal void JoinTarget(String first,String second)
		{
			target = first+'\x3'+second;
		}
		/// <summary>
		/// Works like SplitTarget, but a second part longer than two characters becomes URL-like:
		/// C:\x.xls gives //C:\x.xls and \\srv\x gives file:\\srv\x.
		/// </summary>
		internal void SplitTargetWithDrive(out String first,out String second)
		{
			first = second = "";
			if(kind == CellType.LinkKind.Dde || kind == CellType.LinkKind.Ole)
			{
				String[] parts = target.Split('\x3');
				first = parts[0];
				second = parts[1];
				if(second != null && second.Length > 2)
				{
					if(second[1] == ':')
					{
						second = "//"+second;
					}
					else if(second[0] == '\\' && second[1] == '\\')
						second = "file:"+second;
				}
			}
		}
		internal void SetTargetParts(String first,String second)
		{
			if(second.StartsWith("file:"))
				second = second.Substring(8);
			
			target = first+'\x3'+second;
		}
		/// <summary>
		/// The sheet array is stored as given, not copied.
		/// </summary>
		internal void SetTarget(String path,String[] sheets,PathModels.PathStyle style)
		{
			if(path == null || path=="")
				target = null;
			else
				target  = NormalizePath(path,style);
			sheetNames = sheets;
		}
		/// <summary>
		/// Dde and Ole give the part before \x3; other kinds give the decoded path, which is an
		/// empty string when no target is set.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		internal String FilePath()
		{
			if(kind == CellType.LinkKind.Dde|| kind == CellType.LinkKind.Ole)
			{
				String[] parts = target.Split('\x3');
				return parts[0];
			}
			return DenormalizePath(target);
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal String ResolvedFilePath()
		{
			String path = null;
			if(kind == CellType.LinkKind.Dde|| kind == CellType.LinkKind.Ole)
			{
				String[] parts = target.Split('\x3');
				path = parts[0];
			}
			else
				path =DenormalizePath(target);
			
			if(path != null)
			if(path.Length > 2)
				if(path[1] == ':')
					path = "file://" + path;
				else if(path[0] == '\\' && path[1] == '\\')
					path = "file:" + path;
			return path;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal void SetFilePath(String value)
		{
			String path = value; 
			if(path.StartsWith("file:///"))
				path = path.Substring(8);
			else if(path.StartsWith("file://"))
				path = path.Substring(7);
			else if(path.StartsWith("file:"))
				path = path.Substring(5);
			target = NormalizePath(path,PathModels.PathStyle.None);
		}
		internal static String NormalizePath(String path,PathModels.PathStyle style)
		{
			path = path.Replace('/','\\');
			if(style == PathModels.PathStyle.None)
			{
				if(path.IndexOf('\\') == -1)return path;
			}
			char[] chars = path.ToCharArray();
			StringBuilder result = new StringBuilder();
			result.Append('\u0001');
			int pos=0;
			bool hasVolume=false;
			if(chars.Length >= 2)
			{
				if(chars[0] == '\\')
				{
					if(chars[1] == '\\')//Unc 路径
					{
						hasVolume = true;
						result.Append(PathMarkerChar(PathModels.PathStyle.Volume));
						result.Append('@');
						pos=2;
					}
					else//绝对路径
					{
						result.Append(PathMarkerChar(PathModels.PathStyle.SameVolume));
						pos=1;
					}
				}
				else
				{
					// pos 3 skips the two dots and their separator, or the drive letter, colon and
					// backslash; the letter itself is kept after the Volume marker.
					if(chars[0] == '.' && chars[1] == '.')
					{
						result.Append(PathMarkerChar(PathModels.PathStyle.UpDirectory));
						pos = 3;
					}
					else if(chars[1] == ':')
					{	
						hasVolume = true;
						result.Append(PathMarkerChar(PathModels.PathStyle.Volume));
						result.Append(chars[0]);
						pos = 3;
					}
				}
			}
			if(hasVolume == false)
			{
				switch(style)
				{
					case PathModels.PathStyle.StartupDirectory:
					case PathModels.PathStyle.LibraryDirectory:
					case PathModels.PathStyle.AltStartupDirectory:
						if(result.Length < 2)
							result.Append(PathMarkerChar(style));
						else
						{
							result.Insert(1,PathMarkerChar(style));
						}
						break;
				}	
			}

			for(;pos<chars.Length;pos++)
			{
				if(chars[pos] == '\\')result.Append(PathMarkerChar(PathModels.PathStyle.DownDirectory));
				else
					result.Append(chars[pos]);
			}
			return result.ToString();
		}
		internal static String DenormalizePath(String encoded)
		{
			if(encoded == null || encoded == "")return "";
			StringBuilder result=new StringBuilder();
			char[] chars = encoded.ToCharArray();
			
			switch(chars[0])
			{
				case (char)(byte)1:
					break;
				case (char)(byte)2:
					return "";
				case (char)(byte)0:
					return "";
				default:
					return encoded;
			}
			for(int i=1;i<chars.Length;i++)
			{
				switch(chars[i])
				{
					case (char)(byte)1:
						if(chars[i+1] == '@')
						{
							i ++;
							result.Append(@"\");
						}
						else{
							result.Append(chars[i+1]);
							i ++;
							result.Append(@"\");
						}
						break;
					// Codes 2, 3 and 4 become \\, ..\ and .\ as text; 5 drops itself and the next
					// character.
					case (char)(byte)2:
						result.Append(@"\\");
						break;

					case (char)(byte)3:
						result.Append(@"..\");
						break;
					case (char)(byte)4:
						result.Append(@".\");
						break;
					case (char)(byte)5:
						i ++;
						break;
					case (char)(byte)6:
					case (char)(byte)7:
					case (char)(byte)8:
						break;
					default:
						result.Append(chars[i]);
						break;
				}
			}
			return result.ToString();
		}



		/// <summary>
		/// The marker is the style's numeric value as a character, so the switch cases in
		/// DenormalizePath and ExpandTarget depend on the values PathStyle defines.
		/// </summary>
		internal static char PathMarkerChar(PathModels.PathStyle style)
		{
			return  (char)(int)style;
		}
	}
}
