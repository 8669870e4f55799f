/*
 * Builds a hyperlink record payload for a cell range. The four-argument constructor calls Init and
 * then Write, which picks a layout from the link text: mailto links go to WriteMailLink,
 * drive-letter paths go to WriteDriveFileLink, most other "://" links go to WriteFileUrlLink, and
 * the rest are written by Write itself. Each layout first sums the length with SetLength,
 * allocates data from GetLength and then fills it: the range at 0, a fixed 20-byte block at 8,
 * flags at 28, display text (if any) from 32, then fields that depend on the link. The buffer
 * field is scratch space for constant blocks.
 */
using System;
using System.Text.RegularExpressions;
using Aspose.Cells;
using BiffRecordBase;
using NumericTextParsing;

namespace HyperlinkWriters
{
	/// <summary>
	/// Record for specifying a link on a worksheet
	/// </summary>
	internal class HyperlinkRecordWriter : BiffRecord
	{		
		/// <summary>
		/// Set only by WriteDriveFileLink, from hlObj.Area; the other layouts use the ca parameter.
		/// </summary>
		private CellArea cellArea;
		
		
		byte[] buffer;
		
				
		/// <summary>
		/// Copied into data only for links that Write does not treat as marks.
		/// </summary>
		byte[] urlMonikerGuid;
		
		/// <summary>
		/// Specifying link on a worksheet
		/// </summary>
		/// <param name="ca">Range of cells that contain the hyperlink</param>
		/// <param name="displayString">Text string to display. Same as HyperLink.TextToDisplay property</param>
		/// <param name="linkURI">URI (Uniform Resource Identifier) to jump to when the hyperlink is clicked. Same as HyperLink.Address</param>
		/// <param name="hlObj">Custom object specifying hyper link.</param>
		internal HyperlinkRecordWriter(CellArea ca, string displayString, string linkURI, Hyperlink hlObj)
		{
			Init(440);
				
			Write(ca, displayString, linkURI, hlObj);
		}

		/// <summary>
		/// Write file link hyperlink with a drive path
		/// </summary>
		/// <param name="hlObj">Hyperlink specification object.</param>
		private void WriteDriveFileLink(Hyperlink hlObj)
		{
			string strMark = null;
			// The address is split at the first '#': "C:\a.xls#Sheet1!A1" gives strUrl "C:\a.xls"
			// and strMark "Sheet1!A1".
			int intMarkPos = hlObj.Address.IndexOf('#');
			string strUrl = hlObj.Address;
			
			string strDsp = hlObj.TextToDisplay;
			// Reads hlObj.TextToDisplay, not the displayString that Write defaulted, so an empty
			// text leaves out the display field here.
			bool bDisplay = strDsp != null && strDsp != "";
			if( intMarkPos != -1 ){
				strMark = strUrl.Substring(intMarkPos + 1);
				strUrl = strUrl.Substring(0, intMarkPos);
			}

			byte[] dosBytes = System.Text.Encoding.Unicode.GetBytes(strUrl);
			int len = 0;
			
			// Counting the nonzero UTF-16 bytes tests whether the characters fit in one byte:
			// "C:\a" has 8 bytes, 4 of them nonzero, so len equals 8/2. A character with both
			// bytes nonzero, such as U+4E2D, pushes len past half and sets bDoUrlMoniker.
			for(int i=0; i<dosBytes.Length; i++)
			{
				byte bt = dosBytes[i];
				if(bt != 0)
					len++;
			}
			
			bool bDoUrlMoniker = len != dosBytes.Length / 2;
			
			byte[] newDosBytes = new Byte[len];
			len = 0;
			for(int i=0; i<dosBytes.Length; i++)
			{
				byte bt = dosBytes[i];
				if(bt != 0)
				{
					newDosBytes[len] = bt;
					len++;
				}
			}
			
								
			Init(440);
				
						
			// The length is summed before allocation and must match the writes below: 32 header
			// bytes, 6+2n for display text, 18 for the 16-byte block and its padding, path+5, and
			// 28 for the 24-byte block plus a 4-byte field, then the optional Unicode and mark
			// parts. "C:\a.xls" alone gives 32+18+13+28=91.
			SetLength(32);
					
			if(bDisplay)
				SetLength((short)(GetLength() + 6 + strDsp.Length*2));
			
			
				SetLength((short)(GetLength() + 18));
				
			
			{
				SetLength((short)(GetLength() + (newDosBytes.Length + 1) + 4));
			}
			
			
				SetLength((short)(GetLength() + 28 ));
				
					
			if(bDoUrlMoniker)
			{
				SetLength((short)(GetLength() + 6 + strUrl.Length*2 + 2));
			}
			
			
			if(strMark != null)
				SetLength((short)(GetLength() + 4 + strMark.Length*2 + 2));
			
			
			data = new Byte[GetLength()];
									
														
			cellArea = hlObj.Area;
			// Rows are stored as 16-bit values at 0 and 2, columns as single bytes at 4 and 6.
			System.Array.Copy(System.BitConverter.GetBytes((ushort)cellArea.StartRow), 0, data, 0, 2);
			System.Array.Copy(System.BitConverter.GetBytes((ushort)cellArea.EndRow), 0, data, 2, 2);
			data[4] = (byte)cellArea.StartColumn;
			data[6] = (byte)cellArea.EndColumn;
						
						
			{
				buffer = new byte[] {
						                 0xD0,0xC9,0xEA,0x79,0xF9,0xBA,0xCE,0x11,0x8C,0x82,0x00,0xAA,0x00,0x4B,0xA9,0x0B,
						                 0x02,0x00,0x00,0x00};
				System.Array.Copy(buffer, 0, data, 8, 20);
				buffer = null;
			}
			
			
				// Flags start at 0x03; 0x08 is added for a mark and 0x14 for display text.
				data[28] = 0x03;
			
			
			if (strMark != null)
				data[28] |= 0x08;
			
			int pos = 32;
		
					
						
			if(bDisplay)
			{
				data[28] |= 0x14;
				System.Array.Copy(System.BitConverter.GetBytes(strDsp.Length+1), 0, data, pos, 4);
				pos += 4;
				System.Array.Copy(System.Text.Encoding.Unicode.GetBytes(strDsp), 0, data, pos, strDsp.Length*2);
				// Skipping two bytes past the text leaves the zeroed terminator, which the count
				// already includes.
				pos += strDsp.Length*2+2;
			}
			
			
			{
				buffer = new Byte[] {
						                 0x03, 0x03,
						                 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
						                 0xC0, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x46};
				System.Array.Copy(buffer, 0, data, pos, 16);
				buffer = null;
			}
							
								
			// Advancing 18 rather than 16 leaves two zero bytes after the block, matching the 18
			// in the length.
			pos += 18;	
			
						
			{
				System.Array.Copy(System.BitConverter.GetBytes(newDosBytes.Length+1), 0, data, pos, 4);
				pos += 4;
				System.Array.Copy(newDosBytes, 0, data, pos, newDosBytes.Length);
				pos += newDosBytes.Length+1;
			}
			
				buffer = new Byte[24];
				buffer[0] = 0xFF; buffer[1] = 0xFF;buffer[2] = 0xAD;buffer[3] = 0xDE;
				
				System.Array.Copy(buffer, 0, data, pos, 24);
				
				pos += 24;		
				
						
			if(bDoUrlMoniker)
			{
				// Writes the size (byte count + 6), the byte count, 0x03 and a zero byte, then the
				// raw UTF-16 path; otherwise a zeroed 4-byte field is skipped.
				len = dosBytes.Length+6;
				System.Array.Copy(System.BitConverter.GetBytes(len), 0, data, pos, 4);
				pos+=4;
				System.Array.Copy(System.BitConverter.GetBytes(dosBytes.Length), 0, data, pos, 4);
				pos+=4;
				data[pos] = 0x03;
				pos+=2;
				System.Array.Copy(dosBytes, 0, data, pos, dosBytes.Length);
				pos+=dosBytes.Length;
			}
			else
				pos+=4;
			
						
			if(strMark != null)
			{
				System.Array.Copy(System.BitConverter.GetBytes(strMark.Length+1), 0, data, pos, 4);
				pos+=4;
				System.Array.Copy(System.Text.Encoding.Unicode.GetBytes(strMark), 0, data, pos, strMark.Length*2);
			}
			
		}
		
		/// <summary>
		/// Mail layout: the display string and the address, each written as a count (characters +
		/// 1), UTF-16 text and a zero terminator. Unlike the drive layout, the mark is cut at the
		/// last '#'.
		/// </summary>
		private void WriteMailLink(CellArea ca, string displayString, string linkURI)
		{
			string strMark = null;
			int nMarkPos = linkURI.LastIndexOf('#');
			if(nMarkPos != -1)
			{
				strMark = linkURI.Substring(nMarkPos+1);
				linkURI = linkURI.Substring(0, nMarkPos);
			}
					
						
			SetLength((short)(44 + 2*(displayString.Length+linkURI.Length)));
			
						
			if(strMark != null)
				SetLength((short)(GetLength() + 4 + strMark.Length*2 + 2));
			
			
			data = new Byte[GetLength()];
			
						
			System.Array.Copy(System.BitConverter.GetBytes((ushort)ca.StartRow), 0, data, 0, 2);
			System.Array.Copy(System.BitConverter.GetBytes((ushort)ca.EndRow), 0, data, 2, 2);
			data[4] = (byte)ca.StartColumn;
			data[6] = (byte)ca.EndColumn;
						
			buffer = new byte []{0xD0,0xC9,0xEA,0x79,0xF9,0xBA,0xCE,0x11,0x8C,0x82,0x00,0xAA,0x00,0x4B,0xA9,0x0B,
								0x02,0x00,0x00,0x00};
			System.Array.Copy(buffer, 0, data, 8, 20);
			
			data[28] = 0x17;
			data[29] = 0x01;
			if (strMark != null)
				data[28] |= 0x08;
							
			
			System.Array.Copy(System.BitConverter.GetBytes(displayString.Length+1), 0, data, 32, 4);
			System.Array.Copy(System.Text.Encoding.Unicode.GetBytes(displayString), 0, data, 36, 2*displayString.Length);
			int nPos = 38+2*displayString.Length;
			
			System.Array.Copy(System.BitConverter.GetBytes(linkURI.Length+1), 0, data, nPos, 4);
			nPos+=4;
			System.Array.Copy(System.Text.Encoding.Unicode.GetBytes(linkURI), 0, data, nPos, 2*linkURI.Length);
			nPos+=2+2*linkURI.Length;
			
			
			if(strMark != null)
			{
				System.Array.Copy(System.BitConverter.GetBytes(strMark.Length+1), 0, data, nPos, 4);
				nPos+=4;
				System.Array.Copy(System.Text.Encoding.Unicode.GetBytes(strMark), 0, data, nPos, strMark.Length*2);
			}
		}
		
		private void WriteFileUrlLink(CellArea ca, string displayString, string linkURI)
		{
			int levelsUp = 0;
			// Counts the "..\" groups from the index of the last one, assuming they sit together
			// at the start: "..\..\x" gives levelsUp 2 and linkURI "x".
			int nPos = linkURI.LastIndexOf(@"..\");
			if(nPos != -1)
			{
				levelsUp = nPos/3 + 1;
				linkURI = linkURI.Substring(nPos+3);
			}
			
			// Only the text between the first and second '#' becomes the mark.
			string[] strings = linkURI.Split('#');
			linkURI = strings[0];
			string strMark = null;
			if (strings.Length > 1)
				strMark = strings[1];
			
			byte[] ansiBytes = System.Text.Encoding.ASCII.GetBytes(linkURI);
			byte[] unicodeBytes = System.Text.Encoding.Unicode.GetBytes(linkURI);
			
			// Stays true only if every character has a zero high byte and matches its ASCII
			// encoding; the ASCII encoder writes '?' for "é", so that character clears it.
			bool bAnsi = true;
			
			for(int i=0; i<unicodeBytes.Length; i+=2)
			{
				if(unicodeBytes[i+1] != 0)
				{
					bAnsi = false;
					break;
				}
				if(unicodeBytes[i] != ansiBytes[i/2])
				{
					bAnsi = false;
					break;
				}
			}
				
			
					
			SetLength((short)(89 + 2*displayString.Length + ansiBytes.Length));
			
					
			if(!bAnsi)
				SetLength((short)(GetLength() + 6 + unicodeBytes.Length));
			
					
			if(strMark != null)
				SetLength((short)(GetLength() + 4 + strMark.Length*2 + 2));
			
			
			data = new Byte[GetLength()];
			
					
			System.Array.Copy(System.BitConverter.GetBytes((ushort)ca.StartRow), 0, data, 0, 2);
			System.Array.Copy(System.BitConverter.GetBytes((ushort)ca.EndRow), 0, data, 2, 2);
			data[4] = (byte)ca.StartColumn;
			data[6] = (byte)ca.EndColumn;
					
			buffer = new Byte[] {
								0xD0,0xC9,0xEA,0x79,0xF9,0xBA,0xCE,0x11,0x8C,0x82,0x00,0xAA,0x00,0x4B,0xA9,0x0B,
								0x02,0x00,0x00,0x00};
			System.Array.Copy(buffer, 0, data, 8, 20);
			
			data[28] = 0x15;
			
			if(strMark != null)
				data[28] |= 0x08;
						
			
			System.Array.Copy(System.BitConverter.GetBytes(displayString.Length+1), 0, data, 32, 4);
			System.Array.Copy(System.Text.Encoding.Unicode.GetBytes(displayString), 0, data, 36, 2*displayString.Length);
			nPos = 38+2*displayString.Length;
			
			// Writes the same 16 bytes as the drive layout's constant block: offsets 0, 1, 8 and
			// 15 are set and the rest stay zero.
			data[nPos] = 0x03;
			nPos++;
			data[nPos] = 0x03;
			
			nPos+=7;
			data[nPos] = 0xC0;
			nPos+=7;
			data[nPos] = 0x46;
			nPos++;
			
			System.Array.Copy(System.BitConverter.GetBytes((short)levelsUp), 0, data, nPos, 2); 
			nPos+=2;
			System.Array.Copy(System.BitConverter.GetBytes(ansiBytes.Length+1), 0, data, nPos, 4);
			nPos+=4;
			System.Array.Copy(ansiBytes, 0, data, nPos, ansiBytes.Length);
			nPos+=ansiBytes.Length+1;
			
			
			data[nPos] = 0xFF;
			nPos++;
			data[nPos] = 0xFF;
			nPos++;
			data[nPos] = 0xAD;
			nPos++;
			data[nPos] = 0xDE;
			nPos++;
			
			// The 24-byte block matches the drive layout: four set bytes, then 20 zero bytes.
			nPos+=20;
			
			if(bAnsi)
				nPos += 4;
			else
			{
							
				// Writes the size, the byte count, 0x03 0x00, then the UTF-16 path; for ANSI paths
				// the 4-byte field stays zero.
				System.Array.Copy(System.BitConverter.GetBytes(6 + unicodeBytes.Length), 0, data, nPos, 4);
				nPos+=4;
				System.Array.Copy(System.BitConverter.GetBytes(unicodeBytes.Length), 0, data, nPos, 4);
				nPos+=4;
				data[nPos++] = 0x03;
				data[nPos++] = 0x00;
				System.Array.Copy(unicodeBytes, 0, data, nPos, unicodeBytes.Length);
				nPos += unicodeBytes.Length;
			}
			
					
			if(strMark != null)
			{
				System.Array.Copy(System.BitConverter.GetBytes(strMark.Length+1), 0, data, nPos, 4);
				System.Array.Copy(System.Text.Encoding.Unicode.GetBytes(strMark), 0, data, nPos+4, strMark.Length*2);
			}
		}
		
		private void Write(CellArea ca, string displayString, string linkURI, Hyperlink hlObj)
		{
			// An empty display text falls back to the link, except in the drive layout, which
			// reads hlObj.
			if(displayString == null || displayString == "")
				displayString = linkURI;
				
			// This check runs first, so a mailto link never reaches the drive-letter or "://"
			// tests.
			if(linkURI.StartsWith("mailto:"))
			{				
				WriteMailLink(ca, displayString, linkURI);
				return;
			}
			
			if(linkURI.Length > 1 && linkURI[1] == ':')
			{
				WriteDriveFileLink(hlObj);
				return;
			}

			if(linkURI.IndexOf("://") != -1)
			{			
				bool bDoAbsFile = true;
				
				string surl = linkURI.ToLower();
				if(
					surl.StartsWith("http://") || surl.StartsWith("https://") || 
					surl.StartsWith("ftp://") || surl.StartsWith("telnet://"))
					bDoAbsFile = false;
				else if( linkURI.IndexOf("file://") != -1 ) 
				{									
					int intMarkPos = linkURI.LastIndexOf('#');
					if(intMarkPos == -1)
					{
						string[] strings = linkURI.Split('!');
						if(strings.Length > 1 && strings[1] != null && strings[1] != "" && NumericText.IsNumeric(strings[1]))
							bDoAbsFile = false;
					}
				}

				if(bDoAbsFile)
				{					
					this.WriteFileUrlLink(ca, displayString, linkURI);
					return;
				}	
			}
			
			
			
			bool bIsMark = false;
			
			string strLinkURI1 = linkURI.ToLower();
			Match regMatch = System.Text.RegularExpressions.Regex.Match(strLinkURI1, @"^(\w{3,}://.*)", RegexOptions.IgnoreCase);
			if(!regMatch.Success && !strLinkURI1.StartsWith("www."))
				bIsMark = true;
			
			// The extra 16 bytes hold urlMonikerGuid; "Go" with "Sheet2!A1" gives 44+2*(2+9)=66.
			if(bIsMark)
				SetLength((short)(44 + 2*(displayString.Length+linkURI.Length)));
			else
				SetLength((short)(60 + 2*(displayString.Length+linkURI.Length)));
			
									
			data = new Byte[GetLength()];
			
						
			System.Array.Copy(System.BitConverter.GetBytes((ushort)ca.StartRow), 0, data, 0, 2);
			System.Array.Copy(System.BitConverter.GetBytes((ushort)ca.EndRow), 0, data, 2, 2);
			data[4] = (byte)ca.StartColumn;
			data[6] = (byte)ca.EndColumn;
					
			buffer = new byte []{0xD0,0xC9,0xEA,0x79,0xF9,0xBA,0xCE,0x11,0x8C,0x82,0x00,0xAA,0x00,0x4B,0xA9,0x0B,
				0x02,0x00,0x00,0x00};
			System.Array.Copy(buffer, 0, data, 8, 20);
			
			if(bIsMark)
				data[28] = 0x1C;
			else
				data[28] = 0x17;
			
			System.Array.Copy(System.BitConverter.GetBytes(displayString.Length+1), 0, data, 32, 4);
			System.Array.Copy(System.Text.Encoding.Unicode.GetBytes(displayString), 0, data, 36, 2*displayString.Length);
			int nPos = 38+2*displayString.Length;
			
			urlMonikerGuid = new Byte[] {0xE0, 0xC9, 0xEA, 0x79, 0xF9, 0xBA, 0xCE, 0x11, 0x8C, 0x82, 0x00, 0xAA, 0x00, 0x4B, 0xA9, 0x0B};
			if(!bIsMark)
			{
				System.Array.Copy(urlMonikerGuid, 0, data, nPos, 16);
				nPos += 16;
			}
			
			// Marks store the character count plus one; other links store the byte count including
			// the two-byte terminator.
			if(bIsMark)
				System.Array.Copy(System.BitConverter.GetBytes(linkURI.Length+1), 0, data, nPos, 4);
			else
				System.Array.Copy(System.BitConverter.GetBytes(2*linkURI.Length+2), 0, data, nPos, 4);
			nPos+=4;
			System.Array.Copy(System.Text.Encoding.Unicode.GetBytes(linkURI), 0, data, nPos, 2*linkURI.Length);
			nPos+=2+2*linkURI.Length;
		}
		
		/// <summary>
		/// Sets up the base record without building a payload.
		/// </summary>
		internal HyperlinkRecordWriter()
		{
			Init(440);
		}
	}
}
