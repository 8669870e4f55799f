namespace RinDNU9E39onFqkTIjD
{
	/// <summary>
	/// One stage of a level mapper.
	/// </summary>
	internal class Stage
	{
	}
}
