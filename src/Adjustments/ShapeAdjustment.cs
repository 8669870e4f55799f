namespace Adjustments
{
    /// <summary>
    /// One adjustment value of a shape's geometry, as held in the shape's adjustment list.
    /// </summary>
    internal class ShapeAdjustment
    {
        private int id;

        private int value;

        /// <summary>
        /// The id says which adjustment of the geometry the value sets: 327 is the first, 328 the
        /// second, and so on.
        /// </summary>
        internal ShapeAdjustment(int id, int value)
        {
            this.id = id;
            this.value = value;
        }

        internal int GetId()
        {
            return this.id;
        }

        internal int GetIndex()
        {
            return this.id;
        }

        internal int GetGuideId() { return this.id; }

        internal int GetKind() { return this.id; }

        internal int GetPropertyId() { return this.id; }

        internal int GetValue()
        {
            return this.value;
        }
    }
}
