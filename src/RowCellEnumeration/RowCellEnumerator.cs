/*
 * Walks every cell of a RowCollection row by row. m_CellIndex steps through the collection's rows,
 * and m_RowIndex steps through the cell list that OMrgASfB2 returns for the current row; rows
 * whose list is null or empty are passed over. MoveNext must be called before Current, which
 * returns null while either index is out of range.
 */
using System.Collections;
using Aspose.Cells;

namespace RowCellEnumeration
{
	/// <summary>
	/// Cell enumerator class represents a cell iterator, used to traverse all the effective cells of a worksheet.
	/// </summary>
	internal class RowCellEnumerator : IEnumerator
	{
		RowCollection m_RowCollection;
		ArrayList m_CellsArrayList;
		int m_RowIndex;
		int m_CellIndex;

		/// <summary>
		/// The constructor of the class.
		/// </summary>
		/// <param name="rc"></param>
		internal RowCellEnumerator(RowCollection rc)
		{
			m_RowIndex = -1;
			m_CellIndex = -1;
			this.m_RowCollection = rc;
		}
#region System.Collections.IEnumerator Members
		public bool MoveNext()
		{
			// A collection whose CellCount is zero ends at once, before any row is fetched.
			if(m_RowCollection.CellCount == 0)
				return false;

			// -1 marks the first call, or the first call after Reset: find the first row with a
			// non-empty cell list and point at its first cell.
			if(m_CellIndex == -1)
			{
				m_CellIndex++;

				while( m_CellIndex <  m_RowCollection.Count)
				{
					Row row = m_RowCollection.GetRowByIndex(m_CellIndex);

					m_CellsArrayList = row.OMrgASfB2();

					if(m_CellsArrayList != null && m_CellsArrayList.Count > 0) 
						break;

					m_CellIndex++;
				}

				if( m_CellIndex >=  m_RowCollection.Count)
					return false;

				m_RowIndex = 0;

				return true;
			}

			m_RowIndex++;

			// Past the end of this row's list, move on to the next row with cells and start again
			// at its first cell; when no such row remains, enumeration ends.
			if(m_RowIndex >=  m_CellsArrayList.Count ) 
			{
				m_CellIndex++;

				while( m_CellIndex <  m_RowCollection.Count)
				{
					Row row = m_RowCollection.GetRowByIndex(m_CellIndex);

					m_CellsArrayList = row.OMrgASfB2();

					if(m_CellsArrayList != null && m_CellsArrayList.Count > 0) break;

					m_CellIndex++;
				}

				if( m_CellIndex >=  m_RowCollection.Count)
					return false;

				m_RowIndex = 0;

				return true; 
			}

			return true;
		}

		public void Reset()
		{
			m_CellIndex = -1;
			m_RowIndex = -1;
			m_CellsArrayList = null;
		}

		public object Current
		{
			get
			{
				// m_CellIndex is checked first, so m_CellsArrayList, which is null before the
				// first MoveNext and after Reset, is never dereferenced then.
				if(m_CellIndex >= 0 && m_CellIndex < m_RowCollection.Count &&
					m_RowIndex >= 0 && m_RowIndex < m_CellsArrayList.Count) 
					return (Cell)m_CellsArrayList[m_RowIndex];

				return null;
			}
		}
		#endregion
	}
}
