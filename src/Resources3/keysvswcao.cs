namespace 做国
{
    /// <summary>
    /// The skin library's hidden resource strings, kept beside Resources3.StringTable in a folder
    /// with a plain name. Their table is not in the sources: each property hands back its own name.
    /// </summary>
    internal static class keysvswcao
    {
        internal static string frFRbYXryM3Cs0qddvqx { get { return "frFRbYXryM3Cs0qddvqx"; } }
    }
}
