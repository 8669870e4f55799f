/*
 * Lays out an array formula in one buffer. Its range is encoded from offset 0 by
 * RecordFieldCodec.gkT8AhiWT, and its token bytes follow from offset 17. The buffer is 17 bytes
 * plus the token count.
 */
using System;
using ArrayFormulas;
using RecordFieldCoding;
using BinaryPartRecords;

namespace App.Records.Series
{
    internal class SeriesRecord : RecordBase
    {
        internal SeriesRecord(ArrayFormula formula)
        {
            Runtime3.Bootstrap.Initialize();
            dvoIq65sW = 426;
            int length = formula.GetTokens().Length;
            aRHKwoGEL = new byte[17 + length];
            RecordFieldCodec.gkT8AhiWT(formula.GetRange(), aRHKwoGEL, 0);
            Array.Copy(formula.GetTokens(), 0, aRHKwoGEL, 17, length);
        }
    }
}
