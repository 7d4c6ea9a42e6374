/*
 * Shows S11 return-loss results, treating each result's real part as magnitude in dB and its
 * imaginary part as phase in degrees, as the CSV header and the dB/angle S1P format state.
 * SetupControls builds the "Last" grid row, the statistics rows and the graph title.
 * PrepareForResults runs before each measurement: it picks a spot graph, a histogram or a sweep
 * graph from the mode, and clears the statistics unless data is being appended. SetResult then
 * handles each result in turn. It writes a CSV line and an S1P line, updates the graph and the
 * statistics, appends text and fills the "Last" row.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using AxrfDllInterface;

namespace PelneLia
{
	/// <summary>
	/// Measure result for S11 return loss
	/// </summary>
	class MeasureReturnLossResult : MeasureVectorResult
	{
        private const string csvPrompt = "Write return loss results";
        private const string csvHeader = "Channel,Frequency (MHz),Magnitude (dB),Phase (deg)";
        private const string snPPrompt = "Write S1P file";
        private const string snPHeader = "Frequency     S11";
        private const string snPFileFilter = "Touchstone S1P file (*.s1p)|*.s1p|All Files (*.*)|*.*";

        /// <summary>
        /// Last is grid row 0, added by SetupControls; SetResult writes the newest magnitude and
        /// phase into it in every mode.
        /// </summary>
        public enum Rows { Last = 0, Offset };
        private enum Columns { Magnitude = 0, Phase };
        private AxrfDllInterface.DllTypes.ComplexNumber latest;
		/// <summary>
		/// Filled only in the repeat and sweep modes, and kept across runs while AppendData is
		/// true.
		/// </summary>
		private ResultStatistics magnitudeStats = new ResultStatistics();
		private ResultStatistics phaseStats = new ResultStatistics();

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="grid">Result grid</param>
		/// <param name="text">Text results box eg sweep data</param>
		/// <param name="graph">Graph display</param>
		public MeasureReturnLossResult(DataGridView grid, TextBox text, Steema.TeeChart.TChart graph) :
            base(grid,text, graph)
		{
		}

		/// <summary>
		/// Header prompt for results file
		/// </summary>
        protected override string CsvHeader
        {
            get { return csvHeader; }
        }

		/// <summary>
		/// Prompt for results file
		/// </summary>
        protected override string CsvPrompt
        {
            get { return csvPrompt; }
        }

        protected override string SnPHeader
        {
            get { return snPHeader; }
        }

        protected override string SnPPrompt
        {
            get { return snPPrompt; }
        }

        protected override string SnPFileFilter
        {
            get { return snPFileFilter; }
        }

        protected override void SetupControls()
		{
			MeasureMode = ResultKeeper.Mode.SingleSpot;
			AddGridRow("Last");
			SetupStatisticsRows();
			SetGraphTitle("Return loss");
		}

		/// <summary>
		/// Reset the measure result. Called in preparation for a measurement
		/// </summary>
        public override void PrepareForResults(ResultKeeper.Mode mode, bool append, List<double> frequencies)
        { 
			// call base function
			base.PrepareForResults(mode,append,frequencies); 
			// In SingleSpot the statistics are neither cleared nor displayed; only the
			// signal-capture graph is prepared.
			if (MeasureMode == ResultKeeper.Mode.SingleSpot)
			{
				// construct spot graph
				SetupSpotGraph("Return loss - Signal capture","","##0.00;-##0.00","","");
			}
			else
			{
				if (!AppendData)
				{
					magnitudeStats.Clear();
					phaseStats.Clear();
				}
				DisplayStatistics(0,magnitudeStats);
				DisplayStatistics(1,phaseStats);
				// The histogram uses the magnitude statistics' intervals. The sweep graph spans
				// the first to the last frequency, so an empty frequency list throws there.
				if (MeasureMode == ResultKeeper.Mode.RepeatSpot)
				{
					// setup histogram graph
					SetupHistogram("Return loss - Histogram",magnitudeStats.HistogramIntervals);
				}
				else
				{
					// setup sweep graph
                    SetupSweepGraph("Return loss - Frequency sweep", frequencies[0], frequencies[frequencies.Count - 1], "Return loss [dB]", "##0.00;-##0.00");
				}
			}
        }

		/// <summary>
		/// Set measurement result from the measurement server.
		/// Displays the result in various controls and stores it to file if appropriate
		/// </summary>
		/// <param name="e">Measure event</param>
		public override void SetResult(Measure.MeasureResultEvent e)
        {
			// convert to correct measurement event type
            MeasureReturnLoss.MeasureReturnLossResultEvent result = e as MeasureReturnLoss.MeasureReturnLossResultEvent;
			// The channel is written 1-based and the frequency is converted from Hz to MHz, so
			// 1.5e9 is written as 1500.00.
			AddCsvLine(string.Format("{0},{1:0.00},{2:0.000},{3:0.000}",
				result.Channel+1,result.Frequency/1.0e6,result.Result.real,result.Result.imaginary));
            // Keyed by frequency, with the 0-based channel. The base class drops the collected
            // lines when the channel or format changes, so an S1P file holds one channel's sweep.
            AddSnPLine(MeasureVectorResult.DataFormat.dBAngle, result.Channel, result.Frequency, string.Format("{0:0.000}  {1:0.000}",result.Result.real, result.Result.imaginary));

			latest = result.Result;
			if (MeasureMode == ResultKeeper.Mode.SingleSpot)
			{
				// Plots the raw capture array and sets the statistics count to 1 instead of
				// accumulating values.
				SetSpotGraphData(result.ResultArray, result.ResultArray.GetLength(0));
				AdjustSpotGraphLeftAxis();
				SetStatisticsCount(1);
				AppendText(string.Format("Measure channel {0} at {1:0.000} MHz:", result.Channel + 1, result.Frequency / 1.0e6));
			}
			else
			{
				// Each result adds one sample to both statistics, then grid statistic columns 0
				// (magnitude) and 1 (phase) are refreshed.
				magnitudeStats.Add(result.Result.real);
				phaseStats.Add(result.Result.imaginary);
				DisplayStatistics(0,magnitudeStats);
				DisplayStatistics(1,phaseStats);
				switch(MeasureMode)
				{
					case ResultKeeper.Mode.RepeatSpot:
						AppendText(string.Format("Measure channel {0} at {1:0.000} MHz, loop {2}/{3}", result.Channel + 1, result.Frequency/1.0e6,result.Iteration+1, result.TotalIterations));
						// Only magnitude is shown in the histogram; phase stays in the statistics
						// grid.
						SetHistogramData(magnitudeStats);
						break;
					case ResultKeeper.Mode.RepeatSweep:
						AppendText(string.Format("Measure channel {0} at {1:0.000} MHz, loop {2}/{3}", result.Channel + 1, result.Frequency/1.0e6,result.Iteration+1, result.TotalIterations));
						// Only magnitude is plotted, at this frequency, together with the
						// iteration index.
						AddSweepGraphPoint(result.Result.real, result.Frequency, result.Iteration);
						break;
					case ResultKeeper.Mode.SingleSweep:
						AppendText(string.Format("Measure channel {0} at {1:0.000} MHz:", result.Channel + 1, result.Frequency/1.0e6));
						AddSweepGraphPoint(result.Result.real, result.Frequency, result.Iteration);
						break;
				}
			}
			// Printed in every mode after the mode-specific heading line.
			AppendText(string.Format("{0:0.000} {1:0.000}",result.Result.real, result.Result.imaginary));
			SetStatisticsValue((int)Rows.Last,(int)Columns.Magnitude,result.Result.real);
			SetStatisticsValue((int)Rows.Last,(int)Columns.Phase,result.Result.imaginary);
		}
    }
}
