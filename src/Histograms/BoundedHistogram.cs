/*
 * Groups integer samples into buckets by value, keeping at most MaxBuckets of them. Add sends
 * doubles and null to AddNumber and other values to AddError. The shared buckets list stays
 * sorted, with numeric buckets in ascending order first and error buckets after them in ascending
 * error-code order. When an insertion pushes the count over MaxBuckets, one bucket is removed from
 * the front or the back of that order. ToTable flattens the remaining samples into a set.
 */
using System.Collections;

namespace Histograms
{
    class BoundedHistogram
    {
        /// <summary>
        /// When true, trimming removes the first bucket in sort order rather than the last; the
        /// choice does not depend on insertion time.
        /// </summary>
        internal bool DropOldest;
        ArrayList buckets;
        internal int MaxBuckets;

        internal BoundedHistogram(bool dropOldest, int maxBuckets)
        {
            DropOldest = dropOldest;
            buckets = new ArrayList();
            MaxBuckets = maxBuckets;
        }

        /// <summary>
        /// A null value counts as 0. Any other non-double value must be an ErrorValue, or the cast
        /// throws InvalidCastException.
        /// </summary>
        internal void Add(object value, int sample)
        {
            if (value == null)
            {
                AddNumber(0d, sample);
                return;
            }

            if (value is double)
            {
                AddNumber((double)value, sample);
                return;
            }

            AddError((ErrorValues2.ErrorValue)value, sample);
        }

        /// <summary>
        /// Sets placed when the sample is merged or inserted during the scan. A value that falls
        /// past every numeric bucket and meets no error bucket is appended at the end.
        /// </summary>
        void AddNumber(double value, int sample)
        {
            bool placed = false;
            for (int index = 0; index < buckets.Count; index++)
            {
                HistogramModel.Bucket bucket = (HistogramModel.Bucket)buckets[index];
                // The first error bucket marks the end of the numeric run, so a value that reaches
                // it goes just before it.
                if (bucket.Value is ErrorValues2.ErrorValue)
                {
                    HistogramModel.Bucket before = new HistogramModel.Bucket();
                    before.Value = value;
                    before.Samples.Add(sample);
                    buckets.Insert(index, before);
                    placed = true;
                    break;
                }

                double current = (double)bucket.Value;
                if (current == value)
                {
                    bucket.Samples.Add(sample);
                    placed = true;
                    break;
                }

                // This is true when value is below current, and also when value is NaN. In either
                // case the new bucket goes at this index.
                if (!(value >= current))
                {
                    HistogramModel.Bucket inserted = new HistogramModel.Bucket();
                    inserted.Value = value;
                    inserted.Samples.Add(sample);
                    buckets.Insert(index, inserted);
                    placed = true;
                    break;
                }
            }

            if (!placed)
            {
                HistogramModel.Bucket appended = new HistogramModel.Bucket();
                appended.Value = value;
                appended.Samples.Add(sample);
                buckets.Add(appended);
            }

            // Only one bucket is removed per call, and it may be the one just added. For example,
            // with MaxBuckets 2, buckets [1, 3] and an added 2, DropOldest leaves [2, 3];
            // otherwise it leaves [1, 2].
            if (buckets.Count > MaxBuckets)
            {
                if (DropOldest)
                {
                    buckets.RemoveAt(0);
                    return;
                }

                buckets.RemoveAt(buckets.Count - 1);
            }
        }

        void AddError(ErrorValues2.ErrorValue value, int sample)
        {
            bool placed = false;
            int code = NumericTextParsing.NumericText.GetErrorCode(value);
            // Numeric buckets are skipped, so an error value always lands after all numbers,
            // ordered by GetErrorCode.
            for (int index = 0; index < buckets.Count; index++)
            {
                HistogramModel.Bucket bucket = (HistogramModel.Bucket)buckets[index];
                if (bucket.Value is ErrorValues2.ErrorValue)
                {
                    int current = NumericTextParsing.NumericText.GetErrorCode((ErrorValues2.ErrorValue)bucket.Value);
                    if (code == current)
                    {
                        bucket.Samples.Add(sample);
                        placed = true;
                        break;
                    }

                    if (code < current)
                    {
                        HistogramModel.Bucket inserted = new HistogramModel.Bucket();
                        inserted.Value = value;
                        inserted.Samples.Add(sample);
                        buckets.Insert(index, inserted);
                        placed = true;
                        break;
                    }
                }
            }

            if (!placed)
            {
                HistogramModel.Bucket appended = new HistogramModel.Bucket();
                appended.Value = value;
                appended.Samples.Add(sample);
                buckets.Add(appended);
            }

            if (buckets.Count > MaxBuckets)
            {
                if (DropOldest)
                {
                    buckets.RemoveAt(0);
                    return;
                }

                buckets.RemoveAt(buckets.Count - 1);
            }
        }

        /// <summary>
        /// Returns each kept sample as a key mapped to true. Samples in trimmed buckets are absent.
        /// If the same sample number appears twice, Hashtable.Add throws ArgumentException.
        /// </summary>
        internal Hashtable ToTable()
        {
            Hashtable table = new Hashtable();
            HistogramModel.Bucket bucket;
            for (int index = 0; index < buckets.Count; index++)
            {
                bucket = (HistogramModel.Bucket)buckets[index];
                for (int sampleIndex = 0; sampleIndex < bucket.Samples.Count; sampleIndex++)
                {
                    table.Add(bucket.Samples[sampleIndex], true);
                }
            }

            return table;
        }
    }
}
