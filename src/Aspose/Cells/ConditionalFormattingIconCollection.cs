using System.Collections;
using System.Runtime.InteropServices;

namespace Aspose.Cells
{
    /// <summary>
    /// Represents the icons of an icon set condition.
    /// </summary>
    [ComVisible(true)]
    public class ConditionalFormattingIconCollection : CollectionBase
    {
        public ConditionalFormattingIcon this[int index]
        {
            get { return (ConditionalFormattingIcon)InnerList[index]; }
        }

        /// <summary>
        /// Adds the icon and returns its index.
        /// </summary>
        public int Add(ConditionalFormattingIcon icon)
        {
            return InnerList.Add(icon);
        }

        /// <summary>
        /// Adds copies of the icons of source, each at its position.
        /// </summary>
        internal void rAXN0u5Ep(ConditionalFormattingIconCollection source)
        {
            for (int i = 0; i < source.Count; i++)
            {
                InnerList.Add(new ConditionalFormattingIcon(source[i].Type, InnerList.Count));
            }
        }
    }
}
