namespace Descriptors
{
    internal class ReferenceInfo
    {
        internal string Name;
        internal string Reference;
        internal string Scope;
        internal string Path;
        internal string Alias;

        /// <summary>
        /// Name is not set here and keeps its default of null.
        /// </summary>
        internal ReferenceInfo()
        {
            Reference = null;
            Scope = null;
            Path = null;
            Alias = null;
        }
    }
}
