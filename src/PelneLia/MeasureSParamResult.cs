using System.Collections.Generic;
using System.Windows.Forms;
using AxrfDllInterface;

namespace PelneLia
{
    /// <summary>
    /// Result display for S Parameter measurements
    /// </summary>
    public class MeasureSParamResult : MeasureVectorResult
    {
        private const string csvPrompt = "Write S parameter results";
        private const string csvHeader = "Channel,Frequency,S11 dB,S11 angle,S21 dB,S21 angle,S12 dB,S12 angle,S22 dB,S22 angle";
        private const string snPPrompt = "Write S2P file";
        private const string snPHeader = "Frequency     S11              S21              S12              S22";
        private const string snPFileFilter = "Touchstone S2P file (*.s2p)|*.s2p|All Files (*.*)|*.*";

        /// <summary>
        /// The first four rows share the index order of DataItems: S11, S12, S21, S22.
        /// StatisticsFor is the label row that follows them.
        /// </summary>
        private enum Rows { S11 = 0, S12, S21, S22, StatisticsFor, Offset };
        private enum Column { Amplitude = 0, Phase = 1 };

        private AxrfDllInterface.DllTypes.ComplexNumber[] latest;

        private Rows currentRow;

        public enum DataItems { S11 = 0, S12, S21, S22 }
        private DataItems histogramDataItem;

        /// <summary>
        /// currentRow is used as the first index here, so it is expected to hold one of S11 to S22.
        /// </summary>
        private ResultStatistics CurrentResult(Column dimension)
        {
            return statisticsResults[(int)currentRow, (int)dimension];
        }

        /// <summary>
        /// Update the latest result
        /// </summary>
        private void SetStatisticResult(DataItems item, AxrfDllInterface.DllTypes.ComplexNumber result)
        {
            // Column 0 takes the real part and column 1 the imaginary part. In this display these
            // carry the dB value and the angle, as the CSV header names them.
            SetStatisticsValue((int)item, 0, result.real);
            SetStatisticsValue((int)item, 1, result.imaginary);
        }

		/// <summary>
		/// Add to the statistics results
		/// </summary>
        private void AddStatisticResult(DataItems item, AxrfDllInterface.DllTypes.ComplexNumber result)
        {
            // amplitude
            statisticsResults[(int)item, (int)Column.Amplitude].Add(result.real);
            // phase
            statisticsResults[(int)item, (int)Column.Phase].Add(result.imaginary);
            // display latest result
            SetStatisticResult(item, result);
        }

        /// <summary>
        /// Titles are indexed by DataItems and must follow its order.
        /// </summary>
        private string[] histogramTitles = new string[]{"S parameter S11 - Histogram",
                                                        "S parameter S12 - Histogram",
                                                        "S parameter S21 - Histogram",
                                                        "S parameter S22 - Histogram"};
        private string[] sweepTitles = new string[]{"S11","S12","S21","S22"};
        /// <summary>
        /// Indexed as [data item, column], where the column is amplitude or phase.
        /// </summary>
        private ResultStatistics[,] statisticsResults = new ResultStatistics[4,2];
        private bool[] displaySweepDataItem = new bool[4];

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
                    string title = histogramTitles[(int)histogramDataItem];
                    // The histogram always shows the amplitude column of the chosen item.
                    ResultStatistics stats = statisticsResults[(int)histogramDataItem,(int)Column.Amplitude];
                    SetHistogramData(stats,title);
                }
            }
        }

		/// <summary>
		/// List of sweep graph data items to display
		/// </summary>
        public DataItems[] SweepGraphDataItems
        {
            get
            {
                int count = 0;
                int i;
                // Enabled flags are counted first so the array can be sized exactly. Items are
                // then listed in enum order.
                for(i=0; i < displaySweepDataItem.GetLength(0); i++)
                {
                    if (displaySweepDataItem[i] == true)
                    {
                        count++;
                    }
                }
                if (count == 0)
                {
                    // Null, not an empty array, is returned when no line is enabled.
                    return null;
                }
                DataItems[] result = new DataItems[count];
                int resultIndex = 0;
                for(i=0; i < displaySweepDataItem.GetLength(0); i++)
                {
                    if (displaySweepDataItem[i] == true)
                    {
                        result[resultIndex++] = (DataItems)i;
                    }
                }
                return result; 
            }
            set
            {
                // disable all line series
                int i;
                // All flags are cleared first so that items missing from the new list end up
                // hidden.
                for(i=0; i < displaySweepDataItem.GetLength(0); i++)
                {
                    displaySweepDataItem[i] = false;
                }
                // enable the line series from the given data items
                if (value != null && value.GetLength(0) > 0)
                {
                    foreach(DataItems item in value)
                    {
                        displaySweepDataItem[(int)item] = true;
                    }
                }
                // display the results
                for (uint j=0; j < displaySweepDataItem.GetLength(0); j++)
                {
                    // Every line is pushed to the graph so the chart matches the flags.
                    ShowSweepLine(j,displaySweepDataItem[j]);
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
            // The flag is stored even outside sweep mode and takes effect when the sweep graph is
            // next set up.
            displaySweepDataItem[(int)dataItem] = show;
            if (CurrentGraph == GraphMode.Sweep)
            {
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
        public MeasureSParamResult(DataGridView grid, TextBox text, Steema.TeeChart.TChart graph)
            : base(grid, text, graph)
        {
            // Four data items by two columns. Every line starts visible.
            for (var i=0; i < 4; i++)
            {
                displaySweepDataItem[i] = true; // by default all line series are visible
                for (var j=0; j < 2; j++)
                {
                    statisticsResults[i,j] = new ResultStatistics();
                }
            }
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

		/// <summary>
		/// Function for when a result grid cell is changed
		/// </summary>
		public void GridCellChanged()
        { 
            // check if selection row has changed
			Rows oldRow = currentRow;
            int newSelectedRow = GetSelectedStatisticRow();
            // Only the four S-parameter rows change the selection. Clicking any other row keeps
            // the previous choice.
            if (-1 < newSelectedRow && newSelectedRow < 4)
            {
                currentRow = (Rows)newSelectedRow;
            }
            // The statistics are redrawn only when the selection really changed, and never in
            // single spot mode.
            if (MeasureMode != ResultKeeper.Mode.SingleSpot && (oldRow != currentRow))
            {
                // refresh the statistics display
                DisplayStatistics(0, CurrentResult(Column.Amplitude));
                DisplayStatistics(1, CurrentResult(Column.Phase));
                // The label row names which parameter the statistics below belong to.
                SetStatisticsText((int)Rows.StatisticsFor,0,currentRow.ToString());
            }
        }

        protected override void SetupControls()
        {
            MeasureMode = ResultKeeper.Mode.SingleSpot;
            // construct rows for live measurement results
            for (Rows i=Rows.S11; i < Rows.StatisticsFor; i++)
            {
                // Row labels are taken from the enum names, so renaming an enum member changes the
                // grid text.
                AddGridRow(i.ToString());
            }
            AddGridBoldRow("Stats for");
            // construct rows for statistics results
			SetupStatisticsRows();
			// setup graph titles
			SetGraphTitle("S-Parameters");
 			SetSweepTitles(sweepTitles);
        }

		/// <summary>
		/// Reset the measure result. Called in preparation for a measurement
		/// </summary>
        public override void PrepareForResults(ResultKeeper.Mode mode, bool append, List<double> frequencies)
        {
            // call base function
			base.PrepareForResults(mode,append,frequencies);
			// Unlike the noise display, statistics are cleared here in single spot mode too,
			// unless appending.
			if (!AppendData)
			{
				for (var i=0; i < 4; i++)
				{
					for (var j=0; j < 2; j++)
						statisticsResults[i,j].Clear();
				}
			}
			if (MeasureMode == ResultKeeper.Mode.SingleSpot)
			{
				// construct spot graph
				SetupSpotGraph("S-Parameters - Signal capture","","##0.00;-##0.00","","");
			}
			else
			{
				// refresh the statistics display
				DisplayStatistics(0, CurrentResult(Column.Amplitude));
				DisplayStatistics(1, CurrentResult(Column.Phase));
				if (MeasureMode == ResultKeeper.Mode.RepeatSpot)
				{
					// setup histogram graph
					SetupHistogram(histogramTitles[(int)histogramDataItem], statisticsResults[(int)histogramDataItem,(int)Column.Amplitude].HistogramIntervals);
				}
				else   // single or repeat sweep mode
				{
					// setup sweep graph
                    SetupSweepGraph("S-Parameters - Frequency sweep", frequencies[0], frequencies[frequencies.Count - 1], "Magnitude [dB]", "##0.00;-##0.00");
				}
				// Picks up a changed grid selection and names the parameter the statistics belong to.
				// currentRow keeps an S parameter row, as CurrentResult needs, when the selection is
				// elsewhere.
				GridCellChanged();
				SetStatisticsText((int)Rows.StatisticsFor,0,currentRow.ToString());
			}
        }

		/// <summary>
		/// Set measurement result from the measurement server.
		/// Displays the result in various controls and stores it to file if appropriate
		/// </summary>
		/// <param name="e">Measurement event</param>
		public override void SetResult(Measure.MeasureResultEvent e)
        {
			// convert to correct measurement event type
            MeasureSParameter.MeasureSParameterResultEvent result = e as MeasureSParameter.MeasureSParameterResultEvent;

			// The event delivers S11, S21, S12, S22 in that order. The CSV and SnP lines keep this
			// order, which is also the Touchstone 2-port column order.
			var latestS11 = result.Result[(int)MeasureSParameter.MeasureSParameterResultEvent.SParamIndex.S11];
			var latestS21 = result.Result[(int)MeasureSParameter.MeasureSParameterResultEvent.SParamIndex.S21];
			var latestS12 = result.Result[(int)MeasureSParameter.MeasureSParameterResultEvent.SParamIndex.S12];
			var latestS22 = result.Result[(int)MeasureSParameter.MeasureSParameterResultEvent.SParamIndex.S22];
			AddCsvLine(string.Format("{0},{1:.0},{2:0.000},{3:0.000},{4:0.000},{5:0.000},{6:0.000},{7:0.000},{8:0.000},{9:0.000}",
							result.Channel + 1,
							result.Frequency / 1.0e6,
							latestS11.real,latestS11.imaginary,latestS21.real,latestS21.imaginary,latestS12.real,latestS12.imaginary,latestS22.real,latestS22.imaginary));
            // Stored as dB and angle, so the S2P option line reads DB.
            AddSnPLine(DataFormat.dBAngle, result.Channel, result.Frequency, string.Format("{0:0.000} {1:0.000}  {2:0.000} {3:0.000}  {4:0.000} {5:0.000}  {6:0.000} {7:0.000}",
                            latestS11.real, latestS11.imaginary, latestS21.real, latestS21.imaginary, latestS12.real, latestS12.imaginary, latestS22.real, latestS22.imaginary));
            // The array reference is kept as it stands.
            latest = result.Result;

			if (MeasureMode == ResultKeeper.Mode.SingleSpot)
			{
				// The raw capture array is plotted in full.
				SetSpotGraphData(result.ResultArray, result.ResultArray.GetLength(0));
				
				AdjustSpotGraphLeftAxis();
				SetStatisticResult(DataItems.S11,latestS11);
				SetStatisticResult(DataItems.S12,latestS12);
				SetStatisticResult(DataItems.S21,latestS21);
				SetStatisticResult(DataItems.S22,latestS22);
				// A single spot counts as one sample in the statistics display.
				SetStatisticsCount(1);
				AppendText(string.Format("Measure channel {0} at {1:0.000} MHz:", result.Channel + 1, result.Frequency / 1.0e6));
			}
			else
			{
				AddStatisticResult(DataItems.S11,latestS11);
				AddStatisticResult(DataItems.S12,latestS12);
				AddStatisticResult(DataItems.S21,latestS21);
				AddStatisticResult(DataItems.S22,latestS22);
				DisplayStatistics(0, CurrentResult(Column.Amplitude));
				DisplayStatistics(1, CurrentResult(Column.Phase));
				switch(MeasureMode)
				{
					case ResultKeeper.Mode.RepeatSpot:
						AppendText(string.Format("Measure channel {0} at {1:.000} MHz, loop {2}/{3}", result.Channel + 1, result.Frequency/1.0e6,result.Iteration+1, result.TotalIterations));
						// The histogram shows the amplitude of the item chosen for it, as its title says.
						SetHistogramData(statisticsResults[(int)histogramDataItem,(int)Column.Amplitude]);
						break;
					case ResultKeeper.Mode.RepeatSweep:
						AppendText(string.Format("Measure channel {0} at {1:0.000} MHz, loop {2}/{3}", result.Channel + 1, result.Frequency/1.0e6,result.Iteration+1, result.TotalIterations));
						break;
					case ResultKeeper.Mode.SingleSweep:
						AppendText(string.Format("Measure channel {0} at {1:0.000} MHz:", result.Channel + 1, result.Frequency/1.0e6));
						break;
				}
				if (MeasureMode != ResultKeeper.Mode.RepeatSpot)
				{
					// Only the real part, the dB magnitude, is plotted on the sweep graph.
					AddSweepGraphPoint((uint)DataItems.S11,latestS11.real, result.Frequency, result.Iteration);
					AddSweepGraphPoint((uint)DataItems.S12,latestS12.real, result.Frequency, result.Iteration);
					AddSweepGraphPoint((uint)DataItems.S21,latestS21.real, result.Frequency, result.Iteration);
					AddSweepGraphPoint((uint)DataItems.S22,latestS22.real, result.Frequency, result.Iteration);
				}
			}
			// These per-parameter lines follow the mode-specific heading line in every mode.
			AppendText(string.Format("S11 {0:0.000}  {1:0.000}", latestS11.real, latestS11.imaginary));
			AppendText(string.Format("S12 {0:0.000}  {1:0.000}", latestS12.real, latestS12.imaginary));
			AppendText(string.Format("S21 {0:0.000}  {1:0.000}", latestS21.real, latestS21.imaginary));
			AppendText(string.Format("S22 {0:0.000}  {1:0.000}", latestS22.real, latestS22.imaginary));
		}
    }
}
