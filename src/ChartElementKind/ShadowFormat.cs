namespace ChartElementKind
{
    /// <summary>
    /// The scene settings of a chart element: its camera, light rig, backdrop and rotation.
    /// </summary>
    internal class ShadowFormat
    {
    }
}
