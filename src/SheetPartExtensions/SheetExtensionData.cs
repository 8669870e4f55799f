namespace SheetPartExtensions
{
    /// <summary>
    /// The extension data of a sheet part.
    /// </summary>
    internal class SheetExtensionData
    {
        // The file name of the extension part and its relationships.
        internal string BXp606pKd;

        internal System.Collections.ArrayList KJ2osZbtb = new System.Collections.ArrayList();

        // The content of the extension part, kept as read.
        internal string Xml;
    }
}
