namespace ChartElementKind
{
    /// <summary>
    /// A rotation of a 3-D scene: latitude, longitude and revolution.
    /// </summary>
    internal class SceneRotation
    {
        internal int mQXZdG9Z6;
        internal int d1AuAgt6C;
        internal int RO9oHE9sy;

        internal int Latitude
        {
            get { return this.mQXZdG9Z6; }
        }

        internal int Longitude
        {
            get { return this.d1AuAgt6C; }
        }

        internal int Revolution
        {
            get { return this.RO9oHE9sy; }
        }

        internal SceneRotation Clone()
        {
            return (SceneRotation) this.MemberwiseClone();
        }
    }
}
