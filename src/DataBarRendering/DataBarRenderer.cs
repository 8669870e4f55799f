/*
 * Draws a data bar as a clipped vertical gradient from the bar colour to white. Its width comes
 * from the cell's value between two evaluated thresholds. Any exception returns null.
 */
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

using DataBarRendering;
using PagePaths;
using PageGroups;
using CalculationRouting;
using InCellDrawings;
using GradientBuilding;
using WorksheetData;

namespace DataBarRendering
{
	internal class DataBarRenderer : DrawingObject
	{
		internal Aspose.Cells.DataBar Bar;
		internal EngineRouter Calculator;
		internal Aspose.Cells.Cell TargetCell;
		internal Aspose.Cells.CellArea Area;

		public DataBarRenderer(Aspose.Cells.DataBar bar, EngineRouter calculator, Aspose.Cells.Cell cell, Aspose.Cells.CellArea area)
		{
			Bar = bar;
			Calculator = calculator;
			TargetCell = cell;
			Area = area;	
		}

		public override PageGroup Render(RectangleF rect, double[] values, Aspose.Cells.TextAlignmentType alignment)
		{
			try 
			{
				double Max = (double) EvaluateCfvo(this.TargetCell, this.Bar.MaxCfvo, this.Area, this.Calculator);
				double Min = (double) EvaluateCfvo(this.TargetCell, this.Bar.MinCfvo, this.Area, this.Calculator);

				float c2Percent = 0;
				
				if(Min ==Max)
					if(this.TargetCell.DoubleValue == Max)
						c2Percent =0.5f;
					else if(this.TargetCell.DoubleValue > Max)
						c2Percent = 1f;
					else
						c2Percent = 0f;
				else
					c2Percent = (float) ((this.TargetCell.DoubleValue - Min)/(Max -Min));
						
				// The fraction is mapped into MinLength–MaxLength percent of the width, then
				// clamped. So values beyond the thresholds still get the shortest or longest bar.
				// For example, 0.5 with lengths 10 and 90 gives (0.5*80+10)/100 = 0.5.
				c2Percent = (c2Percent * (Bar.MaxLength - Bar.MinLength) +  Bar.MinLength)/100f;
				
				if(c2Percent > this.Bar.MaxLength/100f)
					c2Percent = this.Bar.MaxLength/100f;
				if(c2Percent < this.Bar.MinLength/100f)
					c2Percent = this.Bar.MinLength/100f;

				// Alpha is forced opaque.
				Color c1 = Color.FromArgb(255,this.Bar.Color);
				Color c2 = Color.FromArgb(255,255,255,255);
				// The bar keeps the cell's left edge and is inset one unit at the top and bottom.
				RectangleF rct = new RectangleF(new PointF(rect.Location.X, rect.Location.Y+1),new SizeF(rect.Width*c2Percent, rect.Height-2));
				Aspose.Cells.Drawing.GradientStyleType st = Aspose.Cells.Drawing.GradientStyleType.Vertical;
				
				int gi = 1; 
				ArrayList al = GradientBuilder.Build(c1, c2, rct, st, gi);

				PageGroup r = new PageGroup();
				// Clipping to the bar rectangle keeps the gradient shapes inside it.
				r.SetClip(new PagePath(rct));

				foreach(PagePath cl in al)
					r.AddShape(cl);

				return r;
			}
			catch
			{
				return null;
			}
		}

		public override bool ShowsValue()
		{
			return this.Bar.ShowValue;
		}
	}
}
