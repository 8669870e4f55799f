namespace ShapeKind
{
    /// <summary>
    /// Where a shape's label sits in its text box. Values 7 and 9 are the left-hand places, whose
    /// text moves right; 0 and 8 are the right-hand ones, whose box is narrowed.
    /// </summary>
    internal enum LabelAlignment
    {
        TopRight = 0,
        Left = 1,
        Center = 2,
        Right = 3,
        Justify = 4,
        Distributed = 5,
        Top = 6,
        MiddleLeft = 7,
        MiddleRight = 8,
        BottomLeft = 9,
        Bottom = 10,
        TopLeft = 11,
        TopCenter = 12,
        BottomCenter = 13,
        BottomRight = 14,
        LeftJustified = 15,
        RightJustified = 16,
        LeftDistributed = 17,
        RightDistributed = 18,
        DistributedLeft = 19,
        DistributedRight = 20,
        LeftOrRight = 21,
        Both = 22,
        const_0 = 0,
        const_7 = 7,
        const_8 = 8,
        const_9 = 9,
        smethod_0 = 0,
        smethod_7 = 7,
        smethod_8 = 8,
        smethod_9 = 9
    }
}
