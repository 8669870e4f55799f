/*
 * Holds the settings of an above- or below-average rule: its direction, whether equal values
 * count, and a standard deviation count from 0 to 3. Setting IsEqualAverage to true resets StdDev
 * to 0, and setting StdDev to 1, 2 or 3 clears IsEqualAverage.
 */
namespace Aspose.Cells {
    [System.Runtime.InteropServices.ComVisible(true)]
    public class AboveAverage {
        private bool isAboveAverage;
        private bool isEqualAverage;
        private int stdDev;
        internal void CopyFrom(AboveAverage a) {
            isAboveAverage = a.isAboveAverage;
            isEqualAverage = a.isEqualAverage;
            stdDev = a.stdDev;
        }
        public bool IsAboveAverage {
            get => isAboveAverage;
            set => isAboveAverage = value;
        }
        public bool IsEqualAverage {
            get => isEqualAverage;
            set {
                isEqualAverage = value;
                if (value) stdDev = 0;
            }
        }
        public int StdDev {
            get => stdDev;
            set {
                // Values outside 0 to 3 throw before anything is stored; 0 leaves IsEqualAverage
                // as it is, while 2, for example, clears it.
                if (value >= 0 && value <= 3) {
                    if (value >= 1 && value <= 3) IsEqualAverage = false;
                } else throw new CellsException(ExceptionType.DataValidation, Resources2.FeatureFlags.IUuZohKNx(382906));
                stdDev = value;
            }
        }
        public AboveAverage() {
            Runtime3.Bootstrap.Initialize();
            // A new rule starts as above average.
            isAboveAverage = true;
        }
    }
}
