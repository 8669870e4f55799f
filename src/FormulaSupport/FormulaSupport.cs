namespace FormulaSupport
{
}
