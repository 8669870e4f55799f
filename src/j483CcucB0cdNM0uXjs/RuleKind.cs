namespace j483CcucB0cdNM0uXjs
{
    /// <summary>
    /// The operations of a geometry guide formula, in the order that the path builder's
    /// evaluator handles them; the other names are the same operations under another name.
    /// </summary>
    internal enum RuleKind
    {
        MultiplyDivide = 0,
        AddSubtract = 1,
        AddDivide = 2,
        IfElse = 3,
        Abs = 4,
        ArcTan2 = 5,
        CosArcTan2 = 6,
        Cos = 7,
        Max = 8,
        Min = 9,
        Modulus = 10,
        Pin = 11,
        SinArcTan2 = 12,
        Sin = 13,
        Sqrt = 14,
        Tan = 15,
        Value = 16,
        Divide = AddDivide,
        Formula = AddDivide,
        ArcTan = ArcTan2,
        CosArcTan = CosArcTan2,
        SinArcTan = SinArcTan2,
        Mod = Modulus,
        SquareRoot = Sqrt,
        ArcTangent = ArcTan2,
        Cosine = Cos,
        CosineArcTangent = CosArcTan2,
        Sine = Sin,
        SineArcTangent = SinArcTan2
    }
}
