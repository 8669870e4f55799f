using Aspose.Cells;

namespace CustomFilterRecords
{
	/// <summary>
	/// The custom filter of an autofilter column, as its binary record holds it: up to two
	/// conditions, each an operator and a value.
	/// </summary>
	internal class CustomFilterRecord
	{
		// The column's place in the filter range.
		internal int eht;

		// The record's options: how the two conditions join (1 or, 0 and), which conditions are
		// simple, and for a top-N filter whether it is on (16), at the top (32), in percent (64)
		// and its count (from bit 7 on).
		internal int Fi973KKdM;

		internal FilterOperatorType HI99OwnSa;

		internal object VuhPpv3is;

		internal FilterOperatorType HunBwjrnI;

		internal object iwBLUhE3S;

		internal CustomFilterRecord(int columnIndex)
		{
			eht = columnIndex;
		}

		/// <summary>
		/// The conditions of a column's custom, top-N or one- or two-value filter.
		/// </summary>
		internal CustomFilterRecord(FilterColumn column)
		{
			eht = column.FieldIndex;
			if (column.FilterType == FilterType.Top10)
			{
				Top10Filter top10 = (Top10Filter)column.Filter;
				Fi973KKdM = 16 | (top10.IsTop ? 32 : 0) | (top10.IsPercent ? 64 : 0) | ((top10.Items & 0x1FF) << 7);
				HI99OwnSa = top10.IsTop ? FilterOperatorType.GreaterOrEqual : FilterOperatorType.LessOrEqual;
				VuhPpv3is = top10.Criteria;
			}
			else if (column.FilterType == FilterType.MultipleFilters)
			{
				MultipleFilterCollection filters = (MultipleFilterCollection)column.Filter;
				Fi973KKdM = 1;
				if (filters.Count > 0)
				{
					HI99OwnSa = FilterOperatorType.Equal;
					VuhPpv3is = filters[0];
				}
				if (filters.Count > 1)
				{
					HunBwjrnI = FilterOperatorType.Equal;
					iwBLUhE3S = filters[1];
				}
			}
			else if (column.FilterType == FilterType.CustomFilters)
			{
				CustomFilterCollection filters = (CustomFilterCollection)column.Filter;
				Fi973KKdM = filters.And ? 0 : 1;
				if (filters.Count > 0)
				{
					HI99OwnSa = filters[0].FilterOperatorType;
					VuhPpv3is = filters[0].Criteria;
				}
				if (filters.Count > 1)
				{
					HunBwjrnI = filters[1].FilterOperatorType;
					iwBLUhE3S = filters[1].Criteria;
				}
			}
		}

		/// <summary>
		/// True for a top-N filter.
		/// </summary>
		internal bool IsTopFilter()
		{
			return (Fi973KKdM & 16) != 0;
		}

		/// <summary>
		/// The filter column that the record describes: a top-N filter, or the custom filter of
		/// its conditions.
		/// </summary>
		internal FilterColumn ToFilterColumn(FilterColumnCollection columns)
		{
			FilterColumn column = new FilterColumn(columns, eht);
			if (IsTopFilter())
			{
				column.FilterType = FilterType.Top10;
				Top10Filter top10 = new Top10Filter((Fi973KKdM & 32) != 0, (Fi973KKdM & 64) != 0, (Fi973KKdM >> 7) & 0x1FF);
				if (VuhPpv3is is double)
				{
					top10.Criteria = VuhPpv3is;
				}
				column.Filter = top10;
				return column;
			}
			column.FilterType = FilterType.CustomFilters;
			CustomFilterCollection filters = new CustomFilterCollection();
			filters.And = (Fi973KKdM & 3) == 0;
			AddCondition(filters, HI99OwnSa, VuhPpv3is);
			AddCondition(filters, HunBwjrnI, iwBLUhE3S);
			column.Filter = filters;
			return column;
		}

		private static void AddCondition(CustomFilterCollection filters, FilterOperatorType type, object value)
		{
			if (type == FilterOperatorType.None)
			{
				return;
			}
			CustomFilter filter = new CustomFilter();
			filters.FBQZ7myd9(filter);
			filter.FilterOperatorType = type;
			filter.Criteria = value;
		}
	}
}
