namespace ifJqeMPWcQeSDtiYHIW
{
	/// <summary>
	/// The stops of a gradient fill.
	/// </summary>
	internal class ZYa0vVPetQFqVMSRyWa
	{
	}
}
