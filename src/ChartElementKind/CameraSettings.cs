namespace ChartElementKind
{
    /// <summary>
    /// The camera of a 3-D scene.
    /// </summary>
    internal class CameraSettings
    {
    }
}
