namespace WorkbookSaving
{
    /// <summary>
    /// The shapes state of one sheet being written.
    /// </summary>
    internal class fRXoGGLRodGyA6FwnKP
    {
        internal fRXoGGLRodGyA6FwnKP()
        {
        }
    }
}
