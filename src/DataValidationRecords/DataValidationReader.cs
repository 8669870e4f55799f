using System;
using System.Collections;
using Aspose.Cells;

namespace DataValidationRecords
{
	/// <summary>
	/// The record of one data validation rule of a sheet: its flags (type, alert style, list of
	/// constants, blank allowed, no drop-down, input mode, input and error messages shown,
	/// operator), the input title, the error title, the input message, the error message, the two
	/// formulas (each as token count, two zero bytes and tokens) and the areas the rule covers.
	/// </summary>
	internal class DataValidationReader : BiffRecordBase.BiffRecord
	{
		private Worksheet sheet;

		internal DataValidationReader(Aspose.Cells.Worksheet sheet)
		{
			Runtime3.Bootstrap.Initialize();
			this.sheet = sheet;
			SetRecordId(0x1BE);
		}

		/// <summary>
		/// Builds the record of the rule; a rule that the list record skips, or that covers no
		/// area, gives no record (false).
		/// </summary>
		internal bool hk9Nbaptb(Validation validation)
		{
			if (validation.method_0())
			{
				return false;
			}
			ArrayList areas = new ArrayList();
			for (int i = 0; i < validation.AreaList.Count; i++)
			{
				if (validation.AreaList[i] is CellArea)
				{
					areas.Add(validation.AreaList[i]);
				}
			}
			if (areas.Count == 0)
			{
				return false;
			}
			byte[] formula1 = validation.method_7();
			byte[] formula2 = validation.method_9();
			int length = 4 + MessageSize(validation.InputTitle) + MessageSize(validation.ErrorTitle)
				+ MessageSize(validation.InputMessage) + MessageSize(validation.ErrorMessage)
				+ 4 + (formula1 == null ? 0 : formula1.Length) + 4 + (formula2 == null ? 0 : formula2.Length)
				+ 2 + 8 * areas.Count;
			bzz = new byte[length];
			SetRecordLength((short)length);
			Array.Copy(BitConverter.GetBytes(GetFlags(validation, formula1)), 0, bzz, 0, 4);
			int offset = 4;
			PutMessage(validation.InputTitle, ref offset);
			PutMessage(validation.ErrorTitle, ref offset);
			PutMessage(validation.InputMessage, ref offset);
			PutMessage(validation.ErrorMessage, ref offset);
			PutFormula(formula1, ref offset);
			PutFormula(formula2, ref offset);
			Array.Copy(BitConverter.GetBytes((ushort)areas.Count), 0, bzz, offset, 2);
			offset += 2;
			foreach (CellArea area in areas)
			{
				Array.Copy(BitConverter.GetBytes((ushort)area.StartRow), 0, bzz, offset, 2);
				Array.Copy(BitConverter.GetBytes((ushort)area.EndRow), 0, bzz, offset + 2, 2);
				Array.Copy(BitConverter.GetBytes((ushort)area.StartColumn), 0, bzz, offset + 4, 2);
				Array.Copy(BitConverter.GetBytes((ushort)area.EndColumn), 0, bzz, offset + 6, 2);
				offset += 8;
			}
			return true;
		}

		/// <summary>
		/// Reads the record of one rule into a new rule of the sheet.
		/// </summary>
		internal Validation Read(byte[] data)
		{
			Validation validation = new Validation(this.sheet.Validations);
			uint flags = BitConverter.ToUInt32(data, 0);
			switch (flags & 0x0F)
			{
				case 1: validation.Type = ValidationType.WholeNumber; break;
				case 2: validation.Type = ValidationType.Decimal; break;
				case 3: validation.Type = ValidationType.List; break;
				case 4: validation.Type = ValidationType.Date; break;
				case 5: validation.Type = ValidationType.Time; break;
				case 6: validation.Type = ValidationType.TextLength; break;
				case 7: validation.Type = ValidationType.Custom; break;
				default: validation.Type = ValidationType.AnyValue; break;
			}
			switch ((flags >> 4) & 0x07)
			{
				case 1: validation.AlertStyle = ValidationAlertType.Warning; break;
				case 2: validation.AlertStyle = ValidationAlertType.Information; break;
				default: validation.AlertStyle = ValidationAlertType.Stop; break;
			}
			validation.IgnoreBlank = (flags & 0x100) != 0;
			validation.InCellDropDown = (flags & 0x200) == 0;
			validation.SetDropDownMode((ValidationHost.ValidationFlag)((flags >> 10) & 0xFF));
			validation.ShowInput = (flags & 0x40000) != 0;
			validation.ShowError = (flags & 0x80000) != 0;
			switch ((flags >> 20) & 0x0F)
			{
				case 1: validation.Operator = OperatorType.NotBetween; break;
				case 2: validation.Operator = OperatorType.Equal; break;
				case 3: validation.Operator = OperatorType.NotEqual; break;
				case 4: validation.Operator = OperatorType.GreaterThan; break;
				case 5: validation.Operator = OperatorType.LessThan; break;
				case 6: validation.Operator = OperatorType.GreaterOrEqual; break;
				case 7: validation.Operator = OperatorType.LessOrEqual; break;
				default: validation.Operator = OperatorType.Between; break;
			}
			int offset = 4;
			validation.InputTitle = ReadMessage(data, ref offset);
			validation.ErrorTitle = ReadMessage(data, ref offset);
			validation.InputMessage = ReadMessage(data, ref offset);
			validation.ErrorMessage = ReadMessage(data, ref offset);
			byte[] formula1 = ReadFormula(data, ref offset);
			byte[] formula2 = ReadFormula(data, ref offset);
			validation.SetFormulaData(formula1, formula2);
			int count = BitConverter.ToUInt16(data, offset);
			offset += 2;
			for (int i = 0; i < count && offset + 8 <= data.Length; i++)
			{
				CellArea area = default(CellArea);
				area.StartRow = BitConverter.ToUInt16(data, offset);
				area.EndRow = BitConverter.ToUInt16(data, offset + 2);
				area.StartColumn = BitConverter.ToUInt16(data, offset + 4);
				area.EndColumn = BitConverter.ToUInt16(data, offset + 6);
				validation.AreaList.Add(area);
				offset += 8;
			}
			return validation;
		}

		// A text: its character count, an option byte (1: two bytes a character) and the
		// characters; the one zero character of an empty message gives null.
		private static string ReadMessage(byte[] data, ref int offset)
		{
			int length = BitConverter.ToUInt16(data, offset);
			bool wide = (data[offset + 2] & 1) != 0;
			offset += 3;
			int byteCount = wide ? length * 2 : length;
			string text = wide ? System.Text.Encoding.Unicode.GetString(data, offset, byteCount) : System.Text.Encoding.GetEncoding(28591).GetString(data, offset, byteCount);
			offset += byteCount;
			return text.Length == 0 || text == "\0" ? null : text;
		}

		// A formula: its token count, two unused bytes and the tokens; null for no tokens.
		private static byte[] ReadFormula(byte[] data, ref int offset)
		{
			int length = BitConverter.ToUInt16(data, offset);
			offset += 4;
			if (length == 0)
			{
				return null;
			}
			byte[] tokens = new byte[length];
			Array.Copy(data, offset, tokens, 0, length);
			offset += length;
			return tokens;
		}

		private static uint GetFlags(Validation validation, byte[] formula1)
		{
			uint flags = 0;
			switch (validation.Type)
			{
				case ValidationType.WholeNumber:
					flags = 1;
					break;
				case ValidationType.Decimal:
					flags = 2;
					break;
				case ValidationType.List:
					flags = 3;
					// A list of constants is one string token (0x17).
					if (formula1 != null && formula1.Length > 0 && formula1[0] == 0x17)
					{
						flags |= 0x80;
					}
					break;
				case ValidationType.Date:
					flags = 4;
					break;
				case ValidationType.Time:
					flags = 5;
					break;
				case ValidationType.TextLength:
					flags = 6;
					break;
				case ValidationType.Custom:
					flags = 7;
					break;
			}
			switch (validation.AlertStyle)
			{
				case ValidationAlertType.Warning:
					flags |= 0x10;
					break;
				case ValidationAlertType.Information:
					flags |= 0x20;
					break;
			}
			if (validation.IgnoreBlank)
			{
				flags |= 0x100;
			}
			if (!validation.InCellDropDown)
			{
				flags |= 0x200;
			}
			flags |= ((uint)validation.method_5() & 0xFF) << 10;
			if (validation.ShowInput)
			{
				flags |= 0x40000;
			}
			if (validation.ShowError)
			{
				flags |= 0x80000;
			}
			uint op = 0;
			switch (validation.Operator)
			{
				case OperatorType.NotBetween:
					op = 1;
					break;
				case OperatorType.Equal:
					op = 2;
					break;
				case OperatorType.NotEqual:
					op = 3;
					break;
				case OperatorType.GreaterThan:
					op = 4;
					break;
				case OperatorType.LessThan:
					op = 5;
					break;
				case OperatorType.GreaterOrEqual:
					op = 6;
					break;
				case OperatorType.LessOrEqual:
					op = 7;
					break;
			}
			return flags | (op << 20);
		}

		// An empty message is kept as one zero character, as the format asks.
		private static int MessageSize(string text)
		{
			return string.IsNullOrEmpty(text) ? 4 : ContinueRecords.ContinueRecord.GetStringSize(text);
		}

		private void PutMessage(string text, ref int offset)
		{
			if (string.IsNullOrEmpty(text))
			{
				bzz[offset] = 1;
				offset += 4;
				return;
			}
			ContinueRecords.ContinueRecord.PutString(bzz, ref offset, text);
		}

		private void PutFormula(byte[] formula, ref int offset)
		{
			if (formula == null)
			{
				offset += 4;
				return;
			}
			Array.Copy(BitConverter.GetBytes((ushort)formula.Length), 0, bzz, offset, 2);
			Array.Copy(formula, 0, bzz, offset + 4, formula.Length);
			offset += 4 + formula.Length;
		}
	}
}
