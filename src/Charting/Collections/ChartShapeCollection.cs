/*
 * Keeps an ordered list of ShapeStyle objects made from point sources and draws them. AddEntry
 * builds each shape from this collection and the given key, stores it at the end of the list and
 * returns it so the caller can set it up. DrawAll then calls Draw on every stored shape with the
 * same context and false.
 */
using PointKey = SeriesPointSources.PointSource;
using Styling4;
namespace Charting.Collections {
    /// <summary>
    /// Holds the shapes of a chart and draws them.
    /// </summary>
    [System.Reflection.DefaultMember("Item")]
    internal class ChartShapeCollection : System.Collections.CollectionBase {
        #region Fields (1) 

        private object owner;

        #endregion Fields 

        #region Constructors (1) 

        internal ChartShapeCollection(object parent) {
            owner = parent;
        }
        #endregion Constructors 

        public ShapeStyle GetItem(int index) {
            // The index must be within the list. The stored object is cast to ShapeStyle.
            return (ShapeStyle)InnerList[index];
        }

        #region Methods (2) 

        // Public Methods (2) 

        public ShapeStyle AddEntry(PointKey key) {
            ShapeStyle shape = new ShapeStyle(this, key);
            this.InnerList.Add(shape);
            return shape;
        }

        public void DrawAll
            (RenderTargets.RenderContext context) {
            // This walks InnerList directly, so shapes are drawn in the order they were added.
            foreach (ShapeStyle shape in this.InnerList) {
                shape.Draw(context, false);
            }
        }
        #endregion Methods 
    }
}
