/*
 * Tests the File, Edit and Help menu jobs of the result keepers against a simulated AXRF4 system:
 * saving CSV and Touchstone files, clearing text, copying the graph, the About box and exiting.
 * Each test body goes through UiThread.Run, so controls, the measurement worker's posted events
 * and the message pumping all happen on one thread. Run wires a measurement's result event to a
 * keeper, readies the keeper, starts the measurement and pumps messages until the busy flag drops.
 * AcceptNextDialog must be armed before any call that opens a modal dialog, or that call blocks.
 * Each test instance works in its own temporary folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace PelneLia.Tests
{
    /// <summary>
    /// The File, Edit and Help menu jobs on the result keepers, fed as MainForm feeds them.
    /// </summary>
    public class ResultFileTests : IDisposable
    {
        /// <summary>
        /// xunit makes a new instance for each test, and the "N" Guid gives each instance its own
        /// folder, so one test never sees another's files.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "ResultFileTests-" + Guid.NewGuid().ToString("N"));

        public ResultFileTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            // The recursive flag removes the CSV and SnP files the test wrote; without it Delete
            // throws on a folder that is not empty.
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Presses the default button of the next modal dialog (the save dialog or a message box)
        /// once it is open, as a user would press Enter.
        /// </summary>
        private static void AcceptNextDialog()
        {
            // A WinForms timer ticks through the message loop of its thread, and that loop keeps
            // running inside ShowDialog, so the tick fires while WriteCsv or Close is still
            // blocked in the dialog.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Modal forms without a default button are skipped, and the timer keeps checking
                // every 100 ms until a dialog that has one is open.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.AcceptButton != null);
                if (dialog != null)
                {
                    // The timer is disposed before the click, so it presses one dialog only; a
                    // later dialog needs another call.
                    timer.Dispose();
                    dialog.AcceptButton.PerformClick();
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Runs a measurement with its results going to the keeper, as the Measure tab does it.
        /// </summary>
        private static void Run(Measure measure, MeasureResultDisplay keeper, List<double> frequencies)
        {
            measure.Frequencies = frequencies;
            measure.UseAcl = false;
            // Both handlers are attached before Start, so neither the first result nor the end of
            // the work can be missed.
            var done = new ManualResetEvent(false);
            measure.OnMeasurementResult += (s, e) => keeper.SetResult(e);
            measure.OnSystemWorkingChange += (s, e) => { if (!e.Busy) done.Set(); };
            Assert.True(measure.CheckStartStatus().Success);
            // The keeper is prepared after the start check and before Start, with a mode derived
            // from the frequency count and the iteration count, so it is ready when the first
            // result arrives.
            keeper.PrepareForResults(ResultKeeper.GetMode((uint)frequencies.Count, measure.Iterations), false, frequencies);
            Assert.True(measure.Start().Success);
            // Pump gives up after 30 seconds, so a measurement that never ends fails the test
            // instead of hanging it.
            Assert.True(Pump(done));
        }

        /// <summary>
        /// The keepers' controls put a WinForms context on this thread, so the worker's events
        /// come through its message queue, which is pumped here as the program's loop does.
        /// </summary>
        private static bool Pump(WaitHandle done)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            // Each round waits 10 ms for the handle and then lets DoEvents deliver the posted
            // results and busy changes; without the pumping, done would never be set.
            while (!done.WaitOne(10))
            {
                if (DateTime.Now > end)
                {
                    return false;
                }
                Application.DoEvents();
            }
            return true;
        }

        /// <summary>
        /// The result grid with its magnitude and phase columns, as the designer makes it.
        /// </summary>
        private static DataGridView Grid()
        {
            var grid = new DataGridView();
            grid.Columns.Add("Magnitude", "Magnitude");
            grid.Columns.Add("Phase", "Phase");
            return grid;
        }

        private static MeasureSParamResult MeasureSParameters(params double[] frequencies)
        {
            Configuration configuration = SimulatedSystem.Initialise(Configuration.SystemType.AXRF4);
            var keeper = new MeasureSParamResult(Grid(), new TextBox(), new Steema.TeeChart.TChart());
            var measure = new MeasureSParameter(configuration) { SourceChannel = 0 };
            Run(measure, keeper, frequencies.ToList());
            return keeper;
        }

        /// <summary>
        /// The return-loss keeper is internal to the program, so it is made the way MainForm makes
        /// it, through its constructor.
        /// </summary>
        private static MeasureVectorResult ReturnLossResult()
        {
            // The type is found by its full name in the program's assembly and built with the same
            // grid, text box and chart arguments as the S-parameter keeper.
            Type type = typeof(MeasureVectorResult).Assembly.GetType("PelneLia.MeasureReturnLossResult");
            return (MeasureVectorResult)Activator.CreateInstance(type, Grid(), new TextBox(), new Steema.TeeChart.TChart());
        }

        [Fact]
        public void SaveAsCsvWritesTheLinesUnderTheHeaderEachTime()
        {
            UiThread.Run(() =>
            {
                MeasureSParamResult keeper = MeasureSParameters(1e9, 1.5e9);
                Assert.True(keeper.EnableCsv);

                // Saving twice checks that the second file is also complete, with its own header
                // and every line.
                foreach (string name in new[] { "first.csv", "second.csv" })
                {
                    keeper.CsvFileName = Path.Combine(folder, name);
                    AcceptNextDialog();
                    Assert.True(keeper.WriteCsv());
                    string[] lines = File.ReadAllLines(keeper.CsvFileName);
                    // One header line plus one line for each of the two frequencies.
                    Assert.Equal(3, lines.Length);
                    Assert.StartsWith("Channel,Frequency,S11 dB", lines[0]);
                    // Source channel 0 appears as channel 1, and 1e9 Hz appears as 1000.0, so the
                    // frequency column is in MHz.
                    Assert.StartsWith("1,1000.0,", lines[1]);
                    Assert.StartsWith("1,1500.0,", lines[2]);
                }
            });
        }

        /// <summary>
        /// The two-port file heads four parameters with 8 values per row, magnitude and phase of
        /// each, and the return-loss file heads S11 alone with 2.
        /// </summary>
        [Theory]
        [InlineData(false, "S11              S21              S12              S22", 8)]
        [InlineData(true, "S11", 2)]
        public void SaveAsSnPWritesTheOptionLineAndOneRowPerFrequency(bool returnLoss, string header, int values)
        {
            UiThread.Run(() =>
            {
                Configuration configuration = SimulatedSystem.Initialise(Configuration.SystemType.AXRF4);
                MeasureVectorResult keeper;
                if (returnLoss)
                {
                    keeper = ReturnLossResult();
                    // The frequencies are given in descending order, while the rows checked below
                    // are expected in ascending order.
                    Run(new MeasureReturnLoss(configuration) { SourceChannel = 1 }, keeper, new List<double> { 2e9, 1e9 });
                }
                else
                {
                    keeper = new MeasureSParamResult(Grid(), new TextBox(), new Steema.TeeChart.TChart());
                    Run(new MeasureSParameter(configuration) { SourceChannel = 1 }, keeper, new List<double> { 2e9, 1e9 });
                }
                Assert.True(keeper.EnableSnP);

                keeper.SnPFileName = Path.Combine(folder, returnLoss ? "result.s1p" : "result.s2p");
                AcceptNextDialog();
                Assert.True(keeper.WriteSnP());
                string[] lines = File.ReadAllLines(keeper.SnPFileName);
                Assert.Contains("! Channel 2", lines);
                Assert.Contains("! Frequency     " + header, lines);
                // Rows are every line after the option line; if that line is missing, rows is
                // empty and the check below fails.
                string[] rows = lines.SkipWhile(l => l != "# MHZ S DB R 50").Skip(1).ToArray();
                Assert.Equal(new[] { "1000.000", "2000.000" }, rows.Select(r => r.Split(' ')[0]));
                // Splitting with RemoveEmptyEntries ignores padding spaces, and the frequency
                // column adds one field, so a .s2p row has 1 + 8 = 9 fields.
                Assert.All(rows, r => Assert.Equal(values + 1, r.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Length));
            });
        }

        [Fact]
        public void SaveAsCsvPastTenThousandLinesKeepsEveryLineUnderOneHeader()
        {
            UiThread.Run(() =>
            {
                var keeper = new MeasureSParamResult(Grid(), new TextBox(), new Steema.TeeChart.TChart());
                // 25001 lines passes ten thousand twice, and the file must hold exactly one header
                // followed by every line in order: 25002 lines in all.
                for (int i = 0; i < 25001; i++)
                {
                    // Lines are added directly, without a measurement, yet the header is still
                    // expected first.
                    keeper.AddCsvLine(i.ToString());
                }

                keeper.CsvFileName = Path.Combine(folder, "long.csv");
                AcceptNextDialog();
                Assert.True(keeper.WriteCsv());
                string[] lines = File.ReadAllLines(keeper.CsvFileName);
                Assert.Equal(25002, lines.Length);
                Assert.StartsWith("Channel,Frequency", lines[0]);
                Assert.Equal(Enumerable.Range(0, 25001).Select(i => i.ToString()), lines.Skip(1));
            });
        }

        [Fact]
        public void ClearTextEmptiesTheTextAndTheKeptLines()
        {
            UiThread.Run(() =>
            {
                MeasureSParamResult keeper = MeasureSParameters(1e9);
                Assert.True(keeper.EnableClearText);

                // After clearing, the three enable flags all drop, so the menu items have nothing
                // left to save or clear.
                Assert.True(keeper.ClearText());
                Assert.False(keeper.EnableClearText);
                Assert.False(keeper.EnableCsv);
                Assert.False(keeper.EnableSnP);
            });
        }

        [Fact]
        public void CopyGraphPutsThePictureOfTheChartOnTheClipboard()
        {
            UiThread.Run(() =>
            {
                var graph = new Steema.TeeChart.TChart { Dock = DockStyle.Fill };
                var tabs = new TabControl { Dock = DockStyle.Fill };
                var textPage = new TabPage("Text");
                var graphPage = new TabPage("Graph");
                graphPage.Controls.Add(graph);
                tabs.TabPages.Add(textPage);
                tabs.TabPages.Add(graphPage);
                // The form is shown and pumped so that the chart is laid out at a real size before
                // it is copied.
                using (var form = new Form { ClientSize = new Size(400, 300) })
                {
                    form.Controls.Add(tabs);
                    var keeper = new MeasureSParamResult(Grid(), new TextBox(), graph);
                    form.Show();
                    Application.DoEvents();

                    // Under Mono an image on the clipboard can be seen but not read back in the same
                    // process, so the test sees the clipboard go from empty to holding an image.
                    Clipboard.Clear();
                    Assert.False(Clipboard.ContainsImage());
                    Assert.True(keeper.CopyGraph());
                    // Copying the graph also makes the graph page the selected tab.
                    Assert.Same(graphPage, tabs.SelectedTab);
                    Assert.True(Clipboard.ContainsImage());
                }
            });
        }

        [Fact]
        public void AboutNamesTheProgramAndItsVersion()
        {
            UiThread.Run(() =>
            {
                using (var about = new About())
                {
                    Assert.Equal("About PelneLia", about.Text);
                    // The expected label is built from the program assembly's version.
                    string version = "Version " + typeof(About).Assembly.GetName().Version;
                    Assert.Contains(about.Controls.Cast<Control>(), c => c.Text == version);
                }
            });
        }

        [Fact]
        public void ExitWaitsForTheRunningTaskThenWritesTheSettings()
        {
            UiThread.Run(() =>
            {
                // The settings file lives under the common application data folder, and its write
                // time shows whether the settings were written on exit.
                string ini = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Fenmenia", "AXRF", "PelneLia.ini");
                var form = new MainForm(false);
                form.Show();
                Configuration configuration = SimulatedSystem.Initialise(Configuration.SystemType.AXRF4);
                // 100000 iterations keep the measurement busy long enough for the first Close to
                // arrive while it runs.
                var measure = new MeasureSParameter(configuration) { SourceChannel = 0, Iterations = 100000, UseAcl = false, Frequencies = new List<double> { 1e9 } };
                var done = new ManualResetEvent(false);
                measure.OnSystemWorkingChange += (s, e) => { if (!e.Busy) done.Set(); };
                Assert.True(measure.Start().Success);

                AcceptNextDialog();
                form.Close();
                // Closing while the task runs brings up a dialog, which the timer accepts, and the
                // form stays open.
                Assert.False(form.IsDisposed);

                measure.Cancel();
                Assert.True(Pump(done));
                // The one-second margin allows for file time stamps coarser than DateTime.Now.
                DateTime closing = DateTime.Now.AddSeconds(-1);
                form.Close();
                // With the task ended, the same Close now goes through and disposes the shown
                // form.
                Assert.True(form.IsDisposed);
                Assert.True(File.GetLastWriteTime(ini) >= closing);
            });
        }
    }
}
