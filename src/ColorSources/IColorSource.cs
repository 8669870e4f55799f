/*
 * Maps an integer index to a System.Drawing Color; range handling is up to implementers.
 */
using System.Drawing;

namespace ColorSources
{
	internal interface IColorSource
	{
		Color GetColor(int index);
	}
}
