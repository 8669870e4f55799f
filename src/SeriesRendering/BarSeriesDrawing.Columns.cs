using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;

namespace SeriesRendering{
	internal partial struct BarSeriesDrawing{
		internal static void DrawClusteredColumns(RenderTargets.RenderContext context,ChartRenderModels.ChartModel chart,double baseValue,int categoryCount){
if(Resources2.FeatureFlags.IsSet(9060))return;
ChartSeriesLists.ChartSeriesList	seriesColl	=	chart.GetSeriesCollection();
ChartAxisModel.Axis2	valueAxis	=	chart.GetValueAxis();
ChartAxisModel.Axis2	categoryAxis	=	chart.GetCategoryAxis();
float	OoZeroY	=	0f;
// The zero line sits MaxValue/(Max-Min) of the plot height below the top, or above the bottom when
// the value axis is reversed. For example, with Min -20, Max 80 and height 200, that is 0.8*200 =
// 160 from the top edge. If Max equals Min, this divides by zero.
if(chart.GetValueAxis().IsPlotOrderReversed)OoZeroY	=	chart.GetPlotArea().GetBottom() - (float)System.Math.Abs(valueAxis.MaxValue / (float)(valueAxis.MaxValue - valueAxis.MinValue)) * chart.GetPlotArea().GetHeight();
else OoZeroY	=	chart.GetPlotArea().GetBottom() - chart.GetPlotArea().GetHeight() + (float)System.Math.Abs(valueAxis.MaxValue / (float)(valueAxis.MaxValue - valueAxis.MinValue)) * chart.GetPlotArea().GetHeight();
if(categoryAxis.CategoryType==AxisKind.AxisCategoryType.TimeScale){
DrawScaleBasedColumns(context,chart,OoZeroY,baseValue);
return;
}
ArrayList	lstLine	=	new ArrayList();

float	hstWidth	=	0f;
	// categoryCount must be positive. Zero gives an infinite slot width under float division.
	hstWidth	=	chart.GetPlotArea().GetWidth()/categoryCount;// 单位类目宽度
float	width	= chart.GetPlotArea().GetBarWidth(false, categoryCount, 1);// 柱条宽度
float	PZeroX	= chart.GetPlotArea().GetOriginX();
float	GpWt	=	width * chart.GapWidth / 100f;

for(int i = 0;i<categoryCount;i++)
{
	int	nbVal	=	i;
	// A rotation above 180 walks the categories right to left. The point index is still derived
	// from the slot, so data and position stay paired.
	if(chart.Rotation>180)nbVal	=	categoryCount - 1 - i;
	float	bzCen	=	chart.GetPlotArea().GetLeft()+hstWidth*nbVal+GpWt/2f;
	ArrayList	zLines	=	new ArrayList();
	IList	rowSpareList	=	seriesColl.GetVisibleSeries();
	for( int bh = 0; bh < rowSpareList.Count; bh++ )
	{
		K4Ld4pbvwoO4Bpf2Sna.ChartSeries	sp	=	(K4Ld4pbvwoO4Bpf2Sna.ChartSeries)rowSpareList[bh];
		int	npSpar	=	sp.GetIndex();
		SeriesDataPoints.DataPointCollection	nodCol	=	sp.GetPoints();	// 列所属的点集合
		int	val	= nbVal;
		// Reversing the category axis changes which point fills a slot, not where the slot is.
		// Only the point index is mirrored.
		if (categoryAxis.IsPlotOrderReversed)
			val	=	categoryCount - 1 - nbVal;
		ChartDataPoints.DataPoint	nod	=	nodCol.GetPoint(val);
		int	npNod	=	bh;
		if (nod != null && !nod.IsEmpty() && !nod.IsHidden())
		{
			// A category whose visible series sum to zero has no percentage share, so none of its
			// points are drawn. This also keeps the division by sVal away from zero.
			double	sVal	=	AxisLayoutMath.AxisMath.SumAt(rowSpareList,val);
			if(sVal!=0)
			{
				double	posYVal,negYVal;
				posYVal = nod.YValue;
				negYVal = posYVal;
				if(AxisLayoutMath.AxisMath.GetStackRange(ref posYVal,out negYVal,rowSpareList,npNod,val,valueAxis,sVal))
				{
					// The stacked value is scaled to a percentage of the category total before it
					// is mapped to pixels. For example, 30 of a total of 120 is 25%. With a 0..100
					// axis and height 200, that gives 25/100*200 = 50 pixels.
					float	nPosVal	=	(float)posYVal * 100f / (float)sVal / (float)(valueAxis.MaxValue - valueAxis.MinValue) * chart.GetPlotArea().GetHeight();
					float	nNegVal	=	(float)negYVal * 100f / (float)sVal / (float)(valueAxis.MaxValue - valueAxis.MinValue) * chart.GetPlotArea().GetHeight();
					float	PlotYStartValue	=	0f;
					if (valueAxis.IsPlotOrderReversed)
						PlotYStartValue	=	OoZeroY + (nNegVal - nPosVal);
					else
					{
						// On a normal axis, y grows downward, so the segment start is moved up by
						// the stack offset. The height is negated so that the top edge lies above
						// the start.
						PlotYStartValue	=	OoZeroY - (nNegVal - nPosVal);
						nPosVal	=	-nPosVal;
					}
					float	nHeiVal	=	PlotYStartValue + nPosVal;
					// Both edges are clamped to [bottom-height, bottom] so that percentages beyond
					// the axis range never draw outside the plot area.
					PlotYStartValue	=	(PlotYStartValue	>chart.GetPlotArea().GetBottom()?chart.GetPlotArea().GetBottom():(PlotYStartValue	<chart.GetPlotArea().GetBottom()-chart.GetPlotArea().GetHeight()?chart.GetPlotArea().GetBottom()-chart.GetPlotArea().GetHeight():PlotYStartValue));
					nHeiVal	=	(nHeiVal >chart.GetPlotArea().GetBottom()?chart.GetPlotArea().GetBottom():(nHeiVal	<chart.GetPlotArea().GetBottom()-chart.GetPlotArea().GetHeight()?chart.GetPlotArea().GetBottom()-chart.GetPlotArea().GetHeight():nHeiVal));
					object[]	nodeData	=	new object[5];
					// The end coordinate becomes a signed height only after both edges are
					// clamped. Subtracting first would let an unclamped edge leak into the height.
					nHeiVal	-=	PlotYStartValue;
					nodeData[0]	=	nod;		// 点文档类
					nodeData[1]	=	bzCen;	// X方向的坐标 柱的中心上的点
					nodeData[2]	=	PlotYStartValue;
					nodeData[3]	=	nHeiVal;//矩形的高度
					nodeData[4]	=	negYVal;
					// Segments are kept in an order based on posYVal rather than series order. The
					// draw loop below relies on that order when it carries lasth from one bar to
					// the next.
					InsertOrdered(posYVal, nodeData, zLines, valueAxis);
					PointF	pt	=	ComputeCenterLabelPoint(chart,bzCen,width,PZeroX,PlotYStartValue,nHeiVal);
					object[]	zInfo	=	new object[3];
					zInfo[0]	=	npSpar;
					zInfo[1]	=	val;
					zInfo[2]	=	pt;
					lstLine.Add(zInfo);
				}
			}
		}
	}
	// lasth is threaded by reference through every segment of one category. It starts at 1 for
	// each new category.
	double lasth=1;
	for(int vRect	=	0;vRect	<	zLines.Count;vRect++)
	{
		object[] tarVal = (object[])zLines[vRect];
		ChartDataPoints.DataPoint nodeP=(ChartDataPoints.DataPoint)tarVal[0];DrawShapeBars(context,nodeP,chart,(float)tarVal[1],width,PZeroX,(float)tarVal[2],(float)tarVal[3],(double)tarVal[4],ref lasth);
	}
	zLines.Clear();
	// Labels are positioned once per category, after its bars are drawn, so that they sit on top
	// of them. The list is then emptied for the next category.
	PositionDataLabels(context,chart, lstLine);
	lstLine.Clear();
}
		}
		private static void	DrawScaleBasedColumns(RenderTargets.RenderContext context,ChartRenderModels.ChartModel chart,float OoZeroY,double baseValue){
if(Resources2.FeatureFlags.IsSet(9064))return;
ChartSeriesLists.ChartSeriesList	seriesColl	=	chart.GetSeriesCollection();
ChartAxisModel.Axis2	valueAxis	=	chart.GetValueAxis();
ChartAxisModel.Axis2	categoryAxis	=	chart.GetCategoryAxis();

ArrayList	lstLine	=	new ArrayList();

double	maxX	=	categoryAxis.MaxValue;
double	minX	=	categoryAxis.MinValue;
DateAxisUnits.DateAxisUnit	scaleX	=	categoryAxis.BaseUnitScale;
// The slot count is the number of time units between the axis minimum and maximum, plus one. That
// way both end units get a slot. For example, with a day unit and a range from day 3 to day 7,
// there are 5 slots.
int	tubeCnt	=	AxisRendering.AxisLabelRenderer.CountUnits(scaleX, (int)maxX, (int)minX, chart.GetUnitOptions())+1;//分成多少类目

float	cnHeight	=	0f;
	cnHeight	=	chart.GetPlotArea().GetWidth()/tubeCnt;// 单位类目宽度
float	bWt	=	chart.GetPlotArea().GetBarWidth(false, tubeCnt, 1);// 柱条宽度
float	PZeroX	=	chart.GetPlotArea().GetOriginX();

float	GpWt	=	bWt * chart.GapWidth / 100;
ArrayList	xValList	=	ChartLayout.AxisLayout.CollectXValues(chart.GetSeriesCollection().GetAllSeries(), chart.GetUnitOptions());
int	xValCnt	=	xValList.Count;//序列中数据点个数
for(int tube	=	0;tube<xValCnt;tube++)
{
	int	xVal	=	tube;
	if(chart.Rotation>180)xVal	=	xValCnt - 1 - tube;
	// X values are parsed as integers from their string form. A value that is not an integer
	// throws a FormatException here.
	int	trueXVal	=	int.Parse(xValList[xVal].ToString());//真实的X值
		// The x value is snapped to the start of its unit before the slot offset from the axis
		// minimum is counted. Values within the same unit therefore share a slot.
		trueXVal	=	AxisRendering.AxisLabelRenderer.RoundToUnit(scaleX, trueXVal, chart.GetUnitOptions());
	int	unit	=	AxisRendering.AxisLabelRenderer.CountUnits(scaleX, trueXVal, (int)categoryAxis.MinValue, chart.GetUnitOptions());
	float	firstXVal	=	(float)(cnHeight*unit);
	float	bzCen	=	chart.GetPlotArea().GetLeft()+GpWt/2f+firstXVal;

	ArrayList	zLines	=	new ArrayList();
	IList	rSpaList	=	seriesColl.GetVisibleSeries();
	for( int tube1 = 0; tube1 < rSpaList.Count; tube1++ )
	{
		K4Ld4pbvwoO4Bpf2Sna.ChartSeries	sPIdx	=	(K4Ld4pbvwoO4Bpf2Sna.ChartSeries)rSpaList[tube1];
		int	sNdx	=	sPIdx.GetIndex();
		SeriesDataPoints.DataPointCollection	nodCol	=	sPIdx.GetPoints();	// 列所属的点集合
		int	val	= xVal;
		if (categoryAxis.IsPlotOrderReversed)
			val	=	xValCnt - 1 - xVal;
		ChartDataPoints.DataPoint	idex	=	nodCol.GetPoint(val);
		int	tube0	= tube1;
		if (idex != null && !idex.IsEmpty() && !idex.IsHidden())
		{
			double	sVal	=	AxisLayoutMath.AxisMath.SumAt(rSpaList, val);
			if(sVal!=0){
				double	posVal , negVal;
				posVal = idex.YValue;
				negVal = posVal;
				if( AxisLayoutMath.AxisMath.GetStackRange( ref posVal, out negVal, rSpaList, tube0, val, valueAxis , sVal) )
				{
					float	nPosVal	=	(float)posVal * 100f / (float)sVal / (float)(valueAxis.MaxValue - valueAxis.MinValue) * chart.GetPlotArea().GetHeight();
					float	nNegVal	=	(float)negVal * 100f / (float)sVal / (float)(valueAxis.MaxValue - valueAxis.MinValue) * chart.GetPlotArea().GetHeight();
					float	PlotYStartValue	=	0f;
					if (valueAxis.IsPlotOrderReversed)
						PlotYStartValue	=	OoZeroY + (nNegVal - nPosVal);
					else
					{
						PlotYStartValue	=	OoZeroY - (nNegVal - nPosVal);
						nPosVal	=	-nPosVal;
					}
					float	nHeiVal	=	PlotYStartValue + nPosVal;
					PlotYStartValue	=	(PlotYStartValue	>chart.GetPlotArea().GetBottom()?chart.GetPlotArea().GetBottom():(PlotYStartValue	<chart.GetPlotArea().GetBottom()-chart.GetPlotArea().GetHeight()?chart.GetPlotArea().GetBottom()-chart.GetPlotArea().GetHeight():PlotYStartValue));
					nHeiVal	=	(nHeiVal >chart.GetPlotArea().GetBottom()?chart.GetPlotArea().GetBottom():(nHeiVal	<chart.GetPlotArea().GetBottom()-chart.GetPlotArea().GetHeight()?chart.GetPlotArea().GetBottom()-chart.GetPlotArea().GetHeight():nHeiVal));
					object[]	nodeData	=	new object[5];
					nHeiVal	-=	PlotYStartValue;
					nodeData[0]	=	idex;		// 点文档类
					nodeData[1]	=	bzCen;	// X方向的坐标 柱的中心上的点
					nodeData[2]	=	PlotYStartValue;
					nodeData[3]	=	nHeiVal;//矩形的高度
					nodeData[4]	=	negVal;
					InsertOrdered(posVal, nodeData, zLines, valueAxis);
					PointF	pt	=	ComputeCenterLabelPoint(chart,bzCen,bWt,PZeroX,PlotYStartValue,nHeiVal);
					object[]	zInfo	=	new object[3];
					zInfo[0]	=	sNdx;
					zInfo[1]	=	val;
					zInfo[2]	=	pt;
					lstLine.Add(zInfo);
				}
			}
		}
	}
	double	lasth	=	1;
	for(int tube2	=	0;tube2	<	zLines.Count;tube2++)
	{
		object[]	tVal	=	(object[])zLines[tube2];
		ChartDataPoints.DataPoint	bzPoint	=	(ChartDataPoints.DataPoint)tVal[0];DrawShapeBars(context,bzPoint,chart,(float)tVal[1],bWt,PZeroX,(float)tVal[2],(float)tVal[3],(double)tVal[4],ref lasth);
	}
	zLines.Clear();
	PositionDataLabels(context,chart, lstLine);
	lstLine.Clear();
}
		}
		
		internal static void	DrawDepthColumns(RenderTargets.RenderContext context,ChartRenderModels.ChartModel chart,float OoZeroY,double baseValue,int categoryCount){
if(Resources2.FeatureFlags.IsSet(9068))return;
ChartSeriesLists.ChartSeriesList	seriesColl	=	chart.GetSeriesCollection();
var	count	=	seriesColl.Count;
ChartAxisModel.Axis2	valueAxis	=	chart.GetValueAxis();
ChartAxisModel.Axis2	categoryAxis	=	chart.GetCategoryAxis();

if(categoryAxis.CategoryType==AxisKind.AxisCategoryType.TimeScale){
DrawDepthScaleColumns(context,chart,OoZeroY,baseValue);
return;
}

float	depth	=	chart.DepthPercent/100f;
float	GpDph	=	chart.GapDepth/100f;
float	GpWt	=	chart.GapWidth/100f;
ArrayList	lstLine	=	new ArrayList();

float	ctSpC	=	chart.GetPlotArea().GetWidth()/categoryCount;
// The category width is split as bar plus gap, where gap = GapWidth% of the bar. For example, a 60
// px category with a gap width of 50 gives a 40 px bar and a 20 px gap. Half of the gap is placed
// before the bar.
float	ctSpX	=	ctSpC/(1f+GpWt);
float	wthX	=	GpWt*ctSpX;
// The depth per series follows the same pattern: the category width times DepthPercent, divided by
// (1+GapDepth). For example, 60*1.0/(1+1.5) = 24.
float	ts	=	ctSpC * depth/(1f+GpDph);

IList	rSpaList	=	seriesColl.GetVisibleSeries();
// In the first and third rotation quadrants, series are the outer loop, so each series row is
// drawn across all categories. In the other quadrants, categories are the outer loop. In both
// cases the farther bars are drawn before the nearer ones.
if((chart.Rotation>=0&&chart.Rotation<90)||
(chart.Rotation>=180&&chart.Rotation<270))
{
for(int h	=	0;h< rSpaList.Count; h++ )
{
	// The default order runs from the last visible series to the first. The rotation and
	// series-axis reversals each mirror it again, so with both applied the order returns to first
	// to last.
	int	val	=	rSpaList.Count-1-h;
	if( chart.Rotation >= 180 && chart.Rotation < 270 ) // 旋转后进行一次调整
		val	=	rSpaList.Count - 1 - val;
	if( chart.GetSeriesAxis().IsPlotOrderReversed ) // 绘制顺序意义上的调整
		val	=	rSpaList.Count - 1 - val;

	K4Ld4pbvwoO4Bpf2Sna.ChartSeries	sPt	=	(K4Ld4pbvwoO4Bpf2Sna.ChartSeries)rSpaList[val];
	int	npSpar	=	sPt.GetIndex();
	SeriesDataPoints.DataPointCollection	nodCol	=	sPt.GetPoints();	// 列所属的点集合

	for(int ctP	=	0;ctP<categoryCount;ctP++)
	{
		int	nbVal	=	ctP;
		if(chart.Rotation>=180&&chart.Rotation<270)nbVal	=	categoryCount - 1 - nbVal;

		float	bzCen	=	ctSpC*nbVal+wthX/2f;
		bzCen	=	chart.GetPlotArea().GetLeft()+bzCen;

		int	pointIdx	= nbVal;
		if (categoryAxis.IsPlotOrderReversed)
			pointIdx	=	categoryCount - 1 - nbVal;

		ChartDataPoints.DataPoint	idex	=	nodCol.GetPoint(pointIdx);

		if(idex != null && !idex.IsEmpty() && !idex.IsHidden())
		{
			double	posYVal	=	valueAxis.ToAxisValue(idex.YValue);
			float	QyV	=	(float)(baseValue-posYVal)/(float)(valueAxis.MaxValue - valueAxis.MinValue) * chart.GetPlotArea().GetHeight();
			if(valueAxis.IsPlotOrderReversed)
				QyV	=	-QyV;
			// The series position passed on is GetIndex()+1, which is 1-based. The count passed on
			// is the number of visible series, not the collection total.
			RenderBarShapes(context,idex,chart,OoZeroY,QyV,bzCen,ctSpX,ts,npSpar+1,rSpaList.Count);

			PointF	pt	=	ComputeBarLabelPoint(chart,OoZeroY,QyV,bzCen,ctSpX,ts,npSpar+1,rSpaList.Count);

			// The label list holds a single entry per call. Each label is therefore positioned
			// right after its own bar, so later bars can cover earlier labels.
			lstLine.Clear();
			object[]	zInfo	=	new object[3];
			zInfo[0]	=	npSpar;
			zInfo[1]	=	pointIdx;
			zInfo[2]	=	pt;
			lstLine.Add(zInfo);
			PositionDataLabels(context,chart,lstLine);
		}
	}
}
}
else if((chart.Rotation>=90&&chart.Rotation<180)||
(chart.Rotation>=270&&chart.Rotation<360))
{
for(int ctP	=	0;ctP< categoryCount; ctP++)
{
	int	val	=	ctP;
	if( chart.Rotation >= 270 && chart.Rotation < 360 ) // 旋转后进行一次调整
		val	=	categoryCount - 1 - val;

	for(int j	=	0;j<rSpaList.Count;j++)
	{
		int	tube	=	j;
		if( chart.Rotation >= 270 && chart.Rotation < 360 ) // 旋转后进行一次调整
			tube	=	rSpaList.Count - 1 - tube;
		if( chart.GetSeriesAxis().IsPlotOrderReversed ) // 绘制顺序意义上的调整
			tube	=	rSpaList.Count - 1 - tube;

		K4Ld4pbvwoO4Bpf2Sna.ChartSeries	sPt	=	(K4Ld4pbvwoO4Bpf2Sna.ChartSeries)rSpaList[tube];
		int	npSpar	=	sPt.GetIndex();
		float	bzCen	=	ctSpC*val+wthX/2f;
		bzCen	=	chart.GetPlotArea().GetLeft()+bzCen;
		SeriesDataPoints.DataPointCollection	nodCol	=	sPt.GetPoints();
		int	s	= val;
		if (categoryAxis.IsPlotOrderReversed)
			s	=	categoryCount - 1 - val;

		ChartDataPoints.DataPoint	idex	=	nodCol.GetPoint(s);

		// Unlike the first quadrant branch, this test does not skip hidden points.
		if(idex != null && !idex.IsEmpty())
		{
			double	posYVal	=	valueAxis.ToAxisValue(idex.YValue);
			float	QyV	=	(float)(baseValue-posYVal)/(float)(valueAxis.MaxValue - valueAxis.MinValue) * chart.GetPlotArea().GetHeight();
			if(valueAxis.IsPlotOrderReversed)
				QyV	=	-QyV;
			RenderBarShapes(context,idex,chart,OoZeroY,QyV,bzCen,ctSpX,ts,npSpar+1,rSpaList.Count);

			PointF	pt	=	ComputeBarLabelPoint(chart,OoZeroY,QyV,bzCen,ctSpX,ts,npSpar+1,rSpaList.Count);

			lstLine.Clear();
			object[]	zInfo	=	new object[3];
			zInfo[0]	=	npSpar;
			zInfo[1]	=	s;
			zInfo[2]	=	pt;
			lstLine.Add(zInfo);
			PositionDataLabels(context,chart,lstLine);
		}
	}
}
}
		}
		private static void	DrawDepthScaleColumns(RenderTargets.RenderContext context,ChartRenderModels.ChartModel chart,float OoZeroY,double baseValue){
if(Resources2.FeatureFlags.IsSet(9072)){
ChartSeriesLists.ChartSeriesList	seriesColl	=	chart.GetSeriesCollection();
var	count	=	seriesColl.Count;
ChartAxisModel.Axis2	valueAxis	=	chart.GetValueAxis();
ChartAxisModel.Axis2	categoryAxis	=	chart.GetCategoryAxis();
ChartAxisModel.Axis2	seriesAxis	=	chart.GetSeriesAxis();

float	depth	=	chart.DepthPercent/100f;
float	GpDph	=	chart.GapDepth/100f;
float	GpWt	=	chart.GapWidth/100f;
ArrayList	lstLine	=	new ArrayList();

int	MaxNb	=	(int)categoryAxis.MaxValue;
int	MinNb	=	(int)categoryAxis.MinValue;
DateAxisUnits.DateAxisUnit	scaleX	=	categoryAxis.BaseUnitScale;
int	tubeCnt	=	AxisRendering.AxisLabelRenderer.CountUnits(scaleX, MaxNb, MinNb, chart.GetUnitOptions())+1;//分成多少类目
float	ctSpC	=	chart.GetPlotArea().GetWidth()/tubeCnt;
float	ctSpX	=	ctSpC/(1f+GpWt);
float	wthX	=	ctSpX*GpWt;
float	ts	=	ctSpC * depth/(1f+GpDph);

IList	sPaList	=	seriesColl.GetVisibleSeries();
ArrayList	xValList	=	ChartLayout.AxisLayout.CollectXValues(chart.GetSeriesCollection().GetAllSeries(), chart.GetUnitOptions());
int	xValCnt	=	xValList.Count;//序列中数据点个数
if((chart.Rotation>=0&&chart.Rotation<90)||
(chart.Rotation>=180&&chart.Rotation<270))
{
for(int h	=	0;h< sPaList.Count; h++ )
{
	int	val	=	sPaList.Count-1-h;
	if( chart.Rotation >= 180 && chart.Rotation < 270 ) // 旋转后进行一次调整
		val	=	sPaList.Count - 1 - val;
	if( seriesAxis.IsPlotOrderReversed ) // 绘制顺序意义上的调整
		val	=	sPaList.Count - 1 - val;

	K4Ld4pbvwoO4Bpf2Sna.ChartSeries	sPIdx	=	(K4Ld4pbvwoO4Bpf2Sna.ChartSeries)sPaList[val];
	int	npSpar	=	sPIdx.GetIndex();
	SeriesDataPoints.DataPointCollection	nodCol	=	sPIdx.GetPoints();	// 列所属的点集合

	for(int dval	=	0;dval	<	xValCnt;dval++)
	{
		int	xVal	=	dval;
		if(chart.Rotation>=180&&chart.Rotation<270)xVal	=	xValCnt - 1 - xVal;
		int	trueXVal	=	int.Parse(xValList[xVal].ToString());//真实的X值
			trueXVal	=	AxisRendering.AxisLabelRenderer.RoundToUnit(scaleX, trueXVal, chart.GetUnitOptions());
		int	unit	=	AxisRendering.AxisLabelRenderer.CountUnits(scaleX, trueXVal, (int)categoryAxis.MinValue, chart.GetUnitOptions());

		float	CtotlA	=	(float)(ctSpC*unit);
		float	bzCen	=	chart.GetPlotArea().GetLeft()+CtotlA+wthX/2f;

		int	pointIdx	= xVal;

		if (categoryAxis.IsPlotOrderReversed)
			pointIdx	=	xValCnt - 1 - xVal;

		ChartDataPoints.DataPoint	idex	=	nodCol.GetPoint(pointIdx);

		if(idex != null && !idex.IsEmpty())
		{
			double	posYVal	=	valueAxis.ToAxisValue(idex.YValue);

			float	QyV	=	(float)(baseValue-posYVal)/(float)(valueAxis.MaxValue - valueAxis.MinValue) * chart.GetPlotArea().GetHeight();
			if(valueAxis.IsPlotOrderReversed)
				QyV	=	-QyV;
			RenderBarShapes(context,idex,chart,OoZeroY,QyV,bzCen,ctSpX,ts,npSpar+1,sPaList.Count);

			PointF	pt	=	ComputeBarLabelPoint(chart,OoZeroY,QyV,bzCen,ctSpX,ts,npSpar+1,sPaList.Count);

			lstLine.Clear();
			object[]	zInfo	=	new object[3];
			zInfo[0]	=	npSpar;
			zInfo[1]	=	pointIdx;
			zInfo[2]	=	pt;
			lstLine.Add(zInfo);

			PositionDataLabels(context,chart,lstLine);
		}
	}
}
}
else if((chart.Rotation>=90&&chart.Rotation<180)||
(chart.Rotation>=270&&chart.Rotation<360))
{
	for(int dval	=	0;dval	<	xValCnt;dval++)
	{
		int	xVal	=	dval;
		if(chart.Rotation>=270&&chart.Rotation<360)xVal	=	xValCnt - 1 - xVal;
		int	trueXVal	=	int.Parse(xValList[xVal].ToString());//真实的X值
			trueXVal	=	AxisRendering.AxisLabelRenderer.RoundToUnit(scaleX, trueXVal, chart.GetUnitOptions());
		int	unit	=	AxisRendering.AxisLabelRenderer.CountUnits(scaleX, trueXVal, (int)categoryAxis.MinValue, chart.GetUnitOptions());

		float	CtotlA	=	(float)(ctSpC*unit);
		float	bzCen	=	chart.GetPlotArea().GetLeft()+CtotlA+wthX/2f;

		for(int h	=	0;h< sPaList.Count; h++ )
		{
			int	val	=	h;
			if( chart.Rotation >= 270 && chart.Rotation < 360 ) // 旋转后进行一次调整
				val	=	sPaList.Count - 1 - val;
			if( seriesAxis.IsPlotOrderReversed ) // 绘制顺序意义上的调整
				val	=	sPaList.Count - 1 - val;

			K4Ld4pbvwoO4Bpf2Sna.ChartSeries	sPIdx	=	(K4Ld4pbvwoO4Bpf2Sna.ChartSeries)sPaList[val];
			int	npSpar	=	sPIdx.GetIndex();
			SeriesDataPoints.DataPointCollection	nodCol	=	sPIdx.GetPoints();	// 列所属的点集合
			int	val1	=	xVal;
			if (categoryAxis.IsPlotOrderReversed)
				val1	=	xValCnt - 1 - xVal;
			ChartDataPoints.DataPoint	idex	=	nodCol.GetPoint(val1);

			if(idex != null && !idex.IsEmpty())
			{
				double	posYVal	=	valueAxis.ToAxisValue(idex.YValue);

				float	QyV	=	(float)(baseValue-posYVal)/(float)(valueAxis.MaxValue - valueAxis.MinValue) * chart.GetPlotArea().GetHeight();
				if(valueAxis.IsPlotOrderReversed)
					QyV	=	-QyV;
				RenderBarShapes(context,idex,chart,OoZeroY,QyV,bzCen,ctSpX,ts,npSpar+1,sPaList.Count);

				PointF	pt	=	ComputeBarLabelPoint(chart,OoZeroY,QyV,bzCen,ctSpX,ts,npSpar+1,sPaList.Count);

				lstLine.Clear();
				object[]	zInfo	=	new object[3];
				zInfo[0]	=	npSpar;
				zInfo[1]	=	val1;
				zInfo[2]	=	pt;
				lstLine.Add(zInfo);

				PositionDataLabels(context,chart,lstLine);
			}
		}
	}
}
}
		}
		internal static void	DrawLinePoints(RenderTargets.RenderContext context,ChartRenderModels.ChartModel chart,float OoZeroY,double baseValue,int categoryCount){
if(Resources2.FeatureFlags.IsSet(9076)){
	ChartSeriesLists.ChartSeriesList	seriesColl	=	chart.GetSeriesCollection();
var	count	=	seriesColl.Count;
	ChartAxisModel.Axis2	valueAxis	=	chart.GetValueAxis();
	ChartAxisModel.Axis2	categoryAxis	=	chart.GetCategoryAxis();

if(categoryAxis.CategoryType==AxisKind.AxisCategoryType.TimeScale){
LayoutBars(context,chart,OoZeroY,baseValue);
return;
}

float	depth	=	chart.DepthPercent / 100f;
float	GpDph	=	chart.GapDepth / 100f;
ArrayList	lstLine	=	new ArrayList();
// On a logarithmic axis, the extremes and the base value are moved to log10 space. Point values
// come through ToAxisValue, and the spans must match. Zero or a negative bound gives no finite
// log.
double	AtY	=	(!valueAxis.IsLogarithmic)?valueAxis.MaxValue:AxisLayoutMath.AxisMath.Log10(valueAxis.MaxValue);
double	Mi	=	(!valueAxis.IsLogarithmic)?valueAxis.MinValue:AxisLayoutMath.AxisMath.Log10(valueAxis.MinValue);
	baseValue	=	(!valueAxis.IsLogarithmic)? baseValue:AxisLayoutMath.AxisMath.Log10(baseValue);
int	sctYit	=	0;
bool	cbBe	=	categoryAxis.AxisBetweenCategories || chart.IsDataTableShown;
bool	axisBetweenCategories	=	cbBe;
// When the axis lies between categories, or the data table is shown, each category gets a full
// slot and points sit mid-slot. Otherwise points sit on the tick marks, so n categories span n-1
// intervals. A single category is forced to one interval to avoid dividing by zero.
if(cbBe)
	sctYit	=	categoryCount;
else{
sctYit	=	categoryCount-1;
if(sctYit	==0)
	sctYit	=	1;
}
	float	ctSpC	=	chart.GetPlotArea().GetWidth()/sctYit;
	float	ts	=	ctSpC * depth/(1f+GpDph);
	ArrayList	lineNodes	=	new ArrayList();

	IList	sPaList	=	seriesColl.GetVisibleSeries();
	if((chart.Rotation>=0&&chart.Rotation<90)||
		(chart.Rotation>=180&&chart.Rotation<270))
	{
		for(int h	=	0;h< sPaList.Count; h++ )
		{
			int	val	=	sPaList.Count-1-h;
			if( chart.Rotation >= 180 && chart.Rotation < 270 ) // 旋转后进行一次调整
				val	=	sPaList.Count - 1 - val;
			if( chart.GetSeriesAxis().IsPlotOrderReversed ) // 绘制顺序意义上的调整
				val	=	sPaList.Count - 1 - val;

			K4Ld4pbvwoO4Bpf2Sna.ChartSeries	sPIdx	=	(K4Ld4pbvwoO4Bpf2Sna.ChartSeries)sPaList[val];
			int	npSpar	=	sPIdx.GetIndex();
			SeriesDataPoints.DataPointCollection	nodCol	=	sPIdx.GetPoints();	// 列所属的点集合

			for(int txfs	=	0;txfs	<	categoryCount;txfs++)
			{
				int	tybT	= txfs;
				if(chart.Rotation>=180&&chart.Rotation<270)tybT	=	categoryCount - 1 - tybT;

				float	bzCen	=	ctSpC*tybT;
				bzCen	=	chart.GetPlotArea().GetLeft()+bzCen;
				if (axisBetweenCategories)//分类轴刻度线包含类别间
					bzCen	+=	ctSpC / 2f;

				int	val1	= tybT;
				if (categoryAxis.IsPlotOrderReversed)
					val1	=	categoryCount - 1 - tybT;

				ChartDataPoints.DataPoint	idex	=	nodCol.GetPoint(val1);

				if(idex != null && !idex.IsEmpty())
				{
					double	posYVal	=	valueAxis.ToAxisValue(idex.YValue);

					float	QyV	=	(float)(baseValue-posYVal)/(float)(AtY-Mi) * chart.GetPlotArea().GetHeight();
					if(valueAxis.IsPlotOrderReversed)
						QyV	=	-QyV;

					object[]	ddNodCC	=	new object[2];
					ddNodCC[0]	=	idex;
					ddNodCC[1]	=	ComputeSegmentPoints(context,chart, OoZeroY, QyV, bzCen, ts, npSpar+1, sPaList.Count);
					lineNodes.Add(ddNodCC);

					int	ouVal	=	0;
					// For rotations from 90 to 270, the label is anchored to the second computed
					// vertex instead of the first, because the segment is seen mirrored.
					if( chart.Rotation >= 90 && chart.Rotation < 270 ) // 旋转后按中轴对称的顺序进行绘制
						ouVal	=	1;
					object[]	ptl	=	new object[3];
					ptl[0]	=	npSpar;
					ptl[1]	=	val1;
					ptl[2]	=	((PointF[])ddNodCC[1])[ouVal];
					lstLine.Add(ptl);
				}
				else lineNodes.Add(null);
			}
			// The area is filled per series, from the collected vertices, before its labels are
			// placed. Both lists are cleared so that the next series starts empty.
			DrawLineRibbons(context,chart, lineNodes);
			lineNodes.Clear();
			PositionDataLabels(context,chart, lstLine);
			lstLine.Clear();
		}
	}
	else if((chart.Rotation>=90&&chart.Rotation<180)||
		(chart.Rotation>=270&&chart.Rotation<360))
	{
		for(int dLVal	=	0;dLVal	<	sPaList.Count;dLVal++)
		{
			int	seriesNdx	=	dLVal;
			if( chart.Rotation >= 270 && chart.Rotation < 360 ) // 旋转后进行一次调整
				seriesNdx	=	sPaList.Count - 1 - seriesNdx;
			if( chart.GetSeriesAxis().IsPlotOrderReversed ) // 绘制顺序意义上的调整
				seriesNdx	=	sPaList.Count - 1 - seriesNdx;

			K4Ld4pbvwoO4Bpf2Sna.ChartSeries	sS	=	(K4Ld4pbvwoO4Bpf2Sna.ChartSeries)sPaList[seriesNdx];
			int	npSpar	=	sS.GetIndex();
			SeriesDataPoints.DataPointCollection	ctCollection	=	sS.GetPoints();	// 列所属的点集合

			for(int txfs	=	0;txfs	<	categoryCount;txfs++)
			{
				int	tybT	= txfs;
				if(chart.Rotation>=270&&chart.Rotation<360)tybT	=	categoryCount - 1 - tybT;

				float	bzCen	=	ctSpC*tybT;
				bzCen	=	chart.GetPlotArea().GetLeft()+bzCen;
				if (axisBetweenCategories)//分类轴刻度线包含类别间
					bzCen	+=	ctSpC / 2f;

				int	val1	= tybT;
				if (categoryAxis.IsPlotOrderReversed)
					val1	=	categoryCount - 1 - tybT;

				ChartDataPoints.DataPoint	nd	=	ctCollection.GetPoint(val1);

				if (nd != null && !nd.IsEmpty())
				{
					double	posYVal	=	valueAxis.ToAxisValue(nd.YValue);

					float	QyV	=	(float)(baseValue-posYVal)/(float)(AtY-Mi) * chart.GetPlotArea().GetHeight();
					if(valueAxis.IsPlotOrderReversed)
						QyV	=	-QyV;

					object[]	ddNodCC	=	new object[2];
					ddNodCC[0]	=	nd;
					ddNodCC[1]	=	ComputeSegmentPoints(context,chart, OoZeroY, QyV, bzCen, ts, npSpar+1, sPaList.Count);
					lineNodes.Add(ddNodCC);

					int	ouVal	=	0;
					if( chart.Rotation >= 90 && chart.Rotation < 270 ) // 旋转后按中轴对称的顺序进行绘制
						ouVal	=	1;
					object[]	ptl	=	new object[3];
					ptl[0]	=	npSpar;
					ptl[1]	=	val1;
					ptl[2]	=	((PointF[])ddNodCC[1])[ouVal];
					lstLine.Add(ptl);
				}
				else lineNodes.Add(null);
			}
			DrawLineRibbons(context,chart, lineNodes);
			lineNodes.Clear();
			PositionDataLabels(context,chart, lstLine);
			lstLine.Clear();
		}
	}
}
		}
	}
}
