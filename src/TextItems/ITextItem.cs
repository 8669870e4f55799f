/*
 * Disposable text item: Font and Offset are read-write, FontColor, LinkedSource and Rotation are
 * write-only, and the text goes through GetText and SetText.
 */
using System;
using System.Drawing;

namespace TextItems
{
	internal interface ITextItem : IDisposable
	{
		Font Font
		{
			get;
			set;
		}

		Color FontColor
		{
			set;
		}

		string GetText();

		void SetText(string value);

		bool LinkedSource
		{
			set;
		}

		int Offset
		{
			get;
			set;
		}

		int Rotation
		{
			set;
		}
	}
}
