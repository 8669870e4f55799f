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
    }
}
