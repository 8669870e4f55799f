using System.Collections;

namespace Aspose.Cells
{
    /// <summary>
    /// A range that may be edited on a protected sheet.
    /// </summary>
    public class ProtectedRange
    {
        private ProtectedRangeCollection owner;

        private ArrayList areas = new ArrayList();

        private string name;

        private ushort passwordHash;

        // The security descriptor of the range, kept as read.
        internal byte[] SecurityDescriptor;

        internal ProtectedRange(ProtectedRangeCollection owner)
        {
            this.owner = owner;
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        internal void AddArea(CellArea area)
        {
            areas.Add(area);
        }

        internal void SetPasswordHash(ushort hash)
        {
            passwordHash = hash;
        }

        /// <summary>
        /// The cell areas of the range.
        /// </summary>
        internal ArrayList GetAreas()
        {
            return areas;
        }

        internal ushort GetPasswordHash()
        {
            return passwordHash;
        }
    }
}
