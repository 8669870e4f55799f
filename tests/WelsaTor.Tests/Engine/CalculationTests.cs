using System;
using System.Collections.Generic;
using Aspose.Cells;
using QyY521nvs5wt5g9ikO8;
using Xunit;

namespace WelsaTor.Tests.Engine
{
    /// <summary>
    /// Workbook.CalculateFormula. Formula text compiles only behind hidden flags (setting
    /// Cell.Formula, the serializer's operand encoding), so the formula cell is given its tokens
    /// as a binary reader hands them over: the token length, the tokens, the extra length.
    /// </summary>
    public class CalculationTests
    {
        private static byte[] Tokens(params byte[][] tokens)
        {
            List<byte> body = new List<byte>();
            foreach (byte[] token in tokens)
            {
                body.AddRange(token);
            }
            List<byte> data = new List<byte>(BitConverter.GetBytes(body.Count));
            data.AddRange(body);
            data.AddRange(new byte[4]);
            return data.ToArray();
        }

        // A relative reference to a cell: code, 4-byte row, 2-byte column with the relative bits.
        private static byte[] Ref(int row, int column)
        {
            return new byte[] { 0x24, (byte)row, 0, 0, 0, (byte)column, 0xC0 };
        }

        [Fact]
        public void AFormulaCellGetsItsValueAndTheCellsItReadsKeepTheirs()
        {
            Workbook workbook = new Workbook();
            Cells cells = workbook.Worksheets[0].Cells;
            cells[0, 0].PutValue(2);
            cells[1, 0].PutValue(3);
            Cell formula = cells[2, 0];
            // A1*A2+1 with a wrong cached value.
            formula.SetFormulaResult(new FormulaResult(null, Tokens(Ref(0, 0), Ref(1, 0), new byte[] { 0x05 }, new byte[] { 0x1E, 1, 0 }, new byte[] { 0x03 }), null));
            formula.SetFormulaResult((object)99.0, 0);
            Assert.True(formula.IsFormula);
            Assert.Equal(99.0, formula.Value);

            workbook.CalculateFormula();

            Assert.Equal(7.0, Convert.ToDouble(formula.Value));
            Assert.False(cells[0, 0].IsFormula);
            Assert.Equal(2, Convert.ToInt32(cells[0, 0].Value));
            Assert.Equal(3, Convert.ToInt32(cells[1, 0].Value));
        }
    }
}
