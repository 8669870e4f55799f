/*
 * Settings holder whose constructor fills Caption and Prefix from FeatureFlags.IUuZohKNx strings,
 * leaving the other fields at their default values.
 */
using Charting.Settings;

namespace Charting.Settings
{
	internal class TextSettings
	{
		internal string Caption;

		internal double Weight;

		internal double Ratio;

		internal string Tag;

		internal string Prefix;

		public TextSettings()
		{
			Caption = Resources2.FeatureFlags.IUuZohKNx(659596);
			Prefix = Resources2.FeatureFlags.IUuZohKNx(659610);
		}
	}
}
