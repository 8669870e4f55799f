namespace DataLabelPositions
{
    /// <summary>
    /// Where a data label sits against its point.
    /// </summary>
    internal enum LabelPosition
    {
        Auto,
        OutsideEnd,
        BestFit,
        Center,
        Right,
        Above,
        Below,
        Left,
        Automatic,
        InsideBase,
        InsideEnd,
        Custom,
        PieLabelAndLeaderLine,
        PieLabelAndNoCardAndDetachedLeaderLine,
        Pie_Label_Simple,
        Pie_Number_Simple,
        Middle,
        Inside,
        Outside,
        UserDefined,
        InsideOut,
        InsideIn,
    }
}
