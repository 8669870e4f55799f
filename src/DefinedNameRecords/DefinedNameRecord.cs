using System;

using Runtime3;
using BiffRecordBase;
using TextCodec;
using NumericTextParsing;
using Resources2;
using Pivot.Descriptors;

namespace DefinedNameRecords
{
	/// <summary>
	/// Record 2050 that carries a pivot descriptor's name.
	/// </summary>
	internal class DefinedNameRecord : BiffRecord
	{
		internal DefinedNameRecord()
		{
			Bootstrap.Initialize();
			SetRecordId(2050);
		}

		/// <summary>
		/// The NAME record (0x18) of a defined name, laid out as Name.Read reads it back: the
		/// options, the shortcut, the lengths of the name and of its formula tokens, the sheet
		/// (one-based, 0 for the workbook), the lengths of the four texts, then the name (a
		/// built-in name as its one-byte code), the tokens with their extra data, and the menu,
		/// description, help and status texts.
		/// </summary>
		internal DefinedNameRecord(Aspose.Cells.Name name)
		{
			SetRecordId(0x18);
			bool builtIn = name.IsBuiltIn();
			string text = builtIn ? null : name.Text;
			byte[] formula = name.GetFormulaData();
			int tokenLength = formula == null || formula.Length < 4 ? 0 : BitConverter.ToInt32(formula, 0);
			int extraLength = formula == null || formula.Length < 8 + tokenLength ? 0 : BitConverter.ToInt32(formula, 4 + tokenLength);
			string[] texts = new string[] { name.GetMenuText(), name.GetDescription(), name.GetHelpTopic(), name.GetStatusText() };
			int length = 14 + (builtIn ? 2 : TextSize(text)) + tokenLength + extraLength;
			foreach (string item in texts)
			{
				length += TextSize(item);
			}
			SetRecordLength((short)length);
			bzz = new byte[length];
			Array.Copy(BitConverter.GetBytes((ushort)name.GetOptionFlags()), 0, bzz, 0, 2);
			bzz[2] = name.GetKeyboardShortcut();
			bzz[3] = (byte)(builtIn ? 1 : TextLength(text));
			Array.Copy(BitConverter.GetBytes((ushort)tokenLength), 0, bzz, 4, 2);
			Array.Copy(BitConverter.GetBytes((ushort)name.SheetIndex), 0, bzz, 8, 2);
			for (int i = 0; i < texts.Length; i++)
			{
				bzz[10 + i] = (byte)TextLength(texts[i]);
			}
			int position = 14;
			if (builtIn)
			{
				bzz[position++] = 0;
				bzz[position++] = name.GetBuiltInCode();
			}
			else
			{
				PutText(text, ref position);
			}
			if (tokenLength + extraLength > 0)
			{
				Array.Copy(formula, 4, bzz, position, tokenLength);
				position += tokenLength;
				Array.Copy(formula, 8 + tokenLength, bzz, position, extraLength);
				position += extraLength;
			}
			foreach (string item in texts)
			{
				PutText(item, ref position);
			}
		}

		// The characters that a text of the record keeps: at most 255.
		private static int TextLength(string text)
		{
			return text == null ? 0 : Math.Min(text.Length, 255);
		}

		// Latin-1 text is kept one byte a character, other text two bytes.
		private static bool IsCompressible(string text)
		{
			for (int i = 0; i < text.Length; i++)
			{
				if (text[i] > 0xFF)
				{
					return false;
				}
			}
			return true;
		}

		private static int TextSize(string text)
		{
			int count = TextLength(text);
			if (count == 0)
			{
				return 0;
			}
			text = text.Substring(0, count);
			return 1 + (IsCompressible(text) ? count : count * 2);
		}

		// A text: its option byte (1 for two-byte characters) and its characters; nothing for
		// an empty one.
		private void PutText(string text, ref int position)
		{
			int count = TextLength(text);
			if (count == 0)
			{
				return;
			}
			text = text.Substring(0, count);
			if (IsCompressible(text))
			{
				bzz[position++] = 0;
				for (int i = 0; i < count; i++)
				{
					bzz[position++] = (byte)text[i];
				}
			}
			else
			{
				bzz[position++] = 1;
				byte[] bytes = System.Text.Encoding.Unicode.GetBytes(text);
				Array.Copy(bytes, 0, bzz, position, bytes.Length);
				position += bytes.Length;
			}
		}

		internal void WriteBody(PivotDescriptor a)
		{
			if (!FeatureFlags.iew(17408))
			{
				string name = a.Name;
				// 20 fixed bytes plus the encoded name: 2 marker bytes, the header from offset 2
				// to 16, the length, and the 2 state bytes at the end.
				SetRecordLength((short)(20 + NumericText.xTttZGEnk(name)));
				base.bzz = new byte[GetRecordLength()];
				base.bzz[0] = 2;
				base.bzz[1] = 8;
				// The header is expected to be at most 14 bytes so that it ends before the length
				// at offset 16.
				Array.Copy(a.Header, 0, base.bzz, 2, a.Header.Length);
				Array.Copy(BitConverter.GetBytes((short)name.Length), 0, base.bzz, 16, 2);
				int num = 18;
				if (name.Length > 0)
				{
					num += ByteStringDecoder.WriteFlaggedChars(base.bzz, num, name);
				}
				Array.Copy(BitConverter.GetBytes(a.state), 0, base.bzz, num, 2);
			}
		}
	}
}
