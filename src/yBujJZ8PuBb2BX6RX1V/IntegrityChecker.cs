namespace yBujJZ8PuBb2BX6RX1V
{
	/// <summary>
	/// Records the outcome of the integrity checks that the verifiers run.
	/// </summary>
	internal static class IntegrityChecker
	{
	}
}
