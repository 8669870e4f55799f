/*
 * Turns a set of formula templates into GraphicsPath outlines for a given rectangle. The active
 * source is either the builder's own arrays, after the constructor sets the Custom mode, or a
 * preset builder found through SetSource. BuildPaths calls ComputeValues once to fill a table of
 * numbers and per-slot flags, then hands that table to every PathProgram. Each program reads it
 * back through EvaluateValue, whose long references encode a table slot, a literal number or an
 * adjustable segment value.
 */
using System;
using System.Drawing.Drawing2D;
using Coordinates;
using ItemTemplates;
using NamedValues;
using PathOutline;
using Placements;

namespace Glyphs
{
	internal class PathBuilder
	{
		/// <summary>
		/// A Custom source or the current mode is ignored. Leaving Custom drops every custom array
		/// and resets defaults to the shared empty array.
		/// </summary>
		internal void SetSource(PathStyle.RenderMode source)
		{
			if (this.mode != source && source != PathStyle.RenderMode.Custom)
			{
				if (this.mode == PathStyle.RenderMode.Custom)
				{
					this.segments = null;
					this.placements = null;
					this.defaults = PathBuilder.EmptySegments;
					this.templates = null;
					this.programs = null;
					this.startBounds = null;
					this.endBounds = null;
				}
				this.mode = source;
				// If the lookup gives null, the method returns with the mode already changed and
				// segments left as they were.
				this.preset = PresetPathLookup.PresetPathBuilderFinder.A2rZWk4Zj(this.mode);
				if (this.preset == null)
				{
					return;
				}
				// Each element is rebuilt through the NamedParameter constructor into a new array,
				// so this builder holds its own segments array rather than the preset's.
				this.segments = PathBuilder.CloneSegments(this.preset.segments);
			}
		}

		/// <summary>
		/// Programs and templates come from the preset outside Custom mode, but segment values are
		/// always read from this instance. For example, with three programs the table is computed
		/// once and shared by all three, and the result has three paths. The per-path built flag is
		/// not kept.
		/// </summary>
		internal GraphicsPath[] BuildPaths(float x, float y, float width, float height)
		{
			PathBuilder source = this;
			if (this.mode != PathStyle.RenderMode.Custom)
			{
				source = this.preset;
			}
			PathProgram[] outlines = source.programs;
			if (outlines.Length == 0)
			{
				return null;
			}
			GraphicsPath[] paths = new GraphicsPath[outlines.Length];
			PathGuideStates.GuideState[] flags;
			double[] values;
			this.ComputeValues(width, height, out flags, out values);
			for (int i = 0; i < outlines.Length; i++)
			{
				bool built;
				paths[i] = outlines[i].BuildPath(this, values, flags, x, y, width, height, out built);
			}
			return paths;
		}

		/// <summary>
		/// Same as EvaluateValue but drops the flag.
		/// </summary>
		internal float EvaluateScalar(double[] values, PathGuideStates.GuideState[] flags, long reference)
		{
			PathGuideStates.GuideState flag = PathGuideStates.GuideState.None;
			return this.EvaluateValue(values, flags, reference, out flag);
		}

		/// <summary>
		/// References below -27273042329600 pick a table slot: -27273042329601 is slot 0 and
		/// -27273042329612 is slot 11. References above 27273042316900 pick a segment:
		/// 27273042316901 is segment 0. Anything in between is returned as the number itself.
		/// </summary>
		internal float EvaluateValue(double[] values, PathGuideStates.GuideState[] flags, long reference, out PathGuideStates.GuideState flag)
		{
			flag = PathGuideStates.GuideState.None;
			if (reference < -27273042329600L)
			{
				flag = flags[(int)(-27273042329600L - reference - 1L)];
				return (float)values[(int)(-27273042329600L - reference - 1L)];
			}
			if (reference <= 27273042316900L)
			{
				return (float)reference;
			}
			return this.segments[(int)(reference - 27273042316900L - 1L)].GetValue();
		}

		/// <summary>
		/// Slots 0 to 10 are fixed values derived from width and height, and slot 11 onward holds
		/// one slot per template. Templates may refer to later slots, so resolution repeats passes.
		/// </summary>
		internal void ComputeValues(float width, float height, out PathGuideStates.GuideState[] flags, out double[] values)
		{
			PathBuilder source = this;
			if (this.mode != PathStyle.RenderMode.Custom)
			{
				source = this.preset;
			}
			ItemTemplate[] items = source.templates;
			values = new double[items.Length + 11];
			flags = new PathGuideStates.GuideState[items.Length + 11];
			// Edge slots carry a side flag that is ORed into any slot computed from them.
			flags[7] = PathGuideStates.GuideState.Left;
			flags[8] = PathGuideStates.GuideState.Top;
			flags[9] = PathGuideStates.GuideState.Right;
			flags[10] = PathGuideStates.GuideState.Bottom;
			int firstPending = 0;
			int start = -1;
			for (int i = 0; i < 11; i++)
			{
				flags[i] |= PathGuideStates.GuideState.Evaluated;
			}
			values[0] = 2.16E+07;
			values[1] = width;
			values[2] = height;
			values[3] = ((width > height) ? height : width);
			values[4] = ((width > height) ? width : height);
			values[5] = (double)(width / 2f);
			values[6] = (double)(height / 2f);
			values[7] = 0.0;
			values[8] = 0.0;
			values[9] = width;
			values[10] = height;
			// Starts above zero only so that the first pass runs. A pass that resolves nothing
			// ends the loop, so slots in a cycle stay 0.0 without the Evaluated flag.
			int resolved = 10;
			while (resolved > 0 && firstPending < values.Length)
			{
				// The next pass starts at the lowest slot left pending. Slots resolved earlier in
				// the same pass are already readable by later ones. For example, if slot 11 needs
				// slot 12, pass one resolves 12 and pass two resolves 11.
				start = firstPending;
				firstPending = values.Length;
				resolved = 0;
				for (int j = Math.Max(start, 11); j < values.Length; j++)
				{
					if ((flags[j] & PathGuideStates.GuideState.Evaluated) != PathGuideStates.GuideState.Evaluated)
					{
						ItemTemplate item = items[j - 11];
						PathGuideStates.GuideState firstFlag;
						double first = this.ReadValue(values, flags, item.RangeStart, out firstFlag);
						PathGuideStates.GuideState secondFlag;
						double second = this.ReadValue(values, flags, item.RangeEnd, out secondFlag);
						PathGuideStates.GuideState thirdFlag;
						double third = this.ReadValue(values, flags, item.Step, out thirdFlag);
						// NaN from ReadValue means an operand slot is not yet evaluated, so the
						// slot waits for a later pass.
						if (!double.IsNaN(first) && !double.IsNaN(second) && !double.IsNaN(third))
						{
							switch (item.Kind)
							{
							case j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide:
								values[j] = first * second / third;
								break;
							case j483CcucB0cdNM0uXjs.RuleKind.AddSubtract:
								values[j] = first + second - third;
								break;
							case j483CcucB0cdNM0uXjs.RuleKind.AddDivide:
								values[j] = (first + second) / third;
								break;
							case j483CcucB0cdNM0uXjs.RuleKind.IfElse:
								values[j] = ((first > 0.0) ? second : third);
								break;
							case j483CcucB0cdNM0uXjs.RuleKind.Abs:
								values[j] = Math.Abs(first);
								break;
							case j483CcucB0cdNM0uXjs.RuleKind.ArcTan2:
								values[j] = Math.Atan2(second, first) / 2.9088820866572157E-07;
								break;
							case j483CcucB0cdNM0uXjs.RuleKind.CosArcTan2:
								values[j] = first * Math.Cos(Math.Atan2(third, second));
								break;
							case j483CcucB0cdNM0uXjs.RuleKind.Cos:
								values[j] = first * Math.Cos(second * 2.9088820866572157E-07);
								break;
							case j483CcucB0cdNM0uXjs.RuleKind.Max:
								values[j] = Math.Max(first, second);
								break;
							case j483CcucB0cdNM0uXjs.RuleKind.Min:
								values[j] = Math.Min(first, second);
								break;
							case j483CcucB0cdNM0uXjs.RuleKind.Modulus:
								values[j] = Math.Sqrt(first * first + second * second + third * third);
								break;
							case j483CcucB0cdNM0uXjs.RuleKind.Pin:
								// Traced: (5,2,8) gives 5, (1,9,8) gives 8 and (1,4,8) gives 4.
								values[j] = ((first > second) ? first : ((second > third) ? third : second));
								break;
							case j483CcucB0cdNM0uXjs.RuleKind.SinArcTan2:
								values[j] = first * Math.Sin(Math.Atan2(third, second));
								break;
							case j483CcucB0cdNM0uXjs.RuleKind.Sin:
								values[j] = first * Math.Sin(second * 2.9088820866572157E-07);
								break;
							case j483CcucB0cdNM0uXjs.RuleKind.Sqrt:
								values[j] = Math.Sqrt(first);
								break;
							case j483CcucB0cdNM0uXjs.RuleKind.Tan:
								values[j] = first * Math.Tan(second * 2.9088820866572157E-07);
								break;
							case j483CcucB0cdNM0uXjs.RuleKind.Value:
								values[j] = first;
								break;
							}
							// The result carries the union of its operands' flags, so side
							// information flows through chained formulas.
							flags[j] = firstFlag | secondFlag | thirdFlag | PathGuideStates.GuideState.Evaluated;
							resolved++;
						}
						else if (j < firstPending)
						{
							firstPending = j;
						}
					}
				}
			}
		}

		public PathBuilder()
		{
			this.mode = PathStyle.RenderMode.None;
		}

		/// <summary>
		/// Mode passes through None before ending as Custom. Start and end bounds are stored only
		/// when start is non-null, and end is stored even if it is null.
		/// </summary>
		public PathBuilder(NamedParameter[] segments, ItemTemplate[] templates, WeightedPoint[] placements, Bounds.BoundsRecord[] defaults, PathProgram[] programs, LongPoint start, LongPoint end)
		{
			this.mode = PathStyle.RenderMode.None;
			this.segments = segments;
			this.placements = placements;
			this.defaults = defaults;
			this.templates = templates;
			this.programs = programs;
			this.mode = PathStyle.RenderMode.Custom;
			if (start != null)
			{
				this.startBounds = new LongPoint[1];
				this.startBounds[0] = start;
				this.endBounds = new LongPoint[1];
				this.endBounds[0] = end;
			}
		}

		/// <summary>
		/// The result has the same length and order as source.
		/// </summary>
		internal static NamedParameter[] CloneSegments(NamedParameter[] source)
		{
			NamedParameter[] array = new NamedParameter[source.Length];
			for (int i = 0; i < source.Length; i++)
			{
				array[i] = new NamedParameter(source[i]);
			}
			return array;
		}

		/// <summary>
		/// Evaluates the reference like EvaluateValue, then divides by 60000.
		/// </summary>
		internal float EvaluateDuration(double[] values, PathGuideStates.GuideState[] flags, long reference)
		{
			PathGuideStates.GuideState flag;
			return this.EvaluateValue(values, flags, reference, out flag) / 60000f;
		}

		/// <summary>
		/// Uses the same encoding as EvaluateValue, but during resolution it returns NaN for a slot
		/// that lacks the Evaluated flag instead of reading its placeholder 0.0.
		/// </summary>
		private double ReadValue(double[] values, PathGuideStates.GuideState[] flags, long reference, out PathGuideStates.GuideState flag)
		{
			flag = PathGuideStates.GuideState.None;
			if (reference > 27273042316900L)
			{
				return (double)this.segments[(int)(reference - 27273042316900L - 1L)].GetValue();
			}
			if (reference >= -27273042329600L)
			{
				return (double)reference;
			}
			int index = (int)(-27273042329600L - reference - 1L);
			if ((flags[index] & PathGuideStates.GuideState.Evaluated) == PathGuideStates.GuideState.Evaluated)
			{
				flag = flags[index];
				return values[index];
			}
			return double.NaN;
		}

		static PathBuilder()
		{
			// EmptySegments is one shared zero-length array. Labels holds eleven resource strings,
			// the same count as the fixed slots in ComputeValues.
			PathBuilder.EmptySegments = new Bounds.BoundsRecord[0];
			PathBuilder.Labels = new string[]
			{
				Resources2.FeatureFlags.IUuZohKNx(26426),
				Resources2.FeatureFlags.IUuZohKNx(26432),
				Resources2.FeatureFlags.IUuZohKNx(26438),
				Resources2.FeatureFlags.IUuZohKNx(26444),
				Resources2.FeatureFlags.IUuZohKNx(26452),
				Resources2.FeatureFlags.IUuZohKNx(26460),
				Resources2.FeatureFlags.IUuZohKNx(26468),
				Resources2.FeatureFlags.IUuZohKNx(26476),
				Resources2.FeatureFlags.IUuZohKNx(26482),
				Resources2.FeatureFlags.IUuZohKNx(26488),
				Resources2.FeatureFlags.IUuZohKNx(26494)
			};
		}

		private PathStyle.RenderMode mode;

		/// <summary>
		/// Set only by SetSource. It supplies templates and programs whenever mode is not Custom.
		/// </summary>
		private PathBuilder preset;

		/// <summary>
		/// Indexed by the positive reference range of EvaluateValue and ReadValue.
		/// </summary>
		internal NamedParameter[] segments;

		private WeightedPoint[] placements;

		internal Bounds.BoundsRecord[] defaults;

		private ItemTemplate[] templates;

		private PathProgram[] programs;

		internal LongPoint[] startBounds;

		internal LongPoint[] endBounds;

		internal static readonly Bounds.BoundsRecord[] EmptySegments;

		internal static readonly string[] Labels;
	}
}
