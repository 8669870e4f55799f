namespace I0twbwnN5nrSwaXD1UC
{
	/// <summary>
	/// The extension part of a conditional format rule: its formulas and style.
	/// </summary>
	internal class RuleExtension
	{
		private readonly byte[] data;

		/// <param name="data">The bytes of the extension as the rule record holds them.</param>
		internal RuleExtension(byte[] data)
		{
			this.data = data ?? new byte[0];
		}

		internal byte[] GetData()
		{
			return data;
		}

		internal int GetLength()
		{
			return data.Length;
		}
	}
}
