/*
 * An ArrayList whose indexer reads and writes PointItem; a stored element of another type reads
 * back as null through the as cast.
 */
using System.Collections;


namespace SparklineCollections
{
	internal class PointCollection : ArrayList
	{
		public new PointItem this[int index]
		{
			get
			{
				return base[index] as PointItem;
			}
			set
			{
				base[index] = value;
			}
		}

		public PointCollection()
		{
			Runtime3.Bootstrap.Initialize();
		}
	}
}
