using System;
using System.Collections;
using System.IO;

namespace Aspose.Cells
{
    /// <summary>
    /// A storage of a compound file.
    /// </summary>
    internal class CacheStorage
    {
        private Guid classId;

        // The storage's entries in the order they were added: each name with its stream (a
        // MemoryStream, or the stream that Add was given) or its sub-storage (a CacheStorage). Names are compared without case, as
        // compound files compare them.
        private ArrayList names = new ArrayList();

        private ArrayList entries = new ArrayList();

        internal CacheStorage(Guid classId)
        {
            this.classId = classId;
        }

        internal int Count => entries.Count;

        internal object GetByIndex(int index)
        {
            return entries[index];
        }

        internal string GetNameByIndex(int index)
        {
            return (string)names[index];
        }

        private int IndexOf(string name)
        {
            for (int i = 0; i < names.Count; i++)
            {
                if (string.Compare((string)names[i], name, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return i;
                }
            }
            return -1;
        }

        internal bool Contains(string name)
        {
            return IndexOf(name) != -1;
        }

        internal bool ContainsKey(string name)
        {
            return Contains(name);
        }

        /// <summary>
        /// The names of the storage's entries, in order.
        /// </summary>
        internal IList GetKeyList()
        {
            return ArrayList.ReadOnly(names);
        }

        /// <summary>
        /// The stream of the given name, or null when the storage has no such stream.
        /// </summary>
        internal MemoryStream GetStream(string name)
        {
            int index = IndexOf(name);
            return index == -1 ? null : entries[index] as MemoryStream;
        }

        /// <summary>
        /// The sub-storage of the given name, or null when the storage has no such storage.
        /// </summary>
        internal CacheStorage GetStorage(string name)
        {
            int index = IndexOf(name);
            return index == -1 ? null : entries[index] as CacheStorage;
        }

        internal CacheStorage GetChildStorage(string name)
        {
            return GetStorage(name);
        }

        // Adds an entry, or replaces the one of the same name.
        private void Set(string name, object value)
        {
            int index = IndexOf(name);
            if (index == -1)
            {
                names.Add(name);
                entries.Add(value);
            }
            else
            {
                entries[index] = value;
            }
        }

        internal void mICNcajAJ(string name, MemoryStream stream)
        {
            Set(name, stream);
        }

        /// <summary>
        /// Adds a stream, or replaces the one of the same name. The stream itself is kept (not a
        /// copy), so what is written to it later (as the workbook stream is encrypted after it
        /// is added) is what the compound file holds.
        /// </summary>
        internal void Add(string name, Stream stream)
        {
            Set(name, stream);
        }

        internal MemoryStream this[string name]
        {
            get { return GetStream(name); }
            set { Set(name, value); }
        }

        internal void cdk(string name, CacheStorage storage)
        {
            Set(name, storage);
        }

        internal void Remove(string name)
        {
            int index = IndexOf(name);
            if (index != -1)
            {
                names.RemoveAt(index);
                entries.RemoveAt(index);
            }
        }

        internal Guid GetClassId()
        {
            return classId;
        }

        internal Guid method_1()
        {
            return classId;
        }

        internal void SetClassId(Guid value)
        {
            classId = value;
        }

        internal void method_2(Guid value)
        {
            classId = value;
        }
    }
}
