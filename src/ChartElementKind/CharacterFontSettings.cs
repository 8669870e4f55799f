namespace ChartElementKind
{
    /// <summary>
    /// The backdrop plane of a 3-D scene.
    /// </summary>
    internal class CharacterFontSettings
    {
    }
}
