using System.Collections;
using System.Drawing.Design;
using System.Runtime.InteropServices;

namespace Aspose.Cells
{
	/// <summary>
	/// The collection of QueryTable object. Wrap an array list.
	/// </summary>
	[ComVisible(true)]
	public class QueryTableCollection:System.Collections.CollectionBase
	{
		#region Constructors
		internal QueryTableCollection()
		{
		}
		#endregion
		#region Methods
		/// <summary>
		/// Add a QueryTable object to the collection. The Function is only inside called.
		/// </summary>
		/// <param name="qt">The added QueryTable</param>
		/// <returns>The index which the QueryTable was added.</returns>
		internal int Add(QueryTable qt)
		{
			// Only code inside this assembly can add items, so the indexer's cast to QueryTable
			// always holds for added items.
			this.InnerList.Add(qt);
			// The new item sits at the end, so its index is the count after adding minus one. The
			// first add returns 0.
			return this.InnerList.Count - 1;
		}
		#endregion
		#region Indexer
		/// <summary>
		/// Indexer of QueryTable inside of Collection.
		/// </summary>
		public QueryTable this[int index]
		{
			// An index outside 0 to Count-1 throws from the underlying list.
			get{return (QueryTable)this.InnerList[index];}
		}
		#endregion
	}
}
