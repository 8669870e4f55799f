/*
 * Holds the symbol settings the formatters read: a counter kind, a placeholder symbol that
 * defaults to '#', and a zero-digit symbol that defaults to '8'.
 */
using System.Runtime.CompilerServices;
using FormatSymbolCounters;

namespace NumberFormatting.Symbols;

	internal class FormatContext
	{
		private CounterBase symbolKind;

		private char placeholderSymbol;

		private char zeroDigitSymbol;

		[SpecialName]
		internal CounterBase GetSymbolKind()
		{
			return symbolKind;
		}

		[SpecialName]
		internal void SetSymbolKind(CounterBase value)
		{
			symbolKind = value;
		}

		[SpecialName]
		internal char GetPlaceholderSymbol()
		{
			return placeholderSymbol;
		}

		[SpecialName]
		internal char GetZeroDigitSymbol()
		{
			return zeroDigitSymbol;
		}

		/// <summary>
		/// method_0, method_2 and method_3 only forward to the getters; of the three values, only
		/// the counter kind has a setter.
		/// </summary>
		internal CounterBase method_0() => GetSymbolKind();

		/// <summary>
		/// The symbol that a value which does not fit is shown with.
		/// </summary>
		internal char method_2() => GetPlaceholderSymbol();

		internal char method_3() => GetZeroDigitSymbol();

		public FormatContext()
		{
			placeholderSymbol = '#';
			zeroDigitSymbol = '8';
		}
	}
