namespace FormulaNodeKinds
{
    /// <summary>
    /// The kind of a node of a parsed formula. Other names of one kind stand beside it; const_N names
    /// the kind N.
    /// </summary>
    internal enum TokenKind
    {
        Operand = 0,
        Constant = Operand,
        Literal = Operand,
        String = Operand,
        StringConstant = Operand,
        Value = Operand,
        Reference = Operand,
        CellValue = Operand,
        EXPRESSION = Operand,
        Equal = Operand,
        Default = Operand,
        Operator = 1,
        BinaryOperator = Operator,
        MathOperator = Operator,
        GreaterThan = Operator,
        CELL = Operator,
        VALUE = Operator,
        Formula = Operator,
        Expression = Operator,
        Function = 2,
        FUNCTION = Function,
        RANGE_R1C1 = Function,
        ChopString = Function,
        ExternalFunction = 3,
        RANGE_R1C1_PARTIAL = ExternalFunction,
        const_3 = ExternalFunction,
        Union = 4,
        Name = 5,
        const_5 = Name,
        ArrayConstant = 6,
        CustomFunction = 7,
        Parenthesis = 8,
        UnaryOperator = 9,
    }
}
