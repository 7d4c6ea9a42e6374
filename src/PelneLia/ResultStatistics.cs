/*
 * Collects measurement values in a growing array and, on demand, derives their mean, min, max,
 * population standard deviation and a histogram split into pass and fail counts at mean ±
 * passTolerance. Add, Clear and the tolerance or interval setters only reset two dirty flags. The
 * Mean, Max, Min and StdDev getters, the histogram getters and the label methods recompute lazily,
 * and the histogram always refreshes the statistics first. HighLimit and LowLimit never trigger a
 * calculation, so they read 0 until some statistics getter has run after the last Add or Clear.
 */
using System;

namespace PelneLia {
    public class ResultStatistics {
        #region Private data members
        /// <summary>
        /// Starting capacity of values. Clear goes back to this size and drops any larger buffer.
        /// </summary>
        private const int kNormalDataSize = 100;/** Normally expected data size */
        /**
         * Pass tolerance defined as +/- pass tolerance.
         */
        private double passTolerance = 3;
        private double[] values;/** The actual data */
        private int[] histogramPass;/** Pass histogram */
        private int[] histogramFail;/** Failed histogram */
        /// <summary>
        /// Only the first dataCount entries of values are data; the rest is spare capacity.
        /// </summary>
        private int dataCount;// counter for the data that was added
        private int histogramIntervals = 20;/** Number of histogram intervals */
        /// <summary>
        /// Tallest single bar across both the pass and the fail arrays, used to scale the vertical
        /// labels.
        /// </summary>
        private int maxHistogramSize;
        /** Mean, max, min and stdDev values */
        private double mean, max, min, stdDev;
        /** Statistics */
        private bool calculatedStatistics;/**True if we calculated the statistics for the current set of data.*/
        private bool calculatedHistogram;/** True if the current data is different than we calculate the histogram */
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public ResultStatistics() {
            Clear();
        }

        public void Clear() {
            dataCount = 0;
            this.maxHistogramSize = 0;
            // Tolerance and interval count survive Clear, and the bins are sized from the current
            // interval count.
            values = new double[kNormalDataSize];
            histogramPass = new int[histogramIntervals];
            histogramFail = new int[histogramIntervals];
            calculatedStatistics = false;
            this.calculatedHistogram = false;
        }

        public void Add(double point) {
            // Capacity doubles when full: the 101st point grows 100 to 200.
            if(values.Length == dataCount) {
                double[] tmp = new double[values.Length * 2];
                values.CopyTo(tmp, 0);
                values = tmp;
            }
            values[dataCount++] = point;
            this.calculatedStatistics = false;
            this.calculatedHistogram = false;
        }

        public void Add(double[] points, int length) {
            // Capacity doubles until it is strictly larger than needed. With dataCount 90, length
            // 10 and capacity 100, 100 >= 100 holds, so capacity becomes 200. length must not
            // exceed points.Length, or Array.Copy throws.
            if(dataCount + length >= values.Length) {
                int size = values.Length;
                while(dataCount + length >= size) {
                    size *= 2;
                }
                double[] tmp = new double[size];
                values.CopyTo(tmp, 0);
                values = tmp;
            }
            Array.Copy(points, 0, values, dataCount, length);
            dataCount += length;
            this.calculatedStatistics = false;
            this.calculatedHistogram = false;
        }

        public double LastValue {
            get {
                // An empty set gives NaN, not 0.
                if(values != null && dataCount >= 1) {
                    return values[dataCount - 1];
                }
                return double.NaN;
            }
        }

        public int Count {
            get { return dataCount; }
        }

        public double HighLimit {
            get {
                if(!this.calculatedStatistics) {
                    return 0.0;
                }
                return this.mean + this.passTolerance;
            }
        }

        public double LowLimit {
            get {
                if(!this.calculatedStatistics) {
                    return 0.0;
                }
                return this.mean - this.passTolerance;
            }
        }

        public double HistogramPassTolerance {
            get { return this.passTolerance; }
            set {
                if(this.passTolerance != value) {
                    // Zero or negative values are ignored. Only the histogram is invalidated,
                    // because the tolerance does not affect mean, min, max or deviation.
                    if(value > 0.0) {
                        this.calculatedHistogram = false;
                        this.passTolerance = value;
                    }
                }
            }
        }

        /** Number of histogram intervals */
        public int HistogramIntervals {
            get { return histogramIntervals; }
            set {
                if(this.histogramIntervals != value) {
                    // Zero or negative counts are ignored. A new count reallocates both bin
                    // arrays, which the next histogram read refills.
                    if(value > 0) {
                        this.calculatedHistogram = false;
                        this.histogramPass = new int[value];
                        this.histogramFail = new int[value];
                        this.maxHistogramSize = 0;
                        this.histogramIntervals = value;
                    }
                }
            }
        }

        public int MaxHistogramSize {
            get { return this.maxHistogramSize; }
        }

        public int[] HistogramPass {
            get {
                this.CalculateHistogram();
                return this.histogramPass;
            }
        }

        public int[] HistogramFail {
            get {
                this.CalculateHistogram();
                return this.histogramFail;
            }
        }

        public double Mean {
            get {
                this.CalculateStatistics();
                return this.mean;
            }
        }

        public double Max {
            get {
                this.CalculateStatistics();
                return this.max;
            }
        }

        public double Min {
            get {
                this.CalculateStatistics();
                return this.min;
            }
        }

        public double StdDev {
            get {
                this.CalculateStatistics();
                return this.stdDev;
            }
        }

        /** 
        * Gets a set of vertical labels from the histogram.  These labels are in
        * multiples of 1, 2, 5, 10, 20, 50, 100, ... power of 10.  
        *
        * @param maxSize - The maximum number of labels.
        * @return - Returns an array of labels to display for the histogram.  
        * If there is no maximum then the result is null.
        */
        public double[] GetVerticalLabels(int maxSize){
            // The histogram is brought up to date first, so maxHistogramSize fits the current data.
            this.CalculateHistogram();
            // The loop picks the first step whose quotient maxHistogramSize / step (integer
            // division) is not above maxSize.
            int[] steps = new int[] { 1, 2, 5, 10, 20, 50, 100, 200, 500, 1000, 2000, 5000, 10000 };
            int i = 0;
            // For a tallest bar of 37 and maxSize 5, the quotients are 37, 18, 7 and then 3, so
            // the step is 10 and the labels are 10, 20, 30.
            for (; maxSize < this.maxHistogramSize / steps[i]; i++){
            }
            int interval = steps[i];
            i = this.maxHistogramSize / interval;
            double[] result = null;
            // The result is null when the tallest bar is below the chosen step, for example with
            // no data, where maxHistogramSize is 0.
            if(i > 0) {
                result = new double[i];
                for (int j = 0; j < i; j++){
                    result[j] = (j + 1) * interval;
                }
            }
            return result;
        } // getVerticleLabels(int)

        /**
        * Get the labels to be used for horizontal axis.  These will be in the
        * form of the center of each histogram bar.
        *
        * @return - The center values for each histogram bar.
        */
        public double[] GetHorizontalLabels(){
            this.CalculateHistogram();
            // Labels are the centers of the bars. With min 0, max 10 and 20 intervals, the width
            // is 0.5 and the labels run 0.25, 0.75, …, 9.75.
            double interval = (this.max - this.min) / this.histogramIntervals;
            double halfInterval = interval / 2.0;
            double[] result = null;
            // With no data, min and max are NaN, so the interval is NaN and null is returned.
            if(!double.IsNaN(interval)) {
                result = new double[this.histogramIntervals];
                for (int i = 0; i < this.histogramIntervals; i++){
                    result[i] = this.min + i * interval + halfInterval;
                }
            }
            return result;
        } // getHorizontalLabels()

        private void CalculateStatistics() {
            if (!this.calculatedStatistics){
                if (dataCount == 0){
                    this.mean = this.max = this.min = this.stdDev = double.NaN;
                }
                else if (dataCount == 1){
                    this.mean = this.max = this.min = values[0];
                    this.stdDev = 0;
                }
                else {
                    this.mean = 0;
                    // Starting from the opposite extremes lets the first value set both max and
                    // min.
                    this.max = double.MinValue;
                    this.min = double.MaxValue;
                    double squaredDeviations = 0.0;
                    for (uint i = 0; i < dataCount; ++i){
                        // The running mean and sum of squares are updated in one pass. For values
                        // 2 and 4: first, di = 2, mean = 2 and the sum adds 2·0; then di = 2, mean
                        // = 3 and the sum adds 2·1 = 2.
                        double di = values[i] - this.mean;
                        this.mean += di / (i + 1);
                        squaredDeviations += di * (values[i] - this.mean);
                        this.max = Math.Max(this.max, values[i]);
                        this.min = Math.Min(this.min, values[i]);
                    }
                    // The divisor is the count, so this is the population deviation: sqrt(2/2) = 1
                    // for the values 2 and 4.
                    this.stdDev = Math.Sqrt(squaredDeviations / dataCount);
                }
                this.calculatedStatistics = true;
            }
        }

        private void CalculateHistogram(){
            if(!this.calculatedHistogram) {
                // implicit calculation of statistics.
                CalculateStatistics();

                // reset histogram stuff.
                for (int i = 0; i < this.histogramIntervals; i++){
                    // Bins are zeroed before every recount so that results from older data do not
                    // accumulate.
                    this.histogramPass[i] = 0;
                    this.histogramFail[i] = 0;
                }
                this.maxHistogramSize = 0;
                this.calculatedHistogram = true;

                if(this.dataCount == 0) {
                    return;
                }
                if(this.dataCount == 1) {
                    // A single value has no spread, so it is placed in the middle bin (index 10 of
                    // 20).
                    this.histogramPass[this.histogramIntervals / 2] = 1;
                    this.maxHistogramSize = 1;
                    return;
                }

                double high = this.mean + this.passTolerance;
                double low = this.mean - this.passTolerance;
                this.maxHistogramSize = 0;
                // When all values are equal, intervalSize is 0 and pos stays 0, so every point
                // lands in the first bin.
                double intervalSize = (this.max - this.min) / this.histogramIntervals;
                
                for(int i = 0 ; i < this.dataCount; i++) {
                    double point = this.values[i];
                    // NaN and infinite points are not counted in either histogram.
                    if(double.IsNaN(point) || double.IsInfinity(point)) {
                        continue;
                    }
                    int pos = 0;
                    if(intervalSize > 0.0) {
                        pos = (int)((point - min) / intervalSize);
                        // The maximum value maps to index histogramIntervals, one past the end, so
                        // it is clamped into the last bin: with min 0, max 10 and 20 bins, 10
                        // gives 20 and then 19.
                        if(pos == this.histogramIntervals) {
                            pos--;
                        }
                    }
                    // Only points strictly outside mean ± tolerance fail; a point exactly on a
                    // limit passes.
                    if(high < point || low > point) {
                        this.histogramFail[pos]++;
                        if(this.histogramFail[pos] > this.maxHistogramSize) {
                            this.maxHistogramSize = this.histogramFail[pos];
                        }
                    }
                    else {
                        this.histogramPass[pos]++;
                        if(this.histogramPass[pos] > this.maxHistogramSize) {
                            maxHistogramSize = this.histogramPass[pos];
                        }
                    }
                }
            }
        }
    }
}
