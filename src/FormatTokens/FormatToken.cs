/*
 * One parsed piece of a format code: its kind, optional literal text, and name/value string-array
 * arguments.
 */
using System.Collections;

namespace FormatTokens
{
    class FormatToken
    {
        internal FormatTokenKinds.ActionKind Kind;
        internal ArrayList Arguments;
        internal string Text;
        internal FormatToken(FormatTokenKinds.ActionKind a, string b)
        {
            Kind = a;
            Text = b;
            Arguments = new ArrayList();
        }
    }
}
