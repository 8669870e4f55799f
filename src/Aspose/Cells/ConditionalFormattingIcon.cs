using System.Runtime.InteropServices;

namespace Aspose.Cells
{
    /// <summary>
    /// Represents one icon of an icon set condition: the icon set it is taken from and its index
    /// in that set.
    /// </summary>
    [ComVisible(true)]
    public class ConditionalFormattingIcon
    {
        private IconSetType type;

        private int index;

        internal ConditionalFormattingIcon(IconSetType type, int index)
        {
            this.type = type;
            this.index = index;
        }

        public IconSetType Type
        {
            get { return type; }
            set { type = value; }
        }

        public int Index
        {
            get { return index; }
            set { index = value; }
        }
    }
}
