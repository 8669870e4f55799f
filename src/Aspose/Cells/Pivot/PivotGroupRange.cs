/*
 * Holds the grouping settings of one pivot cache field: whether the start and end are automatic,
 * the kind of grouping, numeric or date bounds, and the step. The constructor ties it to its
 * owning cache field and turns both automatic flags on. Start and End return the numeric or the
 * date bound depending on the grouping kind. GroupByTypes walks the owning field's cache and
 * reports which grouping kinds are used by grouped fields sharing this FieldIndex.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using PivotCacheFields;

namespace Aspose.Cells.Pivot
{
    [ComVisible(true)]
	public class PivotGroupRange
	{
		internal bool AutoStartFlag;
		internal bool AutoEndFlag;
		internal PivotGroupByType GroupByType;
		internal ArrayList Items;
		internal byte[] Buffer = new byte[2];
		internal DateTime StartDate;
		internal DateTime EndDate;
		internal double StartValue;
		internal double EndValue;
		/// <summary>
		/// The step defaults to 1.0 until it is set, and By reports it.
		/// </summary>
		internal double StepValue = 1.0;
		/// <summary>
		/// Stays -1 until assigned, and GroupByTypes matches other fields' FieldIndex against it.
		/// </summary>
		internal int FieldIndex = -1;
		internal int GroupIndex = -1;
		internal PivotCacheField ParentItem;
		internal ArrayList Children;

		internal PivotGroupRange(PivotCacheField cacheField)
		{
			this.ParentItem = cacheField;
			this.AutoStartFlag = true;
			this.AutoEndFlag = true;
		}

		/// <summary>
		/// The numeric bounds of a range-of-values group.
		/// </summary>
		internal double StartNumber
		{
			get { return this.StartValue; }
		}

		internal double EndNumber
		{
			get { return this.EndValue; }
		}

		internal double StartNumberValue
		{
			set { this.StartValue = value; }
		}

		internal double EndNumberValue
		{
			set { this.EndValue = value; }
		}

		public object IsAutoStart
		{
			get
			{
				return this.AutoStartFlag;
			}
		}

		public object IsAutoEnd
		{
			get
			{
				return this.AutoEndFlag;
			}
		}

		public object Start
		{
			get
			{
				// Only RangeOfValues uses the numeric bounds; every other kind returns the date,
				// boxed as object.
				if (this.GroupByType == PivotGroupByType.RangeOfValues)
				{
					return this.StartValue;
				}
				return this.StartDate;
			}
		}

		public object End
		{
			get
			{
				if (this.GroupByType == PivotGroupByType.RangeOfValues)
				{
					return this.EndValue;
				}
				return this.EndDate;
			}
		}

		public object By
		{
			get
			{
				return this.StepValue;
			}
		}

		public bool[] GroupByTypes
		{
			get
			{
				// Index 0 is range of values, and indexes 1 to 7 are seconds through years, in the
				// order the switch tests them.
				bool[] flagArray = new bool[8];
				bool[] types = flagArray;
				if (this.ParentItem != null)
				{
				    // With no cache, all eight flags stay false.
				    if (this.ParentItem.GetCache() == null)
				    {
				        return types;
				    }
				    ArrayList fields = this.ParentItem.GetCache().Fields;
					foreach (PivotCacheField @field in fields)
					{
					    // Several cache fields can group the same source field by different kinds;
					    // for example, months plus years sets flags 5 and 7.
					    if (@field.IsGrouped() && @field.GroupRange.FieldIndex == this.FieldIndex)
					    {
					        switch (@field.GroupRange.GroupByType)
					        {
					            case PivotGroupByType.RangeOfValues:
					                types[0] = true;
					                continue;
					            case PivotGroupByType.Seconds:
					                types[1] = true;
					                continue;
					            case PivotGroupByType.Minutes:
					                types[2] = true;
					                continue;
					            case PivotGroupByType.Hours:
					                types[3] = true;
					                continue;
					            case PivotGroupByType.Days:
					                types[4] = true;
					                continue;
					            case PivotGroupByType.Months:
					                types[5] = true;
					                continue;
					            case PivotGroupByType.Quarters:
					                types[6] = true;
					                continue;
					            case PivotGroupByType.Years:
					                // Years leaves the switch with break instead of continue, so
					                // control reaches the line that sets index 7.
					                break;
					            default:
					                continue;
					        }
					        types[7] = true;
					    }
					}
				}
				return types;
			}
		}
	}
}
