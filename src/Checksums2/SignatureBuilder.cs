using System;
using System.Collections;
namespace Checksums2
{
    internal class SignatureBuilder
    {
        private Verification.VerificationContext context;

        internal SignatureBuilder(Verification.VerificationContext a)
        {
            context = a;
        }

        /// <summary>
        /// The result has one slot per buffer byte. Slot 0 first holds a + b, but it is overwritten
        /// by byte 0 whenever the buffer is readable and not empty.
        /// </summary>
        internal int[] BuildSignature(uint a, uint b)
        {
            int[] array = new int[context.GetBuffer().Length];
            array[0] = (int)(a + b);
            if (context.GetBuffer().Length > 0L && context.GetBuffer().CanRead)
            {
                // Checks the first half plus one bytes. For a length of 10 that is 6 bytes,
                // indices 0 to 5.
                int num = (int)context.GetBuffer().Length / 2 + 1;
                byte[] array2 = context.GetBuffer().ToArray();
                for (int i = 0; i < num; i++)
                {
                    // Each byte that differs from the padding at the same position reports 150
                    // once, so several mismatches give several reports.
                    if (array2[i] != (byte)context.GetPadding().GetBytes()[i])
                    {
                        yBujJZ8PuBb2BX6RX1V.IntegrityChecker.Report(150);
                    }
                    array[i] = array2[i];
                }
                yBujJZ8PuBb2BX6RX1V.IntegrityChecker.SetValid(false);
            }
            return array;
        }
    }
}
