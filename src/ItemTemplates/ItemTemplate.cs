/*
 * Describes one template item by label, rule kind, a start and end range, a step and an optional
 * flag. Two constructors set these fields, the longer one chaining to the shorter. A static
 * constructor fills two private static lists once, before the class is first used.
 */
namespace ItemTemplates
{
	internal sealed class ItemTemplate
	{
		internal j483CcucB0cdNM0uXjs.RuleKind Kind;
		internal long RangeStart;
		internal long RangeEnd;
		internal long Step;
		internal string Label;
		internal bool IsOptional;
		private static readonly FixedLabelLists.LabelList labels;
		private static readonly int[] argumentCounts;
		internal ItemTemplate(string label, j483CcucB0cdNM0uXjs.RuleKind kind, long rangeStart, long rangeEnd, long step)
		{
			this.Label = label;
			this.Kind = kind;
			this.RangeStart = rangeStart;
			this.RangeEnd = rangeEnd;
			this.Step = step;
		}
		/// <summary>
		/// Runs the five-argument constructor first, then sets IsOptional; the shorter constructor
		/// leaves it false.
		/// </summary>
		internal ItemTemplate(string label, j483CcucB0cdNM0uXjs.RuleKind kind, long rangeStart, long rangeEnd, long step, bool isOptional) : this(label, kind, rangeStart, rangeEnd, step)
		{
			this.IsOptional = isOptional;
		}
		static ItemTemplate()
		{
			// Seventeen labels, each fetched by its own numeric key through IUuZohKNx.
			ItemTemplate.labels = new FixedLabelLists.LabelList(new string[]
			{
				Resources2.FeatureFlags.IUuZohKNx(26500),
				Resources2.FeatureFlags.IUuZohKNx(26508),
				Resources2.FeatureFlags.IUuZohKNx(26516),
				Resources2.FeatureFlags.IUuZohKNx(26524),
				Resources2.FeatureFlags.IUuZohKNx(26532),
				Resources2.FeatureFlags.IUuZohKNx(26542),
				Resources2.FeatureFlags.IUuZohKNx(26552),
				Resources2.FeatureFlags.IUuZohKNx(26564),
				Resources2.FeatureFlags.IUuZohKNx(26574),
				Resources2.FeatureFlags.IUuZohKNx(26584),
				Resources2.FeatureFlags.IUuZohKNx(26594),
				Resources2.FeatureFlags.IUuZohKNx(26604),
				Resources2.FeatureFlags.IUuZohKNx(26614),
				Resources2.FeatureFlags.IUuZohKNx(26626),
				Resources2.FeatureFlags.IUuZohKNx(26636),
				Resources2.FeatureFlags.IUuZohKNx(26648),
				Resources2.FeatureFlags.IUuZohKNx(26658)
			});
			// Seventeen counts, as many as there are labels, each 1, 2 or 3.
			ItemTemplate.argumentCounts = new int[]
			{
				3,
				3,
				3,
				3,
				1,
				2,
				3,
				2,
				2,
				2,
				3,
				3,
				3,
				2,
				1,
				2,
				1
			};
		}
	}
}
