/*
 * Serializes a defined name into record type 0x27 in two passes. The first pass adds up the
 * payload size. The second writes option flags, shortcut key, sheet index, text, formula bytes and
 * comment. It then writes menu text, description, help topic and status text, but only for a
 * function that is not built in. Both passes must test the same conditions in the same order, or
 * the writes will not match the buffer size.
 */
using System;

namespace App.Names
{
	internal class DefinedNameRecord : BinaryPartRecords.RecordBase
	{
		// Methods
		internal DefinedNameRecord()
		{
			RecordType = 0x27;
		}

		internal void Serialize(Aspose.Cells.Name name)
		{
			// When the checked feature flag is disabled, nothing is written and Data is not
			// assigned.
			if (Resources2.FeatureFlags.IsDisabled(0x46F0))
			{
				return;
			}
			// The 9 fixed bytes are 4 for option flags, 1 for the shortcut and 4 for the sheet
			// index.
			int size = 9;
			string text = name.Text;
			if (text != null)
			{
				// Each string takes 4 bytes plus two per character, matching how far WriteString
				// advances; for example, "Total" adds 14.
				size += (text.Length * 2) + 4;
			}
			else
			{
				size += 4;
			}
			byte[] buffer = name.GetFormulaData();
			byte[] sourceArray = null;
			if (buffer != null)
			{
				// The formula bytes are copied and their length added to the size. A missing
				// formula instead reserves 8 bytes that stay zero.
				sourceArray = new byte[buffer.Length];
				if (sourceArray != null)
				{
					Array.Copy(buffer, 0, sourceArray, 0, buffer.Length);
					size += sourceArray.Length;
				}
			}
			else
			{
				size += 8;
			}
			if (name.Comment != null)
			{
				size += (name.Comment.Length * 2) + 4;
			}
			else
			{
				size += 4;
			}
			// With the name "Total", a 6-byte formula, no comment and no function, the size comes
			// to 9 + 14 + 6 + 4 = 33.
			if (name.IsFunction() && !name.IsBuiltIn())
			{
				if (name.GetMenuText() != null)
				{
					size += (name.GetMenuText().Length * 2) + 4;
				}
				else
				{
					size += 4;
				}
				if (name.GetDescription() != null)
				{
					size += (name.GetDescription().Length * 2) + 4;
				}
				else
				{
					size += 4;
				}
				if (name.GetHelpTopic() != null)
				{
					size += (name.GetHelpTopic().Length * 2) + 4;
				}
				else
				{
					size += 4;
				}
				if (name.GetStatusText() != null)
				{
					size += (name.GetStatusText().Length * 2) + 4;
				}
				else
				{
					size += 4;
				}
			}
			Data = new byte[size];
			Array.Copy(BitConverter.GetBytes((int)name.GetOptionFlags()), 0, Data, 0, 4);
			Data[4] = name.GetKeyboardShortcut();
			// The sheet index is stored minus one, so 0 becomes -1 and 1 becomes 0.
			Array.Copy(BitConverter.GetBytes(name.SheetIndex - 1), 0, Data, 5, 4);
			int startIdx = 9;
			// This 4-byte marker is written in place of any null string, matching the 4 bytes
			// reserved in the sizing pass.
			byte[] value = new byte[] { 255, 255, 0xff, 0xff };
			if (text != null)
			{
				RecordFieldCoding.RecordFieldCodec.WriteString(Data, ref startIdx, text);
			}
			else
			{
				Array.Copy(value, 0, Data, startIdx, 4);
				startIdx += 4;
			}
			if (sourceArray != null)
			{
				Array.Copy(sourceArray, 0, Data, startIdx, sourceArray.Length);
				startIdx += sourceArray.Length;
			}
			else
			{
				// Skips the 8 zero bytes reserved for a missing formula.
				startIdx += 8;
			}
			if (name.Comment != null)
			{
				RecordFieldCoding.RecordFieldCodec.WriteString(Data, ref startIdx, name.Comment);
			}
			else
			{
				Array.Copy(value, 0, Data, startIdx, 4);
				startIdx += 4;
			}
			// Same condition and string order as the sizing pass, so the writes end exactly at the
			// end of Data.
			if (name.IsFunction() && !name.IsBuiltIn())
			{
				if (name.GetMenuText() != null)
				{
					RecordFieldCoding.RecordFieldCodec.WriteString(Data, ref startIdx, name.GetMenuText());
				}
				else
				{
					Array.Copy(value, 0, Data, startIdx, 4);
					startIdx += 4;
				}
				if (name.GetDescription() != null)
				{
					RecordFieldCoding.RecordFieldCodec.WriteString(Data, ref startIdx, name.GetDescription());
				}
				else
				{
					Array.Copy(value, 0, Data, startIdx, 4);
					startIdx += 4;
				}
				if (name.GetHelpTopic() != null)
				{
					RecordFieldCoding.RecordFieldCodec.WriteString(Data, ref startIdx, name.GetHelpTopic());
				}
				else
				{
					Array.Copy(value, 0, Data, startIdx, 4);
					startIdx += 4;
				}
				if (name.GetStatusText() != null)
				{
					RecordFieldCoding.RecordFieldCodec.WriteString(Data, ref startIdx, name.GetStatusText());
				}
				else
				{
					Array.Copy(value, 0, Data, startIdx, 4);
					startIdx += 4;
				}
			}
		}
	}
}
