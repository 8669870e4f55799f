using System.Collections;

namespace W6qQM6jx4WmHEwM2N16
{
	/// <summary>
	/// The cache records of a pivot cache.
	/// </summary>
	internal class RecordList : CollectionBase
	{
	}
}
