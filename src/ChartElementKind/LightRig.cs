namespace ChartElementKind
{
    /// <summary>
    /// The light rig of a 3-D scene.
    /// </summary>
    internal class LightRig
    {
    }
}
