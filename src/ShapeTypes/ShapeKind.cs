namespace ShapeTypes
{
    /// <summary>
    /// The preset shapes that a shape renderer draws from a shape program.
    /// </summary>
    internal enum ShapeKind
    {
        Arc,
        BlockArc,
        Heart,
        Moon,
        NoSmoking,
        Sun,
        BracePair,
        BracketPair,
        leftBracket,
        BentConnector2,
        BentConnector4,
        BentConnector5,
        CurvedConnector2,
        CurvedConnector3,
        CurvedConnector4,
        CurvedConnector5,
        Callout90,
        AccentCallout2,
        AccentCallout3,
        BorderCallout1,
        BorderCallout2,
        BorderCallout3,
        BorderCallout90,
        AccentBorderCallout1,
        AccentBorderCallout2,
        AccentBorderCallout3,
        WedgeEllipseCallout,
        EllipseRibbon,
        _doubleWave
    }
}
