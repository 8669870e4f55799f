using System;

namespace Aspose.Cells
{
	/// <summary>
	/// A date or time group that an autofilter keeps.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class DateTimeGroupItem
	{
		private DateTimeGroupingType type;
		private int year;
		private int month;
		private int day;
		private int hour;
		private int minute;
		private int second;

		public DateTimeGroupItem()
		{
			Runtime3.Bootstrap.Initialize();
		}

		/// <summary>
		/// How far the group reaches: the fields up to this one are compared.
		/// </summary>
		public DateTimeGroupingType DateTimeGroupingType
		{
			get { return type; }
			set { type = value; }
		}

		public int Year
		{
			get { return year; }
			set { year = value; }
		}

		public int Month
		{
			get { return month; }
			set { month = value; }
		}

		public int Day
		{
			get { return day; }
			set { day = value; }
		}

		public int Hour
		{
			get { return hour; }
			set { hour = value; }
		}

		public int Minute
		{
			get { return minute; }
			set { minute = value; }
		}

		public int Second
		{
			get { return second; }
			set { second = value; }
		}

		/// <summary>
		/// Takes the type and fields of another group.
		/// </summary>
		internal void dxHNOSgKe(DateTimeGroupItem source)
		{
			type = source.type;
			year = source.year;
			month = source.month;
			day = source.day;
			hour = source.hour;
			minute = source.minute;
			second = source.second;
		}

		/// <summary>
		/// Whether the cell holds a date that falls into the group.
		/// </summary>
		internal bool FBQZ7myd9(Cell cell)
		{
			if (cell == null || cell.Type != CellValueType.IsDateTime)
			{
				return false;
			}
			object value = cell.Value;
			return value is DateTime && Matches((DateTime)value);
		}

		/// <summary>
		/// Whether the value is a date (or a serial date number) that falls into the group.
		/// </summary>
		internal bool FallsInGroup(object value)
		{
			if (value is DateTime)
			{
				return Matches((DateTime)value);
			}
			if (value is double || value is int)
			{
				return Matches(CellsHelper.GetDateTimeFromDouble(Convert.ToDouble(value), false));
			}
			return false;
		}

		private bool Matches(DateTime date)
		{
			if (date.Year != year)
			{
				return false;
			}
			if (type == DateTimeGroupingType.Year)
			{
				return true;
			}
			if (date.Month != month)
			{
				return false;
			}
			if (type == DateTimeGroupingType.Month)
			{
				return true;
			}
			if (date.Day != day)
			{
				return false;
			}
			if (type == DateTimeGroupingType.Day)
			{
				return true;
			}
			if (date.Hour != hour)
			{
				return false;
			}
			if (type == DateTimeGroupingType.Hour)
			{
				return true;
			}
			if (date.Minute != minute)
			{
				return false;
			}
			if (type == DateTimeGroupingType.Minute)
			{
				return true;
			}
			return date.Second == second;
		}
	}
}
