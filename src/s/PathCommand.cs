namespace s
{
    /// <summary>
    /// The command of one segment of a stored subpath: where a figure begins, a line or a Bezier
    /// curve to the next point, an arc, and the end that closes the figure.
    /// </summary>
    internal enum PathCommand
    {
        NoteTypeBegin,
        NoteTypeLine,
        NoteTypeBezier,
        NoteTypeArc,
        NoteTypeEnd
    }
}
