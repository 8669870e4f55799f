using System.Collections;
namespace CalculationRouting
{
    /// <summary>
    /// UsesNewEngine decides at construction which single evaluator exists; the other field stays
    /// null. Every method checks the flag again, so it must not change after construction.
    /// </summary>
    internal class EngineRouter
    {
        private Aspose.Cells.Workbook workbook;

        private LegacyFormulaEvaluation.FormulaEvaluator legacyEvaluator;

        private FormulaEvaluation.FormulaEvaluator evaluator;

        // The cells whose formulas read state outside their arguments (CELL), once each.
        private Hashtable volatileCells = new Hashtable();

        internal EngineRouter(Aspose.Cells.Workbook a)
        {
            workbook = a;
            if (workbook.UsesNewEngine())
            {
                evaluator = new FormulaEvaluation.FormulaEvaluator(workbook);
            }
            else
            {
                legacyEvaluator = new LegacyFormulaEvaluation.FormulaEvaluator(workbook);
            }
        }

        internal void SetOptions(Calculation.CalcContext context)
        {
            if (workbook.UsesNewEngine())
            {
                evaluator.calcContext = context;
            }
            else
            {
                legacyEvaluator.Host = context;
            }
        }

        internal void Calculate()
        {
            if (workbook.UsesNewEngine())
            {
                evaluator.ClearCaches();
            }
            else
            {
                legacyEvaluator.Reset();
            }
        }

        /// <summary>
        /// The legacy engine has no counterpart, so this does nothing there.
        /// </summary>
        internal void SetIterative(bool a)
        {
            if (workbook.UsesNewEngine())
            {
                evaluator.isCalculating = a;
            }
        }

        internal object EvaluateFunction(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            if (workbook.UsesNewEngine())
            {
                return evaluator.EvaluateFormula2(node, cell);
            }
            return legacyEvaluator.EvaluateCell(node, cell);
        }

        internal object EvaluateCell(Aspose.Cells.Cell cell)
        {
            if (workbook.UsesNewEngine())
            {
                return evaluator.GetCellValue(cell);
            }
            return legacyEvaluator.GetCellValue(cell);
        }

        /// <summary>
        /// Only the legacy engine does work here.
        /// </summary>
        internal void Reset()
        {
            if (!workbook.UsesNewEngine())
            {
                legacyEvaluator.CalculatePending();
            }
        }

        /// <summary>
        /// Marks the cell's formula as volatile: it reads state outside its arguments.
        /// </summary>
        internal void AddVolatileCell(Aspose.Cells.Cell cell)
        {
            volatileCells[cell] = cell;
        }

        internal void RegisterCustomFunction(bool a, Aspose.Cells.ICustomFunction function)
        {
            if (workbook.UsesNewEngine())
            {
                evaluator.SetCustomFunction(a, function);
            }
            else
            {
                legacyEvaluator.Configure(a, function);
            }
        }
    }
}
