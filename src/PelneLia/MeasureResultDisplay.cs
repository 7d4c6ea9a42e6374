/*
 * Routes measurement results into three controls: a statistics grid, a text log and a chart. The
 * base constructor runs the subclass's SetupControls, which adds grid rows above the statistics
 * block through AddGridRow and then calls SetupStatisticsRows; rowOffset ends up as the index of
 * the first statistics row. Before each run, PrepareForResults decides whether new data extends
 * the previous run, then clears and grays the statistics. SetResult feeds each result into the
 * grid, log and chart. The chart helpers switch among a single-spot line, a stacked pass/fail
 * histogram and one line series per sweep line and iteration, recording which one is shown in
 * graphMode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Steema.TeeChart;
using Steema.TeeChart.Styles;

namespace PelneLia
{
  public abstract class MeasureResultDisplay : ResultKeeper
  {
    #region Public types
    public enum GraphMode
    {
      None = 0,
      SingleSpot = 1,
      Histogram = 2,
      Sweep = 3,
    }
    #endregion

    #region Public methods
    protected MeasureResultDisplay(DataGridView grid, TextBox text, TChart graph)
      : base(graph, null, text)
    {
      this.grid = grid;
      this.text = text;
      this.graph = graph;
      // One sweep line by default; SetSweepTitles replaces this count and every per-line array
      // sized from it.
      sweepLines = 1;
      sweepGraphLines = new Line[sweepLines];
      SetupControls();
      // The null checks keep any arrays that a SetupControls override has already allocated, for
      // example through SetSweepTitles.
      if (currentIteration == null)
      {
        currentIteration = new int[sweepLines];
        for (int i = 0; i < sweepLines; i++)
        {
          currentIteration[i] = int.MinValue;
        }
      }
      if (sweepLineVisible == null)
      {
        sweepLineVisible = new bool[sweepLines];
        for (int i = 0; i < sweepLines; i++)
        {
          sweepLineVisible[i] = true;
        }
      }
      if (sweepGraphLines == null)
      {
        sweepGraphLines = new Line[sweepLines];
      }
      if (graph != null)
      {
        graph.Legend.Visible = false;
      }
    }

    public virtual void PrepareForResults(Mode mode, bool append, List<double> frequencies)
    {
      // Appending needs all of these: a request to append, a mode other than SingleSpot, the same
      // mode as the last run, a non-empty frequency list, and matching end frequencies (a stored 0
      // means no previous run). Example: the last sweep covered 1e6 to 6e9 Hz and the new one
      // covers 1e6 to 6e9 Hz, so the run appends; a new start of 2e6 Hz starts over.
      AppendData = append && mode != Mode.SingleSpot && MeasureMode == mode
        && frequencies != null && frequencies.Count > 0
        && (minFrequency == 0 || frequencies[0] == minFrequency)
        && (maxFrequency == 0 || frequencies[frequencies.Count - 1] == maxFrequency);
      MeasureMode = mode;
      // The stored end frequencies change only when a list is given, so a call with null keeps the
      // old ones for the next comparison.
      if (frequencies != null && frequencies.Count > 0)
      {
        minFrequency = frequencies[0];
        maxFrequency = frequencies[frequencies.Count - 1];
      }
      // The pass/fail bars are shown only in RepeatSpot mode, where the histogram uses them.
      if (barFail != null)
      {
        barFail.Visible = MeasureMode == Mode.RepeatSpot;
      }
      if (barPass != null)
      {
        barPass.Visible = MeasureMode == Mode.RepeatSpot;
      }
      if (!AppendData)
      {
        ClearStatistics();
      }
      GrayStatistics();
      // Separates this run's log lines from the previous run's lines with a blank line.
      AppendEmptyLine();
    }

    public abstract void SetResult(Measure.MeasureResultEvent e);

    public GraphMode CurrentGraph
    {
      get { return graphMode; }
    }
    #endregion

    #region Protected members
    /// <summary>
    /// Offsets from rowOffset; the order must match the AddGridRow calls in SetupStatisticsRows and
    /// the flag arrays in GrayStatistics.
    /// </summary>
    protected enum StatisticRows
    {
      Mean = 0,
      Max = 1,
      Min = 2,
      Range = 3,
      StdDev = 4,
      HighLimit = 5,
      LowLimit = 6,
      Count = 7,
    }

    protected abstract void SetupControls();

    /// <summary>
    /// Each added row moves rowOffset down by one, so rows added before SetupStatisticsRows sit
    /// above the statistics block.
    /// </summary>
    protected void AddGridRow(string name)
    {
      DataGridViewRow row = new DataGridViewRow();
      row.CreateCells(grid);
      row.HeaderCell.Value = name;
      grid.Rows.Add(row);
      rowOffset++;
    }

    protected void AddGridBoldRow(string name)
    {
      DataGridViewRow row = new DataGridViewRow();
      row.CreateCells(grid);
      row.HeaderCell.Value = name;
      // The bold style is created once, from the row-header font, and shared by every bold row;
      // the row needs at least one cell.
      if (boldStyle == null)
      {
        boldStyle = new DataGridViewCellStyle();
        boldStyle.Font = new Font(grid.RowHeadersDefaultCellStyle.Font, FontStyle.Bold);
      }
      row.HeaderCell.Style = boldStyle;
      row.Cells[0].Style = boldStyle;
      grid.Rows.Add(row);
      rowOffset++;
    }

    /// <summary>
    /// Blanks the first `columns` cells of every row, including rows above the statistics block;
    /// columns stays 0 until SetupStatisticsRows sets it, and before that nothing is cleared.
    /// </summary>
    protected void ClearStatistics()
    {
      foreach (DataGridViewRow row in grid.Rows)
      {
        for (int column = 0; column < columns; column++)
        {
          row.Cells[column].Value = "";
        }
      }
    }

    /// <summary>
    /// Adds the eight statistics rows and then restores rowOffset so it points at the Mean row.
    /// Example: a subclass that first adds a "Last" row gets rowOffset 1, so Mean is row 1 and
    /// Count is row 8.
    /// </summary>
    protected void SetupStatisticsRows()
    {
      int offset = rowOffset;
      AddGridRow("Mean");
      AddGridRow("Max");
      AddGridRow("Min");
      AddGridRow("Range");
      AddGridRow("Std. dev.");
      AddGridRow("High limit");
      AddGridRow("Low limit");
      AddGridRow("Count");
      rowOffset = offset;
      columns = grid.ColumnCount;
      // The count is written only in column 0, so the Count cell in column 1 is grayed.
      if (columns > 1)
      {
        DataGridViewCell cell = grid.Rows[offset + (int)StatisticRows.Count].Cells[1];
        cell.Style.BackColor = SystemColors.Control;
        cell.Style.ForeColor = SystemColors.GrayText;
      }
      GrayStatistics();
    }

    /// <summary>
    /// Does nothing in SingleSpot mode or for a null result. Only column 0 gets the count, and the
    /// limit rows are filled only in RepeatSpot mode.
    /// </summary>
    protected void DisplayStatistics(int column, ResultStatistics result)
    {
      if (MeasureMode != Mode.SingleSpot && result != null)
      {
        SetStatisticsValue(rowOffset, column, result.Mean);
        SetStatisticsValue(rowOffset + (int)StatisticRows.Max, column, result.Max);
        SetStatisticsValue(rowOffset + (int)StatisticRows.Min, column, result.Min);
        SetStatisticsValue(rowOffset + (int)StatisticRows.Range, column, result.Max - result.Min);
        SetStatisticsValue(rowOffset + (int)StatisticRows.StdDev, column, result.StdDev);
        if (column == 0)
        {
          SetStatisticsCount(result.Count);
        }
        if (MeasureMode == Mode.RepeatSpot)
        {
          SetStatisticsValue(rowOffset + (int)StatisticRows.HighLimit, column, result.HighLimit);
          SetStatisticsValue(rowOffset + (int)StatisticRows.LowLimit, column, result.LowLimit);
        }
      }
    }

    /// <summary>
    /// NaN shows as "--"; other values get three decimals in the current culture, for example
    /// 1.23456 becomes "1.235".
    /// </summary>
    protected void SetStatisticsValue(int row, int column, double value)
    {
      SetStatisticsText(row, column, double.IsNaN(value) ? "--" : value.ToString("f3"));
    }

    /// <summary>
    /// A row or column outside the grid is ignored silently.
    /// </summary>
    protected void SetStatisticsText(int row, int column, string value)
    {
      if (row >= 0 && row < grid.RowCount && column >= 0 && column < grid.ColumnCount)
      {
        grid.Rows[row].Cells[column].Value = value;
      }
    }

    /// <summary>
    /// Unlike SetStatisticsText, this writes without a bounds check, so the statistics rows must
    /// already exist.
    /// </summary>
    protected void SetStatisticsCount(int count)
    {
      grid.Rows[rowOffset + (int)StatisticRows.Count].Cells[0].Value = count.ToString("d");
    }

    /// <summary>
    /// Returns the current row only when it lies above the statistics block, meaning one of the
    /// rows added before SetupStatisticsRows; any other row gives -1.
    /// </summary>
    protected int GetSelectedStatisticRow()
    {
      Point address = grid.CurrentCellAddress;
      if (address.Y < rowOffset)
      {
        return address.Y;
      }
      return -1;
    }

    protected void AppendText(string line)
    {
      if (text != null)
      {
        text.AppendText(line);
        text.AppendText("\r\n");
      }
    }

    /// <summary>
    /// Adds nothing to an empty log, so the first run does not start with a blank line.
    /// </summary>
    protected void AppendEmptyLine()
    {
      if (text != null && text.Text.Length > 0)
      {
        text.AppendText("\r\n");
      }
    }

    protected void SetGraphTitle(string title)
    {
      if (graph != null)
      {
        graph.Text = title;
      }
    }

    /// <summary>
    /// All changes, including the reset to GraphMode.None, happen only when a chart exists.
    /// </summary>
    protected void ClearGraph(string title)
    {
      if (graph != null)
      {
        graph.Text = title;
        graph.Series.Clear();
        graph.Axes.Left.Title.Text = "";
        graph.Axes.Left.Labels.Items.Clear();
        graph.Axes.Bottom.Title.Text = "";
        graph.Axes.Bottom.Labels.Items.Clear();
        graphMode = GraphMode.None;
      }
    }

    /// <summary>
    /// A null array hands the bottom-axis labels back to automatic scaling. Otherwise it places one
    /// custom label at each value, formatted with `format`, and `clear` decides whether earlier
    /// labels are replaced or kept.
    /// </summary>
    protected void SetGraphBottomAxisLabels(double[] labels, string format, bool clear)
    {
      if (labels == null)
      {
        graph.Axes.Bottom.Labels.Items.Clear();
        graph.Axes.Bottom.Automatic = true;
        return;
      }
      if (clear)
      {
        graph.Axes.Bottom.Labels.Items.Clear();
      }
      graph.Axes.Bottom.Automatic = false;
      foreach (double label in labels)
      {
        graph.Axes.Bottom.Labels.Items.Add(label, label.ToString(format));
      }
    }

    protected void SetupSweepGraph(string title, double minFreq, double maxFreq, string leftAxisTitle, string leftAxisFormat)
    {
      // Equal end frequencies, such as a single point or two zeros, fall back to a fixed 50 to
      // 6000 range on the MHz axis. Otherwise Hz are converted to MHz, so 50e6 becomes 50.
      if (minFreq == maxFreq)
      {
        minFreq = 50;
        maxFreq = 6000;
      }
      else
      {
        minFreq /= 1e6;
        maxFreq /= 1e6;
      }
      // When appending, the previous run's series stay on the chart and new iterations add to
      // them.
      if (!append)
      {
        graph.Series.Clear();
      }
      graph.Legend.Visible = sweepLines > 1;
      graph.Text = title;
      graph.Axes.Left.Title.Text = leftAxisTitle;
      graph.Axes.Left.Labels.ValueFormat = leftAxisFormat;
      graph.Axes.Left.Labels.Items.Clear();
      graph.Axes.Left.Automatic = true;
      // The left-axis maximum is manual here so that AdjustGraphMax can set it with headroom as
      // points arrive.
      graph.Axes.Left.AutomaticMaximum = false;
      graph.Axes.Left.AutomaticMinimum = true;
      graph.Axes.Bottom.Title.Text = "Frequency [MHz]";
      graph.Axes.Bottom.Labels.ValueFormat = "##0.000;(##0.000)";
      graph.Axes.Bottom.SetMinMax(minFreq, maxFreq);
      graph.Axes.Bottom.Labels.Items.Clear();
      graph.Axes.Bottom.Automatic = true;
      graphMode = GraphMode.Sweep;
      // The int.MinValue sentinel can never equal a uint iteration, so the first point on each
      // line always starts a new series.
      for (int i = 0; i < sweepLines; i++)
      {
        currentIteration[i] = int.MinValue;
      }
    }

    protected void AddSweepGraphPoint(double value, double frequency, uint iteration)
    {
      AddSweepGraphPoint(0, value, frequency, iteration);
    }

    /// <summary>
    /// Every change of iteration on a line starts a new Line series, so each pass over the sweep
    /// becomes its own trace. Series are added in call order, and ShowSweepLine expects them
    /// interleaved by line. An out-of-range lineIndex is ignored.
    /// </summary>
    protected void AddSweepGraphPoint(uint lineIndex, double value, double frequency, uint iteration)
    {
      if (lineIndex < sweepLines)
      {
        if (iteration != currentIteration[lineIndex])
        {
          sweepGraphLines[lineIndex] = new Line(graph.Chart);
          sweepGraphLines[lineIndex].Brush.Color = sweepColours[lineIndex];
          if (sweepLines > 1)
          {
            // With several lines, only the series for iteration 0 is listed in the legend, and
            // only while the chart holds no more than one series per line, so each line shows up
            // once.
            sweepGraphLines[lineIndex].ShowInLegend = iteration == 0 && !(graph.Series.Count > sweepLines);
            sweepGraphLines[lineIndex].Title = sweepLineTitle[lineIndex];
            sweepGraphLines[lineIndex].Visible = sweepLineVisible[lineIndex];
          }
          graph.Series.Add(sweepGraphLines[lineIndex]);
          currentIteration[lineIndex] = (int)iteration;
        }
        if (sweepGraphLines[lineIndex] != null)
        {
          // Frequency is converted from Hz to MHz to match the bottom axis.
          sweepGraphLines[lineIndex].Add(frequency / 1e6, value);
          AdjustGraphMax();
        }
      }
    }

    /// <summary>
    /// Only matters when there are several lines. The flag applies to series created later; the
    /// series already drawn are found with a stride of sweepLines. Example: with 3 lines, lineIndex
    /// 1 touches series 1, 4, 7 and so on.
    /// </summary>
    protected void ShowSweepLine(uint lineIndex, bool show)
    {
      if (lineIndex < sweepLines && sweepLines > 1)
      {
        sweepLineVisible[lineIndex] = show;
        if (CurrentGraph == GraphMode.Sweep)
        {
          for (int i = (int)lineIndex; i < graph.Series.Count; i += (int)sweepLines)
          {
            graph.Series[i].Visible = show;
          }
        }
      }
    }

    /// <summary>
    /// The number of titles sets the line count. The chart is cleared and every per-line array is
    /// rebuilt, with all lines visible and no iteration seen yet.
    /// </summary>
    protected void SetSweepTitles(string[] titles)
    {
      sweepLineTitle = titles;
      sweepLines = (uint)titles.GetLength(0);
      graph.Series.Clear();
      sweepLineVisible = new bool[sweepLines];
      currentIteration = new int[sweepLines];
      sweepGraphLines = new Line[sweepLines];
      for (int i = 0; i < sweepLines; i++)
      {
        currentIteration[i] = int.MinValue;
        sweepLineVisible[i] = true;
      }
    }

    protected void SetupHistogram(string title, int intervals)
    {
      // The bars are created once and reused. Stacking puts the fail count on top of the pass
      // count in each interval.
      if (barFail == null)
      {
        barFail = new Bar();
        barPass = new Bar();
        barFail.Brush.Color = Color.Red;
        barPass.Brush.Color = Color.Green;
        barFail.Marks.Visible = false;
        barPass.Marks.Visible = false;
        barFail.ShowInLegend = false;
        barPass.ShowInLegend = false;
        barFail.MultiBar = MultiBars.Stacked;
        barPass.MultiBar = MultiBars.Stacked;
      }
      // When appending, the existing bars stay on the chart and no duplicates are added.
      if (!append)
      {
        barFail.Clear();
        barPass.Clear();
        graph.Series.Clear();
        graph.Series.Add(barFail);
        graph.Series.Add(barPass);
      }
      graph.Legend.Visible = false;
      graph.Text = title;
      graph.Axes.Left.Title.Text = "Count";
      graph.Axes.Left.Labels.ValueFormat = "#,##0;(#,##0)";
      graph.Axes.Left.Labels.Items.Clear();
      graph.Axes.Left.AutomaticMaximum = true;
      graph.Axes.Left.AutomaticMinimum = true;
      graph.Axes.Bottom.Title.Text = "Interval";
      graph.Axes.Bottom.Labels.ValueFormat = "##0.000;(##0.000)";
      graph.Axes.Bottom.Labels.Items.Clear();
      graph.Axes.Bottom.Automatic = true;
      graph.Axes.Bottom.AutomaticMaximum = true;
      graph.Axes.Bottom.AutomaticMinimum = true;
      // The range starts at -1, with a blank label there, so the first bar at position 0 is not
      // drawn against the axis.
      graph.Axes.Bottom.SetMinMax(-1, intervals);
      graph.Axes.Bottom.Labels.Angle = 270;
      graph.Axes.Bottom.Labels.Items.Add(-1.0, " ");
      graphMode = GraphMode.Histogram;
    }

    /// <summary>
    /// Replaces both bar series with the full histogram arrays of `result`; SetupHistogram must
    /// already have created the bars.
    /// </summary>
    protected void SetHistogramData(ResultStatistics result)
    {
      if (result != null)
      {
        barFail.Clear();
        barFail.Add(result.HistogramFail);
        barPass.Clear();
        barPass.Add(result.HistogramPass);

        double[] verticalLabels = result.GetVerticalLabels(10);
        if (verticalLabels != null)
        {
          graph.Axes.Left.Labels.Items.Clear();
          foreach (double label in verticalLabels)
          {
            graph.Axes.Left.Labels.Items.Add(label);
          }
        }

        // Each interval label goes at its bar index, and blank labels at -1 and at Length frame
        // the bars. Example: 3 labels give positions -1 (blank), 0, 1, 2 and 3 (blank).
        double[] horizontalLabels = result.GetHorizontalLabels();
        if (horizontalLabels != null)
        {
          graph.Axes.Bottom.Automatic = true;
          graph.Axes.Bottom.SetMinMax(-1, horizontalLabels.Length);
          graph.Axes.Bottom.Labels.Items.Clear();
          graph.Axes.Bottom.Labels.Items.Add(-1.0, " ");
          int index = 0;
          foreach (double label in horizontalLabels)
          {
            graph.Axes.Bottom.Labels.Items.Add((double)index++, label.ToString("F3"));
          }
          graph.Axes.Bottom.Labels.Items.Add((double)horizontalLabels.Length, " ");
        }
      }
    }

    protected void SetHistogramData(ResultStatistics result, string title)
    {
      graph.Text = title;
      SetHistogramData(result);
    }

    /// <summary>
    /// spotGraphLine is reset so that the next SetSpotGraphData call creates a fresh series on the
    /// cleared chart.
    /// </summary>
    protected void SetupSpotGraph(string title, string leftAxisTitle, string leftAxisFormat, string bottomAxisTitle, string bottomAxisFormat)
    {
      graph.Legend.Visible = false;
      graph.Series.Clear();
      graph.Text = title;
      graph.Axes.Left.Title.Text = leftAxisTitle;
      graph.Axes.Left.Labels.ValueFormat = leftAxisFormat;
      graph.Axes.Left.Labels.Items.Clear();
      graph.Axes.Left.Automatic = true;
      graph.Axes.Left.AutomaticMinimum = true;
      graph.Axes.Left.AutomaticMaximum = false;
      graph.Axes.Bottom.Title.Text = bottomAxisTitle;
      graph.Axes.Bottom.Labels.ValueFormat = bottomAxisFormat;
      graph.Axes.Bottom.Labels.Items.Clear();
      graph.Axes.Bottom.Automatic = true;
      spotGraphLine = null;
      graphMode = GraphMode.SingleSpot;
    }

    /// <summary>
    /// At least two values are needed. The values are added with their index as the x position, and
    /// the bottom axis spans 0 to `max`. Shorter or null input clears the chart and adds " - no
    /// graphable data" to the title.
    /// </summary>
    protected void SetSpotGraphData(double[] result, double max)
    {
      if (result != null && result.GetLength(0) > 1)
      {
        graph.Axes.Bottom.SetMinMax(0, max);
        if (spotGraphLine == null)
        {
          spotGraphLine = new Line(graph.Chart);
          spotGraphLine.ShowInLegend = false;
          graph.Series.Add(spotGraphLine);
        }
        else
        {
          spotGraphLine.Clear();
        }
        spotGraphLine.Brush.Color = Color.Red;
        spotGraphLine.Add(result);
        AdjustGraphMax();
        return;
      }
      graph.Series.Clear();
      spotGraphLine = null;
      graph.Text = graph.Text + " - no graphable data";
    }

    protected void SetSpotGraphData(double[] yvalues, double[] xvalues)
    {
      if (yvalues != null && yvalues.GetLength(0) > 1 && xvalues != null && xvalues.GetLength(0) > 1)
      {
        // The bottom-axis range is taken from the first and last x values, so xvalues are expected
        // to run from low to high.
        graph.Axes.Bottom.SetMinMax(xvalues[0], xvalues[xvalues.GetLength(0) - 1]);
        if (spotGraphLine == null)
        {
          spotGraphLine = new Line(graph.Chart);
          spotGraphLine.ShowInLegend = false;
          graph.Series.Add(spotGraphLine);
        }
        else
        {
          spotGraphLine.Clear();
        }
        spotGraphLine.Brush.Color = Color.Red;
        spotGraphLine.Add((Array)xvalues, (Array)yvalues);
        AdjustGraphMax();
        return;
      }
      graph.Series.Clear();
      spotGraphLine = null;
      graph.Text = graph.Text + " - no graphable data";
    }

    /// <summary>
    /// Returns NaN until the spot line holds at least two points; otherwise returns the distance
    /// between its highest and lowest y values.
    /// </summary>
    protected double SpotSpread
    {
      get
      {
        if (spotGraphLine == null || spotGraphLine.Count < 2)
        {
          return double.NaN;
        }
        return Math.Abs(spotGraphLine.MaxYValue() - spotGraphLine.MinYValue());
      }
    }

    protected string LeftAxisFormat
    {
      get { return graph.Axes.Left.Labels.ValueFormat; }
      set { graph.Axes.Left.Labels.ValueFormat = value; }
    }

    protected bool AppendData
    {
      get { return append; }
      set { append = value; }
    }
    #endregion

    #region Private members
    /// <summary>
    /// SingleSpot grays every row, RepeatSpot enables every row, and all other modes gray only the
    /// two limit rows. The loop covers the rows from Mean up to, but not including, the Count row.
    /// Header cells get both colours; data cells get only a background.
    /// </summary>
    private void GrayStatistics()
    {
      bool[] singleSpotRows = new bool[8];
      bool[] repeatSpotRows = new bool[] { true, true, true, true, true, true, true, true };
      bool[] sweepRows = new bool[] { true, true, true, true, true, false, false, true };
      bool[] enabledRows;
      switch (MeasureMode)
      {
        case Mode.SingleSpot:
          enabledRows = singleSpotRows;
          break;
        case Mode.RepeatSpot:
          enabledRows = repeatSpotRows;
          break;
        default:
          enabledRows = sweepRows;
          break;
      }
      for (int row = rowOffset; row < rowOffset + (int)StatisticRows.Count; row++)
      {
        bool enabled = enabledRows[row - rowOffset];
        grid.Rows[row].HeaderCell.Style.BackColor = enabled ? SystemColors.Window : SystemColors.Control;
        grid.Rows[row].HeaderCell.Style.ForeColor = enabled ? SystemColors.ControlText : SystemColors.GrayText;
        for (int column = 0; column < columns; column++)
        {
          grid.Rows[row].Cells[column].Style.BackColor = enabled ? SystemColors.Window : SystemColors.Control;
        }
      }
    }

    /// <summary>
    /// Runs only while the left-axis maximum is manual, as the sweep and spot setups make it. It
    /// takes the extremes over the visible series and adds 5% of their range as headroom. Example:
    /// values from -40 to -20 give a range of 20 and a maximum of -19.
    /// </summary>
    private void AdjustGraphMax()
    {
      if (!graph.Axes.Left.AutomaticMaximum)
      {
        double max = double.NaN;
        double min = double.NaN;
        for (int i = 0; i < graph.Series.Count; i++)
        {
          if (graph.Series[i].Visible)
          {
            max = double.IsNaN(max) ? graph.Series[i].MaxYValue() : Math.Max(max, graph.Series[i].MaxYValue());
            min = double.IsNaN(min) ? graph.Series[i].MinYValue() : Math.Min(min, graph.Series[i].MinYValue());
          }
        }
        if (!double.IsNaN(max) && !double.IsNaN(min))
        {
          double range = Math.Abs(max - min);
          graph.Axes.Left.Maximum = max + range / 20;
        }
      }
    }

    private bool append;
    /// <summary>
    /// Grid index of the Mean row, which equals the number of rows added before the statistics
    /// block.
    /// </summary>
    private int rowOffset;
    private int columns;
    /// <summary>
    /// End frequencies of the last run, in Hz, used by PrepareForResults to decide whether to
    /// append; 0 means not yet set.
    /// </summary>
    private double minFrequency;
    private double maxFrequency;
    private bool[] sweepLineVisible;
    private string[] sweepLineTitle;
    private Line[] sweepGraphLines;
    /// <summary>
    /// Iteration most recently drawn on each sweep line; int.MinValue means none yet.
    /// </summary>
    private int[] currentIteration;
    private Bar barFail;
    private Bar barPass;
    private Line spotGraphLine;
    private GraphMode graphMode;
    private DataGridView grid;
    private TextBox text;
    private TChart graph;
    private DataGridViewCellStyle boldStyle;
    private Color[] sweepColours = new Color[] { Color.Blue, Color.Green, Color.BlueViolet, Color.DarkOrange };
    private uint sweepLines = 1;
    #endregion
  }
}
