/*
 * Walks a row's cells by position, starting before the first cell.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using Aspose.Cells;

namespace RowCellIteration
{
	internal class RowCellEnumerator : IEnumerator
	{
		internal RowCellEnumerator(Row row)
		{
			this.index = -1;
			this.row = row;
			this.index = -1;
		}

		public bool MoveNext()
		{
			this.index++;
			return this.index < this.row.GetCellCount();
		}

		public object Current
		{
			get
			{
				// The cell count is read on every call. Outside 0 to count-1, including before the
				// first MoveNext, Current returns null.
				if (this.index >= 0 && this.index < this.row.GetCellCount())
				{
					return this.row.GetCellByIndex(this.index);
				}
				return null;
			}
		}

		public void Reset()
		{
			this.index = -1;
		}

		private Row row;

		private int index;
	}
}
