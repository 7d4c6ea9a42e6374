/*
 * Runs the scalar, vector and noise calibrations from the form and reports their results. A button
 * click collects the checked frequencies and channels, and SetupCalibrationTask builds the
 * calibrationTasks list. That list holds one CalibrateTask, or one per octave of channels (each
 * preceded by a PromptTask when more than 8 channels are configured), plus a WriteTask at the end
 * when the default factor file cannot be written. StartFirstCalibrationTask resets progress and
 * failure state, then StartCurrentCalibrationTask runs entries from currentTaskIndex. It chains
 * synchronous entries until it starts an asynchronous one. Result callbacks from the Calibrate
 * objects check each value against its limits, print a coloured row to rtfHelp, add a CSV line
 * through calibrationResultKeeper, plot factors on graphCalibration and record limit failures for
 * the status light.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using System.Text;
using System.IO;

namespace PelneLia
{
    public partial class MainForm : Form
    {

        #region <Form>

        /// <summary>
        /// Copies the current calibration widget state into settings.Calibrate; channels are saved
        /// as the sorted checked indices of listCalChannels.
        /// </summary>
        private void StoreCalibrateSettings()
        {
            this.settings.Calibrate.SelectedChannels = this.GetSelectedCalChannels();
            this.settings.Calibrate.CsvFileName = this.calibrationResultKeeper.CsvFileName;
            this.settings.Calibrate.AppendData = this.checkAppendFactors.Checked;
            this.settings.Calibrate.MeasureOnly = this.checkMeasureOnly.Checked;
        }

        #endregion

        #region <Text output>

        private void PrintTaskName(string name)
        {
            // Once the text box holds more than 25000 lines it is cleared, which bounds its size.
            // Otherwise a blank line separates this task from earlier output, except when the box
            // is still empty.
            if (this.rtfHelp.Lines > 25000U)
                this.rtfHelp.Clear();
            else if (this.rtfHelp.Lines > 0U)
                this.rtfHelp.AppendLineBreak();
            this.rtfHelp.AppendTextBold(name);
            this.rtfHelp.AppendLineBreak();
            // When EnableClearText is set, an empty CSV line goes before the task name.
            if (this.calibrationResultKeeper.EnableClearText)
                this.calibrationResultKeeper.AddCsvLine("");
            this.calibrationResultKeeper.AddCsvLine(name);
        }

        private void PrintHeading()
        {
            this.rtfHelp.AppendTextBold(tableHeadings);
            this.rtfHelp.AppendLineBreak();
        }

        /// <summary>
        /// Builds one tab-separated row: test, setup, min, "&lt;=", result, "&lt;=", max, unit,
        /// ending with a tab so PrintResult can append the verdict. An empty min or max becomes two
        /// tabs so later columns stay aligned. Example: ("S11 Load Magnitude", "Ch 1 ...", "0",
        /// "0.52", "2.5", "") gives "S11 Load Magnitude\tCh 1 ...\t0\t&lt;=\t0.52\t&lt;=\t2.5\t\t".
        /// </summary>
        private string MakeResultString(string test, string setup, string min, string result, string max, string unit)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendFormat("{0}\t{1}\t", test, setup);
            if (string.IsNullOrEmpty(min))
                stringBuilder.Append("\t\t");
            else
                stringBuilder.AppendFormat("{0}\t<=\t", min);
            stringBuilder.AppendFormat("{0}\t", result);
            if (string.IsNullOrEmpty(max))
                stringBuilder.Append("\t\t");
            else
                stringBuilder.AppendFormat("<=\t{0}\t", max);
            stringBuilder.AppendFormat("{0}\t", unit);
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Appends the formatted row plus "Pass" in dark green or "Fail" in red as one line of
        /// rtfHelp.
        /// </summary>
        private void PrintResult(string test, string setup, string min, string result, string max, string unit, bool pass)
        {
            string text = this.MakeResultString(test, setup, min, result, max, unit);
            string verdict = pass ? "Pass" : "Fail";
            Color colour = pass ? Color.DarkGreen : Color.Red;
            this.rtfHelp.AppendLineColour(text + verdict, colour);
        }

        private void StoreResult(string test, string setup, string min, string result, string max, string unit, bool pass)
        {
            // The CSV column order differs from the on-screen order: test, setup, verdict, result,
            // min, max, unit. Fields are joined without quoting; the setup strings built by the
            // result callbacks separate their parts with semicolons.
            this.calibrationResultKeeper.AddCsvLine(string.Format("{0},{1},{2},{3},{4},{5},{6}", test, setup, pass ? "Pass" : "Fail", result, min, max, unit));
        }

        /// <summary>
        /// Every checked value that is shown on screen goes through here, so the text box and the
        /// CSV stay in step. Vector phase rows call StoreResult alone and appear only in the CSV.
        /// </summary>
        private void PrintAndStoreResult(string test, string setup, string min, string result, string max, string unit, bool pass)
        {
            this.PrintResult(test, setup, min, result, max, unit, pass);
            this.StoreResult(test, setup, min, result, max, unit, pass);
        }

        #endregion

        #region <Graph output>

        /// <summary>
        /// Clears all series and sets the bottom axis to the task's frequency span in MHz;
        /// AddCalGraphPoint divides Hz by 1e6 to match. Only scalar and noise tasks get a title and
        /// left-axis format. Any other task, such as vector, gets empty titles.
        /// </summary>
        private void SetupCalGraph(MainForm.CalibrationTask task)
        {
            this.graphCalibration.Series.Clear();
            this.graphCalibration.Axes.Bottom.SetMinMax(task.MinFrequencyMHz, task.MaxFrequencyMHz);
            this.labelCalGraph.Text = "";
            this.labelCalGraph.Visible = true;
            if (task.Task == SystemWorker.Task.CalibrateScalar)
            {
                this.graphCalibration.Text = "Scalar calibration";
                this.graphCalibration.Axes.Left.Title.Text = "Cal factor (dBm)";
                this.graphCalibration.Axes.Left.Labels.ValueFormat = "##0.00;-##0.00";
            }
            else if (task.Task == SystemWorker.Task.CalibrateNoise)
            {
                this.graphCalibration.Text = "Noise calibration";
                this.graphCalibration.Axes.Left.Title.Text = "RMS power (nV)";
                this.graphCalibration.Axes.Left.Labels.ValueFormat = "##0.000;-##0.000";
            }
            else
            {
                this.graphCalibration.Text = "";
                this.graphCalibration.Axes.Left.Title.Text = "";
            }
        }

        /// <summary>
        /// A newLine request starts a new blue series, and also sets labelCalGraph to the full
        /// setup text. Result callbacks pass FrequencyIndex == 0 as newLine, so each channel and
        /// range gets one line across the frequencies.
        /// </summary>
        private void AddCalGraphPoint(string setup, double value, double frequency, bool newLine)
        {
            if (newLine)
            {
                this.labelCalGraph.Text = setup;
                this.currentCalibrationGraphLine = new Line(this.graphCalibration.Chart);
                this.currentCalibrationGraphLine.Brush.Color = Color.Blue;
                this.graphCalibration.Series.Add(this.currentCalibrationGraphLine);
                // The series title is the setup text up to its last ';', which drops the frequency
                // part. For example, "Source A  - Ch 1 (1/2); Rng 1/3; 100.000 MHz (1/5)" becomes
                // "Source A  - Ch 1 (1/2); Rng 1/3". With no ';' or one at index 0, the title is
                // left unset.
                int length = setup.LastIndexOf(';');
                if (length > 0)
                    this.currentCalibrationGraphLine.Title = setup.Substring(0, length);
            }
            // Before any series has been started the field is null, and the point is dropped.
            if (this.currentCalibrationGraphLine == null)
                return;
            this.currentCalibrationGraphLine.Add(frequency / 1000000.0, value);
        }

        #endregion

        #region <cal widgets>

        /// <summary>
        /// A channel number is the position of its checked item in listCalChannels (0-based),
        /// returned in ascending order.
        /// </summary>
        private List<ushort> GetSelectedCalChannels()
        {
            List<ushort> channels = new List<ushort>();
            foreach (int checkedIndex in this.listCalChannels.CheckedIndices)
                channels.Add((ushort)checkedIndex);
            channels.Sort();
            return channels;
        }

        /// <summary>
        /// Splits channels into groups for per-octave calibration. This sorts the caller's list in
        /// place. The first pass cuts the sorted list into runs that share the chassis reported by
        /// the configuration. The second pass cuts each run wherever channel / 8 changes, so octave
        /// boundaries sit at multiples of 8 of the channel number itself. Example: channels 0, 3,
        /// 9, 17 on one chassis give [0, 3], [9], [17].
        /// </summary>
        private List<List<ushort>> SortChannelsInOctaves(List<ushort> channels)
        {
            channels.Sort();
            // ushort.MaxValue starts the chassis tracker, so the first channel opens the first
            // group.
            ushort currentChassis = ushort.MaxValue;
            List<ushort> chassisChannels = null;
            List<List<ushort>> chassisGroups = new List<List<ushort>>();
            foreach (ushort channel in channels)
            {
                ushort chassisConfiguredWithChannel = this.configuration.GetChassisIndexConfiguredWithChannel(channel);
                if (chassisConfiguredWithChannel != currentChassis)
                {
                    chassisChannels = new List<ushort>();
                    chassisGroups.Add(chassisChannels);
                    currentChassis = chassisConfiguredWithChannel;
                }
                chassisChannels.Add(channel);
            }
            List<List<ushort>> octaves = new List<List<ushort>>();
            foreach (List<ushort> group in chassisGroups)
            {
                // The octave tracker resets for each chassis group, so two chassis that share an
                // octave number still produce separate lists.
                int currentOctave = -1;
                group.Sort();
                List<ushort> octaveChannels = null;
                foreach (ushort channel in group)
                {
                    int octave = channel / 8;
                    if (octave != currentOctave)
                    {
                        currentOctave = octave;
                        octaveChannels = new List<ushort>();
                        octaves.Add(octaveChannels);
                    }
                    octaveChannels.Add(channel);
                }
            }
            return octaves;
        }

        /// <summary>
        /// Each checked item's text is parsed as MHz in the current culture and converted to Hz.
        /// For example, "100.5" becomes 100500000.0. Text that does not parse makes double.Parse
        /// throw FormatException. The result is sorted ascending.
        /// </summary>
        private List<double> GetSelectedCalFrequencies()
        {
            List<double> frequencies = new List<double>();
            foreach (int checkedIndex in this.listCalFrequencies.CheckedIndices)
            {
                double megahertz = double.Parse(this.listCalFrequencies.Items[checkedIndex].ToString());
                frequencies.Add(megahertz * 1000000.0);
            }
            frequencies.Sort();
            return frequencies;
        }

        /// <summary>
        /// Vector and noise need at least two checked channels. Scalar needs the ACL box plus
        /// either two channels or measure-only with at least one. "All" needs both conditions. If
        /// otherConditionsFulfilled is false, every button is disabled. Example: ACL and
        /// measure-only checked with one channel enables only the scalar button.
        /// </summary>
        private void EnableButtonsBasedOnChannelCount(bool otherConditionsFulfilled)
        {
            bool enoughChannels = otherConditionsFulfilled;
            bool scalarEnabled = otherConditionsFulfilled && this.checkCalibrateACL.Checked;
            if (otherConditionsFulfilled)
            {
                int count = this.listCalChannels.CheckedIndices.Count;
                enoughChannels = count > 1;
                scalarEnabled &= enoughChannels || this.checkMeasureOnly.Checked && count > 0;
            }
            this.btnScalarCal.Enabled = scalarEnabled;
            this.btnVectorCal.Enabled = enoughChannels;
            this.btnNoiseCal.Enabled = enoughChannels;
            this.btnAllCal.Enabled = scalarEnabled && enoughChannels;
        }

        #endregion

        #region <Calibration tasks>

        /// <summary>
        /// Sets the task's frequencies and full channel list with UseAcl off, then reads
        /// ResultCount. SetupCalibrationTask later overwrites these properties, so the count is
        /// taken before the per-octave setup.
        /// </summary>
        private int GetResultCount(Calibrate task, List<double> frequencies, List<ushort> channels)
        {
            task.Frequencies = frequencies;
            task.Channels = channels;
            task.UseAcl = false;
            return task.ResultCount;
        }

        #region <File location assignment>

        /// <summary>
        /// Returns true only when the user answers OK to storing elsewhere.
        /// </summary>
        private bool NotifyDefaultCalFileUnavailable()
        {
            return MessageBox.Show("No permission to store calibration data in default location.\nDo you want to store them elsewhere?", "Permission error", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK;
        }

        /// <summary>
        /// Shows one save dialog for each calibration kind present as a key, in the order scalar,
        /// vector, noise, each prefilled with the current name. OK stores the chosen path; cancel
        /// stores null for that key. Returns true when at least one path was chosen.
        /// </summary>
        private bool AskForCalFileNames(Dictionary<SystemWorker.Task, string> names)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = calFactorFileFilter;
            int selectedCount = 0;
            if (names.ContainsKey(SystemWorker.Task.CalibrateScalar))
            {
                saveFileDialog.FileName = string.IsNullOrEmpty(names[SystemWorker.Task.CalibrateScalar]) ? "" : names[SystemWorker.Task.CalibrateScalar];
                saveFileDialog.Title = "Write scalar calibration factors";
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    names[SystemWorker.Task.CalibrateScalar] = saveFileDialog.FileName;
                    ++selectedCount;
                }
                else
                    names[SystemWorker.Task.CalibrateScalar] = null;
            }
            if (names.ContainsKey(SystemWorker.Task.CalibrateVector))
            {
                saveFileDialog.Title = "Write vector calibration factors";
                saveFileDialog.FileName = string.IsNullOrEmpty(names[SystemWorker.Task.CalibrateVector]) ? "" : names[SystemWorker.Task.CalibrateVector];
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    names[SystemWorker.Task.CalibrateVector] = saveFileDialog.FileName;
                    ++selectedCount;
                }
                else
                    names[SystemWorker.Task.CalibrateVector] = null;
            }
            if (names.ContainsKey(SystemWorker.Task.CalibrateNoise))
            {
                saveFileDialog.Title = "Write noise calibration factors";
                saveFileDialog.FileName = string.IsNullOrEmpty(names[SystemWorker.Task.CalibrateNoise]) ? "" : names[SystemWorker.Task.CalibrateNoise];
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    names[SystemWorker.Task.CalibrateNoise] = saveFileDialog.FileName;
                    ++selectedCount;
                }
                else
                    names[SystemWorker.Task.CalibrateNoise] = null;
            }
            return selectedCount > 0;
        }

        #endregion

        /// <summary>
        /// Builds calibrationTasks for one calibration kind and returns its start status.
        /// resultCount is passed back for the progress bar. If the default factor file is not
        /// writable, the user may decline or pick no file; either way afAXRF_eCalCancelled is
        /// returned and no list is built.
        /// </summary>
        private AxrfDllInterface.AxrfDllStatus SetupCalibrationTask(Calibrate task, List<double> frequencies, ref int resultCount)
        {
            Dictionary<SystemWorker.Task, string> names = new Dictionary<SystemWorker.Task, string>();
            // Only this task's kind is a key, so the permission check and file dialogs cover just
            // that one factor file.
            names.Add(task.InstanceTask, null);
            bool defaultFilesWritable = this.CheckFileWritePermission(names);
            if (!defaultFilesWritable)
            {
                if (!this.NotifyDefaultCalFileUnavailable())
                    return new AxrfDllInterface.AxrfDllStatus(AxrfDllInterface.AxrfDllStatus.ErrorCode.afAXRF_eCalCancelled);
                if (!this.AskForCalFileNames(names))
                    return new AxrfDllInterface.AxrfDllStatus(AxrfDllInterface.AxrfDllStatus.ErrorCode.afAXRF_eCalCancelled);
            }
            List<ushort> channels = this.GetSelectedCalChannels();
            List<List<ushort>> octaves = this.SortChannelsInOctaves(channels);
            resultCount = this.GetResultCount(task, frequencies, channels);
            // This tests the configured channel count, not the number of selected channels.
            bool manyChannels = this.configuration.ConfiguredChannelCount > 8;
            bool appendData = this.checkAppendFactors.Checked;
            task.AppendData = appendData;
            task.UseAcl = this.checkCalibrateACL.Checked;
            task.Frequencies = frequencies;
            AxrfDllInterface.AxrfDllStatus status = new AxrfDllInterface.AxrfDllStatus();
            this.calibrationTasks = new List<MainForm.CalibrationTask>();
            // Per-octave runs are used only with ACL on, and only when either more than 8 channels
            // are configured or the selection spans more than one octave group. Without ACL, every
            // selected channel goes into one CalibrateTask.
            if (task.UseAcl && (manyChannels || octaves.Count > 1))
            {
                // The loop stops at the first octave whose CheckStartStatus fails. Entries already
                // added are then discarded below.
                for (int index = 0; index < octaves.Count && status.Success; ++index)
                {
                    task.Channels = octaves[index];
                    status = task.CheckStartStatus();
                    if (status.Success)
                    {
                        // With more than 8 configured channels, each octave is preceded by a
                        // PromptTask for those channels.
                        if (manyChannels)
                            this.calibrationTasks.Add(new MainForm.PromptTask(task, octaves[index], this.configuration));
                        bool lastOfChassis = index == octaves.Count - 1;
                        if (!lastOfChassis)
                        {
                            // An octave is last of its chassis when the next octave's first
                            // channel maps to a different chassis index.
                            lastOfChassis = this.configuration.GetChassisIndexConfiguredWithChannel(octaves[index][0]) != this.configuration.GetChassisIndexConfiguredWithChannel(octaves[index + 1][0]);
                        }
                        bool writeFactors = lastOfChassis && defaultFilesWritable;
                        // Every entry is built from the same Calibrate object, with its own
                        // channel list. Octaves after the first always append. Factors are written
                        // only at the last octave of each chassis, and only to a writable default
                        // file. Example: append unchecked, octaves [0-7] and [8-15] on one chassis
                        // give (append false, write false) then (append true, write true).
                        this.calibrationTasks.Add(new MainForm.CalibrateTask(task, frequencies, octaves[index], appendData || index > 0, writeFactors));
                    }
                }
            }
            else
            {
                task.Channels = channels;
                status = task.CheckStartStatus();
                if (status.Success)
                    this.calibrationTasks.Add(new MainForm.CalibrateTask(task, frequencies, channels, appendData, defaultFilesWritable));
            }
            if (!status.Success)
            {
                // On failure the list is dropped and the index set to -1, so
                // StartCurrentCalibrationTask reports an internal error if called.
                this.calibrationTasks = null;
                this.currentTaskIndex = -1;
            }
            else if (!defaultFilesWritable)
                this.calibrationTasks.Add(new MainForm.WriteTask(names, this.settings));
            return status;
        }

        /// <summary>
        /// Runs the entry at currentTaskIndex. An invalid index or a missing list yields
        /// afAXRF_eInternalError. The cancel button is enabled exactly when the returned status is
        /// a success.
        /// </summary>
        private AxrfDllInterface.AxrfDllStatus StartCurrentCalibrationTask()
        {
            AxrfDllInterface.AxrfDllStatus status;
            if (this.calibrationTasks != null && this.currentTaskIndex >= 0 && this.calibrationTasks.Count > this.currentTaskIndex)
            {
                // Before an asynchronous entry, pending CSV lines are flushed and the graph, task
                // title and column headings are prepared, so its results land under a fresh
                // heading.
                if (this.calibrationTasks[this.currentTaskIndex].IsAsynchronous)
                {
                    this.calibrationResultKeeper.FlushCsv();
                    this.SetupCalGraph(this.calibrationTasks[this.currentTaskIndex]);
                    this.PrintTaskName(this.calibrationTasks[this.currentTaskIndex].Title);
                    this.PrintHeading();
                    status = this.calibrationTasks[this.currentTaskIndex].DoTask();
                }
                else
                {
                    // A synchronous entry runs to completion here. On success the method recurses
                    // to the next entry, so consecutive synchronous entries run in one call until
                    // an asynchronous one starts or the list ends.
                    status = this.calibrationTasks[this.currentTaskIndex].DoTask();
                    if (status.Success && this.currentTaskIndex + 1 < this.calibrationTasks.Count)
                    {
                        ++this.currentTaskIndex;
                        status = this.StartCurrentCalibrationTask();
                    }
                }
            }
            else
                status = new AxrfDllInterface.AxrfDllStatus(AxrfDllInterface.AxrfDllStatus.ErrorCode.afAXRF_eInternalError);
            this.btnCalCancel.Enabled = status.Success;
            return status;
        }

        /// <summary>
        /// The progress maximum is resultCount + 1 with the value set to 1, and each result
        /// callback adds 1. Example: resultCount 20 gives maximum 21 and value 1, reaching 21 after
        /// 20 results. Earlier failures and the status light are also cleared.
        /// </summary>
        private AxrfDllInterface.AxrfDllStatus StartFirstCalibrationTask(int resultCount)
        {
            this.resultCounter = 0;
            this.currentTaskIndex = 0;
            this.progressCalibrate.Maximum = resultCount + 1;
            this.progressCalibrate.Value = 1;
            this.calibrationFailList.Clear();
            this.calibrationStatusLight.State = PelneLia.CustomGuiControl.StatusLight.Status.Off;
            this.calibrationStatusLight.ToolTipText = null;
            return this.StartCurrentCalibrationTask();
        }

        /// <summary>
        /// Stays silent on success and on afAXRF_eCalCancelled, the status SetupCalibrationTask
        /// returns when the user declines. A cancelled connection is noted in both the CSV and the
        /// text box. Any other error goes to ReportStartFailure.
        /// </summary>
        private void ReportCalibrationStartError(SystemWorker.Task reportTask, AxrfDllInterface.AxrfDllStatus status)
        {
            if (status.Success || status.Status == AxrfDllInterface.AxrfDllStatus.ErrorCode.afAXRF_eCalCancelled)
                return;
            if (status.Status == AxrfDllInterface.AxrfDllStatus.ErrorCode.afAXRF_eCalConnectionCancelled)
            {
                string message = string.Format("{0} cancelled", SystemWorker.GetTaskName(reportTask));
                this.calibrationResultKeeper.AddCsvLine(message);
                this.rtfHelp.AppendLineBreak();
                this.rtfHelp.AppendLine(message);
            }
            else
                this.ReportStartFailure(reportTask, status);
        }

        #endregion

        /// <summary>
        /// Records each failing test name once. It turns the status light yellow and rebuilds the
        /// tooltip with one "&lt;name&gt; limit fail" line per recorded name.
        /// </summary>
        private void NoteCalLimitFail(string test)
        {
            if (this.calibrationFailList.Contains(test))
                return;
            this.calibrationFailList.Add(test);
            this.calibrationStatusLight.State = PelneLia.CustomGuiControl.StatusLight.Status.Yellow;
            StringBuilder stringBuilder = new StringBuilder();
            foreach (string calibrationFail in this.calibrationFailList)
                stringBuilder.AppendLine(string.Format("{0} limit fail", calibrationFail));
            this.calibrationStatusLight.ToolTipText = stringBuilder.ToString();
        }

        /// <summary>
        /// Returns true when the default factor file for each key present can be written under
        /// ConfigurationFile.CalPath. Each calibrate object's ReadFileName runs in turn, and the
        /// first failure stops the checks and gives false. If the directory exists, the user needs
        /// write access to it, and an existing target file that is read-only gives false. If the
        /// directory is absent, write access to its parent is enough.
        /// </summary>
        private bool CheckFileWritePermission(Dictionary<SystemWorker.Task, string> names)
        {
            string path = ConfigurationFile.CalPath;
            List<FileInfo> fileInfoList = new List<FileInfo>();
            AxrfDllInterface.AxrfDllStatus status = new AxrfDllInterface.AxrfDllStatus();
            if (names.ContainsKey(SystemWorker.Task.CalibrateScalar))
            {
                status = this.calibrateScalar.ReadFileName();
                if (status.Success)
                    fileInfoList.Add(new FileInfo(System.IO.Path.Combine(path, this.calibrateScalar.FileName)));
            }
            if (status.Success && names.ContainsKey(SystemWorker.Task.CalibrateVector))
            {
                status = this.calibrateVector.ReadFileName();
                if (status.Success)
                    fileInfoList.Add(new FileInfo(System.IO.Path.Combine(path, this.calibrateVector.FileName)));
            }
            if (status.Success && names.ContainsKey(SystemWorker.Task.CalibrateNoise))
            {
                status = this.calibrateNoise.ReadFileName();
                if (status.Success)
                    fileInfoList.Add(new FileInfo(System.IO.Path.Combine(path, this.calibrateNoise.FileName)));
            }
            if (status.Success && fileInfoList.Count > 0)
            {
                CurrentUserSecurity currentUserSecurity = new CurrentUserSecurity();
                DirectoryInfo directoryInfo = new DirectoryInfo(path);
                if (directoryInfo.Exists)
                {
                    if (!currentUserSecurity.HasAccess(directoryInfo, System.Security.AccessControl.FileSystemRights.Write))
                        return false;
                    foreach (FileInfo fileInfo in fileInfoList)
                    {
                        if (fileInfo.Exists && (fileInfo.IsReadOnly || !currentUserSecurity.HasAccess(directoryInfo, System.Security.AccessControl.FileSystemRights.Write)))
                            return false;
                    }
                    return true;
                }
                DirectoryInfo parent = directoryInfo.Parent;
                if (parent.Exists)
                    return currentUserSecurity.HasAccess(parent, System.Security.AccessControl.FileSystemRights.Write);
            }
            return false;
        }

        #region <Form callback>

        /// <summary>
        /// Re-evaluates the calibration buttons; they need a ready system and at least one checked
        /// frequency.
        /// </summary>
        private void checkMeasureOnly_CheckedChanged(object sender, EventArgs e)
        {
            this.EnableButtonsBasedOnChannelCount(this.SystemIsReady && this.listCalFrequencies.CheckedIndices.Count > 0);
        }

        private void checkCalibrateACL_CheckedChanged(object sender, EventArgs e)
        {
            this.EnableButtonsBasedOnChannelCount(this.SystemIsReady && this.listCalFrequencies.CheckedIndices.Count > 0);
        }

        #endregion

        #region <Write output callback>

        /// <summary>
        /// Reports where a factor file was written. The subsystem number is the first channel
        /// divided by the chassis' ports per subsystem, plus 1. Example: 4 ports per module and 2
        /// required modules give 8 ports; first channel 9 gives 9 / 8 + 1 = 2.
        /// </summary>
        private void calibrate_OnCalibrationFileWrite(object source, Calibrate.CalibrateFileWriteEvent e)
        {
            Calibrate calibrate = source as Calibrate;
            ushort firstChannel = calibrate.Channels[0];
            ConfiguredChassis configuredChassis = this.configuration.GetConfiguredChassis(this.configuration.GetChassisIndexConfiguredWithChannel(firstChannel));
            int subsystem = firstChannel / (configuredChassis.PortsPerModule * configuredChassis.RequiredPortModules) + 1;
            string message = string.Format("{0} factors for subsystem #{1} written to \"{2}\"", SystemWorker.GetTaskName(e.Task), subsystem, e.FilePath);
            this.rtfHelp.AppendLine(message);
        }

        #endregion

        #region <Result callback>

        /// <summary>
        /// Handles one scalar result. Each event advances the progress bar by one. The setup text
        /// shows 1-based channel, range and frequency positions. The result is checked against
        /// limit index 0 and the factor against index 1. Tests with a factor give a "Result" row in
        /// dBm, a "Factor" row in dB, and a graph point plotting the factor.
        /// </summary>
        private void calibrateScalar_OnCalibrationResult(object source, Calibrate.CalibrateResultEvent e)
        {
            CalibrateScalar.CalibrateScalarResultEvent scalarResultEvent = e as CalibrateScalar.CalibrateScalarResultEvent;
            ++this.resultCounter;
            this.progressCalibrate.Increment(1);
            string setup = string.Format("Ch {0} ({1}/{2}); Rng {3}/{4}; {5:.000} MHz ({6}/{7})", scalarResultEvent.Channel + 1, scalarResultEvent.ChannelIndex + 1, scalarResultEvent.ChannelTotal, scalarResultEvent.RangeIndex + 1, scalarResultEvent.RangeTotal, scalarResultEvent.Frequency / 1000000.0, scalarResultEvent.FrequencyIndex + 1, scalarResultEvent.FrequencyTotal);
            bool pass = scalarResultEvent.LowLimit[0] <= scalarResultEvent.Result && scalarResultEvent.HiLimit[0] >= scalarResultEvent.Result;
            string min = scalarResultEvent.LowLimit[0].ToString("F2");
            string result = scalarResultEvent.Result.ToString("F2");
            string max = scalarResultEvent.HiLimit[0].ToString("F2");
            bool hasFactor = true;
            string testFormat = null;
            switch (scalarResultEvent.Test)
            {
                case CalibrateScalar.Test.SourcePath0:
                    hasFactor = true;
                    // With a second source this path runs with both sources on, as CalibrateScalar
                    // decides it.
                    ConfiguredChassis chassis = this.configuration.GetConfiguredChassis(this.configuration.GetChassisIndexConfiguredWithChannel(scalarResultEvent.Channel));
                    testFormat = chassis.SupportsSecondarySource && chassis.SecondarySourceConfigured ? "Source AB {0}" : "Source A {0}";
                    break;
                case CalibrateScalar.Test.SourcePath1:
                    hasFactor = true;
                    testFormat = "Source A {0}";
                    break;
                case CalibrateScalar.Test.SourcePath2:
                    hasFactor = true;
                    testFormat = "Source B {0}";
                    break;
                case CalibrateScalar.Test.MeasureLevel:
                    hasFactor = false;
                    testFormat = "Measure Cal Level";
                    break;
                case CalibrateScalar.Test.MeasurePath:
                    hasFactor = true;
                    testFormat = "Measure path {0}";
                    // The level goes after the frequency, so the graph title cut at the last ';'
                    // keeps the frequency part for this test.
                    setup += string.Format("; Lvl {0}", scalarResultEvent.Level.ToString("F2"));
                    break;
            }
            if (hasFactor)
            {
                // Example: testFormat "Source A {0}" yields test names "Source A Result" and
                // "Source A Factor", and the graph name "Source A " with a trailing space.
                string test = string.Format(testFormat, "Result");
                this.PrintAndStoreResult(test, setup, min, result, max, "dBm", pass);
                if (!pass)
                    this.NoteCalLimitFail(test);
                pass = scalarResultEvent.LowLimit[1] <= scalarResultEvent.Factor && scalarResultEvent.HiLimit[1] >= scalarResultEvent.Factor;
                min = scalarResultEvent.LowLimit[1].ToString("F2");
                max = scalarResultEvent.HiLimit[1].ToString("F2");
                string factor = scalarResultEvent.Factor.ToString("F2");
                test = string.Format(testFormat, "Factor");
                this.PrintAndStoreResult(test, setup, min, factor, max, "dB", pass);
                if (!pass)
                    this.NoteCalLimitFail(test);
                string graphName = string.Format(testFormat, "");
                this.AddCalGraphPoint(string.Format("{0} - {1}", graphName, setup), scalarResultEvent.Factor, scalarResultEvent.Frequency, scalarResultEvent.FrequencyIndex == 0);
            }
            else
            {
                // MeasureLevel has no factor: its format string has no placeholder and is used
                // directly as the test name, and nothing is plotted.
                this.PrintAndStoreResult(testFormat, setup, min, result, max, "dBm", pass);
                if (!pass)
                    this.NoteCalLimitFail(testFormat);
            }
        }

        /// <summary>
        /// Handles one vector result. The real part of each entry is reported as magnitude and the
        /// imaginary part as phase, in degrees. Load and Through standards label the entries S11,
        /// S21, S12, S22; other standards label only S11 and S22. Results must therefore have no
        /// more entries than the chosen label array.
        /// </summary>
        private void calibrateVector_OnCalibrationResult(object source, Calibrate.CalibrateResultEvent e)
        {
            CalibrateVector.CalibrateVectorResultEvent vectorResultEvent = e as CalibrateVector.CalibrateVectorResultEvent;
            ++this.resultCounter;
            this.progressCalibrate.Increment(1);
            string setup = string.Format("Ch {0} ({1}/{2}); Rng {3}/{4}; {5:.000} MHz ({6}/{7})", vectorResultEvent.Channel + 1, vectorResultEvent.ChannelIndex + 1, vectorResultEvent.ChannelTotal, vectorResultEvent.RangeIndex + 1, vectorResultEvent.RangeTotal, vectorResultEvent.Frequency / 1000000.0, vectorResultEvent.FrequencyIndex + 1, vectorResultEvent.FrequencyTotal);
            string[] twoPortParameters = new string[4]
            {
                "S11",
                "S21",
                "S12",
                "S22"
            };
            string[] onePortParameters = new string[2]
            {
                "S11",
                "S22"
            };
            string[] parameters = vectorResultEvent.Load == AxrfDllInterface.AclStandardType.Load || vectorResultEvent.Load == AxrfDllInterface.AclStandardType.Through ? twoPortParameters : onePortParameters;
            double minMagnitude = 0.0;
            double maxMagnitude = 2.5;
            this.textCalibrateResult.SuspendLayout();
            for (int index = 0; index < vectorResultEvent.Results.Length; ++index)
            {
                // Magnitude must lie within 0 to 2.5. The limits print as "0" and "2.5" through
                // the default ToString.
                bool pass = minMagnitude <= vectorResultEvent.Results[index].real && maxMagnitude >= vectorResultEvent.Results[index].real;
                string test = string.Format("{0} {1} Magnitude", parameters[index], vectorResultEvent.Load);
                this.PrintAndStoreResult(test, setup, minMagnitude.ToString(), vectorResultEvent.Results[index].real.ToString("F2"), maxMagnitude.ToString(), "", pass);
                if (!pass)
                    this.NoteCalLimitFail(test);
                test = string.Format("{0} {1} Phase", parameters[index], vectorResultEvent.Load);
                // Phase is checked against -180 to 180 degrees but only stored in the CSV, not
                // printed.
                pass = -180.0 <= vectorResultEvent.Results[index].imaginary && 180.0 >= vectorResultEvent.Results[index].imaginary;
                this.StoreResult(test, setup, "-180.00", vectorResultEvent.Results[index].imaginary.ToString("F2"), "180.00", "deg", pass);
            }
            // An over-range flag adds a row only when set, and that row is always a Fail.
            if (vectorResultEvent.OverRange)
                this.PrintAndStoreResult(string.Format("{0} OverRange", vectorResultEvent.Load), setup, "", vectorResultEvent.OverRange.ToString(), "", "", !vectorResultEvent.OverRange);
            this.textCalibrateResult.ResumeLayout();
        }

        private void calibrateNoise_OnCalibrationResult(object source, Calibrate.CalibrateResultEvent e)
        {
            CalibrateNoise.CalibrateNoiseResultEvent noiseResultEvent = e as CalibrateNoise.CalibrateNoiseResultEvent;
            ++this.resultCounter;
            this.progressCalibrate.Increment(1);
            // Handles one noise result. The setup text has no range part. Default limits are -1 to
            // 1 with four decimals. The ref-power tests are scaled by 1e9, in line with the nV
            // axis title from SetupCalGraph. The cal-power tests use the power unscaled.
            string setup = string.Format("Ch {0} ({1}/{2}); {3:.000} MHz ({4}/{5})", noiseResultEvent.Channel + 1, noiseResultEvent.ChannelIndex + 1, noiseResultEvent.ChannelTotal, noiseResultEvent.Frequency / 1000000.0, noiseResultEvent.FrequencyIndex + 1, noiseResultEvent.FrequencyTotal);
            int maxLimit = 1;
            int minLimit = -1;
            double value = 0.0;
            string format = "F4";
            bool addToGraph = true;
            switch (noiseResultEvent.Test)
            {
                case CalibrateNoise.Test.PowerOffRef:
                    value = noiseResultEvent.Power * 1000000000.0;
                    break;
                case CalibrateNoise.Test.PowerOnRef:
                    value = noiseResultEvent.Power * 1000000000.0;
                    break;
                case CalibrateNoise.Test.PowerOffCal:
                    value = noiseResultEvent.Power;
                    break;
                case CalibrateNoise.Test.PowerOnCal:
                    value = noiseResultEvent.Power;
                    break;
                case CalibrateNoise.Test.ENRCal:
                    // ENR limits depend on the configuration type: 14 to 50 for a Q type,
                    // otherwise -40 to 40. ENR is shown with three decimals in dB and is not
                    // plotted.
                    if (Configuration.IsQType(this.configuration.Type))
                    {
                        maxLimit = 50;
                        minLimit = 14;
                    }
                    else
                    {
                        maxLimit = 40;
                        minLimit = -40;
                    }
                    value = noiseResultEvent.Power;
                    format = "F3";
                    addToGraph = false;
                    break;
            }
            bool pass = minLimit <= value && maxLimit >= value;
            string unit = noiseResultEvent.Test == CalibrateNoise.Test.ENRCal ? "dB" : string.Empty;
            // Limits are printed from integers with "F3", e.g. -1 becomes "-1.000". The enum name
            // of the test is used as the test name and as the failure key.
            this.PrintAndStoreResult(noiseResultEvent.Test.ToString(), setup, minLimit.ToString("F3"), value.ToString(format), maxLimit.ToString("F3"), unit, pass);
            if (addToGraph)
                this.AddCalGraphPoint(string.Format("{0} - {1}", noiseResultEvent.Test.ToString(), setup), value, noiseResultEvent.Frequency, noiseResultEvent.FrequencyIndex == 0);
            if (!pass)
                this.NoteCalLimitFail(noiseResultEvent.Test.ToString());
        }

        /// <summary>
        /// Forwards activity messages to the text box only for the three calibration tasks, and
        /// drops DebugInfo messages.
        /// </summary>
        private void system_OnSystemActivityUpdate(
          object source,
          SystemWorker.SystemActivityUpdateEvent e)
        {
            if (e.Task != SystemWorker.Task.CalibrateScalar && e.Task != SystemWorker.Task.CalibrateVector && e.Task != SystemWorker.Task.CalibrateNoise || e.Activity == SystemWorker.SystemActivityUpdateEvent.ActivityType.DebugInfo)
                return;
            this.rtfHelp.AppendLine(e.Message);
        }

        #endregion

        #region <Calibrate clicks>

        /// <summary>
        /// While the worker is busy, cancels the calibrate object matching the current task; for
        /// other tasks it does nothing. When the worker is idle it only disables the cancel button.
        /// </summary>
        private void btnCalCancel_Click(object sender, EventArgs e)
        {
            Calibrate calibrate = null;
            if (SystemWorker.Busy)
            {
                switch (SystemWorker.CurrentTask)
                {
                    case SystemWorker.Task.CalibrateScalar:
                        calibrate = this.calibrateScalar;
                        break;
                    case SystemWorker.Task.CalibrateVector:
                        calibrate = this.calibrateVector;
                        break;
                    case SystemWorker.Task.CalibrateNoise:
                        calibrate = this.calibrateNoise;
                        break;
                }
                if (calibrate == null)
                    return;
                calibrate.Cancel();
            }
            else
                this.btnCalCancel.Enabled = false;
        }

        private void btnScalarCal_Click(object sender, EventArgs e)
        {
            // MeasureOnly must be set before setup, since the task's start checks and result count
            // are taken from it there.
            this.calibrateScalar.MeasureOnly = this.checkMeasureOnly.Checked;
            int resultCount = 0;
            List<double> frequencies = this.GetSelectedCalFrequencies();
            AxrfDllInterface.AxrfDllStatus status = this.SetupCalibrationTask(this.calibrateScalar, frequencies, ref resultCount);
            if (status.Success)
                status = this.StartFirstCalibrationTask(resultCount);
            this.ReportCalibrationStartError(this.calibrateScalar.InstanceTask, status);
        }

        /// <summary>
        /// Same sequence as the scalar button, without measure-only: collect frequencies, build the
        /// task list, start it, report any start error.
        /// </summary>
        private void btnVectorCal_Click(object sender, EventArgs e)
        {
            int resultCount = 0;
            List<double> frequencies = this.GetSelectedCalFrequencies();
            AxrfDllInterface.AxrfDllStatus status = this.SetupCalibrationTask(this.calibrateVector, frequencies, ref resultCount);
            if (status.Success)
                status = this.StartFirstCalibrationTask(resultCount);
            this.ReportCalibrationStartError(this.calibrateVector.InstanceTask, status);
        }

        /// <summary>
        /// Same sequence for noise calibration; a start error is reported under the noise task's
        /// name.
        /// </summary>
        private void btnNoiseCal_Click(object sender, EventArgs e)
        {
            int resultCount = 0;
            List<double> frequencies = this.GetSelectedCalFrequencies();
            AxrfDllInterface.AxrfDllStatus status = this.SetupCalibrationTask(this.calibrateNoise, frequencies, ref resultCount);
            if (status.Success)
                status = this.StartFirstCalibrationTask(resultCount);
            this.ReportCalibrationStartError(this.calibrateNoise.InstanceTask, status);
        }

        #endregion
    }
}
