/*
 * Decides whether a category axis should be a date axis, then lays that date axis out: category
 * values become integer axis positions, these are written into the series points as X values, and
 * min, max, base unit, major and minor units and the tick list are filled in on the axis.
 * PromoteToDateAxis and IsDateAxisCandidate apply the same test to the axis categories
 * (LooksLikeDateFormat on the first point's name, supported value types on the rest).
 * LayoutAxisTicks does the layout and calls ToAxisIndex, DetectBaseUnitScale and then
 * ApplyMajorMinorUnits in that order, since the unit choice reads the min, max and base unit
 * written just before it. ApplyMajorMinorUnits may also change the label rotation stored on the
 * axis label style.
 */
using System;
using System.Collections;
using System.Drawing;
using DateAxisUnits;
using GEAs0xkz3cwaYb2JOEg;
using K4Ld4pbvwoO4Bpf2Sna;
using UPUKWvmni3GL82M7IRb;
using ChartRenderModels;
using YK30tDkiKuk6xm1ypoE;
using ChartAxisModel;
using ChartSeriesLists;
using DataPoint = Trees.DataPoint;

namespace ChartLayout
{
	internal partial class AxisLayout
	{
		/// <summary>
		/// Sets CategoryType to Date when the axis still has category type 0, no category level
		/// list exists, the first category is visible with a date-like name, and every later
		/// unlocked category has a non-empty value of a supported type. It changes nothing in every
		/// other case.
		/// </summary>
		private static void PromoteToDateAxis(Axis2 axis)
		{
			// When this feature check returns true the axis is left as it is.
			if ((Resources2.FeatureFlags.iew(8492)))
			return;
			if (( axis.CategoryType != 0 ))
			return;
			ChartModel model = axis.GetChart() ;
			ArrayList points = new ArrayList () ;
			ArrayList [] groups ;
			// Position 0 reads the primary categories and levels. Any other position reads the
			// secondary ones.
			if (( axis.GetPosition () == 0 ))
			{
				points = model.method_7 () .GetPrimaryCategories () ;
				groups = model.method_7 () .GetPrimaryCategoryLevels () ;
			}
			else
			{
				points = model.method_7 () .GetSecondaryCategories () ;
				groups = model.method_7 () .GetSecondaryCategoryLevels () ;
			}
			// A non-null level list stops promotion, even an empty array.
			if (( groups != null ))
			return;
			if (( points.Count > 0 ))
			{
				DataPoint first = (DataPoint) points[ 0 ] ;
				// The first point is judged only by visibility and its name. Its value is never
				// type-checked, because the loop below starts at index 1.
				if (( first.IsVisible() && LooksLikeDateFormat(first.GetName()) ))
				{
					bool allValid = true ;
					for (int index = 1 ; index < points.Count ;index ++ )
					{
						DataPoint point = (DataPoint) points[ index ] ;
						// Points for which IsLocked is true are passed over, so a gap in the data
						// does not block promotion.
						if (( !point.IsLocked() ))
						{
							// A null value or an empty string counts as empty. One such unlocked
							// point is enough to refuse promotion.
							bool empty = false ;
							if (( point.GetValue() == null ))
							empty = true ;
							else if (( point.GetValue() . Equals ("") ))
							empty = true ;
							if (( empty ))
							{
								allValid = false ;
								break ;
							}
							bool supported = false ;
							// Only Boolean, Int32, Double and DateTime values qualify. A string
							// value such as "5" fails even when it could be parsed.
							switch ( (Type.GetTypeCode(  point.GetValue().GetType())) )
							{
							case TypeCode.Boolean:
							case TypeCode.Int32:
							case TypeCode.Double:
							case TypeCode.DateTime:
								supported = true ;
								break ;
							}
							if (( !supported ))
							{
								allValid = false ;
								break ;
							}
						}
					}
					if (( allValid ))
					axis.CategoryType = AxisKind.AxisCategoryType.Date;
				}
			}
		}
		
		/// <summary>
		/// Uses the same test as PromoteToDateAxis but only reports the result. An axis already
		/// typed Date returns true, and any other non-zero type returns false. For type 0, the test
		/// also needs at least one unlocked point after the first, so a single category or
		/// all-locked later points give false.
		/// </summary>
		private static bool IsDateAxisCandidate(Axis2 axis)
		{
			if (( axis.CategoryType != 0 ))
			if (( axis.CategoryType != AxisKind.AxisCategoryType.Date ))
			return false;
			else
			return true;
			ChartModel model = axis.GetChart() ;
			ArrayList points = new ArrayList () ;
			ArrayList [] groups ;
			if (( axis.GetPosition () == 0 ))
			{
				points = model.method_7 () .GetPrimaryCategories () ;
				groups = model.method_7 () .GetPrimaryCategoryLevels () ;
			}
			else
			{
				points = model.method_7 () .GetSecondaryCategories () ;
				groups = model.method_7 () .GetSecondaryCategoryLevels () ;
			}
			if (( groups != null ))
			return false;
			if (( points.Count > 0 ))
			{
				DataPoint first = (DataPoint) points[ 0 ] ;
				if (( first.IsVisible() && LooksLikeDateFormat(first.GetName()) ))
				{
					bool allValid = true ;
					// Stays true unless some point from index 1 on is unlocked. It is cleared
					// before the emptiness check, so an empty value still counts as seen.
					bool noValues = true ;
					for (int index = 1 ; index < points.Count ;index ++ )
					{
						DataPoint point = (DataPoint) points[ index ] ;
						if (( !point.IsLocked() ))
						{
							bool empty = false ;
							if (( point.GetValue() == null ))
							empty = true ;
							else if (( point.GetValue() . Equals ("") ))
							empty = true ;
							noValues = false ;if (( empty ))
							{
								allValid = false ;
								break ;
							}
							bool supported = false ;
							switch ( (Type.GetTypeCode(  point.GetValue().GetType())) )
							{
							case TypeCode.Boolean:
							case TypeCode.Int32:
							case TypeCode.Double:
							case TypeCode.DateTime:
								supported = true ;
								break ;
							}
							if (( !supported ))
							{
								allValid = false ;
								break ;
							}
						}
					}
					if (( allValid ) && !noValues )
						return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Lowercases the format and searches it for resource strings. A match on either of the
		/// first two strings gives true. Otherwise the third string must occur while neither of the
		/// last two does. A null format gives false.
		/// </summary>
		private static bool LooksLikeDateFormat(string format)
		{
			if (( format == null ))
			return false;
			format = format . ToLower () ;
			if (( format . IndexOf (Resources2.FeatureFlags.IUuZohKNx(249424 )) != -1 ) || ( format . IndexOf (Resources2.FeatureFlags.IUuZohKNx(249430 )) != -1 ))
			return true;
			if (( format . IndexOf (Resources2.FeatureFlags.IUuZohKNx(249436 )) != -1 ) && ( format . IndexOf (Resources2.FeatureFlags.IUuZohKNx(249442 )) == -1 ) && ( format . IndexOf (Resources2.FeatureFlags.IUuZohKNx(249448 )) == -1 ))
			return true;
			return false;
		}
		
		/// <summary>
		/// Returns true only for the six line chart types listed, with or without markers and
		/// stacking, and false for every other chart type.
		/// </summary>
		private static bool IsCalendarUnit(ChartEnums.ChartType2 chartType)
		{
			switch ( chartType )
			{
			case ChartEnums.ChartType2.Line : return true ;
			case ChartEnums.ChartType2.LineStacked : return true ;
			case ChartEnums.ChartType2.LineStacked100 : return true ;
			case ChartEnums.ChartType2.LineMarkers : return true ;
			case ChartEnums.ChartType2.LineMarkersStacked : return true ;
			case ChartEnums.ChartType2.LineMarkersStacked100 : return true ;
			default : return false ;
			}
		}
		
		/// <summary>
		/// Turns the category values into axis positions, writes those positions into every series
		/// point as its X value, sets min, max and base unit where IsMaxAuto, IsMinAuto and
		/// GetAutoScale allow it, picks major and minor units, and then rebuilds the tick list.
		/// </summary>
		private static void LayoutAxisTicks(RenderTargets.RenderContext renderContext , Axis2 axis , Rectangle bounds , ChartEnums.ChartType2 chartType , ChartSeriesList seriesCollection , bool vertical)
		{
			// Unlike the other feature checks in this file, layout runs only when this check
			// returns true. Otherwise the axis and series are not touched.
			if ((Resources2.FeatureFlags.iew(8500)))
			{
				ChartModel model = axis.GetChart() ;
				ArrayList ticks = axis.Labels ;
				ArrayList categories = new ArrayList () ;
				if (( axis.GetPosition () == 0 ))
				categories = model.method_7 () .GetPrimaryCategories () ;
				else
				categories = model.method_7 () .GetSecondaryCategories () ;
				// Holds the largest point count across the data series. It caps the categories
				// used and sets the length of a generated sequence.
				int maxPoints = GetMaxPointCount(seriesCollection.GetDataSeries());
				bool useSequence = false ;
				if (( categories.Count == 0 ))
				useSequence = true ;
				ArrayList indexes = new ArrayList () ;
				if (( categories.Count > 0 ))
				{
					// Extra categories beyond maxPoints are removed from the list returned by the
					// model, before positions are computed.
					if (( maxPoints < categories.Count ))
					categories . RemoveRange (maxPoints , categories.Count - maxPoints) ;
					ArrayList snapshot = new ArrayList () ;
					// The loop walks a clone, so the Clear calls below can empty categories while
					// the walk over the snapshot is still under way.
					snapshot = (ArrayList) categories . Clone () ;
					for (int snapshotIndex = 0 ; snapshotIndex < snapshot.Count ;snapshotIndex ++ )
					{
						DataPoint point = (DataPoint) snapshot[ snapshotIndex ] ;
						// A negative position means invalid. ToAxisIndex returns -10000 for null
						// values and other unconvertible input.
						int position = ToAxisIndex(point.GetValue(),axis.GetChart().IsDate1904()) ;
						if (( position >= 0 ))
						{
							indexes.Add(position);
						}
						else
						{
							// A locked point with an invalid value is skipped and adds no index.
							// An unlocked one drops every collected position, and the axis falls
							// back to a generated 1..maxPoints sequence.
							if (( !point.IsLocked() ))
							{
								useSequence = true ;
								indexes.Clear () ;
								categories.Clear () ;
								break ;
							}
						}
					}
				}
				if (( useSequence ))
				{
					// The name given to generated points depends on the current base unit: Days,
					// Months, or anything else.
					string label = "";
					if (( axis.BaseUnitScale == DateAxisUnit.Days ))
					label = Resources2.FeatureFlags.IUuZohKNx(249454 );
					else if (( axis.BaseUnitScale == DateAxisUnit.Months ))
					label = Resources2.FeatureFlags.IUuZohKNx(249474 );
					else
					label = Resources2.FeatureFlags.IUuZohKNx(249490 );
					// For example, maxPoints 4 adds four disabled points and the indexes 1, 2, 3,
					// 4. With no series points, maxPoints 0 leaves both lists empty.
					for (int sequence = 1 ; sequence <= maxPoints ;sequence ++ )
					{
						DataPoint generated = new DataPoint(null,sequence);
						generated.SetEnabled(false);
						generated.SetName(label);
						categories.Add(generated);
						indexes.Add(sequence);
					}
				}
				// Point i of every series gets the position of category i as its X value. Series
				// points that crj returns as null are skipped.
				for (int seriesIndex = 0 ; seriesIndex < seriesCollection.Count ;seriesIndex ++ )
				{
					ChartSeries series = seriesCollection.GetSeries(seriesIndex) ;
					for (int pointIndex = 0 ; pointIndex < categories.Count ;pointIndex ++ )
					{
						ChartDataPoints.DataPoint seriesPoint = series.method_10() . crj (pointIndex) ;
						if (( seriesPoint != null ))
						{
							DataPoint category = (DataPoint) categories[ pointIndex ] ;
							int position = ToAxisIndex(category.GetValue(),axis.GetChart().IsDate1904()) ;
							seriesPoint.XValue = position;
						}
					}
				}
				ArrayList sorted = new ArrayList () ;
				sorted.AddRange(indexes);
				// The min and max below are read from the ends of the sorted list, and are left as
				// they are when no index was collected.
				sorted.Sort();
				// With MaxValue and MinValue auto, they become the largest and smallest positions,
				// converted with the base unit in effect before DetectBaseUnitScale runs below.
				if (( axis.IsMaxAuto() && sorted.Count > 0 ))
				axis.MaxValue = AxisRendering.AxisLabelRenderer.ToUnitValue(axis.BaseUnitScale,(int)sorted[sorted.Count - 1],model.IsDate1904());
				if (( axis.IsMinAuto() && sorted.Count > 0 ))
				axis.MinValue = AxisRendering.AxisLabelRenderer.ToUnitValue(axis.BaseUnitScale,(int)sorted[0],model.IsDate1904());
				DateAxisUnit baseUnit ;
				// The base unit is detected only when auto scaling is on. Otherwise the axis keeps
				// its configured BaseUnitScale.
				if (( axis.GetAutoScale() ))
				{
					baseUnit = DetectBaseUnitScale(sorted,model.IsDate1904()) ;
					axis.BaseUnitScale = baseUnit;
				}
				// Must come after min, max and the base unit are set, because the label count and
				// unit choice are derived from them.
				ApplyMajorMinorUnits(renderContext,axis,bounds,chartType,vertical,useSequence);
				// Ticks start at MinValue, truncated to int, and step by MajorUnit in
				// MajorUnitScale through AddUnits. A tick is added while it does not pass
				// MaxValue, and the first tick is always added even when min exceeds max.
				int first = (int)axis.MinValue;
				int last = (int)axis.MaxValue;
				int tick = first ;
				ticks . Clear () ;
				ticks.Add(first);
				tick = AxisRendering.AxisLabelRenderer.AddUnits(axis.BaseUnitScale,axis.MajorUnitScale,(int)axis.MajorUnit,tick,model.IsDate1904());
				while (( last - tick >= 0 ))
				{
					ticks.Add(tick);
					tick = AxisRendering.AxisLabelRenderer.AddUnits(axis.BaseUnitScale,axis.MajorUnitScale,(int)axis.MajorUnit,tick,model.IsDate1904());
				}
			}
		}
		
		/// <summary>
		/// Expects the values sorted ascending, as LayoutAxisTicks passes them. It starts from
		/// Years and looks at each neighbouring pair. With fewer than two values it returns Years.
		/// </summary>
		private static DateAxisUnit DetectBaseUnitScale(IList values , bool dateMode)
		{
			DateAxisUnit unit ;
			unit =DateAxisUnit.Years ;
			int minDays = 28;
			for (int index = 0 ; index < values.Count - 1 ;index ++ )
			{
				DateTime current = AxisRendering.AxisLabelRenderer.SerialToDate((int)values[index],dateMode);
				DateTime next = AxisRendering.AxisLabelRenderer.SerialToDate((int)values[index + 1],dateMode);
				// Any gap under 28 days returns Days at once. For example, serials 7 days apart
				// give Days, 31 days apart give Months, and 400 days apart stay Years.
				if (( current.AddDays(minDays)>next ))
				{
					unit =DateAxisUnit.Days ;
					return unit;
				}
				else if (( current.AddYears(1) > next) && unit ==DateAxisUnit.Years)
				unit =DateAxisUnit.Months ;
			}
			
			return unit;
		}
		
		/// <summary>
		/// Maps a category value to an integer axis position. DateTime becomes a serial through
		/// DateToSerial with the 1904 flag, and Boolean, Int32 and Double go through
		/// Convert.ToInt32. Strings and every other type go to B0kM2kDSa with the sentinel. Null
		/// returns -10000, which callers treat as invalid because it is negative.
		/// </summary>
		[Attributes.MarkerAttribute(true)]
		internal static int ToAxisIndex(object value , bool dateMode)
		{
			int invalid = -10000 ;
			if (( value == null ))
			return invalid ;
			switch ( (Type.GetTypeCode(  value.GetType())) )
			{
			case TypeCode.DateTime:
				DateTime date = Convert.ToDateTime(value);
				return AxisRendering.AxisLabelRenderer.DateToSerial(date,dateMode);
			default:
				return AxisLayoutMath.AxisMath.B0kM2kDSa(value,invalid);
			case TypeCode.String:
				return AxisLayoutMath.AxisMath.B0kM2kDSa(value,invalid);
			case TypeCode.Boolean:
			case TypeCode.Int32:
			case TypeCode.Double:
				// Convert.ToInt32 maps true to 1 and rounds doubles to the nearest even integer on
				// a tie, so 2.5 gives 2 and 3.5 gives 4.
				return Convert.ToInt32(value);
			}
		}
		
		/// <summary>
		/// Chooses major and minor units and scales so that the labels fit in the bounds, and may
		/// rotate the labels to 45 or 90 degrees along the way. The branch taken depends on which
		/// of the two units are auto. When neither is, only the rotation is adjusted.
		/// </summary>
		private static void ApplyMajorMinorUnits(RenderTargets.RenderContext renderContext , Axis2 axis , Rectangle bounds , ChartEnums.ChartType2 chartType , bool vertical , bool usesSequence)
		{
			if ((Resources2.FeatureFlags.iew(8508)))
			return ;
			ChartModel model = axis.GetChart() ;
			// The gap is always 0 here, so the fit test compares labelCount times labelExtent with
			// the space available.
			float gap = 0 ;
			string maxLabel = AxisRendering.AxisLabelRenderer.FormatAxisValue(axis,axis.MaxValue);
			SizeF area = new SizeF(bounds.Width,bounds.Height);
			bool autoRotate = axis.GetLabelStyle().IsAutoRotation();
			// Only the label for MaxValue is measured, and its size stands for every label on the
			// axis.
			Size labelSize = TextMeasurement.TextMeasurer.MeasureRotatedFit(model.GetRenderContext(),maxLabel,0,axis.GetLabelStyle().Font,area,TextAlignments.TextAlignment.Center,TextAlignments.TextAlignment.Center);
			float available,labelExtent ;
			if (( vertical ))
			{
				available = bounds.Height ;
				if (( autoRotate))
				labelExtent = labelSize.Height;
				else
				labelExtent= labelSize.Height;
			}
			else
			{
				available = bounds.Width ;
				if (( autoRotate))
				labelExtent = labelSize.Width;
				else if (( axis.GetLabelStyle().Rotation == 0 ))
				labelExtent = labelSize.Width;
				else if (( axis.GetLabelStyle().Rotation==90 || axis .GetLabelStyle().Rotation==-90 ))
				labelExtent = labelSize.Height;
				else
				labelExtent = (float)(labelSize.Height/Math.Sin(Math.Abs(axis .GetLabelStyle().Rotation) * Math.PI / 180));
			}
			int maxValue = (int)axis.MaxValue;
			int minValue = (int)axis.MinValue;
			DateAxisUnit baseUnit = axis.BaseUnitScale ;
			int labelCount ;
			// Counts the base units from min to max. The count gets one extra label when the axis
			// sits between categories or a data table is shown, and is otherwise raised to at
			// least 1.
			if (( !axis.AxisBetweenCategories && !model.IsDataTableShown ))
			{
				labelCount = AxisRendering.AxisLabelRenderer.CountUnits(baseUnit,maxValue,minValue,axis.GetChart().IsDate1904());
				if (( labelCount == 0 ))
				labelCount = 1;
			}
			else
			labelCount = AxisRendering.AxisLabelRenderer.CountUnits(baseUnit,maxValue,minValue,axis.GetChart().IsDate1904()) + 1;
			if (( axis.IsMajorUnitAuto() && axis.IsMinorUnitAuto() ))
			{
				// Runs at most once: auto-rotated labels at 0 degrees that do not fit are turned
				// to 45 degrees and re-measured.
				while (( labelCount * (labelExtent + gap) >= available ) && autoRotate && !usesSequence && axis.GetLabelStyle().Rotation == 0)
				{
					axis.GetLabelStyle().Rotation =45;
					labelExtent = (float)(labelSize.Height/Math.Sin(Math.Abs(axis .GetLabelStyle().Rotation) * Math.PI / 180));
				}
				// If every base unit fits, major and minor are both 1 of the base unit.
				if (( labelCount * (labelExtent + gap) < available ))
				{
					axis.MajorUnit = 1;
					axis.MinorUnit = 1;
					axis.MajorUnitScale = axis.BaseUnitScale;
					axis.MinorUnitScale = axis.BaseUnitScale;
					return;
				}
				if (( autoRotate && !usesSequence && axis.GetLabelStyle().Rotation==45 ))
				{
					axis.GetLabelStyle().Rotation = 90;
					labelExtent = labelSize.Height;
				}
				// Auto-rotated labels with a positive rotation count double width in the step
				// computation.
				if (( autoRotate && !usesSequence && axis.GetLabelStyle().Rotation > 0 ))
				labelExtent *= 2;
				// The step is the ceiling of labelCount divided by the labels that fit. For
				// example, 100 labels with 15 that fit give 7.
				int perFit = (int)(available / (labelExtent + gap));
				if (( perFit == 0 ))
				perFit = 1;
				int step ;
				if (( labelCount % perFit == 0 ))
				step = labelCount / perFit;
				else
				step = labelCount / perFit + 1;
				// Day steps snap to 1 or 2 days, then 7 days, then 14 days with a minor unit of 7,
				// then 1 month, then ceil(step/30) months, and after that ceil(step/360) years.
				// Beyond the fixed cases the minor unit is half the major unit, at least 1.
				if (( axis.BaseUnitScale == DateAxisUnit.Days ))
				{
					if (( step <= 2 ))
					{
						axis.MajorUnit = step;
						axis.MinorUnit = 1;
						axis.MajorUnitScale = axis.BaseUnitScale;
						axis.MinorUnitScale = axis.BaseUnitScale;
						return;
					}
					else if (( step > 2 && step <= 7 ))
					{
						axis.MajorUnit = 7;
						axis.MinorUnit = 1;
						axis.MajorUnitScale = axis.BaseUnitScale;
						axis.MinorUnitScale = axis.BaseUnitScale;
						return;
					}
					else if (( step > 7 && step <= 14 ))
					{
						axis.MajorUnit = 14;
						axis.MinorUnit = 7;
						axis.MajorUnitScale = axis.BaseUnitScale;
						axis.MinorUnitScale = axis.BaseUnitScale;
						return;
					}
					else if (( step > 14 && step <= 30 ))
					{
						axis.MajorUnit = 1;
						axis.MinorUnit = 1;
						axis.MajorUnitScale = DateAxisUnit.Months;
						axis.MinorUnitScale = DateAxisUnit.Months;
						return;
					}
					else if (( step > 30 && step <= 360 ))
					{
						if (( step % 30 == 0 ))
						axis.MajorUnit = step / 30;
						else
						axis.MajorUnit = step / 30 + 1;
						axis.MinorUnit = (int)(axis.MajorUnit / 2);
						if (( (int)(axis.MajorUnit / 2) == 0))
						axis.MinorUnit = 1;
						axis.MajorUnitScale = DateAxisUnit.Months;
						axis.MinorUnitScale = DateAxisUnit.Months;
						return;
					}
					if (( step % 360 == 0 ))
					axis.MajorUnit = step / 360;
					else
					axis.MajorUnit = step / 360 + 1;
					axis.MinorUnit = (int)(axis.MajorUnit / 2);
					if (( (int)(axis.MajorUnit / 2) == 0))
					axis.MinorUnit = 1;
					axis.MajorUnitScale = DateAxisUnit.Years;
					axis.MinorUnitScale = DateAxisUnit.Years;
					return;
				}
				else if (( axis.BaseUnitScale == DateAxisUnit.Months ))
				{
					// On a month base, steps under 12 stay in months. Larger steps become
					// ceil(step/12) years.
					if (( step < 12 ))
					{
						axis.MajorUnit = step;
						axis.MinorUnit = (int)(axis.MajorUnit / 2);
						if (( (int)(axis.MajorUnit / 2) == 0))
						axis.MinorUnit = 1;
						axis.MajorUnitScale = DateAxisUnit.Months;
						axis.MinorUnitScale = DateAxisUnit.Months;
						return;
					}
					if (( step % 12 == 0 ))
					axis.MajorUnit = step / 12;
					else
					axis.MajorUnit = step / 12 + 1;
					axis.MinorUnit = (int)(axis.MajorUnit / 2);
					if (( (int)(axis.MajorUnit / 2) == 0))
					axis.MinorUnit = 1;
					axis.MajorUnitScale = DateAxisUnit.Years;
					axis.MinorUnitScale = DateAxisUnit.Years;
					return;
				}
				// Any other base unit uses the step directly in years.
				axis.MajorUnit = step;
				axis.MinorUnit = (int)(axis.MajorUnit / 2);
				if (( (int)(axis.MajorUnit / 2) == 0))
				axis.MinorUnit = 1;
				axis.MajorUnitScale = DateAxisUnit.Years;
				axis.MinorUnitScale = DateAxisUnit.Years;
				return;
			}
			// The minor unit is fixed here. Labels are counted in minor units divided by
			// MinorUnit, rounded through bU66OPhsW, and the major unit is never set below the
			// minor unit when both use the same scale.
			if (( axis.IsMajorUnitAuto() && !axis.IsMinorUnitAuto() ))
			{
				int unitCount = AxisLayoutMath.AxisMath.bU66OPhsW((float)(AxisRendering.AxisLabelRenderer.CountUnits(axis.MinorUnitScale,maxValue,minValue,axis.GetChart().IsDate1904()) / axis.MinorUnit));
				int step ;
				if (( !axis.AxisBetweenCategories && !model.IsDataTableShown ))
				{
					labelCount = unitCount;
					if (( labelCount == 0 ))
					labelCount = 1;
				}
				else
				labelCount = unitCount + 1;
				while (( labelCount * (labelExtent + gap) >= available ) && autoRotate && !usesSequence && axis.GetLabelStyle().Rotation == 0)
				{
					axis.GetLabelStyle().Rotation =45;
					labelExtent = (float)(labelSize.Height/Math.Sin(Math.Abs(axis .GetLabelStyle().Rotation) * Math.PI / 180));
				}
				// If the labels fit at the minor spacing, the major unit copies the minor unit and
				// its scale.
				if (( labelCount * (labelExtent + gap) < available ))
				{
					axis.MajorUnitScale = axis.MinorUnitScale;
					axis.MajorUnit = axis.MinorUnit;
					return;
				}
				if (( autoRotate && !usesSequence && axis.GetLabelStyle().Rotation==45 ))
				{
					axis.GetLabelStyle().Rotation = 90;
					labelExtent = labelSize.Height;
				}
				if (( autoRotate && !usesSequence && axis.GetLabelStyle().Rotation > 0 ))
				labelExtent *= 2;
				int perFit = (int)(available / (labelExtent + gap));
				if (( perFit == 0 ))
				perFit = 1;
				if (( labelCount % perFit == 0 ))
				step = labelCount / perFit;
				else
				step = labelCount / perFit + 1;
				if (( axis.BaseUnitScale == DateAxisUnit.Days ))
				{
					if (( step <= 2 ))
					{
						// This compares the underlying enum values. A minor scale above the day
						// base makes the major unit copy the minor unit and scale.
						if (( (int)axis.MinorUnitScale > (int)axis.BaseUnitScale ))
						{
							axis.MajorUnitScale = axis.MinorUnitScale;
							axis.MajorUnit = axis.MinorUnit;
							return;
						}
						axis.MajorUnitScale = axis.BaseUnitScale;
						axis.MajorUnit = step;
						if (( axis.MajorUnit < axis.MinorUnit))
						axis.MajorUnit = axis.MinorUnit;
						return;
					}
					else if (( step > 2 && step <= 7 ))
					{
						if (( (int)axis.MinorUnitScale > (int)axis.BaseUnitScale ))
						{
							axis.MajorUnitScale = axis.MinorUnitScale;
							axis.MajorUnit = axis.MinorUnit;
							return;
						}
						axis.MajorUnitScale = axis.BaseUnitScale;
						axis.MajorUnit = 7;
						if (( axis.MajorUnit < axis.MinorUnit))
						axis.MajorUnit = axis.MinorUnit;
						return;
					}
					else if (( step > 7 && step <= 14 ))
					{
						if (( (int)axis.MinorUnitScale > (int)axis.BaseUnitScale ))
						{
							axis.MajorUnitScale = axis.MinorUnitScale;
							axis.MajorUnit = axis.MinorUnit;
							return;
						}
						axis.MajorUnitScale = axis.BaseUnitScale;
						axis.MajorUnit = 14;
						if (( axis.MajorUnit < axis.MinorUnit))
						axis.MajorUnit = axis.MinorUnit;
						return;
					}
					else if (( step > 14 && step <= 30 ))
					{
						// For month-sized steps, only a Years minor scale overrides. A Months
						// minor scale only raises the major count.
						if (( axis.MinorUnitScale == DateAxisUnit.Years ))
						{
							axis.MajorUnitScale = axis.MinorUnitScale;
							axis.MajorUnit = axis.MinorUnit;
							return;
						}
						axis.MajorUnitScale = DateAxisUnit.Months;
						axis.MajorUnit = 1;
						if (( axis.MajorUnit < axis.MinorUnit && axis.MinorUnitScale == DateAxisUnit.Months ))
						axis.MajorUnit = axis.MinorUnit;
						return;
					}
					else if (( step > 30 && step <= 360 ))
					{
						if (( axis.MinorUnitScale == DateAxisUnit.Years ))
						{
							axis.MajorUnitScale = axis.MinorUnitScale;
							axis.MajorUnit = axis.MinorUnit;
							return;
						}
						axis.MajorUnitScale = DateAxisUnit.Months;
						if (( step % 30 == 0 ))
						axis.MajorUnit = step / 30;
						else
						axis.MajorUnit = step / 30 + 1;
						if (( axis.MajorUnit < axis.MinorUnit && axis.MinorUnitScale == DateAxisUnit.Months ))
						axis.MajorUnit = axis.MinorUnit;
						return;
					}
					if (( step % 360 == 0 ))
					axis.MajorUnit = step / 360;
					else
					axis.MajorUnit = step / 360 + 1;
					axis.MajorUnitScale = DateAxisUnit.Years;
					if (( axis.MajorUnit < axis.MinorUnit && axis.MinorUnitScale == DateAxisUnit.Years ))
					axis.MajorUnit = axis.MinorUnit;
					return;
				}
				else if (( axis.BaseUnitScale == DateAxisUnit.Months ))
				{
					// On a month base, a Months minor scale gives the larger of step and MinorUnit
					// in months. Any other minor scale makes the major unit MinorUnit years.
					if (( step < 12 ))
					{
						if (( axis.MinorUnitScale == DateAxisUnit.Months ))
						{
							if (( axis.MinorUnit <= step ))
							{
								axis.MajorUnit = step;
								axis.MajorUnitScale = DateAxisUnit.Months;
								return;
							}
							else
							{
								axis.MajorUnit = axis.MinorUnit;
								axis.MajorUnitScale = DateAxisUnit.Months;
								return;
							}
						}
						else
						{
							axis.MajorUnit = axis.MinorUnit;
							axis.MajorUnitScale = DateAxisUnit.Years;
							return;
						}
					}
					else
					{
						// Converts the month step to years, rounding up. For example, a step of 13
						// gives 2.
						if (( step % 12 == 0 ))
						step = step / 12;
						else
						step = step / 12 + 1;
						if (( axis.MinorUnitScale == DateAxisUnit.Months ))
						{
							axis.MajorUnit = step;
							axis.MajorUnitScale = DateAxisUnit.Years;
							return;
						}
						else if (( axis.MinorUnit <= step ))
						{
							axis.MajorUnit = step;
							axis.MajorUnitScale = DateAxisUnit.Years;
							return;
						}
						else
						{
							axis.MajorUnit = axis.MinorUnit;
							axis.MajorUnitScale = DateAxisUnit.Years;
							return;
						}
					}
				}
				else
				{
					// For other base units, the major unit is the larger of step and MinorUnit, in
					// years.
					if (( axis.MinorUnit <= step ))
					axis.MajorUnit = step;
					else
					axis.MajorUnit = axis.MinorUnit;
					axis.MajorUnitScale = DateAxisUnit.Years;
					return;
				}
			}
			else if (( !axis.IsMajorUnitAuto() && axis.IsMinorUnitAuto() ))
			{
				// With the major unit fixed, the minor unit is half of it, at least 1, on the same
				// scale. For example, major 5 gives minor 2.
				axis.MinorUnit = (int)(axis.MajorUnit / 2);
				if (( (int)(axis.MajorUnit / 2) == 0))
				axis.MinorUnit = 1;
				axis.MinorUnitScale = axis.MajorUnitScale;
				// Rotation is changed only for auto-rotated labels on real category data, not on a
				// generated sequence.
				if (( !autoRotate || usesSequence))
				return;
				int majorCount = AxisLayoutMath.AxisMath.bU66OPhsW((float)(AxisRendering.AxisLabelRenderer.CountUnits(axis.MajorUnitScale,maxValue,minValue,axis.GetChart().IsDate1904()) / axis.MajorUnit));
				if (( !axis.AxisBetweenCategories && !model.IsDataTableShown ))
				{
					labelCount = majorCount;
					if (( labelCount == 0 ))
					labelCount = 1;
				}
				else
				labelCount = majorCount + 1;
				// Here the fit test uses > rather than >=. Labels go from 0 to 45 degrees and are
				// rechecked, from 45 to 90 with no further check, and any other rotation stops the
				// loop.
				while (( labelCount * (labelExtent + gap) > available ))
				{
					if (( axis.GetLabelStyle().Rotation == 0 ))
					{
						axis.GetLabelStyle().Rotation =45;
						labelExtent = (float)(labelSize.Height/Math.Sin(Math.Abs(axis .GetLabelStyle().Rotation) * Math.PI / 180));
						continue ;
					}
					else if (( axis.GetLabelStyle().Rotation==45 ))
					{
						axis.GetLabelStyle().Rotation = 90;
						return;
					}
					break ;
				}
			}
			else if (( autoRotate && !usesSequence ))
			{
				// With both units fixed, only the label rotation is adjusted, by the same counting
				// and rotation steps as the branch above.
				int majorCount = AxisLayoutMath.AxisMath.bU66OPhsW((float)(AxisRendering.AxisLabelRenderer.CountUnits(axis.MajorUnitScale,maxValue,minValue,axis.GetChart().IsDate1904()) / axis.MajorUnit));
				if (( !axis.AxisBetweenCategories && !model.IsDataTableShown ))
				{
					labelCount = majorCount;
					if (( labelCount == 0 ))
					labelCount = 1;
				}
				else
				labelCount = majorCount + 1;
				while (( labelCount * (labelExtent + gap) > available ))
				{
					if (( axis.GetLabelStyle().Rotation == 0 ))
					{
						axis.GetLabelStyle().Rotation =45;
						labelExtent = (float)(labelSize.Height/Math.Sin(Math.Abs(axis .GetLabelStyle().Rotation) * Math.PI / 180));
						continue ;
					}
					else if (( axis.GetLabelStyle().Rotation==45 ))
					{
						axis.GetLabelStyle().Rotation = 90;
						return;
					}
					break ;
				}
			}
		}
		
	}
}
