using System;
using System.Text;
using Aspose.Cells;

namespace Spreadsheet.Import
{
    /// <summary>
    /// Reads the data validations of a binary sheet.
    /// </summary>
    internal class DataValidationReader
    {
        private Worksheet sheet;

        internal DataValidationReader(Worksheet sheet)
        {
            this.sheet = sheet;
        }

        /// <summary>
        /// Reads one data validation record: the options (type, alert style, blanks, drop-down,
        /// messages shown, operator), the input and error titles and messages, the two formulas
        /// and the areas. The layout is the one the validation record writer uses.
        /// </summary>
        internal Validation Read(byte[] data)
        {
            Validation validation = new Validation();
            uint flags = BitConverter.ToUInt32(data, 0);
            validation.Type = (ValidationType)(flags & 15);
            switch ((flags >> 4) & 7)
            {
                case 1:
                    validation.AlertStyle = ValidationAlertType.Warning;
                    break;
                case 2:
                    validation.AlertStyle = ValidationAlertType.Information;
                    break;
                default:
                    validation.AlertStyle = ValidationAlertType.Stop;
                    break;
            }
            validation.IgnoreBlank = (flags & 256) != 0;
            validation.InCellDropDown = (flags & 512) == 0;
            validation.ShowInput = (flags & 262144) != 0;
            validation.ShowError = (flags & 524288) != 0;
            switch ((flags >> 20) & 15)
            {
                case 1:
                    validation.Operator = OperatorType.NotBetween;
                    break;
                case 2:
                    validation.Operator = OperatorType.Equal;
                    break;
                case 3:
                    validation.Operator = OperatorType.NotEqual;
                    break;
                case 4:
                    validation.Operator = OperatorType.GreaterThan;
                    break;
                case 5:
                    validation.Operator = OperatorType.LessThan;
                    break;
                case 6:
                    validation.Operator = OperatorType.GreaterOrEqual;
                    break;
                case 7:
                    validation.Operator = OperatorType.LessOrEqual;
                    break;
                default:
                    validation.Operator = OperatorType.Between;
                    break;
            }
            int offset = 4;
            validation.InputTitle = ReadString(data, ref offset);
            validation.ErrorTitle = ReadString(data, ref offset);
            validation.InputMessage = ReadString(data, ref offset);
            validation.ErrorMessage = ReadString(data, ref offset);
            validation.SetFormula1Data(ReadFormula(data, ref offset));
            validation.SetFormula2Data(ReadFormula(data, ref offset));
            int count = BitConverter.ToUInt16(data, offset);
            offset += 2;
            for (int i = 0; i < count && offset + 8 <= data.Length; i++)
            {
                CellArea area = new CellArea();
                area.StartRow = BitConverter.ToUInt16(data, offset);
                area.EndRow = BitConverter.ToUInt16(data, offset + 2);
                area.StartColumn = BitConverter.ToUInt16(data, offset + 4);
                area.EndColumn = BitConverter.ToUInt16(data, offset + 6);
                validation.AreaList.Add(area);
                offset += 8;
            }
            return validation;
        }

        // A title or message: its character count, a byte that says whether the characters take
        // two bytes each, then the characters; a single zero character stands for none.
        private static string ReadString(byte[] data, ref int offset)
        {
            int length = BitConverter.ToUInt16(data, offset);
            bool wide = (data[offset + 2] & 1) != 0;
            offset += 3;
            string text = wide ? Encoding.Unicode.GetString(data, offset, length * 2) : Encoding.GetEncoding(1252).GetString(data, offset, length);
            offset += wide ? length * 2 : length;
            if (text == "\0")
            {
                return null;
            }
            return text;
        }

        // A formula: the length of its tokens, two unused bytes, then the tokens; null when empty.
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
    }
}
