using System.Collections;
using Protocol.Packets;

namespace Shapes.Properties
{
	/// <summary>
	/// Orders the entries of a shape's property table by their property number, as the table is
	/// written.
	/// </summary>
	internal class PropertyIdComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			// The top two bits of an id are flags (complex data, picture reference), not part of
			// the number.
			int first = ((Packet)x).GetFlags() & 0x3FFF;
			int second = ((Packet)y).GetFlags() & 0x3FFF;
			return first.CompareTo(second);
		}
	}
}
