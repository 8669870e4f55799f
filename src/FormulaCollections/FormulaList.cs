/*
 * Keeps CalculatedItemFormula objects in CollectionBase's InnerList. GetItem, Get and GetAt all
 * read the same zero-based position, and Add appends to the end.
 */
namespace FormulaCollections
{
    using System.Collections;
    using Formulas;

    [System.Reflection.DefaultMember("Item")]
    internal class FormulaList : System.Collections.CollectionBase
    {
        internal FormulaList()
        {
        }

        [System.Runtime.CompilerServices.SpecialName]
        public CalculatedItemFormula GetItem(int a)
        {
            // An index outside the list throws ArgumentOutOfRangeException from ArrayList.
            return (CalculatedItemFormula)(InnerList[a]);
        }

        internal CalculatedItemFormula Get(int a)
        {
            return GetItem(a);
        }

        internal CalculatedItemFormula GetAt(int a)
        {
            return GetItem(a);
        }

        internal void Add(CalculatedItemFormula a)
        {
            InnerList.Add(a);
        }
    }
}
