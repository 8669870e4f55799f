using System.Collections;
using Aspose.Cells;

namespace RowEnumeration
{
	/// <summary>
	/// Row enumerator class represents a row iterator, used to enumerate rows of a worksheet.
	/// </summary>
	internal class RowEnumerator : IEnumerator
	{
		RowCollection m_RowCollection;
		int m_index;

		internal RowEnumerator(RowCollection rc)
		{
			this.m_RowCollection = rc;
			this.m_index = -1;
		}
#region System.Collections.IEnumerator Members

		public bool MoveNext()
		{
			m_index++;
			// Count is read on every call, so rows added during the walk are visited too.
			return (m_index < m_RowCollection.Count);
		}

		public object Current
		{
			get
			{
				// Before MoveNext or after the end, Current is null rather than throwing.
				if(m_index >= 0 && m_index < m_RowCollection.Count)
					return m_RowCollection.GetRowByIndex(m_index);

				return null;
			}
		}

		public void Reset()
		{
			m_index = -1;
		}
		#endregion
	}
}
