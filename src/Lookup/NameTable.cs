namespace Lookup {
    internal class NameTable {
        internal string name;
        internal string label;
        internal string category;
        internal System.Collections.Hashtable entries;
        public NameTable() {
            Runtime3.Bootstrap.Initialize();
            // 29 is only an initial capacity; the table grows as needed.
            entries = new System.Collections.Hashtable(29);
        }

        /// <summary>The names kept by slot number.</summary>
        internal System.Collections.Hashtable Entries { get { return entries; } }

        /// <summary>The name of the first locale group (LcidClassifier.bmv).</summary>
        internal string FirstGroupName { get { return name; } set { name = value; } }

        /// <summary>The name of the second locale group (LcidClassifier.NHyZhewxM).</summary>
        internal string SecondGroupName { get { return label; } set { label = value; } }
    }
}
