/*
 * Recasts a statistics routine as a function of a predicted time in seconds, whose zero is the
 * time at which that routine's value equals a target profit. Evaluate and Derivative both read
 * only the fields set once in the constructor, and Solve hands a start value to TD2NIffpX and
 * filters its result by error code.
 */
using System;
using FormulaStatistics;
using Resources2;
using RootSolving;

namespace Finance.Yields
{
	internal class YieldObjective : ScalarFunction
	{
		private DateTime _startTime;

		private DateTime _endTime;

		private DateTime _minOpenTime;

		private DateTime _maxOpenTime;

		private double _openPrice;

		private int _openCount;

		private int _scanStepSec;

		private int _priceModel;

		private double _targetProfit;

		private double _scanDeltaSec;

        public YieldObjective(
          DateTime startTime,
          DateTime endTime,
          DateTime minOpenTime,
          DateTime maxOpenTime,
          double openPrice,
          int openCount,
          int scanStepSec,
          int priceModel,
          double targetProfit,
          double scanDeltaSec)
        {
            _startTime = startTime;
            _endTime = endTime;
            _minOpenTime = minOpenTime;
            _maxOpenTime = maxOpenTime;
            _openPrice = openPrice;
            _openCount = openCount;
            _scanStepSec = scanStepSec;
            _priceModel = priceModel;
            _targetProfit = targetProfit;
            _scanDeltaSec = scanDeltaSec;
        }

        /// <summary>
        /// Central difference around the point; with _scanDeltaSec = 1 the slope at t is
        /// (Evaluate(t+1) - Evaluate(t-1)) / 2, and a zero _scanDeltaSec gives 0/0, which is NaN.
        /// </summary>
        public override double Derivative(double predictedTimeSec) => (this.Evaluate(predictedTimeSec + _scanDeltaSec) - this.Evaluate(predictedTimeSec - _scanDeltaSec)) / (2.0 * _scanDeltaSec);

        /// <summary>
        /// Positive while the routine's value is below _targetProfit, negative above it, zero where
        /// they match.
        /// </summary>
        public override double Evaluate(double predictedTimeSec) => _targetProfit - (double) StatisticsFunctions.Uu8rKkNar(_startTime, _endTime, _minOpenTime, _maxOpenTime, _openPrice, predictedTimeSec, _openCount, _scanStepSec, _priceModel);

        internal object Solve(double a)
        {
            int errorCode;
            object obj = this.TD2NIffpX(a, 1E-07, 20, out errorCode);
            // Any nonzero errorCode discards obj and returns FeatureFlags.IUuZohKNx(115128), so
            // callers receive an object of either kind and must check which.
            return errorCode != 0 ? FeatureFlags.IUuZohKNx(115128) : obj;
        }
    }
}
