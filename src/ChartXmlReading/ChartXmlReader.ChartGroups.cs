using System.Collections;
using System.Xml;
using App.CellFormatting;
using Model;

namespace ChartXmlReading
{
	internal partial class ChartXmlReader
	{
		private void ReadPieOfPieChart(XmlTextReader reader)
		{
			// When this check succeeds the method returns without reading anything, so the
			// caller's reader is still on the group's start element.
			if (Resources2.FeatureFlags.iew(24556))
			{
				return;
			}
			// The group is added to the chart's collection before any child is read, so it is
			// already registered while series and labels are read into it.
			ChartGroup chartGroup = new ChartGroup(chart.GetChartGroups());
			chart.GetChartGroups().AddGroup(chartGroup);
			// Pie-of-pie is the starting type; only the two matching values below change it to
			// PiePie or PieBar, and any other value keeps the current type.
			chartGroup.method_12(Aspose.Cells.Charts.ChartType.PiePie);
			reader.Read();
			// The loop ends on the group's own end element, which ReadEndElement then consumes.
			// Every branch must move the reader past the current node, or the loop never ends.
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element)
				{
					reader.Skip();
				}
				else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(692722))
				{
					string text = ReadValueAttribute(reader);
					if (text != null)
					{
						if (text == Resources2.FeatureFlags.IUuZohKNx(692744))
						{
							chartGroup.method_12(Aspose.Cells.Charts.ChartType.PiePie);
						}
						else if (text == Resources2.FeatureFlags.IUuZohKNx(692754))
						{
							chartGroup.method_12(Aspose.Cells.Charts.ChartType.PieBar);
						}
					}
				}
				else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(692764))
				{
					string text = ReadValueAttribute(reader);
					if (text != null)
					{
						chartGroup.JnHDjwP8L(EnumConverters.ParseInvariantInt(text));
					}
				}
				else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(692784))
				{
					string text = ReadValueAttribute(reader);
					if (text != null)
					{
						chartGroup.f1TNZiRqyG(EnumConverters.ParseSplitType(text));
					}
				}
				else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(692806))
				{
					string text = ReadValueAttribute(reader);
					if (text != null)
					{
						chartGroup.NmwN9fUvtR(EnumConverters.ParseDoubleText(text));
					}
				}
				else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(692826))
				{
					string text = ReadValueAttribute(reader);
					if (text != null)
					{
						chartGroup.fYdzfSVFZ(EnumConverters.ParseInvariantInt(text));
					}
				}
				else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(692856))
				{
					ReadShapeProperties(reader, chartGroup.method_28());
				}
				else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(692876))
				{
					string text = ReadValueAttribute(reader);
					if (text != null)
					{
						// Any value other than the one compared here turns the option on, so a
						// present but unexpected value counts as true.
						chartGroup.AFwGsKe7R(text != Resources2.FeatureFlags.IUuZohKNx(692900));
					}
				}
				else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(692906))
				{
					ReadSeries(reader, chartGroup);
				}
				else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(692916))
				{
					string text = ReadValueAttribute(reader);
					if (text != null)
					{
						chartGroup.Gro7J37qk(EnumConverters.ParseInvariantInt(text));
					}
				}
				else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(692946) && !reader.IsEmptyElement)
				{
					Aspose.Cells.Charts.DataLabels dataLabels = new Aspose.Cells.Charts.DataLabels(chart, chart);
					ReadSeriesDataLabels(reader, dataLabels, null);
					chart.NSeries.cIs8ylF3q(chartGroup, dataLabels);
				}
				else
				{
					reader.Skip();
				}
			}
			reader.ReadEndElement();
			// The chart is updated from the group after the end element, once every child has been
			// applied.
			chart.SetTypeFromGroup(chartGroup.method_11());
		}

		private void ReadAreaChart(XmlTextReader reader, bool is3D)
		{
			if (Resources2.FeatureFlags.iew(24560))
			{
				return;
			}
			ChartGroup chartGroup = new ChartGroup(chart.GetChartGroups());
			chart.GetChartGroups().AddGroup(chartGroup);
			chartGroup.method_12(Aspose.Cells.Charts.ChartType.Area);
			// This default grouping is used when the grouping element is absent. It can also be
			// replaced by null when the element has no value.
			string grouping = Resources2.FeatureFlags.IUuZohKNx(692960);
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(20);
			reader.Read();
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element)
				{
					reader.Skip();
				}
				else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(692980))
				{
					// Only the grouping is recorded here. The chart type is resolved after the
					// loop, so it does not matter where this element appears among its siblings.
					grouping = ReadValueAttribute(reader);
				}
				else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(693000))
				{
					string text = ReadValueAttribute(reader);
					if (text != null)
					{
						chartGroup.AFwGsKe7R(text != Resources2.FeatureFlags.IUuZohKNx(693024));
					}
				}
				else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(693030))
				{
					ReadSeries(reader, chartGroup);
				}
				else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(693040))
				{
					// The flag is set before the properties are read, so the group is marked even
					// if the element carries no properties.
					chartGroup.DcHTtqatV(value: true);
					ReadShapeProperties(reader, chartGroup.method_29());
				}
				else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(693062))
				{
					string text = ReadValueAttribute(reader);
					if (text != null)
					{
						// The separator goes only between ids. For example, ids a and b give "a",
						// the separator, then "b". No ids give an empty string.
						if (stringBuilder.Length > 0)
						{
							stringBuilder.Append(Resources2.FeatureFlags.IUuZohKNx(693074));
						}
						stringBuilder.Append(text);
					}
				}
				else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(693080) && !reader.IsEmptyElement)
				{
					Aspose.Cells.Charts.DataLabels dataLabels = new Aspose.Cells.Charts.DataLabels(chart, chart);
					ReadSeriesDataLabels(reader, dataLabels, null);
					chart.NSeries.cIs8ylF3q(chartGroup, dataLabels);
				}
				else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(693094))
				{
					string text = ReadValueAttribute(reader);
					if (text != null)
					{
						chart.GapDepth = EnumConverters.ParseInvariantInt(text);
					}
				}
				else
				{
					reader.Skip();
				}
			}
			reader.ReadEndElement();
			// The final area type combines the grouping with the 3D flag. It replaces the Area
			// type set at the start.
			chartGroup.method_12(EnumConverters.ParseAreaChartType(grouping, is3D));
			// Each group is mapped to its joined axis ids, to be resolved later. Dictionary-style
			// Add throws if the same group is added twice.
			axisGroupMap.Add(chartGroup, stringBuilder.ToString());
			chart.SetTypeFromGroup(chartGroup.method_11());
		}

		private void ReadPieChart(XmlTextReader reader, bool is3D)
		{
			if (Resources2.FeatureFlags.iew(24564))
			{
				return;
			}
			ChartGroup chartGroup = new ChartGroup(chart.GetChartGroups());
			chart.GetChartGroups().AddGroup(chartGroup);
			chartGroup.method_12(Aspose.Cells.Charts.ChartType.Pie);
			reader.Read();
			ArrayList arrayList = new ArrayList();
			int num = 0;
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element)
				{
					reader.Skip();
				}
				else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(693114))
				{
					string text = ReadValueAttribute(reader);
					if (text != null)
					{
						chartGroup.AFwGsKe7R(text != Resources2.FeatureFlags.IUuZohKNx(693138));
					}
				}
				else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(693144))
				{
					Aspose.Cells.Charts.Series series = ReadSeries(reader, chartGroup);
					// A series whose index was not read (-1) gets the index of the series before
					// it. The first such series gets 0.
					if (series.uLDpg4mRQ == -1)
					{
						series.uLDpg4mRQ = num;
					}
					// num always holds the last index seen, whether it was read from the file or
					// filled in above.
					num = series.uLDpg4mRQ;
					arrayList.Add(series);
				}
				else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(693154))
				{
					string text = ReadValueAttribute(reader);
					if (text != null)
					{
						chartGroup.Gro7J37qk(EnumConverters.ParseInvariantInt(text));
					}
				}
				else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(693184) && !reader.IsEmptyElement)
				{
					Aspose.Cells.Charts.DataLabels dataLabels = new Aspose.Cells.Charts.DataLabels(chart, chart);
					ReadSeriesDataLabels(reader, dataLabels, null);
					chart.NSeries.cIs8ylF3q(chartGroup, dataLabels);
				}
				else
				{
					reader.Skip();
				}
			}
			reader.ReadEndElement();
			// The explosion check covers every series in the chart, not only this group's. One
			// exploded series, Explosion > 0, makes the whole group exploded.
			bool flag = false;
			Aspose.Cells.Charts.SeriesCollection nSeries = chart.NSeries;
			for (int i = 0; i < nSeries.Count; i++)
			{
				Aspose.Cells.Charts.Series series2 = nSeries[i];
				if (series2.Explosion > 0)
				{
					flag = true;
					break;
				}
			}
			// Exploded and 3D combine into four types: Pie3DExploded, PieExploded, Pie3D and Pie.
			if (flag)
			{
				if (is3D)
				{
					chartGroup.YQish3Qep(Aspose.Cells.Charts.ChartType.Pie3DExploded);
				}
				else
				{
					chartGroup.YQish3Qep(Aspose.Cells.Charts.ChartType.PieExploded);
				}
			}
			else if (is3D)
			{
				chartGroup.YQish3Qep(Aspose.Cells.Charts.ChartType.Pie3D);
			}
			else
			{
				chartGroup.YQish3Qep(Aspose.Cells.Charts.ChartType.Pie);
			}
			chart.SetTypeFromGroup(chartGroup.method_11());
			// Only the series with the lowest index among this group's series gets HasLeaderLines
			// set. If indexes are equal, the first one read wins, because the comparison is
			// strict.
			Aspose.Cells.Charts.Series series3 = null;
			foreach (Aspose.Cells.Charts.Series item in arrayList)
			{
				if (series3 == null)
				{
					series3 = item;
				}
				else if (item.uLDpg4mRQ < series3.uLDpg4mRQ)
				{
					series3 = item;
				}
			}
			// A group with no series leaves series3 null, so no leader-line value is set.
			if (series3 != null)
			{
				series3.HasLeaderLines = series3.ShowsLeaderLines();
			}
		}

		private void ReadScatterLinesWithMarkersChart(XmlTextReader reader)
		{
			if (Resources2.FeatureFlags.iew(24568))
			{
				return;
			}
			ChartGroup chartGroup = new ChartGroup(chart.GetChartGroups());
			chart.GetChartGroups().AddGroup(chartGroup);
			chartGroup.method_12(Aspose.Cells.Charts.ChartType.ScatterConnectedByLinesWithDataMarker);
			// This default scatter style is used when the style element is absent. The element can
			// also replace it with null before it is parsed.
			string scatterStyle = Resources2.FeatureFlags.IUuZohKNx(693198);
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(20);
			reader.Read();
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element)
				{
					reader.Skip();
				}
				else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(693214))
				{
					scatterStyle = ReadValueAttribute(reader);
				}
				else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(693242))
				{
					ReadSeries(reader, chartGroup);
				}
				else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(693252))
				{
					string text = ReadValueAttribute(reader);
					if (text != null)
					{
						if (stringBuilder.Length > 0)
						{
							stringBuilder.Append(Resources2.FeatureFlags.IUuZohKNx(693264));
						}
						stringBuilder.Append(text);
					}
				}
				else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(693270) && !reader.IsEmptyElement)
				{
					Aspose.Cells.Charts.DataLabels dataLabels = new Aspose.Cells.Charts.DataLabels(chart, chart);
					ReadSeriesDataLabels(reader, dataLabels, null);
					chart.NSeries.cIs8ylF3q(chartGroup, dataLabels);
				}
				else
				{
					reader.Skip();
				}
			}
			reader.ReadEndElement();
			// The scatter type is derived from the style after the loop. It replaces the type set
			// at the start.
			chartGroup.method_12(EnumConverters.ParseScatterType(scatterStyle));
			axisGroupMap.Add(chartGroup, stringBuilder.ToString());
			chart.SetTypeFromGroup(chartGroup.method_11());
		}

		private void ReadBubbleChart(XmlTextReader reader)
		{
			// The group is read only when this check returns true. Otherwise the method does
			// nothing and the reader is not moved.
			if (Resources2.FeatureFlags.iew(24572))
			{
				ChartGroup chartGroup = new ChartGroup(chart.GetChartGroups());
				chart.GetChartGroups().AddGroup(chartGroup);
				chartGroup.method_12(Aspose.Cells.Charts.ChartType.Bubble);
				System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(20);
				reader.Read();
				while (reader.NodeType != XmlNodeType.EndElement)
				{
					reader.MoveToContent();
					if (reader.NodeType != XmlNodeType.Element)
					{
						reader.Skip();
					}
					else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(693284))
					{
						string text = ReadValueAttribute(reader);
						if (text != null)
						{
							chartGroup.mhgNsKgiQN(EnumConverters.ParseInvariantInt(text));
						}
					}
					else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(693310))
					{
						string text = ReadValueAttribute(reader);
						if (text != null)
						{
							chartGroup.AFwGsKe7R(text != Resources2.FeatureFlags.IUuZohKNx(693334));
						}
					}
					else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(693340))
					{
						ReadSeries(reader, chartGroup);
					}
					else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(693350))
					{
						string text = ReadValueAttribute(reader);
						// There is no null check here, so a missing value compares unequal and
						// turns the option on.
						chartGroup.uEtNUs5B8W(text != Resources2.FeatureFlags.IUuZohKNx(693382));
					}
					else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(693388))
					{
						string text = ReadValueAttribute(reader);
						// Only an exact match selects SizeIsWidth. Any other value, or a missing
						// one, leaves the group's existing setting.
						if (text == Resources2.FeatureFlags.IUuZohKNx(693420))
						{
							chartGroup.qWnNbFAXW8(Aspose.Cells.Charts.BubbleSizeRepresents.SizeIsWidth);
						}
					}
					else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(693426))
					{
						string text = ReadValueAttribute(reader);
						if (text != null)
						{
							if (stringBuilder.Length > 0)
							{
								stringBuilder.Append(Resources2.FeatureFlags.IUuZohKNx(693438));
							}
							stringBuilder.Append(text);
						}
					}
					else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(693444) && !reader.IsEmptyElement)
					{
						Aspose.Cells.Charts.DataLabels dataLabels = new Aspose.Cells.Charts.DataLabels(chart, chart);
						ReadSeriesDataLabels(reader, dataLabels, null);
						chart.NSeries.cIs8ylF3q(chartGroup, dataLabels);
					}
					else
					{
						reader.Skip();
					}
				}
				reader.ReadEndElement();
				// The group becomes Bubble3D only if every series belonging to this group has a 3D
				// effect. A group with no series also becomes Bubble3D.
				bool flag = true;
				Aspose.Cells.Charts.SeriesCollection nSeries = chart.NSeries;
				for (int i = 0; i < nSeries.Count; i++)
				{
					Aspose.Cells.Charts.Series series = nSeries[i];
					if (series.GetChartGroup() == chartGroup && !series.Has3DEffect)
					{
						flag = false;
						break;
					}
				}
				if (flag)
				{
					chartGroup.method_12(Aspose.Cells.Charts.ChartType.Bubble3D);
				}
				else
				{
					chartGroup.method_12(Aspose.Cells.Charts.ChartType.Bubble);
				}
				axisGroupMap.Add(chartGroup, stringBuilder.ToString());
				chart.SetTypeFromGroup(chartGroup.method_11());
			}
		}

		private void ReadDoughnutChart(XmlTextReader reader)
		{
			if (Resources2.FeatureFlags.iew(24576))
			{
				return;
			}
			ChartGroup chartGroup = new ChartGroup(chart.GetChartGroups());
			chart.GetChartGroups().AddGroup(chartGroup);
			// Pie is only a placeholder. After the loop it is always replaced by Doughnut or
			// DoughnutExploded.
			chartGroup.method_12(Aspose.Cells.Charts.ChartType.Pie);
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(20);
			reader.Read();
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element)
				{
					reader.Skip();
				}
				else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(693458))
				{
					string text = ReadValueAttribute(reader);
					if (text != null)
					{
						chartGroup.AFwGsKe7R(text != Resources2.FeatureFlags.IUuZohKNx(693482));
					}
				}
				else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(693488))
				{
					ReadSeries(reader, chartGroup);
				}
				else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(693498))
				{
					string text = ReadValueAttribute(reader);
					if (text != null)
					{
						chartGroup.Gro7J37qk(EnumConverters.ParseInvariantInt(text));
					}
				}
				else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(693528))
				{
					string text = ReadValueAttribute(reader);
					if (text != null)
					{
						chartGroup.Xs7NFLBrkW(EnumConverters.ParseInvariantInt(text));
					}
				}
				else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(693548))
				{
					string text = ReadValueAttribute(reader);
					if (text != null)
					{
						if (stringBuilder.Length > 0)
						{
							stringBuilder.Append(Resources2.FeatureFlags.IUuZohKNx(693560));
						}
						stringBuilder.Append(text);
					}
				}
				else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(693566) && !reader.IsEmptyElement)
				{
					Aspose.Cells.Charts.DataLabels dataLabels = new Aspose.Cells.Charts.DataLabels(chart, chart);
					ReadSeriesDataLabels(reader, dataLabels, null);
					chart.NSeries.cIs8ylF3q(chartGroup, dataLabels);
				}
				else
				{
					reader.Skip();
				}
			}
			reader.ReadEndElement();
			// As with pie, an exploded series anywhere in the chart marks the doughnut group as
			// exploded.
			bool flag = false;
			Aspose.Cells.Charts.SeriesCollection nSeries = chart.NSeries;
			for (int i = 0; i < nSeries.Count; i++)
			{
				Aspose.Cells.Charts.Series series = nSeries[i];
				if (series.Explosion > 0)
				{
					flag = true;
					break;
				}
			}
			if (flag)
			{
				chartGroup.method_12(Aspose.Cells.Charts.ChartType.DoughnutExploded);
			}
			else
			{
				chartGroup.method_12(Aspose.Cells.Charts.ChartType.Doughnut);
			}
			chart.SetTypeFromGroup(chartGroup.method_11());
		}

		private void ReadScatterChart(XmlTextReader reader)
		{
			if (Resources2.FeatureFlags.iew(24580))
			{
				ChartGroup chartGroup = new ChartGroup(chart.GetChartGroups());
				chart.GetChartGroups().AddGroup(chartGroup);
				chartGroup.method_12(Aspose.Cells.Charts.ChartType.Scatter);
				string scatterStyle = Resources2.FeatureFlags.IUuZohKNx(693580);
				System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(20);
				reader.Read();
				while (reader.NodeType != XmlNodeType.EndElement)
				{
					reader.MoveToContent();
					if (reader.NodeType != XmlNodeType.Element)
					{
						reader.Skip();
					}
					else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(693600))
					{
						// The type is set as soon as the style is read, and set again from the
						// same value after the loop.
						scatterStyle = ReadValueAttribute(reader);
						if (scatterStyle != null)
						{
							chartGroup.method_12(EnumConverters.ParseScatterType(scatterStyle));
						}
					}
					else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(693624))
					{
						string text = ReadValueAttribute(reader);
						if (text != null)
						{
							chartGroup.AFwGsKe7R(text != Resources2.FeatureFlags.IUuZohKNx(693648));
						}
					}
					else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(693654))
					{
						ReadSeries(reader, chartGroup);
					}
					else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(693664))
					{
						string text = ReadValueAttribute(reader);
						if (text != null)
						{
							if (stringBuilder.Length > 0)
							{
								stringBuilder.Append(Resources2.FeatureFlags.IUuZohKNx(693676));
							}
							stringBuilder.Append(text);
						}
					}
					else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(693682) && !reader.IsEmptyElement)
					{
						Aspose.Cells.Charts.DataLabels dataLabels = new Aspose.Cells.Charts.DataLabels(chart, chart);
						ReadSeriesDataLabels(reader, dataLabels, null);
						chart.NSeries.cIs8ylF3q(chartGroup, dataLabels);
					}
					else
					{
						reader.Skip();
					}
				}
				reader.ReadEndElement();
				// If the style element was absent, the default style is parsed. If it had no
				// value, null is passed.
				chartGroup.method_12(EnumConverters.ParseScatterType(scatterStyle));
				axisGroupMap.Add(chartGroup, stringBuilder.ToString());
				chart.SetTypeFromGroup(chartGroup.method_11());
			}
		}

		private void ReadLineChart(XmlTextReader reader)
		{
			if (Resources2.FeatureFlags.iew(24584))
			{
				return;
			}
			ChartGroup chartGroup = new ChartGroup(chart.GetChartGroups());
			chart.GetChartGroups().AddGroup(chartGroup);
			chartGroup.method_12(Aspose.Cells.Charts.ChartType.Line);
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(20);
			reader.Read();
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element)
				{
					reader.Skip();
				}
				else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(693696))
				{
					ReadSeries(reader, chartGroup);
				}
				else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(693706))
				{
					// The flag is set first, so an empty properties element still marks the group
					// as having these lines.
					chartGroup.MTsLGkLr8(value: true);
					ReadShapeProperties(reader, chartGroup.method_30());
				}
				else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(693730))
				{
					// The flag is set before the series format is read into the group.
					chartGroup.bup(value: true);
					ReadSeriesFormat(reader, chartGroup);
				}
				else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(693754))
				{
					string text = ReadValueAttribute(reader);
					if (text != null)
					{
						if (stringBuilder.Length > 0)
						{
							stringBuilder.Append(Resources2.FeatureFlags.IUuZohKNx(693766));
						}
						stringBuilder.Append(text);
					}
				}
				else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(693772) && !reader.IsEmptyElement)
				{
					Aspose.Cells.Charts.DataLabels dataLabels = new Aspose.Cells.Charts.DataLabels(chart, chart);
					ReadSeriesDataLabels(reader, dataLabels, null);
					chart.NSeries.cIs8ylF3q(chartGroup, dataLabels);
				}
				else
				{
					reader.Skip();
				}
			}
			reader.ReadEndElement();
			// Line groups record only their axis ids. The chart type stays Line, as set at the
			// start.
			axisGroupMap.Add(chartGroup, stringBuilder.ToString());
			chart.SetTypeFromGroup(chartGroup.method_11());
		}

		private void ReadSurfaceChart(XmlTextReader reader, bool is3D)
		{
			if (Resources2.FeatureFlags.iew(24588))
			{
				return;
			}
			ChartGroup chartGroup = new ChartGroup(chart.GetChartGroups());
			chart.GetChartGroups().AddGroup(chartGroup);
			chartGroup.method_12(Aspose.Cells.Charts.ChartType.Surface3D);
			// This holds the last wireframe value read. Any value other than the compared one
			// means wireframe, and an absent element leaves it false.
			bool flag = false;
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(20);
			reader.Read();
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element)
				{
					reader.Skip();
				}
				else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(693786))
				{
					string text = ReadValueAttribute(reader);
					if (text != null)
					{
						flag = text != Resources2.FeatureFlags.IUuZohKNx(693808);
					}
				}
				else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(693814))
				{
					ReadSeries(reader, chartGroup);
				}
				else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(693824))
				{
					string text = ReadValueAttribute(reader);
					if (text != null)
					{
						if (stringBuilder.Length > 0)
						{
							stringBuilder.Append(Resources2.FeatureFlags.IUuZohKNx(693836));
						}
						stringBuilder.Append(text);
					}
				}
				else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(693842) && !reader.IsEmptyElement)
				{
					Aspose.Cells.Charts.DataLabels dataLabels = new Aspose.Cells.Charts.DataLabels(chart, chart);
					ReadSeriesDataLabels(reader, dataLabels, null);
					chart.NSeries.cIs8ylF3q(chartGroup, dataLabels);
				}
				else
				{
					reader.Skip();
				}
			}
			reader.ReadEndElement();
			// Wireframe and 3D combine into four surface types. This replaces the Surface3D set at
			// the start.
			if (flag)
			{
				if (is3D)
				{
					chartGroup.method_12(Aspose.Cells.Charts.ChartType.SurfaceWireframe3D);
				}
				else
				{
					chartGroup.method_12(Aspose.Cells.Charts.ChartType.SurfaceContourWireframe);
				}
			}
			else if (is3D)
			{
				chartGroup.method_12(Aspose.Cells.Charts.ChartType.Surface3D);
			}
			else
			{
				chartGroup.method_12(Aspose.Cells.Charts.ChartType.SurfaceContour);
			}
			axisGroupMap.Add(chartGroup, stringBuilder.ToString());
			chart.SetTypeFromGroup(chartGroup.method_11());
		}
	}
}
