namespace FormulaErrorTokens
{
    /// <summary>
    /// The token bytes that stand for errors in compiled formulas.
    /// </summary>
    /// <remarks>
    /// Besides the missing-argument token, it hands out the one-byte tokens of the operators.
    /// Each read gives a new array, as nodes keep the array they are given.
    /// </remarks>
    internal static class ParseErrors
    {
        /// <summary>A missing argument.</summary>
        internal static byte[] ecb { get { return new byte[] { 0x16 }; } }

        /// <summary>The intersection of two references (a space).</summary>
        internal static byte[] BIjIZYHjf { get { return new byte[] { 0x0F }; } }

        /// <summary>The union of two references (a comma).</summary>
        internal static byte[] ecd { get { return new byte[] { 0x10 }; } }

        /// <summary>The range between two references (a colon).</summary>
        internal static byte[] yRW7yXp8E { get { return new byte[] { 0x11 }; } }

        /// <summary>Addition.</summary>
        internal static byte[] RplDdZxkL { get { return new byte[] { 0x03 }; } }

        /// <summary>Subtraction.</summary>
        internal static byte[] TqnLV8mgd { get { return new byte[] { 0x04 }; } }

        /// <summary>The unary plus.</summary>
        internal static byte[] yiPNpruUd { get { return new byte[] { 0x12 }; } }

        /// <summary>The unary minus.</summary>
        internal static byte[] cnsZcMBPg { get { return new byte[] { 0x13 }; } }

        internal static byte[] MultiplyToken { get { return new byte[] { 0x05 }; } }

        internal static byte[] s1fPpbdWP { get { return MultiplyToken; } }

        internal static byte[] DivideToken { get { return new byte[] { 0x06 }; } }

        internal static byte[] ecc { get { return DivideToken; } }

        internal static byte[] PowerToken { get { return new byte[] { 0x07 }; } }

        internal static byte[] kiiAC0Sph { get { return PowerToken; } }

        internal static byte[] ConcatToken { get { return new byte[] { 0x08 }; } }

        internal static byte[] ouvpceFSG { get { return ConcatToken; } }

        /// <summary>The percent sign after a value.</summary>
        internal static byte[] jKcuwmi8H { get { return new byte[] { 0x14 }; } }

        /// <summary>Parentheses.</summary>
        internal static byte[] sWWc4RHLu { get { return new byte[] { 0x15 }; } }

        internal static byte[] LessThanToken { get { return new byte[] { 0x09 }; } }

        internal static byte[] jZlBgfoLE { get { return LessThanToken; } }

        internal static byte[] LessOrEqualToken { get { return new byte[] { 0x0A }; } }

        internal static byte[] LhGR9RDWT { get { return LessOrEqualToken; } }

        internal static byte[] EqualToken { get { return new byte[] { 0x0B }; } }

        internal static byte[] fnSycucEF { get { return EqualToken; } }

        internal static byte[] GreaterOrEqualToken { get { return new byte[] { 0x0C }; } }

        internal static byte[] j6MTLMWvB { get { return GreaterOrEqualToken; } }

        internal static byte[] GreaterThanToken { get { return new byte[] { 0x0D }; } }

        internal static byte[] nHuMPmw9M { get { return GreaterThanToken; } }

        internal static byte[] NotEqualToken { get { return new byte[] { 0x0E }; } }

        internal static byte[] nNBtVlBlx { get { return NotEqualToken; } }
    }
}
