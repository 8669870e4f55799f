namespace StyleDependencies
{
    /// <summary>
    /// A dependency between two styles.
    /// </summary>
    internal class DependencyEdge
    {
        /// <summary>
        /// The kind of the dependency ("onetable", "twotable", "threetable_prev",
        /// "threetable_next").
        /// </summary>
        internal string RCON39ndS;

        /// <summary>
        /// The name of the style depended on.
        /// </summary>
        internal string qWOZlsBCN;
    }
}
