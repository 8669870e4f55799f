namespace I0twbwnN5nrSwaXD1UC
{
	/// <summary>
	/// The extension part of a conditional format rule: its formulas and style.
	/// </summary>
	internal class RuleExtension
	{
	}
}
