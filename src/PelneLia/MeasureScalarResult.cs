/*
 * Shows scalar power results: a "Last" row above the shared statistics block, an IF or IQ trace
 * for a single spot, a pass/fail histogram for repeated spots, and one point per frequency for
 * sweeps. PrepareForResults picks the chart for the run, and each SetResult then adds a CSV line
 * and a log line, updates the statistics and extends the chart.
 */
using System.Collections.Generic;
using Steema.TeeChart;
using Steema.TeeChart.Styles;
using System.Windows.Forms;

namespace PelneLia
{
  internal class MeasureScalarResult : MeasureResultDisplay
  {
    #region Public methods
    public MeasureScalarResult(DataGridView grid, TextBox text, TChart graph)
      : base(grid, text, graph)
    {
      multiResultData = new ResultStatistics();

      // Seventeen labels at steps of 64, from 0 to 1024, mark the bins of the IF spot trace.
      ifSpotLabels = new double[17];
      double bin = 0;
      for (int i = 0; i < 17; i++)
      {
        ifSpotLabels[i] = bin;
        bin += 64;
      }
    }
    #endregion

    protected override string CsvPrompt
    {
      get { return csvPrompt; }
    }

    protected override string CsvHeader
    {
      get { return csvHeader; }
    }

    #region MeasureResultDisplay members
    /// <summary>
    /// Runs inside the base constructor, before this class's constructor body, so multiResultData
    /// is still null here and is not used. The "Last" row makes it row 0 and puts the statistics
    /// block at row 1.
    /// </summary>
    protected override void SetupControls()
    {
      MeasureMode = Mode.SingleSpot;
      AddGridRow("Last");
      SetupStatisticsRows();

      SetGraphTitle("Scalar");
    }

    public override void PrepareForResults(Mode mode, bool append, List<double> frequencies)
    {
      // The base call comes first because it updates AppendData and MeasureMode, which the
      // branches below read.
      base.PrepareForResults(mode, append, frequencies);
      if (MeasureMode == Mode.SingleSpot)
      {
        SetupSpotGraph("Scalar", "Power [dBm]", "##0.00;-##0.00", "", "");
      }
      else
      {
        if (!AppendData)
        {
          // Values collected so far are kept when the run appends to the previous one.
          multiResultData.Clear();
        }
        DisplayStatistics(0, multiResultData);
        if (MeasureMode == Mode.RepeatSpot)
        {
          SetupHistogram("Scalar - Histogram", multiResultData.HistogramIntervals);
        }
        else
        {
          // The sweep modes read the first and last entries, so they need a non-empty frequency
          // list.
          SetupSweepGraph("Scalar - Frequency sweep",
            frequencies[0], frequencies[frequencies.Count - 1],
            "Power [dBm]", "##0.00;-##0.00");
        }
      }
    }

    public override void SetResult(Measure.MeasureResultEvent e)
    {
      MeasureScalar.MeasureScalarResultEvent msg = e as MeasureScalar.MeasureScalarResultEvent;

      // Set up CSV data in case we want it
      AddCsvLine(string.Format("Ch {0}->{1},{2:0.000},{3:.0},{4:0.000}",
        msg.SourceChannel + 1, msg.MeasureChannel + 1,
        msg.Level, msg.Frequency / 1e6, msg.Result));

      latest = msg.Result;
      if (MeasureMode == Mode.SingleSpot)
      {
        if (msg.Task == SystemWorker.Task.MeasureScalar)
        {
          SetupSpotGraph("Scalar - IF data", "Power [dBm]", "##0.00;-##0.00", "1024 point FFT", "##0;-##0");
          // The bottom axis spans 0 to the array length, and the fixed labels mark every 64th bin.
          SetSpotGraphData(msg.ResultArray, msg.ResultArray.GetLength(0));
          SetGraphBottomAxisLabels(ifSpotLabels, "", true);
        }
        else if (msg.Task == SystemWorker.Task.MeasureScalarIQ)
        {
          MeasureScalarIQ.MeasureScalarIQResultEvent iqEvent = e as MeasureScalarIQ.MeasureScalarIQResultEvent;
          SetupSpotGraph("Scalar - IQ data", "Power [dBm]", "##0.00;-##0.00", "Frequency [kHz]", "##0.000;-##0.000");
          SetSpotGraphData(msg.ResultArray, iqEvent.Frequencies);
        }
        // A single spot always counts as one result.
        SetStatisticsCount(1);
        AppendText(string.Format("Measure channel {0} -> {1} at {2:.000} MHz: {3:0.000} dBm",
          msg.SourceChannel + 1, msg.MeasureChannel + 1, msg.Frequency / 1e6, msg.Result));
      }
      else
      {
        // Repeat and sweep modes add every result to the running statistics and show the updated
        // values straight away.
        multiResultData.Add(latest);
        DisplayStatistics(0, multiResultData);

        switch (MeasureMode)
        {
          case Mode.RepeatSpot:
            AppendText(string.Format("Measure channel {0} -> {1} at {2:.000} MHz, loop {3}/{4}: {5:0.000} dBm",
              msg.SourceChannel + 1, msg.MeasureChannel + 1, msg.Frequency / 1e6,
              msg.Iteration + 1, msg.TotalIterations, msg.Result));
            SetHistogramData(multiResultData);
            break;

          case Mode.RepeatSweep:
            AppendText(string.Format("Measure channel {0} -> {1} at {2:.000} MHz, loop {3}/{4}: {5:0.000} dBm",
              msg.SourceChannel + 1, msg.MeasureChannel + 1, msg.Frequency / 1e6,
              msg.Iteration + 1, msg.TotalIterations, msg.Result));
            AddSweepGraphPoint(msg.Result, msg.Frequency, msg.Iteration);
            break;

          case Mode.SingleSweep:
            AppendText(string.Format("Measure channel {0} -> {1} at {2:.000} MHz: {3:0.000} dBm",
              msg.SourceChannel + 1, msg.MeasureChannel + 1, msg.Frequency / 1e6, msg.Result));
            AddSweepGraphPoint(msg.Result, msg.Frequency, msg.Iteration);
            break;
        }
      }
      // The "Last" cell at row 0 gets the newest result in every mode.
      SetStatisticsValue(0, 0, latest);
    }
    #endregion

    #region Private members

    const string csvPrompt = "Write scalar results";
    const string csvHeader = "Channels,Level (dBm),Frequency (MHz),Result (dBm)";
    
    double[] ifSpotLabels;
    private enum Rows { Last, Offset }

    private double latest;
    private ResultStatistics multiResultData;

    #endregion
  }
}
