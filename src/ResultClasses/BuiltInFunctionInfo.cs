using System.Collections;
using FormulaTokenClasses;

namespace ResultClasses
{
    /// <summary>
    /// A built-in function: its argument counts and the token classes of its arguments and result.
    /// </summary>
    /// <remarks>
    /// The formula readers and writers name the built-in functions they know in their own
    /// tables (through the hidden string lookups); this registry answers for the functions that
    /// are registered here by index or by name, and the callers take their fallback paths (a
    /// defined name, an error) for the rest.
    /// </remarks>
    internal class BuiltInFunctionInfo
    {
        /// <summary>
        /// Arguments that take single values.
        /// </summary>
        internal static readonly TokenClass[] ValueClasses = new TokenClass[] { TokenClass.Value };

        internal static readonly TokenClass[] soP3LMELq = ValueClasses;

        /// <summary>
        /// Arguments that take references: the reference operators, names and functions with no
        /// registered classes.
        /// </summary>
        internal static readonly TokenClass[] DefaultClasses = new TokenClass[] { TokenClass.Reference };

        internal static readonly TokenClass[] uhlvpC0ok = DefaultClasses;

        /// <summary>
        /// Arguments that take arrays, as the items of an array constant.
        /// </summary>
        internal static readonly TokenClass[] ArrayClasses = new TokenClass[] { TokenClass.Array };

        internal static readonly TokenClass[] eww = ArrayClasses;

        private static readonly Hashtable byIndex = new Hashtable();

        private static readonly Hashtable byName = new Hashtable(System.StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The function's name.
        /// </summary>
        internal string fx3HAF3jb;

        /// <summary>
        /// The function's index in formula tokens.
        /// </summary>
        internal ushort EYiP5KyOP;

        /// <summary>
        /// The fewest arguments.
        /// </summary>
        internal int JIhYoaMJN;

        /// <summary>
        /// The most arguments; it differs from JIhYoaMJN for functions whose token stores the
        /// argument count.
        /// </summary>
        internal int iTRpWyws2;

        /// <summary>
        /// The class of the result.
        /// </summary>
        internal TokenClass P6Dj1TbrM;

        /// <summary>
        /// The classes of the arguments; the last one covers the arguments after it.
        /// </summary>
        internal TokenClass[] ewv = DefaultClasses;

        /// <summary>
        /// The function registered under the index, or null.
        /// </summary>
        internal static BuiltInFunctionInfo I9w8lyaWr(int functionIndex)
        {
            return (BuiltInFunctionInfo)byIndex[functionIndex];
        }

        /// <summary>
        /// The function registered under the name (in any case), or null, in every context.
        /// </summary>
        internal static BuiltInFunctionInfo a5GSiQIxO(string name, FormulaParseContexts.ParseContext context)
        {
            if (name == null)
            {
                return null;
            }
            return (BuiltInFunctionInfo)byName[name];
        }

        /// <summary>
        /// True when a defined name used as a function names a registered function, as the
        /// names of add-in functions do.
        /// </summary>
        internal static bool RjTNJ67H4(string name)
        {
            return a5GSiQIxO(name, FormulaParseContexts.ParseContext.Cell) != null;
        }
    }
}
