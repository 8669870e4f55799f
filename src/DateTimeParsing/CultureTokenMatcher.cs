/*
 * Recognizes date, time, number and designator tokens at a position in a character buffer, using
 * the separators and signs from a NumberFormatSymbols set plus the currency and percent symbols
 * taken from a CultureInfo when the object is built. Most Match methods take the buffer and a
 * start index and return how many characters the token spans, with 0 meaning no match, so a caller
 * can advance its index by the result. MatchEraOrNamedToken instead returns a month value and a
 * length packed into one int. The designator methods also append an AM/PM pair to a caller's
 * StringBuilder, but only when they match. Most methods read chars[index] before any bounds check,
 * so index must lie inside the array.
 */
using FormatSymbols;
using NumberSymbolScanning;

namespace DateTimeParsing {
    /// <summary>
    /// Every Match method is virtual, so a derived class can replace a single token rule and keep
    /// the rest.
    /// </summary>
    internal class CultureTokenMatcher : NumberScanner {
        /// <summary>
        /// Queried on every call rather than copied, so the separator and sign characters always
        /// come from this symbol set.
        /// </summary>
        private readonly NumberFormatSymbols formatSymbols;
        /// <summary>
        /// The culture's currency symbol as characters, compared one by one when
        /// MatchCurrencySymbol scans forward.
        /// </summary>
        private readonly char[] currencySymbol;
        /// <summary>
        /// The culture's percent symbol as characters. Its length is both the span checked and the
        /// value returned on a match.
        /// </summary>
        private readonly char[] percentSymbol;

        /// <summary>
        /// The culture is read only here. Its two symbols are copied into arrays, while the symbol
        /// set is kept and consulted later.
        /// </summary>
        internal CultureTokenMatcher(System.Globalization.CultureInfo culture, NumberFormatSymbols symbols) {
            formatSymbols = symbols;
            currencySymbol = culture.NumberFormat.CurrencySymbol.ToCharArray();
            percentSymbol = culture.NumberFormat.PercentSymbol.ToCharArray();
        }

        /// <summary>
        /// Compares the single character at index with the symbol set's DecimalSeparator() and
        /// returns 1 or 0.
        /// </summary>
        public virtual int MatchDateSeparator(char[] chars, int index) {
            if (chars[index] == formatSymbols.DecimalSeparator()) return 1;
            return 0;
        }

        /// <summary>
        /// Compares the single character at index with the symbol set's GroupSeparator() and
        /// returns 1 or 0.
        /// </summary>
        public virtual int MatchTimeSeparator(char[] chars, int index) {
            if (chars[index] == formatSymbols.GroupSeparator()) return 1;
            return 0;
        }

        /// <summary>
        /// When backward is true, index is the last character of the symbol. For example, a
        /// two-character symbol with index 5 compares chars[4] and chars[5] and returns 2.
        /// </summary>
        public virtual int MatchPercentSymbol(char[] chars, int index, bool backward) {
            if (backward) {
                // Moves index back to where the symbol would start. A start before 0 means the
                // symbol cannot fit.
                index -= (percentSymbol.Length - 1);
                if (index < 0) return 0;
            } else if (index + percentSymbol.Length > chars.Length) return 0;
            // When scanning forward, the check above has already ensured that the whole symbol
            // fits. An empty percent symbol skips the loop and returns 0.
            for (int i = 0; i < percentSymbol.Length; ++i) {
                if (chars[i + index] != percentSymbol[i]) return 0;
            }

            return percentSymbol.Length;
        }

        /// <summary>
        /// Returns the number of characters in the matched currency symbol, or 0.
        /// </summary>
        public virtual int MatchCurrencySymbol(char[] chars, int index, bool backward) {
            if (backward) {
                // Scanning backward recognizes only '€' at index itself and ignores the culture's
                // symbol.
                if (chars[index] == '€') return 1;
                return 0;
            }

            // The four fixed symbols match as one character before the culture symbol is tried. A
            // culture symbol that begins with one of them is therefore matched for its first
            // character only.
            switch (chars[index]) {
                case '$':
                case '€':
                case '￡':
                case '￥':
                    break;
                default:
                    // For any other first character, the whole culture symbol must fit and match
                    // exactly. An empty culture symbol returns 0.
                    if (index + currencySymbol.Length > chars.Length) return 0;
                    for (int i = 0; i < currencySymbol.Length; ++i) {
                        if (chars[i + index] != currencySymbol[i]) return 0;
                    }

                    return currencySymbol.Length;
            }

            return 1;
        }

        /// <summary>
        /// Accepts optional spaces, then '-', '/' or the symbol set's PercentSign(), then optional
        /// spaces, and returns the whole span. For example, "2020 - 01" at index 4 skips the space,
        /// accepts '-', skips one space, stops at '0' (position 7) and returns 3.
        /// </summary>
        public virtual int MatchDateSeparatorWithSpaces(char[] chars, int index) {
            int position = index;
            // Input that holds only spaces from index to the end returns 0.
            while (chars[position] == ' ') {
                ++position;
                if (position >= chars.Length) return 0;
            }

            switch (chars[position]) {
                case '-':
                case '/':
                    break;
                default:
                {
                    if (chars[position] != formatSymbols.PercentSign()) return 0;
                    break;
                }
            }

            // Steps past the separator. The trailing spaces are then consumed up to the next
            // non-space character or the end of the array.
            ++position;
            for (; position < chars.Length; ++position)
                if (chars[position] != ' ')
                    break;
            return position - index;
        }

        /// <summary>
        /// Works like MatchDateSeparatorWithSpaces, but the only separator it accepts is the symbol
        /// set's PerMilleSign().
        /// </summary>
        public virtual int MatchTimeSeparatorWithSpaces(char[] chars, int index) {
            int position = index;
            while (chars[position] == ' ') {
                ++position;
                if (position >= chars.Length) return 0;
            }

            if (chars[position] != formatSymbols.PerMilleSign()) return 0;

            ++position;
            for (; position < chars.Length; ++position)
                if (chars[position] != ' ')
                    break;
            return position - index;
        }

        /// <summary>
        /// Returns 0 in this class, as does every other No...Suffix method, so nothing is ever
        /// consumed there unless a derived class overrides it.
        /// </summary>
        public virtual int MatchNoYearSuffix(char[] chars, int index) { return 0; }

        /// <summary>
        /// Each Suffix method checks exactly one character at index against a fixed CJK character
        /// and returns 1 or 0. The culture is not consulted.
        /// </summary>
        public virtual int MatchYearSuffix(char[] chars, int index) {
            if (chars[index] == '年') return 1;
            return 0;
        }

        public virtual int MatchNoMonthSuffix(char[] chars, int index) { return 0; }

        public virtual int MatchMonthSuffix(char[] chars, int index) {
            if (chars[index] == '月') return 1;
            return 0;
        }

        public virtual int MatchNoDaySuffix(char[] chars, int index) { return 0; }

        public virtual int MatchDaySuffix(char[] chars, int index) {
            if (chars[index] == '日') return 1;
            return 0;
        }

        public virtual int MatchNoHourSuffix(char[] chars, int index) { return 0; }

        public virtual int MatchHourSuffix(char[] chars, int index) {
            if (chars[index] == '时') return 1;
            return 0;
        }

        public virtual int MatchNoMinuteSuffix(char[] chars, int index) { return 0; }

        public virtual int MatchMinuteSuffix(char[] chars, int index) {
            if (chars[index] == '分') return 1;
            return 0;
        }

        public virtual int MatchNoSecondSuffix(char[] chars, int index) { return 0; }

        public virtual int MatchSecondSuffix(char[] chars, int index) {
            if (chars[index] == '秒') return 1;
            return 0;
        }

        /// <summary>
        /// On a match, appends a full AM/PM pair to output and returns the characters consumed. On
        /// no match, output is left unchanged and 0 is returned.
        /// </summary>
        public virtual int MatchAmDesignator(char[] chars, int index, System.Text.StringBuilder output) {
            // The DesignatorStrings tokens are tried first. A match appends ht6N2UlnT, '/' and
            // DdjZACZMU, and returns the length of ht6N2UlnT.
            if (MatchesAt(chars, index, DrawingUnitConstants.DesignatorStrings.ht6N2UlnT)) {
                output.Append(DrawingUnitConstants.DesignatorStrings.ht6N2UlnT);
                output.Append('/');
                output.Append(DrawingUnitConstants.DesignatorStrings.DdjZACZMU);
                return DrawingUnitConstants.DesignatorStrings.ht6N2UlnT.Length;
            }

            // Otherwise a Latin 'A' or 'a' is required, optionally followed by 'M' or 'm'.
            switch (chars[index]) {
                case 'A':
                case 'a':
                {
                    ++index;
                    // A lone 'A' at the end of the buffer yields "A/P", or "a/p" for lowercase,
                    // and consumes one character.
                    if (index == chars.Length) {
                        output.Append(chars[index - 1]);
                        output.Append('/');
                        output.Append(chars[index - 1] == 'A' ? 'P' : 'p');
                        return 1;
                    }

                    switch (chars[index]) {
                        // A following space is treated like the end of the buffer: one character
                        // is consumed and "A/P" or "a/p" is appended.
                        case ' ':
                        {
                            output.Append(chars[index - 1]);
                            output.Append('/');
                            output.Append(chars[index - 1] == 'A' ? 'P' : 'p');
                            return 1;
                        }
                        // The two-letter form must be followed by the end or a space. Anything
                        // else, as in "AMx", returns 0 and appends nothing.
                        case 'M':
                        case 'm':
                        {
                            ++index;
                            if (index != chars.Length) {
                                if (chars[index] != ' ') return 0;
                            }

                            // The pair keeps each letter's case. "am" gives "am/pm", and "aM"
                            // gives "aM/pM", because 'P' or 'p' follows the case of the first
                            // letter and the 'M' is copied.
                            output.Append(chars, index - 2, 2);
                            output.Append('/');
                            output.Append(chars[index - 2] == 'A' ? 'P' : 'p');
                            output.Append(chars[index - 1]);
                            return 2;
                        }
                    }

                    break;
                }
            }

            return 0;
        }

        /// <summary>
        /// Mirrors MatchAmDesignator for a 'P' or 'p' start. The pair it appends is still in
        /// AM-first order, so "PM" gives "AM/PM" and "p" gives "a/p".
        /// </summary>
        public virtual int MatchPmDesignator(char[] chars, int index, System.Text.StringBuilder output) {
            // The DdjZACZMU token is checked first. The pair appended is the same one
            // MatchAmDesignator builds, but the return value is the length of DdjZACZMU.
            if (MatchesAt(chars, index, DrawingUnitConstants.DesignatorStrings.DdjZACZMU)) {
                output.Append(DrawingUnitConstants.DesignatorStrings.ht6N2UlnT);
                output.Append('/');
                output.Append(DrawingUnitConstants.DesignatorStrings.DdjZACZMU);
                return DrawingUnitConstants.DesignatorStrings.DdjZACZMU.Length;
            }

            switch (chars[index]) {
                case 'P':
                case 'p':
                {
                    ++index;
                    if (index == chars.Length) {
                        output.Append(chars[index - 1] == 'P' ? 'A' : 'a');
                        output.Append('/');
                        output.Append(chars[index - 1]);
                        return 1;
                    }

                    switch (chars[index]) {
                        case ' ':
                        {
                            output.Append(chars[index - 1] == 'P' ? 'A' : 'a');
                            output.Append('/');
                            output.Append(chars[index - 1]);
                            return 1;
                        }
                        case 'M':
                        case 'm':
                        {
                            ++index;
                            if (index != chars.Length) {
                                if (chars[index] != ' ') return 0;
                            }

                            // Builds the AM half from the matched case, then copies the matched
                            // letters. For example, "pM" appends 'a', 'M', '/', "pM" to give
                            // "aM/pM".
                            output.Append(chars[index - 2] == 'P' ? 'A' : 'a');
                            output.Append(chars[index - 1]);
                            output.Append('/');
                            output.Append(chars, index - 2, 2);
                            return 2;
                        }
                    }

                    break;
                }
            }

            return 0;
        }

        /// <summary>
        /// Returns false for a null token or one that would run past the array, and otherwise
        /// compares the characters one by one.
        /// </summary>
        private bool MatchesAt(char[] chars, int index, string token) {
            if (token == null) return false;
            if (index + token.Length > chars.Length) return false;
            for (int i = 0; i < token.Length; ++i) {
                if (chars[index + i] != token[i]) return false;
            }

            return true;
        }

        /// <summary>
        /// Case-insensitively matches an English month abbreviation or full name at index. The
        /// result ORs a month constant, which has only its top four bits set, with the number of
        /// characters consumed (3 to 9). For example, "Feb 3" at index 0 returns 0x20000000 | 3. No
        /// check follows the matched letters, so "Decade" still matches "Dec" for 3 characters.
        /// </summary>
        public virtual int MatchEraOrNamedToken(char[] chars, int index) {
            // At least four characters from index are required, even for a three-letter
            // abbreviation. This guarantees that index + 1 through index + 3 can be read below.
            if (index + 3 >= chars.Length) return 0;

            switch (chars[index]) {
                case 'D':
                case 'd':
                {
                    if ((chars[index + 1] == 'e' || chars[index + 1] == 'E') && (chars[index + 2] == 'c' || chars[index + 2] == 'C')) {
                        // The full name is tried only if eight characters fit. "December" in an
                        // array of exactly 8 returns month | 8, and a shorter tail falls back to
                        // month | 3.
                        int month = -1073741824;
                        if (index + 7 < chars.Length) {
                            if ((chars[index + 3] == 'e' || chars[index + 3] == 'E') &&
                                (chars[index + 4] == 'm' || chars[index + 4] == 'M') &&
                                (chars[index + 5] == 'b' || chars[index + 5] == 'B') &&
                                (chars[index + 6] == 'e' || chars[index + 6] == 'E') &&
                                (chars[index + 7] == 'r' || chars[index + 7] == 'R'))
                                return month | 8;
                        }

                        return month | 3;
                    }

                    break;
                }
                case 'F':
                case 'f':
                {
                    if ((chars[index + 1] == 'e' || chars[index + 1] == 'E') && (chars[index + 2] == 'b' || chars[index + 2] == 'B')) {
                        int month = 536870912;
                        if (index + 7 < chars.Length) {
                            if ((chars[index + 3] == 'r' || chars[index + 3] == 'R') &&
                                (chars[index + 4] == 'u' || chars[index + 4] == 'U') &&
                                (chars[index + 5] == 'a' || chars[index + 5] == 'A') &&
                                (chars[index + 6] == 'r' || chars[index + 6] == 'R') &&
                                (chars[index + 7] == 'y' || chars[index + 7] == 'Y'))
                                return month | 8;
                        }

                        return month | 3;
                    }

                    break;
                }
                case 'A':
                case 'a':
                {
                    switch (chars[index + 1]) {
                        case 'U':
                        case 'u':
                        {
                            // A second letter of 'u' makes 'g' mandatory, so "Aux" returns 0 here
                            // rather than trying other months.
                            if (chars[index + 2] != 'g' && chars[index + 2] != 'G') return 0;
                            int month = -2147483648;
                            if (index + 5 < chars.Length) {
                                if ((chars[index + 3] == 'u' || chars[index + 3] == 'U') &&
                                    (chars[index + 4] == 's' || chars[index + 4] == 'S') &&
                                    (chars[index + 5] == 't' || chars[index + 5] == 'T'))
                                    return month | 6;
                            }

                            return month | 3;
                        }

                        case 'P':
                        case 'p':
                        {
                            if (chars[index + 2] != 'r' && chars[index + 2] != 'R') return 0;
                            int month = 0x40000000;
                            if (index + 4 < chars.Length) {
                                if ((chars[index + 3] == 'i' || chars[index + 3] == 'I') &&
                                    (chars[index + 4] == 'l' || chars[index + 4] == 'L'))
                                    return month | 5;
                            }

                            return month | 3;
                        }
                    }

                    break;
                }
                case 'S':
                case 's':
                {
                    if ((chars[index + 1] == 'e' || chars[index + 1] == 'E') && (chars[index + 2] == 'p' || chars[index + 2] == 'P')) {
                        int month = -1879048192;
                        // The length check and the letter checks share one condition. "September"
                        // needs index + 8 in range and returns month | 9.
                        if (index + 8 < chars.Length &&
                            (chars[index + 3] == 't' || chars[index + 3] == 'T') &&
                            (chars[index + 4] == 'e' || chars[index + 4] == 'E') &&
                            (chars[index + 5] == 'm' || chars[index + 5] == 'M') &&
                            (chars[index + 6] == 'b' || chars[index + 6] == 'B') &&
                            (chars[index + 7] == 'e' || chars[index + 7] == 'E') &&
                            (chars[index + 8] == 'r' || chars[index + 8] == 'R')
                           )
                            return month | 9;

                        return month | 3;
                    }

                    break;
                }
                case 'J':
                case 'j':
                {
                    switch (chars[index + 1]) {
                        case 'U':
                        case 'u':
                        {
                            switch (chars[index + 2]) {
                                case 'L':
                                case 'l':
                                {
                                    int month = 0x70000000;
                                    // The opening guard already ensures that index + 3 is in
                                    // range, so "Jul" plus a 'y' returns 4 and otherwise returns
                                    // 3.
                                    if (index + 3 < chars.Length) {
                                        if (chars[index + 3] == 'y' || chars[index + 3] == 'Y')
                                            return month | 4;
                                    }

                                    return month | 3;
                                }
                                case 'N':
                                case 'n':
                                {
                                    int month = 0x60000000;
                                    if (index + 3 < chars.Length) {
                                        if (chars[index + 3] == 'e' || chars[index + 3] == 'E')
                                            return month | 4;
                                    }

                                    return month | 3;
                                }
                            }

                            break;
                        }
                        case 'A':
                        case 'a':
                        {
                            int month = 0x10000000;
                            if (chars[index + 2] != 'n' && chars[index + 2] != 'N') return 0;
                            if (index + 6 < chars.Length) {
                                if ((chars[index + 3] == 'u' || chars[index + 3] == 'U') &&
                                    (chars[index + 4] == 'a' || chars[index + 4] == 'A') &&
                                    (chars[index + 5] == 'r' || chars[index + 5] == 'R') &&
                                    (chars[index + 6] == 'y' || chars[index + 6] == 'Y'))
                                    return month | 7;
                            }

                            return month | 3;
                        }
                    }

                    break;
                }
                case 'M':
                case 'm':
                {
                    switch (chars[index + 1]) {
                        case 'A':
                        case 'a':
                        {
                            switch (chars[index + 2]) {
                                case 'Y':
                                case 'y':
                                {
                                    // May has no longer form, so three characters are consumed
                                    // whatever follows.
                                    const int month = 0x50000000;
                                    return month | 3;
                                }
                                case 'R':
                                case 'r':
                                {
                                    int month = 0x30000000;
                                    if (index + 4 < chars.Length) {
                                        if ((chars[index + 3] == 'c' || chars[index + 3] == 'C') &&
                                            (chars[index + 4] == 'h' || chars[index + 4] == 'H'))
                                            return month | 5;
                                    }

                                    return month | 3;
                                }
                            }

                            break;
                        }
                    }

                    break;
                }
                case 'N':
                case 'n':
                {
                    if ((chars[index + 1] == 'o' || chars[index + 1] == 'O') && (chars[index + 2] == 'v' || chars[index + 2] == 'V')) {
                        int month = -1342177280;
                        if (index + 7 < chars.Length) {
                            if ((chars[index + 3] == 'e' || chars[index + 3] == 'E') &&
                                (chars[index + 4] == 'm' || chars[index + 4] == 'M') &&
                                (chars[index + 5] == 'b' || chars[index + 5] == 'B') &&
                                (chars[index + 6] == 'e' || chars[index + 6] == 'E') &&
                                (chars[index + 7] == 'r' || chars[index + 7] == 'R'))
                                return month | 8;
                        }

                        return month | 3;
                    }

                    break;
                }
                case 'O':
                case 'o':
                {
                    if ((chars[index + 1] == 'c' || chars[index + 1] == 'C') &&
                        (chars[index + 2] == 't' || chars[index + 2] == 'T')) {
                        int month = -1610612736;
                        if (index + 6 < chars.Length) {
                            if ((chars[index + 3] == 'o' || chars[index + 3] == 'O') &&
                                (chars[index + 4] == 'b' || chars[index + 4] == 'B') &&
                                (chars[index + 5] == 'e' || chars[index + 5] == 'E') &&
                                (chars[index + 6] == 'r' || chars[index + 6] == 'R'))
                                return month | 7;
                        }

                        return month | 3;
                    }

                    break;
                }
            }

            // Any first letter or letter sequence not handled above gives 0, meaning no month was
            // recognized.
            return 0;
        }
    }
}
