namespace ND0m8jX9OHVasYYjFqZ
{
    /// <summary>
    /// The extension data of a sheet part.
    /// </summary>
    internal class T7gLibX5psXxjNA7Xx1
    {
        // The file name of the extension part and its relationships.
        internal string BXp606pKd;

        internal System.Collections.ArrayList KJ2osZbtb = new System.Collections.ArrayList();
    }
}
