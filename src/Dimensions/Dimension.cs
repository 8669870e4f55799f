/*
 * Mutable value type with integer Width and Height; copies on assignment, so editing a copy leaves
 * the source unchanged.
 */
using System.Resources;

namespace Dimensions
{
	internal struct Dimension
	{
		internal int Width;

		internal int Height;
	}
}
