/*
 * Disposable label style whose IsDeleted, Font and FontColor are write-only, so they cannot be
 * read back through it.
 */
using System;
using System.Drawing;

namespace Styling
{
	internal interface ILabelStyle : IDisposable
	{
		bool IsDeleted
		{
			set;
		}

		Font Font
		{
			set;
		}

		Color FontColor
		{
			set;
		}
	}
}
