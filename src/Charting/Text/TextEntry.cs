/*
 * Text record whose constructor takes Code from a FeatureFlags.IUuZohKNx string; the other fields
 * stay at their defaults.
 */
using Charting.Text;

namespace Charting.Text
{
	internal class TextEntry
	{
		internal string Code;

		internal string Text;

		internal int Size;

		internal string Label;

		public TextEntry()
		{
			Code = Resources2.FeatureFlags.IUuZohKNx(659628);
		}
	}
}
