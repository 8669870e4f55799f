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

        /// <summary>
        /// A relationship: its id, its type, its target and how the target is reached (null for
        /// a part inside the package).
        /// </summary>
        internal ReferenceInfo(string reference, string scope, string path, string alias)
        {
            Reference = reference;
            Scope = scope;
            Path = path;
            Alias = alias;
        }

        // The id the relationship had in the package it was read from, before it was given a
        // new one.
        internal string PreviousReference;
    }
}
