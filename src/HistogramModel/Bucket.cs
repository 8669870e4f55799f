/*
 * Holds one histogram value and the sample numbers recorded under it.
 */
using System.Collections;

namespace HistogramModel
{
    class Bucket
    {
        internal object Value;

        internal ArrayList Samples;

        public Bucket()
        {
            Samples = new ArrayList();
        }
    }
}
