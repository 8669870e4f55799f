/*
 * Turns a text length and its font settings into runs of (character index, font index), fills gaps
 * with the default font and closes with a run at the text end. When a single run covers
 * everything, BuildRuns returns its font index and writes no data. Otherwise it writes the count
 * and 4-byte runs and returns -1.
 */
using System;
using System.Collections;
using Geometry;

internal class ValueIndexRecord : BiffRecordBase.BiffRecord
{
	internal ValueIndexRecord()
	{
		this.SetType(4176);
	}

	internal int BuildRuns(int textLength, int defaultFontIndex, ArrayList fontSettings)
	{
		fontSettings.Sort(new FontSettingComparer());
		ArrayList runs = new ArrayList();
		int position = 0;
		foreach (Aspose.Cells.FontSetting setting in fontSettings)
		{
			// A setting that starts inside text already covered is skipped if it also ends there.
			// Otherwise a default-font run restarts at the current position.
			if (setting.StartIndex < position)
			{
				if (setting.StartIndex + setting.Length <= position)
				{
					continue;
				}
				runs.Add(new FormatRun { CharIndex = position, FontIndex = defaultFontIndex });
			}
			else
			{
				if (setting.StartIndex > position)
				{
					runs.Add(new FormatRun { CharIndex = position, FontIndex = defaultFontIndex });
				}
				FormatRun run = new FormatRun();
				run.CharIndex = setting.StartIndex;
				if (setting.GetFontOrNull() == null)
				{
					run.FontIndex = defaultFontIndex;
				}
				else
				{
					run.FontIndex = setting.Font.GetFontIndex();
				}
				runs.Add(run);
			}
			position = setting.StartIndex + setting.Length;
		}
		if (position < textLength)
		{
			runs.Add(new FormatRun { CharIndex = position, FontIndex = defaultFontIndex });
		}
		// Example: length 10 and one setting at 3 for 4 chars with font 7 and default 0 give
		// (0,0),(3,7),(7,0),(10,0), so 4 runs and a length of 2+4*4 = 18.
		runs.Add(new FormatRun { CharIndex = textLength, FontIndex = defaultFontIndex });

		int count = runs.Count;
		if (count == 2)
		{
			return ((FormatRun)runs[0]).FontIndex;
		}
		this.SetLength((short)(2 + 4 * count));
		base.Data = new byte[(int)this.GetLength()];
		Array.Copy(BitConverter.GetBytes((short)count), 0, base.Data, 0, 2);
		int offset = 2;
		foreach (FormatRun run in runs)
		{
			Array.Copy(BitConverter.GetBytes((short)run.CharIndex), 0, base.Data, offset, 2);
			Array.Copy(BitConverter.GetBytes((short)run.FontIndex), 0, base.Data, offset + 2, 2);
			offset += 4;
		}
		return -1;
	}
}
