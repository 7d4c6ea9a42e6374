using System.Windows.Forms;
using System.Collections.Generic;

namespace PelneLia
{
    /// <summary>
    /// Result display for noise measurements
    /// </summary>
    public class MeasureNoiseResult : MeasureResultDisplay
    {
        /// <summary>
        /// Row 0 of the statistics grid holds the most recent figure and gain in every measure
        /// mode.
        /// </summary>
        private enum Rows { Last = 0, Offset };

        /// <summary>
        /// These values index statisticsResults, histogramTitles, sweepTitles and
        /// displaySweepDataItem, so all four must keep this order.
        /// </summary>
        public enum DataItems { Figure = 0, Gain };
        private DataItems histogramDataItem;
        private string[] histogramTitles = new string[]{"Noise figure - Histogram", "Noise gain - Histogram"};
        private string[] sweepTitles = new string[]{"Noise figure","Gain"};
        private double latestGain;
        private double latestFigure;
        /// <summary>
        /// One visibility flag per DataItems value. Both flags are set true in the constructor.
        /// </summary>
        private bool[] displaySweepDataItem = new bool[2];

        /// <summary>
        /// Which data item to display in the histogram graph
        /// </summary>
        public DataItems HistogramDataItem
        { 
            get { return histogramDataItem; }
            set 
            { 
                histogramDataItem = value;
                if (CurrentGraph == GraphMode.Histogram)
                {
                    // The title and the statistics come from the same index, so the histogram
                    // label always matches its data.
                    string title = histogramTitles[(int)histogramDataItem];
			        ResultStatistics stats = statisticsResults[(int)histogramDataItem];
                    SetHistogramData(stats,title);
                }
            }
         }

        private ResultStatistics[] statisticsResults = new ResultStatistics[2];

		/// <summary>
		/// Sweep graph data items to display
		/// </summary>
        public DataItems[] SweepGraphDataItems 
        {
 	        get 
            { 
                // Items come back in enum order, Figure before Gain.
                if (displaySweepDataItem[(int)DataItems.Figure] && displaySweepDataItem[(int)DataItems.Gain])
                {
                    DataItems[] result = new DataItems[2];
                    result[0] = DataItems.Figure;
                    result[1] = DataItems.Gain;
                    return result;
                }
                else if (displaySweepDataItem[(int)DataItems.Figure])
                {
                    DataItems[] result = new DataItems[1];
                    result[0] = DataItems.Figure;
                    return result;
                }
                else if (displaySweepDataItem[(int)DataItems.Gain])
                {
                    DataItems[] result = new DataItems[1];
                    result[0] = DataItems.Gain;
                    return result;
                }
                // Null, not an empty array, is returned when no line is enabled.
                return null;
            }
            set 
            {
                // disable all line series
                displaySweepDataItem[(int)DataItems.Figure] = false;
                displaySweepDataItem[(int)DataItems.Gain] = false;
                // enable the line series from the given data items
                if (value != null && value.GetLength(0) > 0)
                {
                    foreach(DataItems item in value)
                    {
                        displaySweepDataItem[(int)item] = true;
                    }
                }
                // display the results
                for (uint i=0; i < displaySweepDataItem.GetLength(0); i++)
                {
                    // Every line is pushed to the graph, the hidden ones as well as the shown
                    // ones, so the chart matches the flags exactly.
                    ShowSweepLine(i,displaySweepDataItem[i]);
                }
            }
        }

		/// <summary>
		/// Enable display of a specific sweep graph data item
		/// </summary>
		/// <param name="dataItem">The selected data item></param>
		/// <param name="show">True to display the line, otherwise its hidden</param>
        public void ShowSweepLine(DataItems dataItem, bool show)
        {
            // The flag is stored even outside sweep mode, so the choice takes effect when a sweep
            // graph is next set up.
            displaySweepDataItem[(int)dataItem] = show;
            if (CurrentGraph == GraphMode.Sweep)
            {
                // This calls the base overload that takes a line index as uint.
                ShowSweepLine((uint)dataItem, show);
            }
        }

		/// <summary>
		/// Get the enable state of a specific data item in the sweep graph
		/// </summary>
		/// <param name="dataItem">The selected data item></param>
		/// <returns>True if the line is displayed, otherwise it's hidden</returns>
        public bool ShowSweepLine(DataItems dataItem)
        {
            return displaySweepDataItem[(int)dataItem];
        }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="grid">Result grid</param>
		/// <param name="text">Text results box eg sweep data</param>
		/// <param name="graph">Graph display</param>
		public MeasureNoiseResult(DataGridView grid, TextBox text, Steema.TeeChart.TChart graph) : base (grid,text,graph)
        {
            // One statistics object per data item. They must exist before PrepareForResults calls
            // Clear on them.
            statisticsResults[(int)DataItems.Figure] = new ResultStatistics();
            statisticsResults[(int)DataItems.Gain] = new ResultStatistics();
            // by default both lines are visible in graph
            displaySweepDataItem[(int)DataItems.Figure] = true;
            displaySweepDataItem[(int)DataItems.Gain] = true;
        }

		/// <summary>
		/// Header prompt for results file
		/// </summary>
        protected override string CsvHeader
        {
 	        get { return csvHeader; }
        }
		/// <summary>
		/// The column order matches the AddCsvLine format in SetResult: channels, MHz, gain,
		/// figure.
		/// </summary>
		private const string csvHeader = "Channels,Frequency (MHz),Gain,Figure";

        /// <summary>
		/// Prompt for results file
		/// </summary>
        protected override string CsvPrompt
        {
 	        get { return csvPrompt; }
        }
        private const string csvPrompt = "Write noise results";

        /// <summary>
        /// These are the grid value columns used with Rows.Last.
        /// </summary>
        private enum Columns { Figure = 0, Gain };

        protected override void SetupControls()
		{
			// The display starts in single spot mode until PrepareForResults sets the real mode.
			MeasureMode = ResultKeeper.Mode.SingleSpot;
			AddGridRow("Last");
			SetupStatisticsRows();
			SetGraphTitle("Noise");
 			SetSweepTitles(sweepTitles);
		}

        public override void PrepareForResults(ResultKeeper.Mode mode, bool append, List<double> frequencies)
        { 
			base.PrepareForResults(mode,append,frequencies);
			// Single spot only clears the graph. The accumulated statistics are left as they are.
			if (MeasureMode == ResultKeeper.Mode.SingleSpot)
            {
				ClearGraph("Noise");
			}
			else
            {
				// When appending, statistics keep building across successive measurement runs.
				if (!AppendData)
				{ 
					statisticsResults[(int)DataItems.Figure].Clear();
					statisticsResults[(int)DataItems.Gain].Clear();
				}
                // The statistics are redisplayed even when they are empty, so values from an
                // earlier run are replaced.
                DisplayStatistics(0, statisticsResults[(int)DataItems.Figure]);
                DisplayStatistics(1, statisticsResults[(int)DataItems.Gain]);
				// The sweep branch reads frequencies[0] and the last element, so frequencies must
				// not be empty in sweep modes.
				if (MeasureMode == ResultKeeper.Mode.RepeatSpot)
				{
					// setup histogram graph
					SetupHistogram(histogramTitles[(int)histogramDataItem], statisticsResults[(int)histogramDataItem].HistogramIntervals);
				}
				else
				{
					// setup sweep graph
                    SetupSweepGraph("Noise - Frequency sweep", frequencies[0], frequencies[frequencies.Count-1], "[dB]", "##0.00;-##0.00");
				}
			}
        }

		/// <summary>
		/// Set measurement result from the measurement server.
		/// Displays the result in various controls and is also stored to file if appropriate
		/// </summary>
		/// <param name="e">Measurement event</param>
		public override void SetResult(Measure.MeasureResultEvent e)
		{
			// convert to correct measurement event type
            MeasureNoise.MeasureNoiseResultEvent result = e as MeasureNoise.MeasureNoiseResultEvent;
			// Channels are written 1-based and the frequency is converted from Hz to MHz, so 1.5e9
			// Hz is written as "1500.0".
			AddCsvLine(string.Format("Ch {0}->{1},{2:.0},{3:0.000},{4:0.000}",result.SourceChannel+1, result.MeasureChannel+1, result.Frequency/1.0e6, result.NoiseGain, result.NoiseFigure));
			latestGain = result.NoiseGain;
			latestFigure = result.NoiseFigure;

			// Single spot only logs text. No statistics or graph points are added.
			if (MeasureMode == ResultKeeper.Mode.SingleSpot)
            {
				AppendText(string.Format("Noise channel {0} -> {1} at {2:.000} MHz. Gain {3:0.000}, noise figure {4:0.000}",
                    result.SourceChannel + 1,
                    result.MeasureChannel+1, 
                    result.Frequency/1.0e6,
					latestGain,
					latestFigure));
			}
			else
            {
				// add to statistics
				statisticsResults[(int)DataItems.Figure].Add(latestFigure);
				statisticsResults[(int)DataItems.Gain].Add(latestGain);
				// Statistics rows 0 and 1 hold figure and gain, in the same order as DataItems.
				DisplayStatistics(0,statisticsResults[(int)DataItems.Figure]);
				DisplayStatistics(1,statisticsResults[(int)DataItems.Gain]);
				// add to result text
				switch(MeasureMode)
				{
					case ResultKeeper.Mode.RepeatSpot:
						AppendText(string.Format("Noise channel {0} -> {1} at {2:.000} MHz, loop {3}/{4}. Gain {5:0.000}, noise figure  {6:0.000}", 
							result.SourceChannel + 1,
							result.MeasureChannel+1, 
							result.Frequency/1.0e6,
							result.Iteration+1, 
							result.TotalIterations, 
							latestGain,
							latestFigure));
						// The histogram is rebuilt after every repeat so it follows the growing
						// sample set.
						SetHistogramData(statisticsResults[(int)histogramDataItem],histogramTitles[(int)histogramDataItem]);
						break;
					case ResultKeeper.Mode.RepeatSweep:
						AppendText(string.Format("Noise channel {0} -> {1} at {2:.000} MHz, loop {3}/{4}. Gain {5:0.000}, noise figure  {6:0.000}", 
							result.SourceChannel + 1,
							result.MeasureChannel+1, 
							result.Frequency/1.0e6,
							result.Iteration+1, 
							result.TotalIterations, 
							latestGain,
							latestFigure));
						break;
					case ResultKeeper.Mode.SingleSweep:
						AppendText(string.Format("Noise channel {0} -> {1} at {2:.000} MHz. Gain {3:0.000}, noise figure {4:0.000}",
                            result.SourceChannel + 1,
                            result.MeasureChannel+1, 
                            result.Frequency/1.0e6,
							latestGain,
							latestFigure));
						break;
				}
				// Both sweep modes plot figure and gain against frequency, with one point per
				// iteration.
				if (MeasureMode != ResultKeeper.Mode.RepeatSpot)
				{
					AddSweepGraphPoint((uint)DataItems.Figure,latestFigure, result.Frequency, result.Iteration);
					AddSweepGraphPoint((uint)DataItems.Gain,latestGain, result.Frequency, result.Iteration);
				}
			}
			// The Last row is updated in every mode, single spot included.
			SetStatisticsValue((int)Rows.Last,(int)Columns.Figure,latestFigure);
			SetStatisticsValue((int)Rows.Last,(int)Columns.Gain,latestGain);
		}
    }
}
