namespace yBujJZ8PuBb2BX6RX1V
{
	/// <summary>
	/// Records the outcome of the integrity checks that the verifiers run.
	/// </summary>
	/// <remarks>
	/// A failed check (smethod_2) records its code, marks the outcome invalid and stops the
	/// verifier by throwing. A reported mismatch (Report) is counted and the check goes on.
	/// smethod_3 and smethod_4 read and write the status byte that the verifiers step through.
	/// </remarks>
	internal static class IntegrityChecker
	{
		private static bool valid = true;

		private static int status;

		private static int lastCode;

		private static int reportCount;

		/// <summary>
		/// A check failed with the given code: the outcome is invalid and the check stops here.
		/// </summary>
		internal static void smethod_2(int code)
		{
			lastCode = code;
			valid = false;
			throw new System.Security.Cryptography.CryptographicException("Integrity check failed (" + code + ").");
		}

		internal static int smethod_3()
		{
			return status;
		}

		internal static void smethod_4(int value)
		{
			status = value;
		}

		/// <summary>
		/// Records one mismatch; every call counts, so several mismatches give several reports.
		/// </summary>
		internal static void Report(int code)
		{
			lastCode = code;
			reportCount++;
		}

		internal static void SetValid(bool value)
		{
			valid = value;
		}
	}
}
