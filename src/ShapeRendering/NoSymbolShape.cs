using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Annotations.Rendering;
using Bounds;
using Coordinates;
using Glyphs;
using ItemTemplates;
using NamedValues;
using PathOutline;
using Placements;

namespace ShapeRendering
{
	/// <summary>
	/// Draws a composite shape from guide formulas, fills and outlines each resulting path with
	/// antialiasing, then lays out the label.
	/// </summary>
	internal class NoSymbolShape : EngineCore.ShapeBase
	{
		internal NoSymbolShape(RenderTargets.RenderContext canvas, float left, float top, Styling4.ShapeStyle style) : base(canvas, left, top, style)
		{
		}

		internal override void Draw()
		{
			// The adjustment value goes into the single named guide below and feeds every formula
			// that refers to it.
			long adjustValue;
			// Both a null adjustment set and an empty one fall back to the same default, so a
			// shape without stored adjustments still draws.
			if (ShapeContext.AdjustmentValues != null)
			{
				if (ShapeContext.AdjustmentValues.Values.Count > 0)
				{
					// Only the first adjustment is read; any further values are ignored by this
					// shape.
					adjustValue = Convert.ToInt64(ShapeContext.AdjustmentValues.Values[0]);
				}
				else
				{
					adjustValue = 18750L;
				}
			}
			else
			{
				adjustValue = 18750L;
			}
			// The named guide is evaluated before the component formulas, which may refer to it.
			NamedParameter[] conditions = new NamedParameter[]
			{
				new NamedParameter(Resources2.FeatureFlags.IUuZohKNx(259516), adjustValue)
			};
			// Formulas are listed in the order given here. Entries with the final flag set are the
			// last five, each built from an earlier result with constant operands of 1 to 4.
			ItemTemplate[] components = new ItemTemplate[]
			{
				new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259526), (j483CcucB0cdNM0uXjs.RuleKind)11UL, 0L, 27273042316901L, 50000L, false),
				new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259532), (j483CcucB0cdNM0uXjs.RuleKind)0UL, -27273042329604L, -27273042329612L, 100000L, false),
				new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259540), (j483CcucB0cdNM0uXjs.RuleKind)1UL, -27273042329644L, 0L, -27273042329613L, false),
				new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259552), (j483CcucB0cdNM0uXjs.RuleKind)1UL, -27273042329645L, 0L, -27273042329613L, false),
				new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259564), (j483CcucB0cdNM0uXjs.RuleKind)5UL, -27273042329602L, -27273042329603L, 0L, false),
				new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259574), (j483CcucB0cdNM0uXjs.RuleKind)7UL, -27273042329615L, -27273042329616L, 0L, false),
				new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259582), (j483CcucB0cdNM0uXjs.RuleKind)13UL, -27273042329614L, -27273042329616L, 0L, false),
				new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259590), (j483CcucB0cdNM0uXjs.RuleKind)10UL, -27273042329617L, -27273042329618L, 0L, false),
				new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259596), (j483CcucB0cdNM0uXjs.RuleKind)0UL, -27273042329614L, -27273042329615L, -27273042329619L, false),
				new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259602), (j483CcucB0cdNM0uXjs.RuleKind)0UL, -27273042329613L, 1L, 2L, false),
				new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259614), (j483CcucB0cdNM0uXjs.RuleKind)5UL, -27273042329620L, -27273042329621L, 0L, false),
				new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259626), (j483CcucB0cdNM0uXjs.RuleKind)0UL, -27273042329622L, 2L, 1L, false),
				new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259640), (j483CcucB0cdNM0uXjs.RuleKind)1UL, -10800000L, -27273042329623L, 0L, false),
				new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259654), (j483CcucB0cdNM0uXjs.RuleKind)5UL, -27273042329602L, -27273042329603L, 0L, false),
				new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259662), (j483CcucB0cdNM0uXjs.RuleKind)1UL, -27273042329625L, 0L, -27273042329622L, false),
				new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259678), (j483CcucB0cdNM0uXjs.RuleKind)1UL, -27273042329626L, 0L, -27273042329646L, false),
				new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259694), (j483CcucB0cdNM0uXjs.RuleKind)7UL, -27273042329615L, -27273042329626L, 0L, false),
				new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259704), (j483CcucB0cdNM0uXjs.RuleKind)13UL, -27273042329614L, -27273042329626L, 0L, false),
				new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259714), (j483CcucB0cdNM0uXjs.RuleKind)10UL, -27273042329628L, -27273042329629L, 0L, false),
				new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259722), (j483CcucB0cdNM0uXjs.RuleKind)0UL, -27273042329614L, -27273042329615L, -27273042329630L, false),
				new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259730), (j483CcucB0cdNM0uXjs.RuleKind)7UL, -27273042329631L, -27273042329626L, 0L, false),
				new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259740), (j483CcucB0cdNM0uXjs.RuleKind)13UL, -27273042329631L, -27273042329626L, 0L, false),
				new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259750), (j483CcucB0cdNM0uXjs.RuleKind)1UL, -27273042329606L, -27273042329632L, 0L, false),
				new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259758), (j483CcucB0cdNM0uXjs.RuleKind)1UL, -27273042329607L, -27273042329633L, 0L, false),
				new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259766), (j483CcucB0cdNM0uXjs.RuleKind)1UL, -27273042329606L, 0L, -27273042329632L, false),
				new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259774), (j483CcucB0cdNM0uXjs.RuleKind)1UL, -27273042329607L, 0L, -27273042329633L, false),
				new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259782), (j483CcucB0cdNM0uXjs.RuleKind)7UL, -27273042329644L, 2700000L, 0L, false),
				new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259792), (j483CcucB0cdNM0uXjs.RuleKind)13UL, -27273042329645L, 2700000L, 0L, false),
				new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259802), (j483CcucB0cdNM0uXjs.RuleKind)1UL, -27273042329606L, 0L, -27273042329638L, false),
				new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259810), (j483CcucB0cdNM0uXjs.RuleKind)1UL, -27273042329606L, -27273042329638L, 0L, false),
				new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259818), (j483CcucB0cdNM0uXjs.RuleKind)1UL, -27273042329607L, 0L, -27273042329639L, false),
				new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259826), (j483CcucB0cdNM0uXjs.RuleKind)1UL, -27273042329607L, -27273042329639L, 0L, false),
				new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259834), (j483CcucB0cdNM0uXjs.RuleKind)0UL, -27273042329602L, 1L, 2L, true),
				new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259844), (j483CcucB0cdNM0uXjs.RuleKind)0UL, -27273042329603L, 1L, 2L, true),
				new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259854), (j483CcucB0cdNM0uXjs.RuleKind)0UL, -27273042329601L, 1L, 2L, true),
				new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259864), (j483CcucB0cdNM0uXjs.RuleKind)0UL, -27273042329601L, 3L, 4L, true),
				new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259876), (j483CcucB0cdNM0uXjs.RuleKind)0UL, -27273042329601L, 1L, 4L, true)
			};
			// Each entry groups three guide references. Reordering this table or the formula list
			// changes which values the references resolve to.
			WeightedPoint[] transitions = new WeightedPoint[]
			{
				new WeightedPoint(-27273042329606L, -27273042329609L, -27273042329647L),
				new WeightedPoint(-27273042329640L, -27273042329642L, -27273042329647L),
				new WeightedPoint(-27273042329608L, -27273042329607L, -27273042329646L),
				new WeightedPoint(-27273042329640L, -27273042329643L, -27273042329648L),
				new WeightedPoint(-27273042329606L, -27273042329611L, -27273042329648L),
				new WeightedPoint(-27273042329641L, -27273042329643L, -27273042329648L),
				new WeightedPoint(-27273042329610L, -27273042329607L, 0L),
				new WeightedPoint(-27273042329641L, -27273042329642L, -27273042329647L)
			};
			// The single bounds entry spans 0 to 50000 for the adjustment, with the remaining
			// limits left at long.MaxValue.
			BoundsRecord[] timeConstraints = new BoundsRecord[]
			{
				new BoundsRecord(true, 27273042316901L, 0L, 50000L, 9223372036854775807L, long.MaxValue, long.MaxValue, -27273042329613L, -27273042329607L)
			};
			// The point-type list and the long array are read in step. Changing a type entry
			// without changing its matching coordinates misaligns every later point.
			PathProgram[] shortcuts = new PathProgram[]
			{
				new PathProgram(new PathCommands.PathPointType[]
				{
					(PathCommands.PathPointType)1,
					(PathCommands.PathPointType)3,
					(PathCommands.PathPointType)3,
					(PathCommands.PathPointType)3,
					(PathCommands.PathPointType)3,
					(PathCommands.PathPointType)0,
					(PathCommands.PathPointType)1,
					(PathCommands.PathPointType)3,
					(PathCommands.PathPointType)0,
					(PathCommands.PathPointType)1,
					(PathCommands.PathPointType)3,
					(PathCommands.PathPointType)0
				}, new long[]
				{
					-27273042329608L, -27273042329607L, -27273042329644L, -27273042329645L, -27273042329646L, -27273042329648L, -27273042329644L, -27273042329645L, -27273042329647L, -27273042329648L, -27273042329644L, -27273042329645L,
					0L, -27273042329648L, -27273042329644L, -27273042329645L, -27273042329648L, -27273042329648L, -27273042329634L, -27273042329635L, -27273042329614L, -27273042329615L, -27273042329626L, -27273042329624L, -27273042329636L,
					-27273042329637L, -27273042329614L, -27273042329615L, -27273042329627L, -27273042329624L
				}, 0L, 0L, (PathFillModes.PathFillKind)1, true, true)
			};
			// The two LongPoint arguments are built from guide references that also appear in the
			// transitions table above.
			PathBuilder pathBuilder = new PathBuilder(conditions, components, transitions, timeConstraints, shortcuts, new LongPoint(-27273042329640L, -27273042329642L), new LongPoint(-27273042329641L, -27273042329643L));
			pathBuilder.SetSource((PathStyle.RenderMode)0);
			float left = Left;
			float top = Top;
			// Only the width and height of this rectangle are used. The origin comes from
			// Left and Top.
			RectangleF rectangleF = ShapeContext.GetBounds();
			float width = rectangleF.Width;
			RectangleF rectangleF2 = ShapeContext.GetBounds();
			float height = rectangleF2.Height;
			RectangleF bounds = new RectangleF(left, top, width, height);
			// The current smoothing mode is saved so that it can be put back once drawing is
			// finished.
			SmoothingMode smoothingMode = GraphicsCanvas.GetSmoothingMode();
			GraphicsCanvas.SetSmoothingMode(SmoothingMode.AntiAlias);
			// The pen is created once and shared by every path in the loop.
			Pen pen = AnnotationRenderer.CreatePen(ShapeContext.GetLineFormat());
			GraphicsPath[] array = pathBuilder.BuildPaths(bounds.X, bounds.Y, bounds.Width, bounds.Height);
			int num = array.Length;
			// With no paths there is nothing to fill, stroke or label, so the method leaves at
			// this point.
			if (num == 0)
			{
				return;
			}
			for (int i = 0; i < num; i++)
			{
				// The fill is skipped when the fill style is Hidden. The outline
				// check below works the same way for the line style, so a shape may get a fill
				// only, an outline only, both or neither.
				if (!ShapeContext.GetFillStyle().Hidden)
				{
					// A separate brush is built for each path so that its fill is computed against
					// that path.
					Brush brush = AnnotationRenderer.CreatePathBrush(ShapeContext.GetFillStyle(), array[i]);
					GraphicsCanvas.FillPath(brush, array[i]);
				}
				if (!ShapeContext.GetLineFormat().HasNoLine())
				{
					GraphicsCanvas.DrawPath(pen, array[i]);
				}
			}
			// The label is laid out after all the paths are drawn, so it is painted on top of
			// them.
			base.ComputeTextBounds();
			GraphicsCanvas.SetSmoothingMode(smoothingMode);
		}
	}
}
