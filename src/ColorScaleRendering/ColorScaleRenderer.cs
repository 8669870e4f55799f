/*
 * Fills a cell's rectangle with one solid colour blended from a conditional-format colour scale.
 * Render picks the two- or three-colour path from the scale. Each path evaluates its thresholds
 * through the inherited EvaluateCfvo and places the cell's value as a ratio between them. It then
 * clamps that ratio to 0–1 and blends each RGB channel linearly. Any exception, including one
 * raised while evaluating thresholds, yields null instead of a shape group.
 */
using System.Drawing;

using ColorScaleRendering;
using PagePaths;
using PageGroups;
using InCellDrawings;
using CalculationRouting;

namespace ColorScaleRendering
{
	internal class ColorScaleRenderer:DrawingObject
	{
		internal Aspose.Cells.ColorScale Scale;
		internal EngineRouter Calculator;
		internal Aspose.Cells.Cell TargetCell;
		internal Aspose.Cells.CellArea Area;

		public ColorScaleRenderer(Aspose.Cells.ColorScale scale, EngineRouter calculator, Aspose.Cells.Cell cell, Aspose.Cells.CellArea area)
		{
			Scale = scale;
			Calculator = calculator;
			TargetCell = cell;
			Area = area;
		}
		
		/// <summary>
		/// The values and alignment arguments are not read. With equal thresholds, a value at or
		/// above them gets the max colour and any other value gets the min colour. For example, min
		/// 0, max 10 and value 2.5 give a ratio of 0.25, so a red channel running from 0 to 200
		/// becomes 50.
		/// </summary>
		private PageGroup RenderTwoColor(RectangleF rect, double[] values, Aspose.Cells.TextAlignmentType alignment)
		{
			double maxValue = (double) EvaluateCfvo(this.TargetCell, this.Scale.MaxCfvo, this.Area, this.Calculator);
			double minValue = (double) EvaluateCfvo(this.TargetCell, this.Scale.MinCfvo, this.Area, this.Calculator);

			double ratio = 0;
			
			try
			{
				if(maxValue == minValue)
					if(this.TargetCell.DoubleValue >= maxValue)
						ratio = 1;
					else
						ratio = 0;
				else
					ratio = (float)((this.TargetCell.DoubleValue - minValue)/(maxValue - minValue));

				// Cells outside the thresholds take the end colours.
				ratio = System.Math.Max(0, System.Math.Min(1, ratio));
				// The int cast truncates, and because the ratio is clamped, each channel stays
				// between its two end values, inside 0–255.
				double rDelta = (this.Scale.MaxColor.R-this.Scale.MinColor.R)*ratio;
				int rValue =(int)(rDelta + this.Scale.MinColor.R);
				double dd2 = (this.Scale.MaxColor.G-this.Scale.MinColor.G)*ratio;
				int gValue = (int)(dd2  + this.Scale.MinColor.G);
				double dd3 = (this.Scale.MaxColor.B-this.Scale.MinColor.B)*ratio;
				int bValue = (int)(dd3  + this.Scale.MinColor.B);
				
				Color c2 = Color.FromArgb(255,rValue,gValue,bValue);
				PageGroup r = new PageGroup();
				PagePath cl = new PagePath(rect);
				cl.SetBrush(new SolidBrush(c2));
				r.AddShape(cl);
				return r;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// The mid threshold splits the scale: a value at or above it blends the mid colour toward
		/// the max colour, and a lower value blends the min colour toward the mid colour. With min
		/// 0, mid 50, max 100 and value 75, the segment is 50–100 and the ratio is 0.5.
		/// </summary>
		private PageGroup RenderThreeColor(RectangleF rect, double[] values, Aspose.Cells.TextAlignmentType alignment)
		{
			double maxValue = (double) EvaluateCfvo(this.TargetCell, this.Scale.MaxCfvo, this.Area, this.Calculator);
			double minValue = (double) EvaluateCfvo(this.TargetCell, this.Scale.MinCfvo, this.Area, this.Calculator);
			double midValue = (double) EvaluateCfvo(this.TargetCell, this.Scale.MidCfvo, this.Area, this.Calculator);

			double ratio = 0;
			
			try
			{
				Color maxc =  this.Scale.MaxColor;
				Color minc =  this.Scale.MinColor;

				if(this.TargetCell.DoubleValue >= midValue)
				{
					minValue = midValue;
					minc = this.Scale.MidColor;
				}
				else
				{
					maxValue = midValue;
					maxc = this.Scale.MidColor;
				}
				
				// In a zero-width segment, an equal value lands halfway between the segment's two
				// colours.
				if(maxValue == minValue)
					if(this.TargetCell.DoubleValue == maxValue)
						ratio = 0.5;
					else if(this.TargetCell.DoubleValue > maxValue)
						ratio = 1;
					else
						ratio = 0;
				else
					ratio = (float)((this.TargetCell.DoubleValue - minValue)/(maxValue - minValue));

				ratio = System.Math.Max(0, System.Math.Min(1, ratio));
				int rValue =(int)((maxc.R-minc.R)*ratio + minc.R);
				int gValue = (int)((maxc.G-minc.G)*ratio  + minc.G);
				int bValue = (int)((maxc.B-minc.B)*ratio  + minc.B);

				Color c2 = Color.FromArgb(255,rValue,gValue,bValue);
				PageGroup r = new PageGroup();
				PagePath cl = new PagePath(rect);
				cl.SetBrush(new SolidBrush(c2));
				r.AddShape(cl);

				return r;
			}
			catch
			{	
				return null;
			}
		}


		public override PageGroup Render(RectangleF rect, double[] values, Aspose.Cells.TextAlignmentType alignment)
		{
			try 
			{
				if(!this.Scale.IsThreeColor())
					return RenderTwoColor(rect, values, alignment);
				else
					return RenderThreeColor(rect, values, alignment);
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Always true, whatever the scale's settings.
		/// </summary>
		public override bool ShowsValue()
		{
			return true;
		}
	}
}
