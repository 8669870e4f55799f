namespace Styling4
{
    /// <summary>
    /// The room kept between a shape's bounds and its text: the left and top margins move the
    /// text box, the right and bottom ones narrow it.
    /// </summary>
    internal class TextMargins
    {
        private float left;

        private float top;

        private float right;

        private float bottom;

        internal TextMargins(float left, float top, float right, float bottom)
        {
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
        }

        internal float GetLeft()
        {
            return this.left;
        }

        internal float GetTop()
        {
            return this.top;
        }

        internal float GetRight()
        {
            return this.right;
        }

        internal float GetBottom()
        {
            return this.bottom;
        }

        internal float GetX() { return this.left; }

        internal float GetY() { return this.top; }

        internal float GetOffsetX() { return this.left; }

        internal float GetOffsetY() { return this.top; }
    }
}
