/*
 * Splits a header or footer string of ampersand codes into an ordered list of HeaderFooterCommand
 * objects, each holding a kind, the font in effect and, for literal runs, the text. ParseCommands
 * walks the string once. When a code starts, it flushes any pending literal text. Field codes such
 * as page number or file name become their own commands. Formatting codes change a current Font
 * that later commands share, and SetFontAttrs fills that font from a quoted name with optional
 * style words.
 */
using System;
using System.Collections;
using System.Drawing;

namespace Aspose.Cells
{
	/// <summary>
	/// Represents a command used in headers/footers.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class HeaderFooterCommand
	{
		private HeaderFooterCommandType type;
		/// <summary>
		/// Null for commands parsed before any formatting code. Several commands can share one Font
		/// object, so changing it affects all of them.
		/// </summary>
		internal Font TextFont;
		private string text;

		/// <summary>
		/// Type of the command.
		/// </summary>
		public HeaderFooterCommandType Type
		{
			get{return type;}
		}
		/// <summary>
		/// Font of the command.
		/// </summary>
		public Font Font
		{
			get{return TextFont;}
		}

		/// <summary>
		/// Text of the command.
		/// </summary>
		public string Text
		{
			get{return text;}
		}

		internal HeaderFooterCommand(HeaderFooterCommandType	headerFooterCommandType, Font font, string	text)
		{
			this.type = headerFooterCommandType;
			this.TextFont = font;
			this.text = text;
		}

		/// <summary>
		/// Returns null for a null or empty string. Text commands carry their literal text, and
		/// every other command has null text.
		/// </summary>
		internal static ArrayList ParseCommands(Workbook wb, string str)
		{
			Font curFont = null;
			bool hasCommand = false;
			int	i, startIndex = 0;
      // isFontUsed marks a formatting code. isDefaultFont stays true from the first formatting
      // code until text or a field code follows, so a run like "&B&I" edits one font.
      bool isFontUsed = false;
      bool isDefaultFont = false;
			if((str != null) && (!(str=="")))
			{
				ArrayList commandList = new ArrayList();
				for(i = 0;i<str.Length;i++)
				{
					hasCommand = false;
					if(str[i] != '&')
					{
						// Literal text ends the formatting run, so the next formatting code starts
						// a fresh font.
						isDefaultFont = false;
						continue;
					}
					// A lone '&' at the very end is left inside the literal text.
					if((i+1)<str.Length)
					{
						switch(str[i+1])
						{
							case '&':
								i++;
								hasCommand = true;
                isFontUsed = false;
								isDefaultFont = false;
								break;
							case 'A':
								i++;
								hasCommand = true;
								isFontUsed = false;
								isDefaultFont = false;
								break;
							case 'D':
								i++;
								hasCommand = true;
								isFontUsed = false;
								isDefaultFont = false;
								break;
							case '"':
                isFontUsed = true;
								i++;
								hasCommand = true;
								break;
							case '1':
							case '2':
							case '3':
							case '4':
							case '5':
							case '6':
							case '7':
							case '8':
							case '9':
								isFontUsed = true;
								i++;
								hasCommand = true;
								break;
							case 'B':
								isFontUsed = true;
								i++;
								hasCommand = true;
								break;
							case 'E':
								isFontUsed = true;
								i++;
								hasCommand = true;
								break;
							case 'F':
								i++;
								hasCommand = true;
								isFontUsed = false;
								isDefaultFont = false;
								break;
							case 'G':
								i++;
								hasCommand = true;
								isFontUsed = false;
								isDefaultFont = false;
								break;
							case 'I':
								isFontUsed = true;
								i++;
								hasCommand = true;
								break;
							case 'K':
								isFontUsed = true;
								i++;
								hasCommand = true;
								break;
							case 'N':
								isFontUsed = false;
								isDefaultFont = false;
								i++;
								hasCommand = true;
								break;
							case 'P':
								isFontUsed = false;
								isDefaultFont = false;
								i++;
								hasCommand = true;
								break;
							case 'S':
								isFontUsed = true;
								i++;
								hasCommand = true;
								break;
							case 'T':
								isFontUsed = false;
								isDefaultFont = false;
								i++;
								hasCommand = true;
								break;
							case 'U':
								isFontUsed = true;
								i++;
								hasCommand = true;
								break;
							case 'X':
								isFontUsed = true;
								i++;
								hasCommand = true;
								break;
							case 'Y':
								isFontUsed = true;
								i++;
								hasCommand = true;
								break;
							case 'Z':
								isFontUsed = false;
								isDefaultFont = false;
								i++;
								hasCommand = true;
								break;
							// An unknown code is not a command. Its '&' and letter are dropped
							// only when literal text precedes them.
							default:
								i++;
								hasCommand = false;
								isFontUsed = false;
								isDefaultFont = false;
								break;
						}
					}
					else
						continue;
					if(!hasCommand)
					{
						// With no text pending, startIndex stays put, so the '&' and unknown
						// letter become part of the next text run.
						if(i-1 <= startIndex)
							continue;
						else
						{
							commandList.Add(new HeaderFooterCommand(HeaderFooterCommandType.Text, curFont,str.Substring(startIndex, i-1-startIndex)));
							// Moves startIndex past the unknown letter. The loop's own increment
							// then resumes scanning one character later.
							i++;
							startIndex = i;
							continue;
						}
					}
					// i-1 is the '&' index, so this emits the text between the last code and this
					// one.
					if(i-1 > startIndex)
						commandList.Add(new HeaderFooterCommand(HeaderFooterCommandType.Text, curFont,str.Substring(startIndex, i-1-startIndex)));
					if(isFontUsed)
					{
						// A new font starts from the workbook's global style and does not copy the
						// previous font. For "&Bx&Iy", x is bold and y is only italic.
						if(curFont == null)
						{
							curFont = new Font(wb.Worksheets, null, false);
							curFont.ChangeData(wb.Worksheets.GetGlobalStyleIndex());
						}
						else if(!isDefaultFont)
						{
							curFont = new Font(wb.Worksheets, null, false);
							curFont.ChangeData(wb.Worksheets.GetGlobalStyleIndex());
						}
						isDefaultFont = true;
					}
					switch(str[i])
					{
						case 'A':
							commandList.Add(new HeaderFooterCommand(HeaderFooterCommandType.SheetName, curFont,null));
							break;
						case 'B':
							curFont.IsBold = true;
							break;
						case 'D':
							commandList.Add(new HeaderFooterCommand(HeaderFooterCommandType.CurrentDate, curFont,null));
							break;
						case 'E':
							curFont.Underline = FontUnderlineType.Double;
							break;
						case 'F':
							commandList.Add(new HeaderFooterCommand(HeaderFooterCommandType.FileName, curFont,null));
							break;
						case 'G':
							commandList.Add(new HeaderFooterCommand(HeaderFooterCommandType.Picture, curFont,null));
							break;
						case 'I':
							curFont.IsItalic = true;
							break;
						case 'K':
							// Needs six characters after K, read as two hex digits each for red,
							// green and blue. A parse failure leaves the color unchanged, and the
							// six characters are still skipped.
							if((i+6)>=str.Length)
								throw new CellsException(ExceptionType.InvalidData, "Invalid data in Header/Footer command!");
							try{
								int	red= int.Parse(str.Substring(i+1, 2), System.Globalization.NumberStyles.HexNumber);
								int	green= int.Parse(str.Substring(i+3, 2), System.Globalization.NumberStyles.HexNumber);
								int	blue= int.Parse(str.Substring(i+5, 2), System.Globalization.NumberStyles.HexNumber);
								curFont.Color = Color.FromArgb(red, green, blue);
							}
							catch{}
							i+= 6;
							break;
						case 'N':
							commandList.Add(new HeaderFooterCommand(HeaderFooterCommandType.Pagecount, curFont,null));
							break;
						case 'P':
							commandList.Add(new HeaderFooterCommand(HeaderFooterCommandType.CurrentPage, curFont,null));
							break;
						case 'S':
							curFont.IsStrikeout = true;
							break;
						case 'T':
							commandList.Add(new HeaderFooterCommand(HeaderFooterCommandType.CurrentTime, curFont,null));
							break;
						case 'U':
							curFont.Underline = FontUnderlineType.Single;
							break;
            // Only digits reach here. startIndex is borrowed to mark the first digit. For "&12Hi",
            // size becomes 12, and i steps back to '2' so the text run starts at 'H'.
            default:
              startIndex = i;
              i++;
              for(;i < str.Length;i++)
                if(!char.IsDigit(str[i]))
                  break;
              curFont.Size = int.Parse(str.Substring(startIndex, i-startIndex));
              i--;
              break;
						case 'X':
							curFont.IsSuperscript = true;
							break;
						case 'Y':
							curFont.IsSubscript = true;
							break;
						case 'Z':
							commandList.Add(new HeaderFooterCommand(HeaderFooterCommandType.FilePath, curFont,null));
							break;
						// Reads up to the closing quote. If there is none, i reaches the end, and
						// startIndex later passes the end, so no trailing text is emitted.
						case '"':
							i++;
							startIndex = i;
							for(;i < str.Length;i++)
								if(str[i] == '"')
									break;
							if((i-startIndex)>= 0)
							{
								string	fontName= str.Substring(startIndex, i-startIndex);
								SetFontAttrs(curFont, fontName);
							}
							break;
						case '&':
							break;
					}
					// Only "&&" leaves i on an '&'. That second '&' then starts the next text, so
					// "a&&b" yields the texts "a" and "&b".
					if(i >= str.Length || str[i] != '&')
						startIndex = i + 1;
					else
						startIndex = i;
				}
				// Flushes literal text left after the last code.
				if(i > startIndex && startIndex < str.Length)
					commandList.Add(new HeaderFooterCommand(HeaderFooterCommandType.Text, curFont,str.Substring(startIndex, i-startIndex)));
				return commandList;
			}
			return null;
		}

		private static void SetFontAttrs(Font font, string fontName)
		{
			// For "Arial,Bold Italic", the name is Arial and both style words apply. Other words
			// are ignored, and the reset words clear both bold and italic.
			int index = fontName.IndexOf(',');
			if(index == -1)
			{
				font.Name = fontName;
				return;
			}
			font.Name = fontName.Substring(0, index);
			fontName = fontName.Substring(index+1);
			foreach(string attr in fontName.Split(' '))
				switch(attr)
				{
					case "bold":
					case "Bold":
						font.IsBold = true;
						break;
					case "italic":
					case "Italic":
						font.IsItalic = true;
						break;
					case "STYLE_RESET_1":
					case "STYLE_RESET_2":
						font.IsItalic = false;
						font.IsBold = false;
						break;
				}
		}
	}
}
