/*
 * Converts text into a whole step count measured down from a current level, using the step size of
 * the current stage.
 */
using System;
using ValueMappers;
using LevelMapping;

namespace Tuning
{
	internal class LevelMapper : ValueMapperBase
	{
		private readonly Stage[] stages;

		private readonly double[] stepSizes;

		private readonly double scale;

		private double currentLevel;

		private int currentIndex;

		protected override int ConvertToStep(string text)
		{
			// Null or empty text subtracts nothing; the int cast truncates, so level 10 with step
			// size 3 gives 3.
			return (int)((currentLevel - (((object)text == null || text.Equals("")) ? 0.0 : ((double)stages[currentIndex].QCxuy0QAC(text) / scale))) / stepSizes[currentIndex]);
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal void SetCurrentIndex(int index)
		{
			// Any out-of-range index, including negatives, resets to 0.
			if (index > -1 && index < stages.Length)
			{
				currentIndex = index;
				return;
			}
			currentIndex = 0;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal void SetCurrentLevel(double level)
		{
			currentLevel = level;
		}
	}
}
