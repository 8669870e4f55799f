namespace FormulaParseContexts
{
    /// <summary>
    /// Where a parsed formula stands: a cell, an array formula, a defined name or elsewhere.
    /// </summary>
    internal enum ParseContext
    {
        Cell = 0,
        Undefined = Cell,
        AllFormula = Cell,
        ArrayFormula = 1,
        Array = ArrayFormula,
        DefinedName = 2,
        Named = DefinedName,
        StringFormula = 3,
        None = 4,
        Default = None,
        isNumeric = None,
    }
}
