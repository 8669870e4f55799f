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

        internal void SetOptions(Calculation.CalcContext a)
        {
            if (workbook.UsesNewEngine())
            {
                evaluator.calcContext = a;
            }
            else
            {
                legacyEvaluator.Host = a;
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

        internal object EvaluateFunction(FormulaTokens3.FormulaNode a, Aspose.Cells.Cell b)
        {
            if (workbook.UsesNewEngine())
            {
                return evaluator.EvaluateFormula2(a, b);
            }
            return legacyEvaluator.EvaluateCell(a, b);
        }

        internal object EvaluateCell(Aspose.Cells.Cell a)
        {
            if (workbook.UsesNewEngine())
            {
                return evaluator.GetCellValue(a);
            }
            return legacyEvaluator.GetCellValue(a);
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
        internal void AddVolatileCell(Aspose.Cells.Cell a)
        {
            volatileCells[a] = a;
        }

        internal void RegisterCustomFunction(bool a, Aspose.Cells.ICustomFunction b)
        {
            if (workbook.UsesNewEngine())
            {
                evaluator.SetCustomFunction(a, b);
            }
            else
            {
                legacyEvaluator.Configure(a, b);
            }
        }
    }
}
