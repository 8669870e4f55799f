/*
 * Holds the values a filter column accepts, which are plain strings and DateTimeGroupItem entries,
 * plus a flag that lets blanks pass. Items are added through AddString and AddDateGroup and
 * removed either by value or by date grouping. Matching walks the items in order and returns on
 * the first hit. MatchesCell tests a cell against the cell's string value, while MatchesValue
 * tests a raw object through its ToString text. CopyFrom appends items from another collection,
 * putting each date-group item into a new instance.
 */
using System;
using System.Collections;


namespace Aspose.Cells
{
	/// <summary>
	/// Represents a multiple filter collection.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class MultipleFilterCollection : CollectionBase
	{
		/// <summary>
		/// When true, null values and null-typed cells match whatever the items are;
		/// RemoveString(null) clears it.
		/// </summary>
		private bool matchBlank;
		internal string filterText;

        internal void RemoveDateGroup(DateTimeGroupingType type, int year, int month, int day, int hour, int minute, int second)
        {
            for (int n = 0; n < Count; n++)
            {
                object o = this[n];
                if (!(o is DateTimeGroupItem))
                    continue;
                DateTimeGroupItem p = (DateTimeGroupItem)o;
                if (p.DateTimeGroupingType != type)
                    continue;

                // Only the fields down to the grouping's precision are compared. For example,
                // Month with year 2020 and month 3 matches an item with Year 2020 and Month 3
                // whatever its Day; a grouping type not listed leaves found false.
                bool found = false;
                switch (type)
                {
                    case DateTimeGroupingType.Day:
                        found = p.Year == year && p.Month == month && p.Day == day;
                        break;
                    case DateTimeGroupingType.Hour:
                        found = p.Year == year && p.Month == month && p.Day == day && p.Hour == hour;
                        break;
                    case DateTimeGroupingType.Minute:
                        found = p.Year == year && p.Month == month && p.Day == day && p.Hour == hour && p.Minute == minute;
                        break;
                    case DateTimeGroupingType.Month:
                        found = p.Year == year && p.Month == month;
                        break;
                    case DateTimeGroupingType.Second:
                        found = p.Year == year && p.Month == month && p.Day == day && p.Hour == hour && p.Minute == minute && p.Second == second;
                        break;
                    case DateTimeGroupingType.Year:
                        found = p.Year == year;
                        break;
                }

                if (found)
                {
                    // Only the first matching item is removed, and the method returns, so
                    // duplicates after it stay.
                    InnerList.RemoveAt(n);
                    return;
                }
            }
        }

		internal void RemoveString(string value)
		{
			// A null value stands for the blank entry, which lives in the flag rather than among
			// the items.
			if(value == null)
			{
				matchBlank = false;
                return;
			}

			for(int i =0; i <Count; i++)
			{
				object obj= this[i];
				if(obj is String && (string)obj == value)
				{
				    InnerList.RemoveAt(i);
				    // Stops after the first equal string, so further copies of the same text
				    // remain.
				    break;
				}
			}
		}

        internal void CopyFrom(MultipleFilterCollection clone)
        {
            matchBlank = clone.matchBlank;
            for(int i=0; i < clone.Count; i++)
            {
                object obj = clone[i];
                if(obj is DateTimeGroupItem)
                {
                    DateTimeGroupItem item= (DateTimeGroupItem)obj;
                    DateTimeGroupItem cloneItem = new DateTimeGroupItem();
                    // Date-group items get new instances; string items are immutable, so the same
                    // reference is added.
                    cloneItem.dxHNOSgKe(item);
                    InnerList.Add(cloneItem);
                }
                else
                    InnerList.Add(obj);
            }
        }

		/// <summary>
		/// 获取并设置空白项，如果该成员为true，那么筛选时，该列的空白值也将被显示出来
		/// </summary>
		public bool MatchBlank
		{
			get{return matchBlank; }
			set { matchBlank = value; }

		}

		/// <summary>
		/// Gets an item by its index.
		/// </summary>
		public object this[int index]
		{
			get{return InnerList[index];}
		}

		/// <summary>
		/// Add a filter item to the collection.
		/// </summary>
		/// <param name="filterItem">A filter item.</param>
		internal void AddString(string filterItem)
		{
		    InnerList.Add(filterItem);
		}

		/// <summary>
		/// Add a datetime group item to the collection.
		/// </summary>
		/// <param name="filterItem">A datetime group item.</param>
		internal void AddDateGroup(DateTimeGroupItem filterItem)
		{
            InnerList.Add(filterItem);
		}

		internal void kZdHBbPyg(string filterItem) => AddString(filterItem);

		internal void bku95D15i(DateTimeGroupItem filterItem) => AddDateGroup(filterItem);

		/// <summary>
		/// The name of the calendar the date items are given in; null for the default.
		/// </summary>
		internal string sCRmfENIp
		{
			get { return filterText; }
			set { filterText = value; }
		}

		/// <summary>
		/// Check whether the corresponding cell's value matches one of the items.
		/// </summary>
		internal bool MatchesCell(Cell cell)
		{
            // Blanks are tested first so they pass when MatchBlank is set; otherwise the next
            // check rejects them before any item is consulted, so StringValue is never read from a
            // null cell.
            if(MatchBlank)
                if(cell == null || cell.Type == CellValueType .IsNull)
                    return true;

            if(cell ==null || cell.Type == CellValueType .IsNull)
                return false;

            for(int i =0; i < Count; i++)
			{
				object obj= this[i];

				if(obj is DateTimeGroupItem)
				{
                    if(((DateTimeGroupItem) obj).FBQZ7myd9(cell))
					    return true;
					else continue;
				}
				
				// A non-date item matches only when its text equals the cell's string value
				// exactly, including case.
				if( obj.ToString().Equals(cell.StringValue))
					return true;

			}

			return false;
		}

        internal bool MatchesValue(object value)
		{
			// Here only null counts as blank, unlike MatchesCell, which also accepts a null-typed
			// cell.
			if(MatchBlank && value ==null)
				return true;

			if(value == null)
				return false;

			for(int i =0; i < Count; i++)
			{
				object obj= this[i];

				if(obj is DateTimeGroupItem)
				{
					if(((DateTimeGroupItem ) obj).FallsInGroup(value))
						return true;
					else continue;
				}
				
				// Both sides are compared as ToString text, so an item "5" matches an int value 5.
				if( obj.ToString().Equals(value.ToString()))
					return true;

			}

			return false;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public MultipleFilterCollection():base()
		{
		}
	}
}
