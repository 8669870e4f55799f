using System.Collections;

namespace Aspose.Cells
{
	/// <summary>
	/// The ranges of a protected worksheet that users may still edit.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class ProtectedRangeCollection : CollectionBase
	{
		public ProtectedRange this[int index]
		{
			get { return (ProtectedRange)InnerList[index]; }
		}

		/// <summary>
		/// Adds a range that a reader made.
		/// </summary>
		internal int AddProtectedRange(ProtectedRange range)
		{
			return InnerList.Add(range);
		}
	}
}
