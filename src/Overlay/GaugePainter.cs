/*
 * Draws a gauge-like shape through a table-driven path builder, then draws its text label. Paint
 * reads up to two adjustment values from the shape context and packs them into a PathBuilder. The
 * builder also receives a formula list, weighted points, a bounds record and five path programs.
 * It returns GraphicsPath objects already placed in the shape's rectangle. Every path except the
 * last is filled and stroked with the context's fill and line, and the last is only stroked.
 * PaintLabel runs after the paths while antialiasing is still on, and feature-flag checks can skip
 * either method's work.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using EngineCore;
using Glyphs;
using NamedValues;
using ItemTemplates;
using Placements;
using Bounds;
using PathOutline;
using Coordinates;
using Annotations.Rendering;
using PathCommands;
using PathFillModes;
using j483CcucB0cdNM0uXjs;
using PathPointType = PathCommands.PathPointType;

namespace Overlay
{
	/// <summary>
	/// Holds no state of its own; position, style and context all come through ShapeBase.
	/// </summary>
	internal class GaugePainter : ShapeBase
	{
		internal GaugePainter(RenderTargets.RenderContext context, float x, float y, Styling4.ShapeStyle style) : base(context, x, y, style)
		{
		}

		#region ShapeBase members

		/// <summary>
		/// Every table below is rebuilt on each call, because nothing is cached between paints.
		/// </summary>
		internal override void Paint()
		{
			// When flag 12720 is off, this method draws nothing, not even the label.
			if (Resources2.FeatureFlags.IsEnabled(12720))
			{
				long head1left;
				long head1right;

				// A null adjustment object and an empty value list fall back to the same pair,
				// -20833 and 62500, so both else branches must be kept in step if a default
				// changes. For example, values [5000] give head1left 5000 and head1right 62500.
				if (ShapeContext.AdjustmentValues != null)
				{
					if (ShapeContext.AdjustmentValues.Values.Count > 0)
					{
						// A list with exactly one entry keeps the default for index 1.
						head1left = Convert.ToInt64(ShapeContext.AdjustmentValues.Values[0]);
						head1right = ShapeContext.AdjustmentValues.Values.Count > 1 ? Convert.ToInt64(ShapeContext.AdjustmentValues.Values[1]) : 62500L;
					}
					else
					{
						head1left = -20833L;
						head1right = 62500L;
					}
				}
				else
				{
					head1left = -20833L;
					head1right = 62500L;
				}
				// Each adjustment value is wrapped as a named parameter, and its name is looked up
				// from the resource table by number.
				NamedParameter constant1head1 = new NamedParameter(Resources2.FeatureFlags.GetString(264530), head1left);
				NamedParameter constant2head1 = new NamedParameter(Resources2.FeatureFlags.GetString(264542), head1right);


				NamedParameter[] constants = new[]{
					constant1head1, constant2head1
				};

				// Each template pairs a looked-up name with a rule kind and three operands.
				// Operands are either small plain values, such as 6600 with 21600 or 1 with 3, or
				// the large negative numbers that recur across these tables. Check an edit to one
				// of those numbers against every place it appears in the point, bounds and path
				// tables. The last five templates are the only ones whose final flag is true.
				ItemTemplate[] formulas = {
					new ItemTemplate(Resources2.FeatureFlags.GetString(264554), RuleKind.MultiplyDivide, -27273042329602L , 27273042316901L , 100000L, false),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(264568), RuleKind.MultiplyDivide, -27273042329603L , 27273042316902L , 100000L, false),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(264582), RuleKind.AddSubtract, -27273042329606L , -27273042329612L , 0L, false),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(264594), RuleKind.AddSubtract, -27273042329607L , -27273042329613L , 0L, false),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(264606), RuleKind.CosineArcTangent, -27273042329655L , -27273042329612L , -27273042329613L , false),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(264614), RuleKind.SineArcTangent, -27273042329656L , -27273042329612L , -27273042329613L , false),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(264622), RuleKind.CosineArcTangent, -27273042329656L , -27273042329616L , -27273042329617L , false),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(264630), RuleKind.SineArcTangent, -27273042329655L , -27273042329616L , -27273042329617L , false),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(264638), RuleKind.AddSubtract, -27273042329606L , -27273042329618L , 0L , false),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(264646), RuleKind.AddSubtract, -27273042329607L , -27273042329619L , 0L , false),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(264654), RuleKind.AddSubtract, -27273042329620L , 0L , -27273042329614L , false),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(264662), RuleKind.AddSubtract, -27273042329621L , 0L , -27273042329615L , false),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(264670), RuleKind.Modulus, -27273042329622L , -27273042329623L , 0L , false),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(264678), RuleKind.MultiplyDivide, -27273042329604L , 6600L , 21600L , false),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(264686), RuleKind.AddSubtract, -27273042329624L , 0L , -27273042329625L , false),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(264696), RuleKind.MultiplyDivide, -27273042329626L , 1L , 3L , false),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(264706), RuleKind.MultiplyDivide, -27273042329604L , 1800L , 21600L , false),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(264716), RuleKind.AddSubtract, -27273042329627L , -27273042329628L , 0L , false),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(264726), RuleKind.MultiplyDivide, -27273042329629L , -27273042329622L , -27273042329624L , false),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(264736), RuleKind.MultiplyDivide, -27273042329629L , -27273042329623L , -27273042329624L , false),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(264746), RuleKind.AddSubtract, -27273042329630L , -27273042329614L , 0L , false),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(264756), RuleKind.AddSubtract, -27273042329631L , -27273042329615L , 0L , false),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(264766), RuleKind.MultiplyDivide, -27273042329604L , 4800L , 21600L , false),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(264776), RuleKind.MultiplyDivide, -27273042329627L , 2L , 1L , false),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(264786), RuleKind.AddSubtract, -27273042329634L , -27273042329635L , 0L , false),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(264796), RuleKind.MultiplyDivide, -27273042329636L , -27273042329622L , -27273042329624L , false),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(264806), RuleKind.MultiplyDivide, -27273042329636L , -27273042329623L , -27273042329624L , false),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(264816), RuleKind.AddSubtract, -27273042329637L , -27273042329614L , 0L , false),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(264826), RuleKind.AddSubtract, -27273042329638L , -27273042329615L , 0L , false),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(264836), RuleKind.MultiplyDivide, -27273042329604L , 1200L , 21600L , false),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(264846), RuleKind.MultiplyDivide, -27273042329604L , 600L , 21600L , false),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(264856), RuleKind.AddSubtract, -27273042329614L , -27273042329642L , 0L , false),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(264866), RuleKind.AddSubtract, -27273042329632L , -27273042329641L , 0L , false),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(264876), RuleKind.AddSubtract, -27273042329639L , -27273042329628L , 0L , false),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(264886), RuleKind.MultiplyDivide, -27273042329602L , 2977L , 21600L , false),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(264894), RuleKind.MultiplyDivide, -27273042329603L , 3262L , 21600L , false),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(264902), RuleKind.MultiplyDivide, -27273042329602L , 17087L , 21600L , false),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(264910), RuleKind.MultiplyDivide, -27273042329603L , 17337L , 21600L , false),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(264918), RuleKind.MultiplyDivide, -27273042329602L , 67L , 21600L , false),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(264928), RuleKind.MultiplyDivide, -27273042329603L , 21577L , 21600L , false),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(264938), RuleKind.MultiplyDivide, -27273042329602L , 21582L , 21600L , false),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(264948), RuleKind.MultiplyDivide, -27273042329603L , 1235L , 21600L , false),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(264958), RuleKind.ArcTangent, -27273042329612L , -27273042329613L , 0L , false),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(264970), RuleKind.MultiplyDivide, -27273042329603L , 1L , 2L , true),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(264980), RuleKind.MultiplyDivide, -27273042329602L , 1L , 2L , true),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(264990), RuleKind.MultiplyDivide, -27273042329601L , 1L , 2L , true),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(265000), RuleKind.MultiplyDivide, -27273042329601L , 1L , 4L , true),
					
					new ItemTemplate(Resources2.FeatureFlags.GetString(265010), RuleKind.MultiplyDivide, -27273042329601L , 3L , 4L , true),
				};

				// Five weighted points are passed to the builder as given; the third uses 0 as its
				// last operand where the others use a large negative value.
				WeightedPoint[] finders = {
					new WeightedPoint(-27273042329650L,
											-27273042329607L,
											-27273042329657L  ),
					new WeightedPoint(-27273042329606L,
											-27273042329651L,
											-27273042329658L   ),
					new WeightedPoint(-27273042329652L,
											-27273042329607L,
											0L				  ),
					new WeightedPoint(-27273042329606L,
											-27273042329653L,
											-27273042329659L   ),
					new WeightedPoint(-27273042329614L,
											-27273042329615L,
											-27273042329654L   ),
				};

				// The only bounds record here; its limits of -2147483647 and 2147483647 are the
				// negative and positive of int.MaxValue, so both ranges cover almost the whole
				// Int32 span.
				BoundsRecord[] validators = {
					new BoundsRecord(false,
											27273042316901L ,
											-2147483647L,
											2147483647L,
											27273042316902L  ,
											-2147483647L,
											2147483647L,
											-27273042329614L ,
											-27273042329615L
												)
				};
				// The first program has one MoveTo, eleven ArcTo and a Close, so its value list
				// holds 2 + 11 × 4 = 46 numbers: a start pair, then four per arc. The three middle
				// programs follow the same layout with a single arc, giving six values each. The
				// last program alternates MoveTo and ArcTo eleven times, using six values per pair
				// and 66 in all. It uses Clockwise and a false final flag, where the others use
				// CounterClockwise and true. The value count must keep matching the command list.
				PathProgram[] groups = {
					new PathProgram(
							new PathPointType[]{
							PathPointType.MoveTo,
							PathPointType.ArcTo,
							PathPointType.ArcTo,
							PathPointType.ArcTo,
							PathPointType.ArcTo,
							PathPointType.ArcTo,
							PathPointType.ArcTo,
							PathPointType.ArcTo,
							PathPointType.ArcTo,
							PathPointType.ArcTo,
							PathPointType.ArcTo,
							PathPointType.ArcTo,
							PathPointType.Close
			},
							new long[]{
							3900L, 14370L,
							6753L, 9190L, -11429249L, 7426832L,
							5333L, 7267L, -8646143L, 5396714L,
							4365L, 5945L, -8748475L, 5983381L,
							4857L, 6595L, -7859164L, 7034504L,
							5333L, 7273L, -4722533L, 6541615L,
							6775L, 9220L, -2776035L, 7816140L,
							5785L, 7867L, 37501L, 6842000L,
							6752L, 9215L, 1347096L, 6910353L,
							7720L, 10543L, 3974558L, 4542661L,
							4360L, 5918L, -16496525L, 8804134L,
							4345L, 5945L, -14809710L, 9151131L,
							},
							43200L,
							43200L,
							PathFillKind.CounterClockwise,
							true     ,
							true),

					new PathProgram( new PathPointType[]{ PathPointType.MoveTo ,PathPointType.ArcTo,PathPointType.Close},
							new long[]{ -27273042329643L , -27273042329615L , -27273042329642L , -27273042329642L , 0L , 21600000L } ,0L,0L,PathFillKind.CounterClockwise,true,true),
					
					new PathProgram(new PathPointType[]{ PathPointType.MoveTo ,PathPointType.ArcTo,PathPointType.Close},
							new long[]{ -27273042329644L , -27273042329633L , -27273042329641L , -27273042329641L , 0L , 21600000L } ,0L,0L,PathFillKind.CounterClockwise,true,true),

					new PathProgram(new PathPointType[]{ PathPointType.MoveTo ,PathPointType.ArcTo,PathPointType.Close},
						new long[]{ -27273042329645L , -27273042329640L , -27273042329628L , -27273042329628L , 0L , 21600000L } ,0L,0L,PathFillKind.CounterClockwise,true,true),
					
					new PathProgram(new PathPointType[]{
							PathPointType.MoveTo,
							PathPointType.ArcTo,
							PathPointType.MoveTo,
							PathPointType.ArcTo,
							PathPointType.MoveTo,
							PathPointType.ArcTo,
							PathPointType.MoveTo,
							PathPointType.ArcTo,
							PathPointType.MoveTo,
							PathPointType.ArcTo,
							PathPointType.MoveTo,
							PathPointType.ArcTo,
							PathPointType.MoveTo,
							PathPointType.ArcTo,
							PathPointType.MoveTo,
							PathPointType.ArcTo,
							PathPointType.MoveTo,
							PathPointType.ArcTo,
							PathPointType.MoveTo,
							PathPointType.ArcTo,
							PathPointType.MoveTo,
							PathPointType.ArcTo,
						},
					new long[]{
							4693L, 26177L, 4345L, 5945L, 5204520L, 1585770L,
							6928L, 34899L, 4360L, 5918L, 4416628L, 686848L,
							16478L, 39090L, 6752L, 9215L, 8257449L, 844866L,
							28827L, 34751L, 6752L, 9215L, 387196L, 959901L,
							34129L, 22954L, 5785L, 7867L, -4217541L, 4255042L,
							41798L, 15354L, 5333L, 7273L, 1819082L, 1665090L,
							38324L, 5426L, 4857L, 6595L, -824660L, 891534L,
							29078L, 3952L, 4857L, 6595L, -8950887L, 1091722L,
							22141L, 4720L, 4365L, 5945L, -9809656L, 1061181L,
							14000L, 5192L, 6753L, 9190L, -4002417L, 739161L,
							4127L, 15789L, 6753L, 9190L, 9459261L, 711490L,
						},
							43200L,
							43200L ,
							PathFillKind.Clockwise,
							true,
							false),
			};

				var head = new LongPoint(
					-27273042329646L   ,
					 -27273042329647L  );
				var tail = new LongPoint(
					-27273042329648L,
					-27273042329649L );
				// The builder takes the tables in a fixed order: constants, formulas, weighted
				// points, bounds records, path programs, then the head and tail points.
				PathBuilder pantn = new PathBuilder(
				
				   constants , 
		   formulas , 
		   finders , 
		   validators,
		   groups ,
		   head,
		   tail);
				// The render mode is set before BuildPaths is called, so the paths are produced
				// for normal rendering.
				pantn.SetSource(PathStyle.RenderMode.Normal);

				// Position comes from the shape's own X and Y, but size comes from the context
				// bounds. PaintLabel instead uses the bounds' X and Y, so the label follows the
				// bounds if they differ from X and Y.
				var r = new RectangleF(X, Y, ShapeContext.GetBounds().Width, ShapeContext.GetBounds().Height);

				// The current smoothing mode is saved here and set back after the label is
				// painted.
				SmoothingMode origSM = GraphicsCanvas.GetSmoothingMode();
				GraphicsCanvas.SetSmoothingMode(SmoothingMode.AntiAlias);

				// One pen built from the line settings is shared by every DrawPath call below.
				Pen p = AnnotationRenderer.CreatePen(ShapeContext.GetLine());

				// The paths come back already positioned and sized within r, so no transform is
				// applied before filling or stroking.
				GraphicsPath[] gp = pantn.BuildPaths(r.X, r.Y, r.Width, r.Height);
				int count = gp.Length;
				// An empty array ends the paint here, so no label is drawn in that case.
				if (count == 0)
				{
					return;
				}
				// The last path is excluded from this loop, so it is never filled; it is only
				// stroked below. In the group order above, the last path is the inner-arc group,
				// which is built open and not closed.
				for (int i = 0; i < count - 1; i++)
				{
					// The fill and line hidden checks are repeated for each path. A hidden fill
					// still lets the outline be stroked, and a hidden line still lets the fill
					// show.
					if (!(ShapeContext.GetFill().IsHidden()))
					{
						// A new brush is made for each path, with that path passed to the brush
						// factory alongside the shared fill.
						Brush b = AnnotationRenderer.CreatePathBrush(ShapeContext.GetFill(), gp[i]);
						// Filling comes before stroking so the outline lies over the fill's edge.
						GraphicsCanvas.FillPath(b, gp[i]);
					}
					if (!(ShapeContext.GetLine().IsHidden()))
					{
						GraphicsCanvas.DrawPath(p, gp[i]);
					}
				}
				if (!(ShapeContext.GetLine().IsHidden()))
				{
					// Only the line setting decides whether the last path appears; with a hidden
					// line it is not drawn at all, whatever the fill.
					GraphicsCanvas.DrawPath(p, gp[count - 1]);
				}
				// The label is painted after all paths and while antialiasing is still on, so the
				// text sits on top of the shape.
				PaintLabel();
				GraphicsCanvas.SetSmoothingMode(origSM);
			}
		}

		#endregion

		/// <summary>
		/// Places the text in a box inset from the shape bounds, then has the renderer draw it with
		/// the context's text, format, font, colour and alignments.
		/// </summary>
		internal override void PaintLabel()
		{
			// When flag 12724 is on, no label is drawn.
			if (Resources2.FeatureFlags.IsEnabled(12724))
			{
				return;
			}

			// The text box starts 16% in from the left and 23% down from the top, and spans 60% of
			// the width and height. For example, bounds at (0, 0) sized 100 by 50 give a box at
			// (16, 11.5) sized 60 by 30.
			var t = new RectangleF(ShapeContext.GetBounds().X + ShapeContext.GetBounds().Width * 0.16f,ShapeContext.GetBounds().Y + ShapeContext.GetBounds().Height * 0.23f,ShapeContext.GetBounds().Width * 0.6f,ShapeContext.GetBounds().Height * 0.6f);
	if (!ShapeContext.GetLine().IsHidden()){
	// Inflating by minus half the line width moves each edge inward by that amount. A width of 2
	// turns the example box into (17, 12.5) sized 58 by 28, which keeps text off the stroke.
	t.Inflate(-(ShapeContext.GetLine().GetWidth() / 2f),-(ShapeContext.GetLine().GetWidth() / 2f));
				}
				// A quarter of the font size, as reported by the renderer, serves as an alignment
				// margin below.
				float num = AnnotationRenderer.GetFontQuarterSize(ShapeContext.GetFont());
				// Left-aligned text narrows the box by the margin on its right side; with num 3
				// the example width of 58 becomes 55.
				if (ShapeContext.GetHorizontalAlignment() == ShapeKind.LabelAlignment.Left || ShapeContext.GetHorizontalAlignment() == ShapeKind.LabelAlignment.LeftJustified)
				{
					t.Width -= num;
				}
				// Right-aligned text shifts the whole box right by the margin without narrowing
				// it; with num 3 the example x of 17 becomes 20.
				if (ShapeContext.GetHorizontalAlignment() == ShapeKind.LabelAlignment.Right || ShapeContext.GetHorizontalAlignment() == ShapeKind.LabelAlignment.RightJustified)
				{
					t.X += num;
				}
				// The text offset is added last, after the insets and alignment margins, so it
				// moves the final box as a whole.
				t.X += (float)ShapeContext.GetTextOffset().GetX();
				t.Y += (float)ShapeContext.GetTextOffset().GetY();
				AnnotationRenderer.DrawLabel(GraphicsCanvas, ShapeContext, t, ShapeContext.GetText(), ShapeContext.GetTextFormat(), ShapeContext.GetFont(), ShapeContext.GetTextColor(), ShapeContext.GetHorizontalAlignment(), ShapeContext.GetVerticalAlignment());
		}
	}
}
