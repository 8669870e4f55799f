/*
 * Holds the settings one number pattern is formatted with: a multiplier, digit counts and flag
 * bits, each stored in a byte. Setters cast to byte, so -1 is stored as 255, and the decimal-place
 * and group-size getters read 255 back as -1, meaning unset.
 */
using System.Runtime.CompilerServices;

namespace NumberFormatting.Options;

	internal class FormatOptions
	{
		private double multiplier;

		/// <summary>
		/// No unset sentinel here; values wrap modulo 256, so 300 reads back as 44.
		/// </summary>
		private byte integerDigits;

		private byte decimalPlaces;

		private byte groupSize;

		private byte flags;

		[SpecialName]
		internal double GetMultiplier()
		{
			return multiplier;
		}

		[SpecialName]
		internal void SetMultiplier(double value)
		{
			multiplier = value;
		}

		[SpecialName]
		internal int GetIntegerDigits()
		{
			return integerDigits;
		}

		[SpecialName]
		internal void SetIntegerDigits(int value)
		{
			integerDigits = (byte)value;
		}

		[SpecialName]
		internal int GetDecimalPlaces()
		{
			if (decimalPlaces != byte.MaxValue)
			{
				return decimalPlaces;
			}
			return -1;
		}

		[SpecialName]
		internal void SetDecimalPlaces(int value)
		{
			decimalPlaces = (byte)value;
		}

		[SpecialName]
		internal bool GetFlagBit4()
		{
			return HasFlag(4);
		}

		[SpecialName]
		internal void SetFlagBit4(bool value)
		{
			SetFlag(4, value);
		}

		[SpecialName]
		internal int GetGroupSize()
		{
			if (groupSize != byte.MaxValue)
			{
				return groupSize;
			}
			return -1;
		}

		[SpecialName]
		internal void SetGroupSize(int value)
		{
			groupSize = (byte)value;
		}

		[SpecialName]
		internal void SetFlagBit1(bool value)
		{
			SetFlag(1, value);
		}

		[SpecialName]
		internal void SetFlagBit2(bool value)
		{
			SetFlag(2, value);
		}

		/// <summary>
		/// Whether digits are grouped.
		/// </summary>
		internal bool UsesGrouping() => GetFlagBit4();

		private bool HasFlag(int what)
		{
			return (flags & what) != 0;
		}

		/// <summary>
		/// The value passed as what is a bit mask; clearing ANDs with its complement, so the other
		/// bits keep their values.
		/// </summary>
		private void SetFlag(int what, bool onoff)
		{
			if (onoff)
			{
				flags |= (byte)what;
			}
			else
			{
				flags &= (byte)(~what);
			}
		}

		public FormatOptions()
		{
			multiplier = 1.0;
			decimalPlaces = byte.MaxValue;
			groupSize = byte.MaxValue;
			// Flags value 3 turns on bits 1 and 2 and leaves bit 4, which UsesGrouping reads, off.
			flags = 3;
		}
	}
