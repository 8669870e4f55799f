using System;
using System.Collections;
using Aspose.Cells;

namespace Euy0T0F3YfrhtGn0Hl6
{
	/// <summary>
	/// The record of one data validation rule of a sheet: its flags (type, alert style, list of
	/// constants, blank allowed, no drop-down, input mode, input and error messages shown,
	/// operator), the input title, the error title, the input message, the error message, the two
	/// formulas (each as token count, two zero bytes and tokens) and the areas the rule covers.
	/// </summary>
	internal class DataValidationReader : Biff2.BiffRecord
	{
		private Worksheet sheet;

		internal DataValidationReader(Aspose.Cells.Worksheet sheet)
		{
			Runtime3.Bootstrap.Initialize();
			this.sheet = sheet;
			method_2(0x1BE);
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
			method_0((short)length);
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
			return string.IsNullOrEmpty(text) ? 4 : Records8.ContinueRecord.GetStringSize(text);
		}

		private void PutMessage(string text, ref int offset)
		{
			if (string.IsNullOrEmpty(text))
			{
				bzz[offset] = 1;
				offset += 4;
				return;
			}
			Records8.ContinueRecord.PutString(bzz, ref offset, text);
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
