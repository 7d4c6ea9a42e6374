/*
 * Holds one result view's outputs and offers export actions for them. The outputs are an optional
 * chart, a rich or plain text box and a buffer of CSV lines. The actions save the CSV through a
 * save dialog, copy the chart to the clipboard as a screen capture, and clear text. Subclasses
 * supply the CSV save prompt and optionally a header, may replace the enable checks and actions,
 * and have S-parameter export off unless they override it. GetMode classifies a measurement by its
 * frequency and iteration counts.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Steema.TeeChart;

namespace PelneLia
{
    public abstract class ResultKeeper
    {
        public enum Mode
        {
            Unknown = 0,
            SingleSpot = 1,
            RepeatSpot = 2,
            SingleSweep = 3,
            RepeatSweep = 4
        };

        private const string csvFileFilter = "Comma-separated value file (*.csv)|*.csv|All Files (*.*)|*.*";

        private Steema.TeeChart.TChart graph;
        private RichTextBox rtfText;
        private TextBox text;
        private LineStore csvLines;
        private Mode mode;
        private string csvFileName = "";

        protected ResultKeeper(Steema.TeeChart.TChart graph, RichTextBox rtfText, TextBox text)
        {
            this.graph = graph;
            this.rtfText = rtfText;
            this.text = text;
            // CsvHeader is virtual and is read inside the base constructor, so an override runs
            // before the subclass constructor body and cannot rely on subclass fields. The
            // constant headings in MainForm meet this.
            this.csvLines = new LineStore(10000, CsvHeader);
        }

        public static Mode GetMode(uint frequencies, uint iterations)
        {
            // Zero in either count gives Unknown. Example: 1 frequency with 5 iterations is
            // RepeatSpot; 201 frequencies with 1 iteration is SingleSweep.
            if (frequencies == 0 || iterations == 0)
            {
                return Mode.Unknown;
            }
            if (frequencies == 1)
            {
                return iterations == 1 ? Mode.SingleSpot : Mode.RepeatSpot;
            }
            return iterations == 1 ? Mode.SingleSweep : Mode.RepeatSweep;
        }

        protected Mode MeasureMode
        {
            get { return mode; }
            set { mode = value; }
        }

        public void AddCsvLine(string line)
        {
            // Null and empty lines are both stored as an empty line.
            if (string.IsNullOrEmpty(line))
            {
                csvLines.AddLine("");
            }
            else
            {
                csvLines.AddLine(line);
            }
        }

        public void ClearCsvLines()
        {
            csvLines.Clear();
        }

        /// Child classes may optionally override property to set heading for CSV output
        protected virtual string CsvHeader
        {
            get { return null; }
        }

        protected abstract string CsvPrompt
        {
            get;
        }

        public string CsvFileName
        {
            get { return csvFileName; }
            set
            {
                // Null is ignored, and the previous name is kept.
                if (value != null)
                {
                    csvFileName = value;
                }
            }
        }

        public virtual bool EnableCsv
        {
            get { return csvLines.TotalLines > 0; }
        }

        public virtual bool EnableSnP
        {
            get { return false; }
        }

        public virtual bool EnableCopyGraph
        {
            get { return graph != null; }
        }

        public virtual bool EnableClearText
        {
            get
            {
                // When a rich text box is present, its length decides and the plain text box is
                // not consulted.
                if (rtfText != null)
                {
                    return rtfText.TextLength > 0;
                }
                return text != null && text.TextLength > 0;
            }
        }

        public bool WriteCsv()
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = csvFileFilter;
                dialog.FileName = CsvFileName;
                dialog.Title = CsvPrompt;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // The remembered file name is updated only after a successful save; an
                        // exception is reported and gives false.
                        csvLines.SaveTo(dialog.FileName);
                        CsvFileName = dialog.FileName;
                        return true;
                    }
                    catch (Exception e)
                    {
                        MainForm.ReportError(e);
                    }
                }
            }
            return false;
        }

        public void FlushCsv()
        {
            csvLines.Flush();
        }

        public virtual bool WriteSnP()
        {
            return false;
        }

        public virtual bool CopyGraph()
        {
            if (graph != null)
            {
                // The chart is captured from the screen, so its tab page must be showing: walk up
                // the parents to the enclosing TabPage and select it when it is not current.
                Control tabControl = graph.Parent;
                TabPage page = null;
                while (tabControl != null && !(tabControl is TabPage))
                {
                    tabControl = tabControl.Parent;
                }
                if (tabControl is TabPage)
                {
                    page = tabControl as TabPage;
                    tabControl = page.Parent;
                }
                if (tabControl is TabControl)
                {
                    TabControl tabs = tabControl as TabControl;
                    if (tabs.SelectedTab != page)
                    {
                        tabs.SelectedTab = page;
                        // Events are pumped and both controls repainted, so the newly selected
                        // page is drawn before its pixels are copied.
                        System.Windows.Forms.Application.DoEvents();
                        page.Invalidate();
                        tabs.Invalidate();
                        page.Update();
                        tabs.Update();
                        page.Refresh();
                        tabs.Refresh();
                        System.Windows.Forms.Application.DoEvents();
                    }
                }

                // Copies the screen pixels at the chart's screen position, so anything covering
                // the chart is captured as well.
                Bitmap bitmap = new Bitmap(graph.Width, graph.Height, PixelFormat.Format32bppArgb);
                Graphics graphics = Graphics.FromImage(bitmap);
                Point location = graph.PointToScreen(Point.Empty);
                graphics.CopyFromScreen(location.X, location.Y, 0, 0, bitmap.Size, CopyPixelOperation.SourceCopy);
                graphics.Dispose();
                Clipboard.SetImage(bitmap);
                return true;
            }
            return false;
        }

        public virtual bool ClearText()
        {
            // CSV lines are cleared even when there is no text box and false is returned. The rich
            // text box takes precedence over the plain one.
            ClearCsvLines();
            if (rtfText != null)
            {
                rtfText.Clear();
                return true;
            }
            if (text != null)
            {
                text.Clear();
                return true;
            }
            return false;
        }
    }
}
