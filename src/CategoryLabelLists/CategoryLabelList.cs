using System.Collections;
using DataPointLabelLists;
using Options;

namespace CategoryLabelLists
{
    /// <summary>
    /// The label list of a category value or of a series collection: each added label is a new
    /// category value under the list's owner.
    /// </summary>
    internal class CategoryLabelList : DataPointList
    {
        private IAxisValue owner;

        private ArrayList labels = new ArrayList();

        internal CategoryLabelList(IAxisValue owner)
        {
            this.owner = owner;
        }

        public IAxisValue this[int index]
        {
            get { return (IAxisValue)labels[index]; }
        }

        public int Count
        {
            get { return labels.Count; }
        }

        public IAxisValue AddLabel(object value)
        {
            IAxisValue label = new Trees.DataPoint((Trees.DataPoint)owner, value);
            labels.Add(label);
            return label;
        }
    }
}
