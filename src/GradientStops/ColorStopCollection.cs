/*
 * Keeps colour stops in the order they were added; AddStop builds each one from a colour and a
 * position, and the indexer reads them back unsorted.
 */
using System.Collections;
using System.Drawing;
using DxnOoWZoLxadwUI87CH;

namespace GradientStops
{
    internal class ColorStopCollection : CollectionBase
    {
        public ColorStop this[int index]
        {
            get
            {
                return (ColorStop)base.InnerList[index];
            }
        }

        public void AddStop(Color color, float position)
        {
            ColorStop stop = new ColorStop();
            stop.SetStopColor(color);
            stop.SetStopPosition(position);
            base.InnerList.Add(stop);
        }
    }
}
