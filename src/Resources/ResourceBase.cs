namespace Resources
{
	/// <summary>
	/// A resource that applies itself to the sprites read with it.
	/// </summary>
	internal abstract class ResourceBase
	{
		internal abstract void Apply(Sprites.SpriteInfo[] sprites);
	}
}
