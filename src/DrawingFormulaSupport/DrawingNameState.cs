/*
 * Holds a drawing object's display flags and its drawing type, along with a formula that refers to
 * a defined name. BuildFormulaBytes turns a name, which may carry a qualifier before its last
 * separator, into a token byte array; it finds or adds that name in this workbook or in an
 * external link. GetFormulaText reads the name reference back from parsedTokens and renders it as
 * text. Both methods treat a token whose first byte is 4 as the name formula, and both store the
 * name index one higher than its position in the name list.
 */
using System;
using System.Collections;
using Aspose.Cells;
using Aspose.Cells.Drawing;
namespace DrawingFormulaSupport
{
	internal class DrawingNameState
	{
		internal ArrayList parsedTokens;
		private MsoDrawingType drawingType;
		private bool visible;
		internal byte[] formulaBytes;
		private bool locked;
		private bool printable = true;
		private bool resizable = true;
		private bool selectable;
		/// <summary>
		/// The constructor leaves visible, locked, printable and resizable true, and selectable
		/// false.
		/// </summary>
		internal DrawingNameState(MsoDrawingType drawingType)
		{
			this.drawingType = drawingType;
			visible = true;
			locked = true;
		}
		internal void BuildFormulaBytes(WorksheetCollection worksheets, Worksheet worksheet, string nameText)
		{
			if(Resources2.FeatureFlags.iew(21984))
				return;
			// A token whose first byte is 4 means a name formula is already present, so nothing is
			// rebuilt.
			if(parsedTokens != null && parsedTokens.Count > 0)
			{
				for(int i = 0; i < parsedTokens.Count; i++)
				{
					byte[] token = (byte[])parsedTokens[i];
					if(token[0] == 4)
					{
						return;								
					}
				}
			}
			int separatorIndex = nameText.LastIndexOf(Resources2.FeatureFlags.IUuZohKNx(556510));
			int sheetReference = 0;
			int nameIndex = 0;
			int sheetIndex = -1;
			int bookIndex = worksheets.GetSelfLinkIndex();
			// Without a separator, the extern-sheet entry comes from FindOrAddRangeEntry on the
			// self link with 65534 as both bounds, and the name lookup gets sheet index -1.
			if(separatorIndex == -1)
			{
				sheetReference = worksheets.GetExternSheets().FindOrAddRangeEntry(worksheets.GetSelfLinkIndex(), 65534, 65534);
				sheetIndex = -1;
			}
			else
			{
				string sheetName = nameText.Substring(0, separatorIndex);
				nameText = nameText.Substring(separatorIndex + 1);
				int[] reference = Conversions.ValueConverter.xCN87pQJT(worksheets, sheetName);
				// If the qualifier cannot be resolved, the method returns early and formulaBytes
				// keeps its previous value.
				if(reference == null)
				{
					return;
				}
				sheetReference = reference[0];
				bookIndex = reference[1];
				sheetIndex = reference[2];
			}
			// A name in this workbook is found or added and marked as referred; a name in another
			// book is found or added in that book's external link.
			if(bookIndex == worksheets.GetSelfLinkIndex())
			{
				nameIndex = worksheets.Names.ho7Z6qjDO(sheetIndex, nameText);
				Name name = worksheets.Names[nameIndex];
				name.XTfsiZBaA((NameVisibility.ReferenceMode)1);
				name.SetReferred(true);
			}
			else
			{
				LinkModel.LinkTarget linkTarget = worksheets.GetExternalLinks().Gi0KQbSth(bookIndex);
				nameIndex = linkTarget.FindOrAddName(worksheets, nameText);
			}
			byte[] bytes = new byte[]{4, 0, 14, 0, 7, 0, 0, 0, 0, 0, 57, 0, 0, 0, 0, 0, 0, 0};
			// Patches the template with two bytes of the extern-sheet reference at offset 11 and
			// the one-based name index at offset 13, so name 0 is written as 1.
			Array.Copy(BitConverter.GetBytes(sheetReference), 0, bytes, 11, 2);
			Array.Copy(BitConverter.GetBytes(nameIndex + 1), 0, bytes, 11 + 2, 2);
			formulaBytes = bytes;
		}
		internal string GetFormulaText(WorksheetCollection worksheets)
		{
			byte[] token = null;
			int offset = 0;
			int sheetReference = 0;
			int nameIndex;
			if(!Resources2.FeatureFlags.iew(21988))
			{
				if(parsedTokens == null || parsedTokens.Count <= 0)
				{
					return null;
				}
				bool found = false;
				for(int i = 0; i < parsedTokens.Count; i++)
				{
					token = (byte[])parsedTokens[i];
					if(token[0] == 4)
					{
						offset = 10;
						// When bytes 10 and 11 are 25 and 64, four bytes are skipped before the
						// kind is read from the low five bits.
						if(token[10] == 25 && token[offset + 1] == 64)
						{
							offset += 4;
						}
						int kind = token[offset] & 31;
						// Kind 3 carries only a one-based name index, which is resolved against
						// this workbook's names.
						if(kind == 3)
						{
							offset++;
							nameIndex = BitConverter.ToUInt16(token, offset) - 1;
							Name localName = worksheets.Names[nameIndex];
							return Resources2.FeatureFlags.IUuZohKNx(556542) + localName.Text;
						}
						if(kind == 25)
						{
							offset++;
							sheetReference = BitConverter.ToUInt16(token, offset);
							found = true;
							break;
						}
					}
				}
				// Returns null when no token had kind 3 or 25.
				if(!found)
				{
					return null;
				}
			}
			offset += 2;
			int bookIndex = worksheets.GetExternSheets().GetEntrySheet(sheetReference);
			nameIndex = BitConverter.ToUInt16(token, offset) - 1;
			if(bookIndex == worksheets.GetSelfLinkIndex())
			{
				Name name = worksheets.Names[nameIndex];
				return Resources2.FeatureFlags.IUuZohKNx(556516) + name.Text;
			}
			NameModels.LinkedExternalName externalName = (NameModels.LinkedExternalName)worksheets.GetExternalLinks().Gi0KQbSth(bookIndex).Names()[nameIndex];
			// Books below the self-link index are shown one higher: with self-link 1, book 0
			// prints as 1 and book 2 prints as 2.
			if(bookIndex < worksheets.GetSelfLinkIndex())
			{
				bookIndex++;
			}
			return string.Concat(new object[]
			{
				Resources2.FeatureFlags.IUuZohKNx(556528),
				bookIndex,
				Resources2.FeatureFlags.IUuZohKNx(556534),
				externalName.ouu8e7pcq()
			});
		}
		internal void CopyFrom(DrawingNameState source)
		{
			// Runs only when the flag check passes. It copies four flags and deep-copies each
			// token array, so edits to one object's tokens leave the other's intact; a null source
			// list leaves this list unchanged.
			if(Resources2.FeatureFlags.iew(21992))
			{
				visible = source.visible;
				locked = source.locked;
				printable = source.printable;
				resizable = source.resizable;
				if(source.parsedTokens != null)
				{
					parsedTokens = new ArrayList();
					byte[] copy = null;
					foreach(byte[] token in source.parsedTokens)
					{
						copy = new byte[token.Length];
						Array.Copy(token, 0, copy, 0, token.Length);
						parsedTokens.Add(copy);
					}
				}
			}
		}
		internal bool GetVisible()
		{
			return visible;
		}
		internal void SetVisible(bool value)
		{
			visible = value;
		}
		internal bool GetLocked()
		{
			return locked;
		}
		internal void SetLocked(bool value)
		{
			locked = value;
		}
		internal bool GetPrintable()
		{
			return printable;
		}
		internal void SetPrintable(bool value)
		{
			printable = value;
		}
		internal bool GetResizable()
		{
			return resizable;
		}
		internal void SetResizable(bool value)
		{
			resizable = value;
		}
		internal bool GetSelectable()
		{
			return selectable;
		}
		internal void SetSelectable(bool value)
		{
			selectable = value;
		}
		internal MsoDrawingType GetDrawingType()
		{
			return drawingType;
		}
	}
}
