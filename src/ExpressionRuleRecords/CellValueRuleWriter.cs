/*
 * Writes a conditional-formatting rule as a record whose body holds a type byte, an operator code,
 * two formula sizes, either an extension or six zero bytes, and then the formula bytes. WriteRule
 * sizes the body from the formulas first, allocates Data and then fills it. OperatorCode maps
 * comparison operators to one-byte codes and is also called by ConditionalFormatWriter.
 */
using System;
using Aspose.Cells;
using ConditionalFormatEntries;

namespace ExpressionRuleRecords
{
	/// <summary>
	/// Conditional formatting rule (433)
	/// </summary>
	internal class CellValueRuleWriter : BiffRecordBase.BiffRecord
	{
		internal CellValueRuleWriter()
		{
            SetRecordType(433);
		}

        /// <summary>
        /// Size is 6 header bytes, plus either the extension or 6 reserved bytes, plus each formula
        /// minus its first two bytes. With no extension and an 11-byte first formula this gives 12
        /// + 9 = 21. The first formula array must not be null, because its length is read
        /// unconditionally.
        /// </summary>
        internal void WriteRule(ConditionalFormatEntry a)
        {
            FormatCondition formatCondition1 = a.Condition;
            int num1 = a.Extension == null ? 12 : a.Extension.GetLength() + 6;
            int num2 = 0;
            int num3 = 0;
            FormatConditionType formatConditionType = formatCondition1.RawType;
            OperatorType operatorType = formatCondition1.RawOperator;
            byte[] numArray1 = null;
            if (a.FormulaOverride != null)
            {
                // A caller-supplied formula turns the rule into an expression rule, which also
                // forces the operator to None and so writes code 0.
                formatConditionType = FormatConditionType.Expression;
                numArray1 = a.FormulaOverride;
            }
            else
            {
                formatCondition1.PrepareFormulas();
                numArray1 = formatCondition1.GetFormula1Data();
            }
            if (formatConditionType == FormatConditionType.Expression)
                operatorType = OperatorType.None;
            num1 += numArray1.Length - 2;
            int num5 = numArray1.Length - 2;
            num2 = num5;
            // The second formula is written only for cell-value rules using Between or NotBetween;
            // otherwise its size field stays 0.
            bool hasSecondFormula = formatConditionType == FormatConditionType.CellValue && formatCondition1.GetFormula2Data() != null && (operatorType == OperatorType.Between || operatorType == OperatorType.NotBetween);
            if (hasSecondFormula)
            {
                int num6 = num1;
                int num7 = formatCondition1.GetFormula2Data().Length - 2;
                num1 = num6 + num7;
                int num8 = num7;
                num3 = num8;
            }
            SetLength((short)num1);
            Data = new byte[(int)GetLength()];
            int num9 = 0;
            // Only cell-value and expression types get a type byte here; any other raw type leaves
            // it 0.
            switch (formatConditionType)
            {
                case FormatConditionType.CellValue:
                    Data[num9] = (byte)1;
                    break;
                case FormatConditionType.Expression:
                    Data[num9] = (byte)2;
                    break;
            }
            Data[num9 + 1] = OperatorCode(operatorType);
            int num10 = num9 + 2;
            Array.Copy(BitConverter.GetBytes((short)num2), 0, Data, num10, 2);
            Array.Copy(BitConverter.GetBytes((short)num3), 0, Data, num10 + 2, 2);
            num10 += 4;
            if (a.Extension != null)
            {
                Array.Copy(a.Extension.GetData(), 0, Data, num10, (int)a.Extension.GetLength());
                num10 += a.Extension.GetLength();
            }
            else
                num10 += 6;
            Array.Copy(numArray1, 2, Data, num10, numArray1.Length - 2);
            num10 += numArray1.Length - 2;
            if (hasSecondFormula)
            {
                byte[] sourceArray = formatCondition1.GetFormula2Data();
                Array.Copy(sourceArray, 2, Data, num10, sourceArray.Length - 2);
            }
        }

		/// <summary>
		/// Between through LessOrEqual map to 1 through 8; None and any other operator give 0.
		/// </summary>
		internal static byte OperatorCode(OperatorType a)
		{
			switch (a)
			{
                case OperatorType.Between:
					return (byte) 0x01;
                case OperatorType.NotBetween:
					return (byte) 0x02;
                case OperatorType.Equal:
					return (byte) 0x03;
                case OperatorType.NotEqual:
					return (byte) 0x04;
                case OperatorType.GreaterThan:
					return (byte) 0x05;
                case OperatorType.LessThan:
					return (byte) 0x06;
                case OperatorType.GreaterOrEqual:
					return (byte) 0x07;
                case OperatorType.LessOrEqual:
					return (byte) 0x08;
				default:
					return (byte) 0x00;
			}
		}
	}
}
