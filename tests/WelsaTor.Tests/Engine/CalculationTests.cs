using System;
using System.Collections.Generic;
using Aspose.Cells;
using CellFormulaData;
using Xunit;

namespace WelsaTor.Tests.Engine
{
    /// <summary>
    /// Workbook.CalculateFormula. Formula text compiles only behind hidden flags (setting
    /// Cell.Formula, the serializer's operand encoding) and a package's sheets are read through
    /// hidden element names, so each formula cell is given its tokens as a reader hands them over:
    /// the package layout (4-byte length, tokens, 4-byte extra length; 4-byte rows) or the binary
    /// layout (2-byte length, tokens; 2-byte rows).
    /// </summary>
    public class CalculationTests
    {
        private static readonly byte[] Multiply = { 0x05 };
        private static readonly byte[] Add = { 0x03 };
        private static readonly byte[] One = { 0x1E, 1, 0 };
        private static readonly byte[] Parentheses = { 0x15 };

        private static byte[] Tokens(bool package, params byte[][] tokens)
        {
            List<byte> body = new List<byte>();
            foreach (byte[] token in tokens)
            {
                body.AddRange(token);
            }
            List<byte> data = new List<byte>(package ? BitConverter.GetBytes(body.Count) : BitConverter.GetBytes((ushort)body.Count));
            data.AddRange(body);
            if (package)
            {
                data.AddRange(new byte[4]);
            }
            return data.ToArray();
        }

        // A relative reference to a cell: the code, the row, the column with the relative bits.
        private static byte[] Ref(bool package, int row, int column)
        {
            return package ? new byte[] { 0x24, (byte)row, 0, 0, 0, (byte)column, 0xC0 } : new byte[] { 0x24, (byte)row, 0, (byte)column, 0xC0 };
        }

        // A1 = 2, A2 = 3, B1 = "abc"; A3 takes the tokens with a wrong cached value.
        private static Cell Sheet(Workbook workbook, byte[] tokens)
        {
            Cells cells = workbook.Worksheets[0].Cells;
            cells[0, 0].PutValue(2);
            cells[1, 0].PutValue(3);
            cells[0, 1].PutValue("abc");
            Cell formula = cells[2, 0];
            formula.SetFormulaResult(new FormulaResult(null, tokens, null));
            formula.SetFormulaResult((object)99.0, 0);
            return formula;
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void AFormulaCellGetsItsValueAndTheCellsItReadsKeepTheirs(bool package)
        {
            Workbook workbook = new Workbook();
            if (!package)
            {
                workbook.FileFormat = FileFormatType.Default;
            }
            // A3 = A1*A2+1, B3 = (A1+1)*A2
            Cell formula = Sheet(workbook, Tokens(package, Ref(package, 0, 0), Ref(package, 1, 0), Multiply, One, Add));
            Cells cells = workbook.Worksheets[0].Cells;
            cells[2, 1].SetFormulaResult(new FormulaResult(null, Tokens(package, Ref(package, 0, 0), One, Add, Parentheses, Ref(package, 1, 0), Multiply), null));
            Assert.True(formula.IsFormula);
            Assert.Equal(99.0, formula.Value);

            workbook.CalculateFormula();

            Assert.Equal(7.0, Convert.ToDouble(formula.Value));
            Assert.Equal(9.0, Convert.ToDouble(cells[2, 1].Value));
            Assert.False(cells[0, 0].IsFormula);
            Assert.Equal(2, Convert.ToInt32(cells[0, 0].Value));
            Assert.Equal(3, Convert.ToInt32(cells[1, 0].Value));
        }

        /// <summary>
        /// The evaluator finds a function by its name, and the names on both sides are hidden
        /// strings (the lookups hand back their keys), so SUM(A1:A2) and LEN(B1) find no function
        /// and give the name error, as an unknown function does.
        /// </summary>
        [Fact]
        public void AFunctionCallGivesTheNameErrorWhileFunctionNamesAreHidden()
        {
            byte[] area = { 0x25, 0, 0, 0, 0, 1, 0, 0, 0, 0, 0xC0, 0, 0xC0 };
            byte[] sum = { 0x22, 1, 4, 0 };
            byte[] len = { 0x21, 32, 0 };
            foreach (byte[] tokens in new[] { Tokens(true, area, sum), Tokens(true, Ref(true, 0, 1), len) })
            {
                Workbook workbook = new Workbook();
                Cell formula = Sheet(workbook, tokens);
                workbook.CalculateFormula();
                Assert.Equal(CellValueType.IsError, formula.Type);
                Assert.Equal("#NAME?", formula.Value);
            }
        }

        /// <summary>
        /// Inserting a column moves the cells right of it and the formula's references follow
        /// them, so it still reads A1*A2+1 from their new places. Inserting and deleting rows run
        /// behind hidden flags and leave the cells where they were.
        /// </summary>
        [Fact]
        public void AfterAColumnIsInsertedTheFormulaReadsItsMovedCells()
        {
            Workbook workbook = new Workbook();
            Cell formula = Sheet(workbook, Tokens(true, Ref(true, 0, 0), Ref(true, 1, 0), Multiply, One, Add));
            Cells cells = workbook.Worksheets[0].Cells;
            cells.InsertRows(0, 1);
            cells.DeleteRow(1);
            Assert.Equal(3, Convert.ToInt32(cells[1, 0].Value));
            cells.InsertColumns(0, 1);
            cells[0, 1].PutValue(5);
            workbook.CalculateFormula();
            Assert.Null(cells[2, 0].Value);
            Assert.True(cells[2, 1].IsFormula);
            Assert.Equal(16.0, Convert.ToDouble(cells[2, 1].Value));
        }

        /// <summary>
        /// Empty text and a blank cell compare as equal on either side of = and &lt;&gt;, as the
        /// blank-first order already does: A3 = ""=C1, B3 = ""&lt;&gt;C1, C3 = C1="" (C1 blank).
        /// </summary>
        [Fact]
        public void EmptyTextEqualsABlankCellOnEitherSide()
        {
            Workbook workbook = new Workbook();
            workbook.FileFormat = FileFormatType.Default;
            byte[] emptyText = { 0x17, 0, 0 };
            byte[] equal = { 0x0B };
            byte[] notEqual = { 0x0E };
            Cell formula = Sheet(workbook, Tokens(false, emptyText, Ref(false, 0, 2), equal));
            Cells cells = workbook.Worksheets[0].Cells;
            cells[2, 1].SetFormulaResult(new FormulaResult(null, Tokens(false, emptyText, Ref(false, 0, 2), notEqual), null));
            cells[2, 2].SetFormulaResult(new FormulaResult(null, Tokens(false, Ref(false, 0, 2), emptyText, equal), null));

            workbook.CalculateFormula();

            Assert.Equal(true, formula.Value);
            Assert.Equal(false, cells[2, 1].Value);
            Assert.Equal(true, cells[2, 2].Value);
        }

        /// <summary>
        /// A blank cell equals empty text, so with C1 blank, C1 less than empty text and empty text
        /// unequal to C1 are both false.
        /// </summary>
        [Fact]
        public void ABlankCellComparedWithEmptyTextIsNeitherLessNorUnequal()
        {
            byte[] empty = { 0x17, 0, 0 };
            Workbook workbook = new Workbook();
            Cell formula = Sheet(workbook, Tokens(true, Ref(true, 0, 2), empty, new byte[] { 0x09 }));
            Cell unequal = workbook.Worksheets[0].Cells[2, 1];
            unequal.SetFormulaResult(new FormulaResult(null, Tokens(true, empty, Ref(true, 0, 2), new byte[] { 0x0E }), null));
            workbook.CalculateFormula();
            Assert.Equal(false, formula.Value);
            Assert.Equal(false, unequal.Value);
        }

        /// <summary>
        /// In the binary format token 6 divides: A1/C1 with C1 blank gives #DIV/0!.
        /// </summary>
        [Fact]
        public void DividingByABlankCellGivesTheDivisionError()
        {
            Workbook workbook = new Workbook();
            workbook.FileFormat = FileFormatType.Default;
            Cell formula = Sheet(workbook, Tokens(false, Ref(false, 0, 0), Ref(false, 0, 2), new byte[] { 0x06 }));
            workbook.CalculateFormula();
            Assert.Equal("#DIV/0!", formula.Value);
        }

        /// <summary>
        /// CHOOSE(1,{5},3) in the binary format: the array constant of the first branch reads its
        /// value from the array data behind the formula's tokens.
        /// </summary>
        [Fact]
        public void AnArrayConstantInACHOOSEBranchReadsTheFormulasArrayData()
        {
            Workbook workbook = new Workbook();
            workbook.FileFormat = FileFormatType.Default;
            byte[] choose = { 0x19, 0x04, 2, 0, 6, 0, 18, 0, 25, 0 };
            byte[] array = { 0x60, 0, 0, 0, 0, 0, 0, 0 };
            byte[] toEnd = { 0x19, 0x08, 0, 0 };
            byte[] three = { 0x1E, 3, 0 };
            byte[] function = { 0x42, 3, 100, 0 };
            List<byte> data = new List<byte>(Tokens(false, One, choose, array, toEnd, three, toEnd, function));
            data.AddRange(new byte[] { 0, 0, 0, 1 });
            data.AddRange(BitConverter.GetBytes(5.0));
            Cell formula = Sheet(workbook, data.ToArray());
            FormulaTokens3.FormulaNode node = workbook.Worksheets.GetFormulaManager().ParseCellFormula(formula);
            FormulaTokens3.FormulaNode branch = (FormulaTokens3.FormulaNode)node.GetChildren()[1];
            Assert.Equal(5.0, ((object[][])branch.GetChildren()[0])[0][0]);
        }

        /// <summary>
        /// CHOOSE(1,{5},3) in the package format: the array constant of the first branch reads
        /// its value from the array data behind the formula's tokens and extra length, and both
        /// branches are read.
        /// </summary>
        [Fact]
        public void AnArrayConstantInACHOOSEBranchReadsThePackageFormulasArrayData()
        {
            Workbook workbook = new Workbook();
            byte[] choose = { 0x19, 0x04, 2, 0, 6, 0, 25, 0, 32, 0 };
            byte[] array = new byte[15];
            array[0] = 0x60;
            byte[] toEnd = { 0x19, 0x08, 0, 0 };
            byte[] three = { 0x1E, 3, 0 };
            byte[] function = { 0x42, 3, 100, 0 };
            List<byte> data = new List<byte>(Tokens(true, One, choose, array, toEnd, three, toEnd, function));
            data.AddRange(new byte[] { 1, 0, 0, 0, 1, 0, 0, 0, 0 });
            data.AddRange(BitConverter.GetBytes(5.0));
            Cell formula = Sheet(workbook, data.ToArray());
            FormulaTokens3.FormulaNode node = workbook.Worksheets.GetFormulaManager().ParseCellFormula(formula);
            FormulaTokens3.FormulaNode branch = (FormulaTokens3.FormulaNode)node.GetChildren()[1];
            Assert.Equal(5.0, ((object[][])branch.GetChildren()[0])[0][0]);
            Assert.Equal(3, node.GetChildren().Count);
        }

        /// <summary>
        /// A shared formula's area A1:$C$3, from base cell F6: its first end is written as an
        /// offset from the base cell, so the area takes the offset area token, as an area whose
        /// second end is relative does.
        /// </summary>
        [Fact]
        public void ASharedAreaWithARelativeFirstEndTakesTheOffsetAreaToken()
        {
            var helper = new CellReferenceParsing.CellReferenceHelper(new Workbook().Worksheets);
            helper.Prepare(null, 5, 5, 1);
            byte[] area = helper.EncodeAreaReference(null, "A1", "$C$3", FormulaTokenClasses.TokenClass.Reference);
            Assert.Equal(new byte[] { 0x2D, 0xFB, 0xFF, 2, 0, 0xFB, 0xC0, 2, 0 }, area);
        }
    }
}
