/*
 * Keeps AlphaChannel-keyed Entry pairs in insertion order and finds them by a linear scan
 * comparing keys with ==. Set overwrites the first matching entry or appends, so lists filled only
 * through Set and CopyFrom hold each key once.
 */
using System.Collections;

namespace App.Collections
{
    internal class KeyValueList : CollectionBase
    {
        internal void Set(AlphaChannel key, object obj)
        {
            if (this.InnerList.Count > 0)
            {
                foreach (object obj2 in this.InnerList)
                {
                    Entry widgetInfo = (Entry)obj2;
                    if (widgetInfo.Key == key)
                    {
                        // The entry is updated in place and the method returns at once, so the
                        // list is never changed during enumeration.
                        widgetInfo.Value = obj;
                        return;
                    }
                }
            }
            Entry widgetInfo2 = new Entry();
            widgetInfo2.Key = key;
            widgetInfo2.Value = obj;
            InnerList.Add(widgetInfo2);
        }

        internal object Get(AlphaChannel key)
        {
            if (this.InnerList.Count > 0)
            {
                foreach (object obj in this.InnerList)
                {
                    Entry widgetInfo = (Entry)obj;
                    if (widgetInfo.Key == key)
                    {
                        // Null means either an absent key or a stored null value; Find tells these
                        // apart.
                        return widgetInfo.Value;
                    }
                }
            }
            return null;
        }

        internal Entry Find(AlphaChannel key)
        {
            if (this.InnerList.Count > 0)
            {
                foreach (object obj in this.InnerList)
                {
                    Entry widgetInfo = (Entry)obj;
                    if (widgetInfo.Key == key)
                    {
                        return widgetInfo;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Merges into this list: matching keys take the source's value and new keys are appended
        /// in source order.
        /// </summary>
        internal void CopyFrom(KeyValueList source)
        {
            foreach (object obj in source)
            {
                Entry widgetInfo = (Entry)obj;
                this.Set(widgetInfo.Key, widgetInfo.Value);
            }
        }
    }
}
