namespace FormulaCollections
{
    using System.Collections;
    using Formulas;

    /// <summary>
    /// The indexer is exposed under the name Item.
    /// </summary>
    [System.Reflection.DefaultMember("Item")]
    internal class FormulaList : System.Collections.CollectionBase
    {
        internal FormulaList()
        {
        }

        /// <summary>
        /// Throws when the index is outside the list or the entry is not a Formula2.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public Formula2 GetItem(int a)
        {
            return (Formula2)(InnerList[a]);
        }

        internal Formula2 Get(int a)
        {
            return GetItem(a);
        }

        internal Formula2 GetAt(int a)
        {
            return GetItem(a);
        }

        internal void Add(Formula2 a)
        {
            InnerList.Add(a);
        }
    }
}
