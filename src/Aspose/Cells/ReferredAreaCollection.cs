namespace Aspose.Cells
{
    using System;
    using System.Runtime.InteropServices;
    using System.Collections;
    using System.Text;
    
    /// 
	/// Represents a collection of ReferredArea objects.
	/// 
    [ComVisible(true)]
	public class ReferredAreaCollection : CollectionBase
    {
        /// <summary>
        /// Set by the constructors but never read by the code shown.
        /// </summary>
        private bool isEnabled;

        /// <summary>
        /// The first assignment is overwritten at once; only the argument decides the final value.
        /// </summary>
        internal ReferredAreaCollection(bool value)
        {
            isEnabled = true;
            isEnabled = value;
        }

        internal ReferredAreaCollection()
        {
            isEnabled = true;
            isEnabled = true;
        }
        /// <summary>
        /// Appends without any check, so duplicates and nulls can accumulate.
        /// </summary>
        internal void Add(ReferredArea area)
        {
            InnerList.Add(area);
        }

        /// <summary>
        /// Skips the area when any non-null entry already matches it through RjTNJ67H4; null
        /// entries are never compared and a null area is still appended. Each call scans the whole
        /// list, so filling it this way costs quadratic time.
        /// </summary>
        internal void AddUnique(ReferredArea area)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i] != null && this[i].RjTNJ67H4(area))
                {
                    return;
                }
            }
            InnerList.Add(area);
        }
        public ReferredArea this[int index] => 
            (ReferredArea)InnerList[index];
    }
}
