/*
 * Runs the calibration tab of the main form. The all-calibrations button builds a queue of
 * CalibrationTask steps: operator prompts, Calibrate runs and a final factor write. Menu items
 * read, write and edit frequency lists, and read, write and clear calibration factors.
 * btnAllCal_Click fills the calibrationTasks and currentTaskIndex fields shared with the rest of
 * the form and hands the queue to StartFirstCalibrationTask; only CalibrateTask steps report
 * IsAsynchronous. With an external calibrator and more than eight configured channels, the
 * channels are split into groups from SortChannelsInOctaves, and each group is preceded by a
 * PromptTask that lists how to cable it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PelneLia.CustomGuiControl;

namespace PelneLia
{
    public partial class MainForm : Form
    {
        private void btnAllCal_Click(object sender, EventArgs e)
        {
            // Maps each calibration kind to the factor file it writes by default. If any file
            // cannot be written, the user may choose other names through this same map, which is
            // later handed to a WriteTask.
            Dictionary<SystemWorker.Task, string> nameMap = new Dictionary<SystemWorker.Task, string>();
            nameMap.Add(SystemWorker.Task.CalibrateScalar, settings.Calibrate.ScalarCalFileName);
            nameMap.Add(SystemWorker.Task.CalibrateVector, settings.Calibrate.VectorCalFileName);
            nameMap.Add(SystemWorker.Task.CalibrateNoise, settings.Calibrate.NoiseCalFileName);
            bool canWriteCalFactors = CheckFileWritePermission(nameMap);

            // When the defaults are not writable, the user must both acknowledge the notice and
            // choose new names; declining either cancels the run before any task is built.
            if (!canWriteCalFactors)
            {
                if (!NotifyDefaultCalFileUnavailable() || !AskForCalFileNames(nameMap))
                {
                    return;
                }
            }
            Calibrate[] calTasks = { calibrateScalar, calibrateVector, calibrateNoise };
            // Only the scalar calibration takes the measure-only option.
            calibrateScalar.MeasureOnly = checkMeasureOnly.Checked;
            bool connectExternalCalibrator = checkCalibrateACL.Checked;
            bool appendResults = checkAppendFactors.Checked;
            List<double> frequencies = GetSelectedCalFrequencies();
            List<ushort> calChannels = GetSelectedCalChannels();
            List<List<ushort>> channelOctaves = SortChannelsInOctaves(calChannels);
            int resultCount = 0;
           
            // Shared options are set on every Calibrate, and resultCount sums the expected results
            // of all three over the selected frequencies and channels; that total is passed to
            // StartFirstCalibrationTask.
            foreach (Calibrate cal in calTasks)
            {
                resultCount += GetResultCount(cal, frequencies, calChannels);
                cal.AppendData = appendResults;
                cal.UseAcl = connectExternalCalibrator;
                cal.Frequencies = frequencies;
            }

            // Records which calibration was being checked, so a start failure is reported against
            // it.
            SystemWorker.Task failingTask = SystemWorker.Task.None;
            // The grouped loop below runs only while this status reports Success, so its initial
            // value decides whether the first group is built at all.
            AxrfDllInterface.AxrfDllStatus status = new AxrfDllInterface.AxrfDllStatus();
            // Each click replaces any previous queue with a fresh list.
            calibrationTasks = new List<CalibrationTask>();
            // PromptTask maps each channel to one of eight AutoCal ports, so more than eight
            // channels need several cabling groups. With eight or fewer, or without the external
            // calibrator, each calibration runs once over all channels.
            if (connectExternalCalibrator && configuration.ConfiguredChannelCount > 8)
            {
                for (int octave = 0; octave < channelOctaves.Count && status.Success; octave++)
                {
                    if (status.Success)
                    {
                        // One prompt per group, queued before that group's three calibrations. It
                        // is built from the scalar calibration, so it carries that task's name.
                        calibrationTasks.Add(new PromptTask(calTasks[0], channelOctaves[octave], configuration));
                        foreach (Calibrate cal in calTasks)
                        {
                            failingTask = cal.InstanceTask;
                            // The group's channels are set before the start check, so the check
                            // runs with the group about to be queued.
                            cal.Channels = channelOctaves[octave];
                            status = cal.CheckStartStatus();
                            if (!status.Success)
                            {
                                break;
                            }
                            // Factors are written after the last group, or when the next group's
                            // first channel sits on a different chassis. Example: groups of
                            // channels 0–7 and 8–15 on chassis 0 and 1 both write; two groups on
                            // one chassis write only after the second.
                            bool writeFactors = octave == channelOctaves.Count - 1;
                            if (!writeFactors)
                            {
                                ushort chassisForThisOctave = configuration.GetChassisIndexConfiguredWithChannel(channelOctaves[octave][0]);
                                ushort chassisForNextOctave = configuration.GetChassisIndexConfiguredWithChannel(
                                                                        channelOctaves[octave + 1][0]);
                                writeFactors = chassisForThisOctave != chassisForNextOctave;
                            }
                            // Without write access to the default files, no CalibrateTask writes;
                            // the WriteTask added at the end saves to the chosen names instead.
                            writeFactors = writeFactors && canWriteCalFactors;
                            // Groups after the first are always queued with append set, and the
                            // first group appends only when the user asked for it.
                            calibrationTasks.Add(new CalibrateTask(cal, frequencies, channelOctaves[octave],
                                                                    appendResults || octave > 0, writeFactors));
                        }
                    }
                }
            }
            else
            {
                // Single pass: each calibration covers every selected channel.
                foreach (Calibrate cal in calTasks)
                {
                    failingTask = cal.InstanceTask;
                    cal.Channels = calChannels;
                    status = cal.CheckStartStatus();
                    if (!status.Success)
                    {
                        break;
                    }
                    calibrationTasks.Add(new CalibrateTask(cal, frequencies, calChannels,
                                                            appendResults, canWriteCalFactors));
                }
            }

            // After any failed start check the queue is discarded and the index is reset to -1, so
            // no partial run is started.
            if (!status.Success)
            {
                calibrationTasks = null;
                currentTaskIndex = -1;
                ReportStartFailure(failingTask, status);
            }
            else
            {
                if (!canWriteCalFactors)
                {
                    // The factor write is queued last, after every calibration step.
                    calibrationTasks.Add(new WriteTask(nameMap, settings));
                }

                // A failure to start is attributed to the scalar calibration, which is the first
                // Calibrate in the queue, in either mode.
                failingTask = calibrateScalar.InstanceTask;
                status = StartFirstCalibrationTask(resultCount);
            }
            // Runs on both branches with the last failingTask and status.
            ReportCalibrationStartError(failingTask, status);
        }

        private void readCalFrequenciesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = frequencyFileFilter;
            dialog.FileName = settings.Calibrate.FrequencyListFileName;
            dialog.Title = "Read cal frequencies";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The file is read before its name is stored and the list box is cleared. A
                    // read that throws therefore leaves the remembered name and the list box
                    // unchanged.
                    settings.Calibrate.Frequencies.Read(dialog.FileName);
                    settings.Calibrate.FrequencyListFileName = dialog.FileName;
                    listCalFrequencies.Items.Clear();
                    // The list box is rebuilt from the frequencies just read, ticking the ones the
                    // frequency list marks as selected.
                    foreach (string frequency in settings.Calibrate.Frequencies.FrequencyStrings)
                    {
                        int index = listCalFrequencies.Items.Add(frequency);
                        if (settings.Calibrate.Frequencies.IsSelected(frequency))
                        {
                            listCalFrequencies.SetItemChecked(index, true);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ReportError(ex);
                }
            }
        }

        private void writeCalFrequenciesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = frequencyFileFilter;
            dialog.FileName = settings.Calibrate.FrequencyListFileName;
            dialog.Title = "Write cal frequencies";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The remembered name changes only after a successful write.
                    settings.Calibrate.Frequencies.Write(dialog.FileName);
                    settings.Calibrate.FrequencyListFileName = dialog.FileName;
                }
                catch (Exception ex)
                {
                    ReportError(ex);
                }
            }
        }

        private void writeSelectedCalFrequenciesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = frequencyFileFilter;
            dialog.FileName = settings.Calibrate.SelectedFrequencyListFileName;
            dialog.Title = "Write selected cal frequencies";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Writes only the selected frequencies, and their file name is remembered
                    // apart from the full list's.
                    settings.Calibrate.Frequencies.WriteSelected(dialog.FileName);
                    settings.Calibrate.SelectedFrequencyListFileName = dialog.FileName;
                }
                catch (Exception ex)
                {
                    ReportError(ex);
                }
            }
        }

        private void editCalFrequenciesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CalFrequencyEdit dialog = new CalFrequencyEdit();
            dialog.Frequencies = settings.Calibrate.Frequencies;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The edited list replaces the settings' list, and the box is refilled with each
                // item's selection state.
                settings.Calibrate.Frequencies = dialog.Frequencies;
                listCalFrequencies.Items.Clear();
                foreach (string frequency in settings.Calibrate.Frequencies.FrequencyStrings)
                {
                    listCalFrequencies.Items.Add(frequency,
                        settings.Calibrate.Frequencies.IsSelected(frequency));
                }
            }
        }

        /// <summary>
        /// Asks for the three factor files in turn: scalar, vector, then noise. Cancelling any
        /// dialog aborts without reading, and the remembered names are left unchanged either way.
        /// </summary>
        private void readCalFactorsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = calFactorFileFilter;
            dialog.FileName = settings.Calibrate.ScalarCalFileName;
            dialog.Title = "Read scalar calibration factors";
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string scalarFileName = dialog.FileName;
            dialog.FileName = settings.Calibrate.VectorCalFileName;
            dialog.Title = "Read vector calibration factors";
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string vectorFileName = dialog.FileName;
            dialog.FileName = settings.Calibrate.NoiseCalFileName;
            dialog.Title = "Read noise calibration factors";
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            string noiseFileName = dialog.FileName;
            AxrfDllInterface.AxrfDllStatus status = Calibrate.ReadCalCalFactors(
                                                scalarFileName, vectorFileName, noiseFileName);
            // The status goes to ReportFailure whether or not the read succeeded.
            ReportFailure("Read calibration factors", status);
        }

        private void writeCalFactorsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Dictionary<SystemWorker.Task, string> nameMap = new Dictionary<SystemWorker.Task, string>();
            nameMap.Add(SystemWorker.Task.CalibrateScalar, settings.Calibrate.ScalarCalFileName);
            nameMap.Add(SystemWorker.Task.CalibrateVector, settings.Calibrate.VectorCalFileName);
            nameMap.Add(SystemWorker.Task.CalibrateNoise, settings.Calibrate.NoiseCalFileName);

            if (AskForCalFileNames(nameMap))
            {
                AxrfDllInterface.AxrfDllStatus status = Calibrate.WriteCalCalFactors(
                                                                nameMap[SystemWorker.Task.CalibrateScalar],
                                                                nameMap[SystemWorker.Task.CalibrateVector],
                                                                nameMap[SystemWorker.Task.CalibrateNoise]);
                // Settings adopt the chosen names only if the write succeeded.
                if (status.Success)
                {
                    settings.Calibrate.ScalarCalFileName = nameMap[SystemWorker.Task.CalibrateScalar];
                    settings.Calibrate.VectorCalFileName = nameMap[SystemWorker.Task.CalibrateVector];
                    settings.Calibrate.NoiseCalFileName = nameMap[SystemWorker.Task.CalibrateNoise];
                }
                ReportFailure("Write calibration factors", status);
            }
        }

        private void clearCalFactorsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("This will clear all calibration factors. Do you wish to continue?",
                "Calibrations factors", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                Calibrate.ClearAllCalFactors();
                MessageBox.Show("Calibration factors cleared.", "Calibrations factors",
                                                MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void btnAllCalChannels_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < listCalChannels.Items.Count; i++)
            {
                listCalChannels.SetItemChecked(i, true);
            }
        }

        private void btnNoCalChannels_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < listCalChannels.Items.Count; i++)
            {
                listCalChannels.SetItemChecked(i, false);
            }
        }

        private void btnAllCalFrequencies_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < listCalFrequencies.Items.Count; i++)
            {
                listCalFrequencies.SetItemChecked(i, true);
            }
        }

        private void btnNoCalFrequencies_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < listCalFrequencies.Items.Count; i++)
            {
               listCalFrequencies.SetItemChecked(i, false);
            }
        }

        /// <summary>
        /// ItemCheck fires before the checked state changes, so CheckedIndices still holds the old
        /// count and the pending change is added by hand. Example: two checked and one being
        /// unchecked gives itemCount 1; that disables vector and noise, and also scalar and all
        /// unless measure-only is on.
        /// </summary>
        private void listCalChannels_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            int itemCount = listCalChannels.CheckedIndices.Count;
            bool ready = SystemIsReady && listCalFrequencies.CheckedIndices.Count > 0;
            if (ready)
            {
                if (e.NewValue == CheckState.Unchecked)
                {
                    itemCount--;
                }
                else if (e.NewValue == CheckState.Checked)
                {
                    itemCount++;
                }
            }
            // Measure-only lowers the minimum for scalar and all calibrations from two channels to
            // one; both buttons also need the external calibrator option.
            int channelMin = checkMeasureOnly.Checked ? 1 : 2;
            btnScalarCal.Enabled = ready && itemCount >= channelMin && checkCalibrateACL.Checked;
            btnAllCal.Enabled = ready && itemCount >= channelMin && checkCalibrateACL.Checked;
            btnVectorCal.Enabled = ready && itemCount > 1;
            btnNoiseCal.Enabled = ready && itemCount > 1;
        }

        private void listCalFrequencies_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // The selection in settings follows the new value carried by the event, before the
            // list box applies it.
            settings.Calibrate.Frequencies.SetSelected(listCalFrequencies.Items[e.Index].ToString(),
                                            e.NewValue == CheckState.Checked);

            bool ready = SystemIsReady;
            // CheckedIndices still holds the old state. With one item checked, the change either
            // unchecks that last one (not ready) or checks a second one (ready).
            if (ready && (listCalFrequencies.CheckedIndices.Count == 1))
            {
                ready = e.NewValue == CheckState.Checked;
            }
            EnableButtonsBasedOnChannelCount(ready);
        }

        /// Helper class for consolidating ResultKeeper class for diagnostic checker
        private class CheckerResultKeeper : ResultKeeper
        {
            private const string csvHeadings = "Chassis,Connection,Result";
            private const string csvPrompt = "Write checker output";
            private ChassisCheckerControl checker;

            /// <summary>
            /// No graph and no plain text box are passed to the base. Clearing acts on the rich
            /// text box, and graph copying is overridden below to use the checker's image.
            /// </summary>
            public CheckerResultKeeper(ChassisCheckerControl checker, RichTextBox rtfText)
                : base(null, rtfText, null)
            {
                this.checker = checker;
            }

            protected override string CsvHeader
            {
                get { return csvHeadings; }
            }

            protected override string CsvPrompt
            {
                get { return csvPrompt; }
            }

            public override bool EnableCopyGraph
            {
                get { return checker != null; }
            }

            public override bool CopyGraph()
            {
                if (checker != null)
                {
                    // Puts the checker's Image on the clipboard directly, instead of the screen
                    // capture the base class uses.
                    System.Windows.Forms.Clipboard.SetImage(checker.Image);
                    return true;
                }
                return false;
            }
        }

        /// Helper class for consolidating ResultKeeper class for calibration tasks
        private class CalibrationResultKeeper : ResultKeeper
        {
            private const string csvHeadings = "Test,Parameters,Pass/Fail,Result,Min,Max,Unit";
            private const string csvPrompt = "Write calibration output";
            private RichTextEditHelper rtfText;

            /// <summary>
            /// The helper's own text box goes to the base, so base clearing and the text-length
            /// check act on it too.
            /// </summary>
            public CalibrationResultKeeper(Steema.TeeChart.TChart graph, RichTextEditHelper rtfText)
                : base(graph, rtfText.TextBox, null)
            {
                this.rtfText = rtfText;
            }

            protected override string CsvHeader
            {
                get { return csvHeadings; }
            }

            protected override string CsvPrompt
            {
                get { return csvPrompt; }
            }

            public override bool ClearText()
            {
                // The helper is cleared first. The base then clears the CSV lines and the same
                // text box, returning true when that box is not null.
                rtfText.Clear();
                return base.ClearText();
            }
        }

        #region CalibrationTask Classes
        /// These extremely simple classes help with control flow

        private abstract class CalibrationTask
        {
            /// <summary>
            /// Kind of step; only Calibrate steps count as asynchronous.
            /// </summary>
            protected enum Type { Prompt, Calibrate, Write };
            private Type type;
            private SystemWorker.Task instanceTask;

            protected CalibrationTask(SystemWorker.Task instanceTask, Type type)
            {
                this.instanceTask = instanceTask;
                this.type = type;
            }

            public SystemWorker.Task Task
            {
                get { return instanceTask; }
            }

            public bool IsAsynchronous
            {
                get { return type == Type.Calibrate; }
            }

            public virtual string Title
            {
                get { return Name; }
            }

            public string Name
            {
                get { return SystemWorker.GetTaskName(instanceTask); }
            }

            /// <summary>
            /// Default range in MHz for steps without a frequency list of their own; CalibrateTask
            /// overrides both limits.
            /// </summary>
            public virtual double MaxFrequencyMHz
            {
                get { return 6000.0; }
            }

            public virtual double MinFrequencyMHz
            {
                get { return 50.0; }
            }

            public abstract AxrfDllInterface.AxrfDllStatus DoTask();
        }

        private class PromptTask : CalibrationTask
        {
            private List<ushort> channels;
            private Configuration configuration;

            public PromptTask(Calibrate task, List<ushort> channels, Configuration configuration)
                : base(task.InstanceTask, Type.Prompt)
            {
                this.channels = channels;
                this.configuration = configuration;
            }

            public override AxrfDllInterface.AxrfDllStatus DoTask()
            {
                AxrfDllInterface.AxrfDllStatus status = new AxrfDllInterface.AxrfDllStatus();
                // A group of more than eight channels, or a missing configuration, is returned as
                // an internal parameter error, since the prompt maps channels onto eight AutoCal
                // ports.
                if (channels.Count > 8 || configuration == null)
                {
                    status = new AxrfDllInterface.AxrfDllStatus(
                                AxrfDllInterface.AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);
                }
                else
                {
                    System.Text.StringBuilder connections = new System.Text.StringBuilder();
                    connections.AppendLine("Connect channels to AutoCal unit:");
                    foreach (ushort channel in channels)
                    {
                        ConfiguredChassis chassis = configuration.GetConfiguredChassis(
                            configuration.GetChassisIndexConfiguredWithChannel(channel));
                        ConfiguredChassis.PortComponent port = chassis.GetPortModuleForChannel(channel);
                        // Numbers are shown one-based. Example: channel 9 on a chassis with 4
                        // ports per module and 2 required modules prints as channel 10, subsystem
                        // 9/(4*2)+1 = 2, port 9%4+1 = 2 and AutoCal port 9%8+1 = 2.
                        connections.AppendLine(string.Format(
                            "Channel {0} (Subsystem #{1} (chassis {2}), slot {3}, port {4}) to Autocal port {5}",
                            channel + 1, channel / (port.Ports*chassis.RequiredPortModules) + 1,
                            chassis.ChassisId, port.Component.Main.Slot, channel % port.Ports + 1, channel % 8 + 1));
                    }
                    // Cancel returns a cancelled-connection status; OK leaves the default status.
                    if (MessageBox.Show(connections.ToString(), "AutoCal connection",
                                        MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                    {
                        return new AxrfDllInterface.AxrfDllStatus(
                                AxrfDllInterface.AxrfDllStatus.ErrorCode.afAXRF_eCalConnectionCancelled);
                    }
                }
                return status;
            }
        }

        private class CalibrateTask : CalibrationTask
        {
            private List<double> frequencies;
            private List<ushort> channels;
            private Calibrate calibrateTask;
            private bool append;
            private bool write;
            
            public CalibrateTask(Calibrate task, List<double> frequencies,
                    List<ushort> channels, bool append, bool write)
                : base(task.InstanceTask, Type.Calibrate)
            {
                calibrateTask = task;
                this.frequencies = frequencies;
                this.channels = channels;
                this.append = append;
                this.write = write;
            }

            public override string Title
            {
                get
                {
                    // Lists one-based channel numbers. Example: channels 0, 1 and 2 give the name
                    // followed by " channels 1, 2, 3" once the trailing comma is removed.
                    System.Text.StringBuilder title = new System.Text.StringBuilder();
                    title.Append(Name);
                    if (channels != null && channels.Count > 0)
                    {
                        if (channels.Count == 1)
                        {
                            title.AppendFormat(" channel {0}", channels[0] + 1);
                        }
                        else
                        {
                            title.Append(" channels");
                            foreach (ushort channel in channels)
                            {
                                title.AppendFormat(" {0},", channel + 1);
                            }
                            title.Remove(title.Length - 1, 1);
                        }
                    }
                    return title.ToString();
                }
            }

            public override double MaxFrequencyMHz
            {
                get
                {
                    // With fewer than two frequencies the 50–6000 MHz defaults apply. Frequencies
                    // are divided by 1E6 to convert hertz to MHz, and the last entry is taken as
                    // the maximum: 1E9 gives 1000 MHz.
                    if (frequencies == null || frequencies.Count < 2)
                    {
                        return base.MaxFrequencyMHz;
                    }
                    return frequencies[frequencies.Count - 1] / 1E6;
                }
            }

            public override double MinFrequencyMHz
            {
                get
                {
                    if (frequencies == null || frequencies.Count < 2)
                    {
                        return base.MinFrequencyMHz;
                    }
                    // The first entry is taken as the minimum.
                    return frequencies[0] / 1E6;
                }
            }

            public override AxrfDllInterface.AxrfDllStatus DoTask()
            {
                // Missing or empty channels, or no Calibrate, is returned as an internal parameter
                // error without touching the calibration.
                if (channels == null || channels.Count == 0 || calibrateTask == null)
                {
                    return new AxrfDllInterface.AxrfDllStatus(
                                AxrfDllInterface.AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);
                }
                AxrfDllInterface.AxrfDllStatus status = new AxrfDllInterface.AxrfDllStatus();
                // Every group's step shares the same Calibrate, which btnAllCal_Click left holding
                // the last group's channels. This step's append, channel and write settings are
                // therefore applied again just before starting.
                calibrateTask.AppendData = append;
                calibrateTask.Channels = channels;
                calibrateTask.WriteOnComplete = write;
                // The start check is repeated with these settings, and Start runs only if it
                // passes.
                status = calibrateTask.CheckStartStatus();
                if (status.Success)
                {
                    status = calibrateTask.Start();
                }
                return status;
            }
        }

        private class WriteTask : CalibrationTask
        {
            private Dictionary<SystemWorker.Task, string> filenames;
            private Settings settings;

            public WriteTask(Dictionary<SystemWorker.Task, string> names, Settings settings)
                : base(SystemWorker.Task.CalibrationWrite, Type.Write)
            {
                filenames = names;
                // Each missing kind is added with a null name and lowers count by one. If all
                // three are missing, the map is dropped, so DoTask writes nothing and returns its
                // default status. The caller's dictionary itself is changed, since filenames
                // refers to it.
                int count = 3;
                if (!filenames.ContainsKey(SystemWorker.Task.CalibrateScalar))
                {
                    filenames[SystemWorker.Task.CalibrateScalar] = null;
                    count--;
                }
                if (!filenames.ContainsKey(SystemWorker.Task.CalibrateVector))
                {
                    filenames[SystemWorker.Task.CalibrateVector] = null;
                    count--;
                }
                if (!filenames.ContainsKey(SystemWorker.Task.CalibrateNoise))
                {
                    filenames[SystemWorker.Task.CalibrateNoise] = null;
                    count--;
                }
                if (count == 0)
                {
                    filenames = null;
                }
                this.settings = settings;
            }

            public override AxrfDllInterface.AxrfDllStatus DoTask()
            {
                AxrfDllInterface.AxrfDllStatus status = new AxrfDllInterface.AxrfDllStatus();
                if (filenames != null)
                {
                    // All three names go in one call, and settings adopt them only on success.
                    status = Calibrate.WriteCalCalFactors(filenames[SystemWorker.Task.CalibrateScalar],
                                filenames[SystemWorker.Task.CalibrateVector], filenames[SystemWorker.Task.CalibrateNoise]);
                    if (status.Success)
                    {
                        settings.Calibrate.ScalarCalFileName = filenames[SystemWorker.Task.CalibrateScalar];
                        settings.Calibrate.VectorCalFileName = filenames[SystemWorker.Task.CalibrateVector];
                        settings.Calibrate.NoiseCalFileName = filenames[SystemWorker.Task.CalibrateNoise];
                    }
                }
                return status;
            }
        }

        #endregion
    }
}
