/*
 * Builds and runs the hardware configuration tab of the main window, plus the shared menu, closing
 * and error-reporting logic of the form. The constructor reads the settings and runs the setup
 * steps. SetupConfiguration then creates the Configuration object, subscribes to its events and
 * builds one tab page and chassis control per possible subsystem. User choices flow from the
 * system type combo, to the subsystem combos, to Configuration.SetConfiguredChassis, and the
 * Initialise button starts the background task. Progress and completion return through the event
 * handlers, which enable or disable controls and set the status light from initialisation state,
 * validation errors and calibration data state. The currentResultKeeper field, chosen by the
 * active tab, decides which File and Edit menu items can act.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.ComponentModel;

namespace PelneLia
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        #region Constructor
        /// <summary>
        /// Stores the engineering flag, then runs the setup steps in order. An exception in any
        /// step is passed to ReportError and skips every later step, including the final tab
        /// selection, but the form is still created.
        /// </summary>
        public MainForm(bool engineeringMode)
        {
            InitializeComponent();
            this.engineeringMode = engineeringMode;

            try
            {
                // The stored settings are loaded before any setup step runs, and
                // mainForm_FormClosing writes them back.
                settings.Read();
                SetupConfiguration();
                SetupChecker();
                SetupCalibration();
                SetupMeasure();
                mainTabControl.SelectedTab = tabConfiguration;
            }
            catch (Exception ex)
            {
                ReportError(ex);
            }
        }
        #endregion

        #region Routines
        /// <summary>
        /// Completion and busy-state handler for all background tasks. It lets each tab adjust its
        /// controls, then reports a finished, unsuccessful task to the user.
        /// </summary>
        void system_OnSystemWorkingChange(object source, SystemWorker.SystemWorkingUpdateEvent e)
        {
            try
            {
                // Allow the main gui thread to update
                Application.DoEvents();

                // Every tab's busy handler runs on each event, whatever the task, so no control
                // stays enabled while a task is running.
                HandleSystemBusyConfiguration(e);
                HandleSystemBusyCalibration(e);
                HandleSystemBusyChecker(e);
                HandleSystemBusyControl(e);

                // Messages are shown only when a task has ended without success. Busy updates and
                // successful completions show nothing here.
                if (e.Busy == false && e.Success == false)
                {
                    string errorMessage = null;

                    string warningMessage = null;

                    // A failed calibration run without the append option checked has already wiped
                    // the earlier factors, so the user is also warned about that.
                    if (e.Task == SystemWorker.Task.CalibrateScalar ||
                        e.Task == SystemWorker.Task.CalibrateVector ||
                        e.Task == SystemWorker.Task.CalibrateNoise)
                    {
                        if (checkAppendFactors.Checked == false)
                        {
                            warningMessage = "Calibration factors have been cleared.";
                        }
                    }

                    // For example, a failed CalibrateScalar with HasError set and append unchecked
                    // shows "<task> failed with error: <text>" followed by a line "Warning!
                    // Calibration factors have been cleared." If there is no error and
                    // Status.Success is true, only the warning box appears, saying "cancelled" or
                    // "failed".
                    if (e.HasError == true)
                    {
                        errorMessage = string.Format("{0} failed with error: {1}", SystemWorker.GetTaskName(e.Task), e.Status.Error);
                    }
                    else if (e.Status.Success == false)
                    {
                        errorMessage = string.Format("{0} did not complete: {1}", SystemWorker.GetTaskName(e.Task), e.Status.Error);
                    }

                    if (string.IsNullOrEmpty(errorMessage) == false)
                    {
                        if (string.IsNullOrEmpty(warningMessage) == false)
                        {
                            errorMessage = errorMessage + "\nWarning! " + warningMessage;
                        }
                        MessageBox.Show(errorMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (string.IsNullOrEmpty(warningMessage) == false)
                    {
                        string warningText = string.Format("{0} {1}.\n", SystemWorker.GetTaskName(e.Task), e.Cancelled ? "cancelled" : "failed") + warningMessage;
                        MessageBox.Show(warningText, "Warning", MessageBoxButtons.OK);
                    }
                }

                // The fast power option can only be applied once initialisation has finished
                // successfully, and only on hardware that reports support for it. Its value comes
                // from the common settings.
                if (e.Task == SystemWorker.Task.ConfigurationInitialise && !e.Busy && e.Success &&
                    configuration.FastPowerSupported)
                {
                    configuration.FastPower = settings.Common.UseFastPower;
                }
            }
            catch (Exception ex)
            {
                ReportError(ex);
            }
        }

        void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Refuses to close while a background task runs. Otherwise it saves the measure and
        /// calibration settings, releases the hardware and closes the AutoCal interface.
        /// </summary>
        private void mainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = SystemWorker.Busy;  // if a task is running, ignore the close

            if (e.Cancel == true)
            {
                MessageBox.Show("System busy. Wait until current task is finished, or cancel it, before closing the application.", "System busy", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }


            try
            {
                // Saving is skipped when no configuration was possible. In that case
                // SetupConfiguration returned early and the configuration was never set up.
                if (configuration.PossibleConfigurations.Count > 0)
                {
                    StoreMeasureSettings();
                    StoreCalibrateSettings();
                    settings.Write();

                    // Hardware is released after the settings are written. The configuration file
                    // itself is written only when the current selection validates.
                    configuration.UninitialiseHardware();

                    if (configuration.HasValidConfiguration == true)
                    {
                        configuration.Write();
                    }
                }

                // This runs whether or not there were possible configurations, but it is skipped
                // if an earlier step throws.
                AxrfDllInterface.AutoCal.Close();
            }
            catch (Exception ex)
            {
                ReportError(ex);
            }
        }

        private void aboutPelneLiaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            About aboutBox = new About();
            aboutBox.ShowDialog();
        }

        /// <summary>
        /// Chooses the result keeper for the newly selected main tab, then enables each File and
        /// Edit item only if that keeper supports the action and the system is ready. Tab 0 and any
        /// other tab without a keeper disable all four items.
        /// </summary>
        private void mainTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (mainTabControl.SelectedIndex)
            {
                case 1:
                    currentResultKeeper = checkerResultKeeper;
                    break;
                case 2:
                    currentResultKeeper = calibrationResultKeeper;
                    break;
                case 3:
                    // The measure tab has its own inner tabs, so the keeper is taken from
                    // whichever inner tab is selected. The nested handler also sets the menu
                    // items, and the code below sets them again with the same result.
                    tabControlMeasure_SelectedIndexChanged(null, null);
                    break;
                default:
                    currentResultKeeper = null;
                    break;
            }

            if (currentResultKeeper == null)
            {
                saveAsCSVToolStripMenuItem.Enabled = false;
                saveAsS2PToolStripMenuItem.Enabled = false;
                copyGraphToolStripMenuItem.Enabled = false;
                clearTextToolStripMenuItem.Enabled = false;
            }
            else
            {
                saveAsCSVToolStripMenuItem.Enabled = currentResultKeeper.EnableCsv && SystemIsReady;
                saveAsS2PToolStripMenuItem.Enabled = currentResultKeeper.EnableSnP && SystemIsReady;
                copyGraphToolStripMenuItem.Enabled = currentResultKeeper.EnableCopyGraph && SystemIsReady;
                clearTextToolStripMenuItem.Enabled = currentResultKeeper.EnableClearText && SystemIsReady;
            }
        }

        /// <summary>
        /// Maps the measure sub-tabs, in order scalar, S-parameter, return loss and noise, to their
        /// result keepers and updates the menu items in the same way as the main tab handler.
        /// </summary>
        private void tabControlMeasure_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (tabControlMeasure.SelectedIndex)
            {
                case 0:
                    currentResultKeeper = measureScalarResult;
                    break;
                case 1:
                    currentResultKeeper = measureSParamResult;
                    break;
                case 2:
                    currentResultKeeper = measureReturnLossResult;
                    break;
                case 3:
                    currentResultKeeper = measureNoiseResult;
                    break;
                default:
                    currentResultKeeper = null;
                    break;
            }
            if (currentResultKeeper == null)
            {
                saveAsCSVToolStripMenuItem.Enabled = false;
                saveAsS2PToolStripMenuItem.Enabled = false;
                copyGraphToolStripMenuItem.Enabled = false;
                clearTextToolStripMenuItem.Enabled = false;
            }
            else
            {
                saveAsCSVToolStripMenuItem.Enabled = currentResultKeeper.EnableCsv && SystemIsReady;
                saveAsS2PToolStripMenuItem.Enabled = currentResultKeeper.EnableSnP && SystemIsReady;
                copyGraphToolStripMenuItem.Enabled = currentResultKeeper.EnableCopyGraph && SystemIsReady;
                clearTextToolStripMenuItem.Enabled = currentResultKeeper.EnableClearText && SystemIsReady;
            }
        }

        /// <summary>
        /// The four menu click handlers below check the capability flag again before acting. A
        /// keeper whose flag is false is never asked to write or copy, even if its menu item was
        /// enabled earlier.
        /// </summary>
        private void saveAsCSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (currentResultKeeper != null && currentResultKeeper.EnableCsv == true)
            {
                currentResultKeeper.WriteCsv();
            }
        }

        private void saveAsS2PToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (currentResultKeeper != null && currentResultKeeper.EnableSnP == true)
            {
                currentResultKeeper.WriteSnP();
            }
        }

        private void copyGraphToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (currentResultKeeper != null && currentResultKeeper.EnableCopyGraph == true)
            {
                currentResultKeeper.CopyGraph();
            }
        }

        private void cleartextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (currentResultKeeper != null && currentResultKeeper.EnableClearText == true)
            {
                currentResultKeeper.ClearText();
            }
        }

        /// <summary>
        /// The menu items are re-evaluated each time a menu opens. Readiness may have changed since
        /// the tab was selected, for example when a task started or the hardware finished
        /// initialising.
        /// </summary>
        private void fileToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            if (currentResultKeeper == null)
            {
                saveAsCSVToolStripMenuItem.Enabled = false;
                saveAsS2PToolStripMenuItem.Enabled = false;
            }
            else
            {
                saveAsCSVToolStripMenuItem.Enabled = currentResultKeeper.EnableCsv && SystemIsReady;
                saveAsS2PToolStripMenuItem.Enabled = currentResultKeeper.EnableSnP && SystemIsReady;
            }
        }

        private void editToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            if (currentResultKeeper == null)
            {
                copyGraphToolStripMenuItem.Enabled = false;
                clearTextToolStripMenuItem.Enabled = false;
            }
            else
            {
                copyGraphToolStripMenuItem.Enabled = currentResultKeeper.EnableCopyGraph && SystemIsReady;
                clearTextToolStripMenuItem.Enabled = currentResultKeeper.EnableClearText && SystemIsReady;
            }
        }

        #endregion


        #region Configuration
        /// <summary>
        /// Runs its body only while configuration is still null, so a second call does nothing. It
        /// detects the hardware, fills the system type combo, builds the subsystem pages and
        /// restores any type already set on the configuration.
        /// </summary>
        private void SetupConfiguration()
        {
            if (configuration == null)
            {
                configurationStatusLight.Picture = pictureConfigurationStatus;
                configurationStatusLight.State = CustomGuiControl.StatusLight.Status.Off;
                configuration = new Configuration();

                configuration.CheckPresentHardware();

                List<Configuration.SystemType> systemTypes = configuration.PossibleConfigurations;
                // With no possible system type it returns before subscribing to events or
                // allocating the page and control arrays. The rest of the form then works without
                // a usable configuration.
                if (systemTypes.Count == 0)
                {
                    MessageBox.Show("No valid configuration can be set up with present hardware", "Missing hardware", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                configuration.OnSystemWorkingChange += new SystemWorker.SystemWorkingChangeHandler(system_OnSystemWorkingChange);
                configuration.OnConfigurationChange += new Configuration.ConfigurationChangeHandler(configuration_OnConfigurationChange);
                configuration.OnInitialiseUpdate += new Configuration.InitialiseUpdateHandler(configuration_OnInitialiseUpdate);
                configuration.OnSystemActivityUpdate += new SystemWorker.SystemActivityUpdateHandler(configuration_OnSystemActivityUpdate);

                // Combo item indices and system types are mapped both ways. The forward map turns
                // a selection into a type, and the reverse map selects the combo entry for a type
                // already stored in the configuration.
                systemTypeIndices = new Dictionary<int, Configuration.SystemType>();
                systemTypeIndicesReverse = new Dictionary<Configuration.SystemType, int>();
                chassisNames = new Dictionary<string, ConfiguredChassis>();
                foreach (Configuration.SystemType type in systemTypes)
                {
                    int index = comboSystemType.Items.Add(Configuration.SystemTypeName(type));
                    systemTypeIndices[index] = type;
                    systemTypeIndicesReverse[type] = index;
                }
                labelSystemType.Enabled = systemTypes.Count > 0;
                comboSystemType.Enabled = systemTypes.Count > 0;

                // One page and one chassis control are created for the largest possible subsystem
                // count. Pages are later added to or removed from configTabControl, never rebuilt.
                // Each control starts disabled until a chassis is assigned to it.
                int subsystemCount = configuration.MaxSubSystems;
                chassisConfiguration = new CustomGuiControl.ChassisConfigurationControl[subsystemCount];
                subSystemPage = new TabPage[subsystemCount];
                for (int count = 0; count < subsystemCount; count++)
                {
                    subSystemPage[count] = new TabPage();
                    this.subSystemPage[count].Location = new System.Drawing.Point(4, 22);
                    this.subSystemPage[count].Name = string.Format("subsystemTab{0}", count);
                    this.subSystemPage[count].Padding = new System.Windows.Forms.Padding(3);
                    this.subSystemPage[count].Size = new System.Drawing.Size(953, 443);
                    this.subSystemPage[count].TabIndex = 0;
                    this.subSystemPage[count].Text = noChassisSelectedName;
                    this.subSystemPage[count].UseVisualStyleBackColor = true;

                    this.chassisConfiguration[count] = new CustomGuiControl.ChassisConfigurationControl();
                    this.chassisConfiguration[count].Location = new System.Drawing.Point(6, 6);
                    this.chassisConfiguration[count].Name = string.Format("chassisConfiguration{0}", count);
                    this.chassisConfiguration[count].TabIndex = 0;
                    this.chassisConfiguration[count].Enabled = false;
                    this.subSystemPage[count].Controls.Add(this.chassisConfiguration[count]);
                }
                // Only the first page is shown at first. systemTypeCombo_SelectedIndexChanged adds
                // or removes the others to match the chosen type.
                this.configTabControl.Controls.Add(this.subSystemPage[0]);

                if (configuration.Type != Configuration.SystemType.None)
                {
                    // Setting the index raises systemTypeCombo_SelectedIndexChanged when it
                    // differs from the current index. That handler then rebuilds the subsystem
                    // combos and the de-embedding grid for the stored type.
                    comboSystemType.SelectedIndex = systemTypeIndicesReverse[configuration.Type];
                }
                initialiseConfigBtn.Enabled = configuration.HasValidConfiguration && !SystemWorker.Busy;
                UpdateConfigurationStatusLight();
            }
        }

        private void HandleSystemBusyConfiguration(SystemWorker.SystemWorkingUpdateEvent e)
        {
            configTabControl.Enabled = !e.Busy;
            comboSystemType.Enabled = !e.Busy;
            labelSystemType.Enabled = !e.Busy;
            // Subsystem combo N is enabled only if the configuration has at least N subsystems
            // and combo N-1 already has a selection, so chassis are chosen in order.
            comboSubsystem1.Enabled = !e.Busy && configuration.SubsystemsInCurrentConfiguration > 0;
            labelSubsystem1.Enabled = !e.Busy && configuration.SubsystemsInCurrentConfiguration > 0;
            comboSubsystem2.Enabled = !e.Busy && configuration.SubsystemsInCurrentConfiguration > 1 && !(comboSubsystem1.SelectedIndex == -1);
            labelSubsystem2.Enabled = !e.Busy && configuration.SubsystemsInCurrentConfiguration > 1 && !(comboSubsystem1.SelectedIndex == -1);
            comboSubsystem3.Enabled = !e.Busy && configuration.SubsystemsInCurrentConfiguration > 2 && !(comboSubsystem2.SelectedIndex == -1);
            labelSubsystem3.Enabled = !e.Busy && configuration.SubsystemsInCurrentConfiguration > 2 && !(comboSubsystem2.SelectedIndex == -1);
            initialiseConfigBtn.Enabled = !e.Busy && configuration.HasValidConfiguration;
            for (int count = 0; count < configuration.MaxSubSystems; count++)
                this.chassisConfiguration[count].Enabled = !e.Busy;

            // During initialisation a failure turns the light red, and busy updates refresh it. A
            // successful finish leaves the light as the last progress update set it.
            if (e.Task == SystemWorker.Task.ConfigurationInitialise)
            {
                tabConfiguration.UseWaitCursor = e.Busy;
                if (e.Success == false)
                {
                    configurationStatusLight.State = CustomGuiControl.StatusLight.Status.Red;
                }
                else if (e.Busy == true)
                {
                    UpdateConfigurationStatusLight();
                }
                // The progress bar is cleared only once the hardware reports initialised and no
                // task is running.
                if (SystemIsReady)
                {
                    progressConfig.Value = 0;
                }
            }
            else if (e.Busy == false)
            {
                // A finished calibration task changes the stored calibration data state, so the
                // light is recomputed to show invalid or incomplete data.
                if (e.Task == SystemWorker.Task.CalibrateScalar ||
                    e.Task == SystemWorker.Task.CalibrateVector ||
                    e.Task == SystemWorker.Task.CalibrateNoise)
                {
                    UpdateConfigurationStatusLight();
                }
            }

            deEmbeddingGrid.Enabled = !e.Busy;
            labelDeEmbedding.Enabled = !e.Busy;
        }

        /// <summary>
        /// Sets the configuration light. If initialised, it is green, or yellow when any subsystem
        /// has invalid or incomplete calibration data. If not initialised, it is yellow with
        /// validation errors when the selection is invalid, and off otherwise.
        /// </summary>
        void UpdateConfigurationStatusLight()
        {
            if (configuration.IsInitialised)
            {
                // The order of this array must match the order in which GetCalDataState fills the
                // state array. Each state is named by the task at the same index.
                SystemWorker.Task[] taskList = new SystemWorker.Task[] { SystemWorker.Task.CalibrateScalar, SystemWorker.Task.CalibrateVector, SystemWorker.Task.CalibrateNoise };
                StringBuilder sb = new StringBuilder();
                for (ushort subSys = 0; subSys < configuration.SubsystemsInCurrentConfiguration; subSys++)
                {
                    AxrfDllInterface.AxrfCalibrateDll.CalState[] taskCalibrationState = new AxrfDllInterface.AxrfCalibrateDll.CalState[taskList.Length];
                    // A subsystem whose state query fails adds no lines, so it cannot turn the
                    // light yellow by itself.
                    AxrfDllInterface.AxrfDllStatus status = AxrfDllInterface.AxrfCalibrateDll.GetCalDataState(subSys, taskCalibrationState);
                    if (status.Success)
                    {
                        for (int taskIndex = 0; taskIndex < taskCalibrationState.Length; taskIndex++)
                        {
                            if (taskCalibrationState[taskIndex].valid == false)
                            {
                                // Subsystems are numbered from 1 for the user, so index 0 reads
                                // "Subsystem #1". Data that is invalid is reported as invalid
                                // only, even if it is also partial.
                                sb.AppendLine(string.Format("Subsystem #{0} {1} data invalid", subSys + 1, SystemWorker.GetTaskName(taskList[taskIndex])));
                            }
                            else if (taskCalibrationState[taskIndex].partial != false)
                            {
                                sb.AppendLine(string.Format("Subsystem #{0} {1} data incomplete", subSys + 1, SystemWorker.GetTaskName(taskList[taskIndex])));
                            }
                        }
                    }
                }
                if (sb.Length > 0)
                {
                    configurationStatusLight.ToolTipText = sb.ToString();
                    configurationStatusLight.State = CustomGuiControl.StatusLight.Status.Yellow;
                }
                else
                {
                    configurationStatusLight.ToolTipText = null;
                    configurationStatusLight.State = CustomGuiControl.StatusLight.Status.Green;
                }
            }
            else if (configuration.HasValidConfiguration == false)
            {
                SetConfigErrorsTooltip();
                configurationStatusLight.State = CustomGuiControl.StatusLight.Status.Yellow;
            }
            else
            {
                configurationStatusLight.ToolTipText = null;
                configurationStatusLight.State = CustomGuiControl.StatusLight.Status.Off;
            }
        }

        /// <summary>
        /// Builds the tooltip from validation errors. Errors not tied to a chassis come first. With
        /// one subsystem the chassis errors are added as they are. With several, each subsystem
        /// that has errors gets a "Subsystem N errors:" heading and indented lines. If there are no
        /// errors at all, the tooltip is cleared to null.
        /// </summary>
        void SetConfigErrorsTooltip()
        {
            string toolTipText = null;
            StringBuilder sb = new StringBuilder();
            List<string> errorList = configuration.NonChassisValidationErrors;

            if (errorList.Count > 0)
            {
                foreach (string error in errorList)
                    sb.AppendLine(error);
            }

            // When SubsystemsInCurrentConfiguration is 0 neither branch runs, so only the errors
            // not tied to a chassis appear.
            if (configuration.SubsystemsInCurrentConfiguration == 1)
            {
                if (configuration.GetConfiguredChassis(0) != null)
                {
                    errorList = configuration.GetConfiguredChassis(0).ValidationErrors;
                    foreach (string error in errorList)
                        sb.AppendLine(error);
                }
            }
            else if (configuration.SubsystemsInCurrentConfiguration > 1)
            {
                for (ushort subsys = 0; subsys < configuration.SubsystemsInCurrentConfiguration; subsys++)
                {
                    if (configuration.GetConfiguredChassis(subsys) != null)
                    {
                        errorList = configuration.GetConfiguredChassis(subsys).ValidationErrors;
                        if (errorList.Count > 0)
                        {
                            sb.AppendLine(string.Format("Subsystem {0} errors:", subsys + 1));
                            foreach (string error in errorList)
                                sb.AppendLine(string.Format("    {0}", error));
                        }
                    }
                }
            }

            if (sb.Length > 0)
            {
                toolTipText = sb.ToString();
            }
            configurationStatusLight.ToolTipText = toolTipText;
        }

        /// <summary>
        /// Only errors raised during initialisation reach the light. They turn it red and show the
        /// error text as the tooltip. Other activity is ignored here.
        /// </summary>
        void configuration_OnSystemActivityUpdate(object source, SystemWorker.SystemActivityUpdateEvent e)
        {
            if (e.Task == SystemWorker.Task.ConfigurationInitialise &&
                e.Activity == SystemWorker.SystemActivityUpdateEvent.ActivityType.Error)
            {
                configurationStatusLight.ToolTipText = e.Message;
                configurationStatusLight.State = CustomGuiControl.StatusLight.Status.Red;
            }
        }

        void configuration_OnConfigurationChange(object source, Configuration.ConfigurationChangeEvent e)
        {
            // there has been a change to the automaticly or manually(by the user) 
            // selected configuration

            initialiseConfigBtn.Enabled = e.Valid;
            UpdateConfigurationStatusLight();
        }

        /// <summary>
        /// Maximum is set before Value. A ProgressBar throws when Value is set outside its range,
        /// so the other order could fail when the total grows.
        /// </summary>
        void configuration_OnInitialiseUpdate(object source, Configuration.InitialiseUpdateEvent e)
        {
            progressConfig.Maximum = e.Total;
            progressConfig.Value = e.Complete;
            UpdateConfigurationStatusLight();

            //Allow the main gui thread to update
            Application.DoEvents();
        }

        /// <summary>
        /// Validates the selection before starting. On success it starts initialisation in the
        /// background. Otherwise it shows the validation errors on a yellow light and a message
        /// box.
        /// </summary>
        void initialiseConfigBtn_Click(object sender, EventArgs e)
        {
            AxrfDllInterface.AxrfDllStatus initStatus = configuration.CheckStartStatus();
            if (initStatus.Success == true)
            {
                // A one-step placeholder range is used until the first initialisation update
                // supplies the real total.
                this.progressConfig.Maximum = 1;
                this.progressConfig.Value = 0;

                // set chassis so that correct settings dialog appears when measuring
                // e.g. rf gen for rf page, or detector for x-ray page
                SetCheckerChassis();

                // Start returns a status immediately. Failure to start is reported in a message
                // box and also left on a red light. Later progress arrives through
                // configuration_OnInitialiseUpdate and system_OnSystemWorkingChange.
                initStatus = configuration.Start();
                ReportStartFailure(configuration.InstanceTask, initStatus);
                if (initStatus.Success == false)
                {
                    configurationStatusLight.ToolTipText = initStatus.Error;
                    configurationStatusLight.State = CustomGuiControl.StatusLight.Status.Red;
                }
            }
            else
            {
                SetConfigErrorsTooltip();
                configurationStatusLight.State = CustomGuiControl.StatusLight.Status.Yellow;
                MessageBox.Show("Configuration not valid", "Invalid configuration", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Applies a new system type. It updates the configuration and the other tabs, resizes the
        /// set of subsystem pages, refills the subsystem combos, restores chassis already chosen
        /// and rebuilds the de-embedding grid.
        /// </summary>
        void systemTypeCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = comboSystemType.SelectedIndex;
            // An index missing from the map, such as -1 after clearing, leaves the configuration
            // type unchanged. The rest of the method then runs with selectedType as None.
            selectedType = Configuration.SystemType.None;
            if (systemTypeIndices.ContainsKey(index))
            {
                selectedType = systemTypeIndices[index];
                configuration.Type = selectedType;
                HandleSystemTypeChange();
            }

            int numSubs = configuration.SubsystemsInCurrentConfiguration;
            int count;

            // Pages are added or removed only at the end of the tab control, so page N is always
            // at position N. For example, going from one shown page to three adds pages 1 and 2,
            // and going back to one removes pages 2 and 1.
            for (count = this.configTabControl.Controls.Count; count < numSubs; count++)
                this.configTabControl.Controls.Add(this.subSystemPage[count]);

            for (count = this.configTabControl.Controls.Count - 1; count >= numSubs; count--)
                this.configTabControl.Controls.Remove(this.subSystemPage[count]);

            List<ConfiguredChassis> availableSubSys = configuration.SubsystemsForConfiguration(selectedType);
            ComboBox[] combos = new ComboBox[] { comboSubsystem1, comboSubsystem2, comboSubsystem3 };
            Label[] labels = new Label[] { labelSubsystem1, labelSubsystem2, labelSubsystem3 };
            // Every combo gets the same chassis list, so the name-to-chassis map is filled only
            // once, from the first combo. Two chassis with the same description share one map
            // entry, and the later one wins.
            for(int i = 0; i < combos.GetLength(0); i++)
            {
                // Clearing the selection raises comboSubsystem_SelectedIndexChanged for a combo
                // that had a selection. That handler sets the matching configuration slot to null
                // before the list is rebuilt.
                combos[i].SelectedIndex = -1;
                combos[i].Items.Clear();
                combos[i].Text = "";
                combos[i].Visible = i < numSubs;
                labels[i].Visible = i < numSubs;
                // A combo is enabled only if there is more than one chassis beyond its position.
                // For example, with two subsystems and two chassis available, the first combo is
                // enabled (1 < 2) and the second is not (2 < 2).
                combos[i].Enabled = (i < numSubs) && ((i + 1) < availableSubSys.Count);
                labels[i].Enabled = (i < numSubs);
                foreach (ConfiguredChassis cc in availableSubSys)
                {
                    string name = cc.Description;
                    combos[i].Items.Add(name);
                    if (i == 0)
                    {
                        chassisNames[name] = cc;
                    }
                }
            }

            // With exactly one candidate chassis it is selected for subsystem 1 straight away.
            // This raises comboSubsystem_SelectedIndexChanged, which assigns the chassis and may
            // fill the last subsystem as well.
            if (availableSubSys.Count == 1)
            {
                comboSubsystem1.SelectedIndex = 0;
            }
            else
            {
                // check for presently selected configured chassis
                for (ushort subSys = 0; subSys < numSubs; subSys++)
                {
                    ConfiguredChassis presentCc = configuration.GetConfiguredChassis(subSys);
                    if (presentCc != null)
                    {
                        for(int i = 0; i < combos[subSys].Items.Count; i++)
                        {
                            if(combos[subSys].Items[i].ToString() == presentCc.Description)
                            {
                                combos[subSys].SelectedIndex = i;
                                break;
                            }
                        }
                    }
                }
            }

            // Each configured channel gets one row, labelled from 1. A file already set in the
            // configuration is shown checked and copied into the common settings. A file known
            // only from settings is shown unchecked, so it is not applied until the user ticks it.
            this.deEmbeddingGrid.Rows.Clear();
            for (ushort ch = 0; ch < configuration.ConfiguredChannelCount; ch++)
            {
                DataGridViewRow row = new DataGridViewRow();
                row.CreateCells(this.deEmbeddingGrid);
                row.Cells[deEmbedGridChannelCol.Index].Value = (ch + 1).ToString();
                if (configuration.PortCharacteristicFiles.ContainsKey(ch))
                {
                    string file = configuration.PortCharacteristicFiles[ch];
                    row.Cells[deEmbedGridCheckCol.Index].Value = true;
                    row.Cells[deEmbedGridFileCol.Index].Value = file;
                    settings.Common.SetPortCharacteristicsFile(ch, file);
                }
                else if (settings.Common.PortCharacteristicFiles.ContainsKey(ch))
                {
                    string file = settings.Common.PortCharacteristicFiles[ch];
                    row.Cells[deEmbedGridFileCol.Index].Value = file;
                }
                row.Cells[deEmbedGridGridButtonCol.Index].Value = "...";
                row.Cells[deEmbedGridGridButtonCol.Index].ToolTipText = "Select file";
                this.deEmbeddingGrid.Rows.Add(row);
            }
            UpdateConfigurationStatusLight();
        }

        /// <summary>
        /// Applies a subsystem combo choice. It maps the sender to a subsystem slot, looks the
        /// chassis up by name and stores it in the configuration. It then clears any slot the
        /// configuration reports as displaced and auto-fills the last subsystem when only one
        /// chassis option remains.
        /// </summary>
        void comboSubsystem_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stays at ushort.MaxValue for any sender other than the three subsystem combos.
            ushort subSysIndex = ushort.MaxValue;
            ComboBox source = sender as ComboBox;

            if (source == comboSubsystem1)
            {
                subSysIndex = 0;
            }
            else if (source == comboSubsystem2)
            {
                subSysIndex = 1;
            }
            else if (source == comboSubsystem3)
            {
                subSysIndex = 2;
            }

            int selectionIndex = source.SelectedIndex;
            ConfiguredChassis selectedCc = null;
            int numSubs = configuration.SubsystemsInCurrentConfiguration;

            if (selectionIndex == -1)
            {
                this.subSystemPage[subSysIndex].Text = noChassisSelectedName;
            }
            else
            {
                string name = source.Items[selectionIndex].ToString();
                // A name missing from chassisNames leaves selectedCc null, so the slot is cleared
                // even though the combo shows a selection.
                if (chassisNames.ContainsKey(name))
                {

                    selectedCc = chassisNames[name];
                    subSystemPage[subSysIndex].Text = name;
                }
            }

            if (subSysIndex < chassisConfiguration.GetLength(0))
            {
                ConfiguredChassis firstCc = null;
                // For non-Q system types with several subsystems, subsystems 2 and 3 are
                // configured with reference to the chassis in subsystem 1.
                if (!Configuration.IsQType(configuration.Type) &&
                    numSubs > 1 && subSysIndex > 0)
                    firstCc = configuration.GetConfiguredChassis(0);

                // A non-negative return is treated as another slot that must be emptied. That
                // slot's page, control, combo and configuration entry are all reset below.
                Int16 prevIndex = configuration.SetConfiguredChassis(subSysIndex, selectedCc);
                chassisConfiguration[subSysIndex].SetConfiguration(selectedCc, firstCc);
                chassisConfiguration[subSysIndex].Enabled = selectedCc != null;

                // check for adjusting the "next" subsystem if necessary
                // e.g. an XM set up for external signals will have an RF generator when subsystem 1
                // selected. With a QX there's no option, it must be an RF generator

                if (numSubs > 1)
                {
                    ComboBox[] combos = new ComboBox[] { comboSubsystem1, comboSubsystem2, comboSubsystem3 };
                    if (prevIndex > -1)
                    {
                        subSystemPage[prevIndex].Text = noChassisSelectedName;
                        chassisConfiguration[prevIndex].SetConfiguration(null, null);
                        chassisConfiguration[prevIndex].Enabled = false;
                        // Resetting that combo's index raises this handler again for that combo,
                        // which also sets its slot to null.
                        combos[prevIndex].SelectedIndex = -1;
                        combos[prevIndex].SelectedText = "";
                        configuration.SetConfiguredChassis((ushort)prevIndex, null);
                    }
                    // Only the last subsystem slot is considered for auto-fill. For example, with
                    // two subsystems, choosing subsystem 1 leaves one remaining option, which is
                    // placed in slot 1 if that slot is empty.
                    ushort nextIndex = (ushort)(numSubs - 1);
                    List<ConfiguredChassis> chassisOptions = configuration.AvailableSubsystemsForCurrentConfiguration;
                    if (chassisOptions.Count == 1 &&
                        configuration.GetConfiguredChassis(nextIndex) == null)
                    {
                        configuration.SetConfiguredChassis(nextIndex, chassisOptions[0]);
                        subSystemPage[nextIndex].Text = chassisOptions[0].Description;
                        chassisConfiguration[nextIndex].SetConfiguration(chassisOptions[0], firstCc);
                        chassisConfiguration[nextIndex].Enabled = true;
                        if (nextIndex < combos.Length)
                        {
                            for (int i = 0; i < combos[nextIndex].Items.Count; i++)
                            {
                                if (combos[nextIndex].Items[i].ToString() == chassisOptions[0].Description)
                                {
                                    // Selecting the matching entry runs this handler again for
                                    // that combo. It then finds the slot already set, so no
                                    // further auto-fill happens.
                                    combos[nextIndex].SelectedIndex = i;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Grid rows map one-to-one to channels, so the row index is used as the channel number.
        /// Clicks are ignored while a task runs or on the header row.
        /// </summary>
        void deEmbeddingGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!SystemWorker.Busy && e.RowIndex >= 0)
            {
                ushort ch = (ushort)e.RowIndex;
                if (e.ColumnIndex == deEmbedGridCheckCol.Index)
                {
                    DataGridView gridView = sender as DataGridView;
                    // EditedFormattedValue is read instead of Value because the check box change
                    // is not yet committed to the cell when the content click fires.
                    bool isChecked = (bool)gridView.Rows[e.RowIndex].Cells[deEmbedGridCheckCol.Index].EditedFormattedValue;
                    if (isChecked)
                    {
                        // Ticking applies the file name currently in the row, and unticking
                        // removes the channel's characteristics file from the configuration.
                        configuration.SetPortCharacteristicsFile(ch, (string)gridView.Rows[e.RowIndex].Cells[deEmbedGridFileCol.Index].Value);
                    }
                    else
                    {
                        configuration.SetPortCharacteristicsFile(ch, null);
                    }
                }
                else if (e.ColumnIndex == deEmbedGridGridButtonCol.Index)
                {
                    OpenFileDialog openFileDialogRCC = GetRefPlaneExtensionCharacterFileDialog(ch);
                    AskForCharacterFile(openFileDialogRCC, ch);
                }
            }
        }

        /// <summary>
        /// Double-clicking the channel or file column opens the same file chooser as the button
        /// column. Other columns do nothing.
        /// </summary>
        void deEmbeddingGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!SystemWorker.Busy && e.RowIndex >= 0)
            {
                if (e.ColumnIndex == deEmbedGridChannelCol.Index ||
                    e.ColumnIndex == deEmbedGridFileCol.Index)
                {
                    ushort ch = (ushort)e.RowIndex;
                    OpenFileDialog openFileDialogRCC = GetRefPlaneExtensionCharacterFileDialog(ch);
                    AskForCharacterFile(openFileDialogRCC, ch);
                }
            }
        }

        /// <summary>
        /// Asks for a file for each channel in turn using one dialog. Each dialog is preset from
        /// the file stored in settings under the calibration folder. Cancelling any dialog stops
        /// the loop for the remaining channels.
        /// </summary>
        void deEmbeddingFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialogRCC = GetRefPlaneExtensionCharacterFileDialog(0);
            for (ushort ch = 0; ch < configuration.ConfiguredChannelCount; ch++)
            {
                openFileDialogRCC.Title = string.Format("Characteristics for channel {0}", ch + 1);
                if (settings.Common.PortCharacteristicFiles.ContainsKey(ch) == true)
                {
                    openFileDialogRCC.FileName = Path.Combine(ConfigurationFile.CalPath, settings.Common.PortCharacteristicFiles[ch]);
                }
                DialogResult r = AskForCharacterFile(openFileDialogRCC, ch);
                if (r != DialogResult.OK)
                    return;
            }
        }

        /// <summary>
        /// When the user leaves a row, the file name in that row is joined to the calibration
        /// folder and applied to its channel. An empty or null name is passed on as it is.
        /// </summary>
        void deEmbeddingGrid_RowValidated(object sender, DataGridViewCellEventArgs e)
        {
            ushort ch = (ushort)e.RowIndex;
            string filename = (string)deEmbeddingGrid.Rows[ch].Cells[deEmbedGridFileCol.Index].Value;
            if (string.IsNullOrEmpty(filename) == false)
            {
                filename = Path.Combine(ConfigurationFile.CalPath, filename);
            }
            SetPortCharacteristicsFile(ch, filename);
        }

        #endregion

        #region Check Configuration Interface
        /// <summary>
        /// Cancel acts only while a configuration check is the running task, so it cannot stop
        /// initialisation or calibration.
        /// </summary>
        private void btnCheckerCancel_Click(object sender, EventArgs e)
        {
            if (SystemWorker.Busy == true && SystemWorker.CurrentTask == SystemWorker.Task.ConfigurationCheck)
            {
                checker.Cancel();
            }
        }
        #endregion

        #region Utility routines
        /// <summary>
        /// Joins the message of the exception and every inner exception with " -- " into a single
        /// message box. For example, an outer and an inner exception give "An error occured: outer
        /// -- inner". It is static and public, so it can be called without a form instance.
        /// </summary>
        public static void ReportError(Exception e)
        {
            string errorMessage = "An error occured: ";
            while (e != null)
            {
                errorMessage += e.Message;
                e = e.InnerException;
                if (e != null)
                {
                    errorMessage += " -- ";
                }
            }
            MessageBox.Show(errorMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Shows a message box only when the status reports failure. A successful status is
        /// ignored.
        /// </summary>
        private void ReportFailure(string task, AxrfDllInterface.AxrfDllStatus status)
        {
            if (status.Success == false)
            {
                string errorMessage = string.Format("{0} failed with error: {1}", task, status.Error);
                MessageBox.Show(errorMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Like ReportFailure, but it names the task through SystemWorker.GetTaskName and says that
        /// the start itself failed.
        /// </summary>
        private void ReportStartFailure(SystemWorker.Task task, AxrfDllInterface.AxrfDllStatus status)
        {
            if (status.Success == false)
            {
                string errorMessage = string.Format("{0} start failed with error: {1})", SystemWorker.GetTaskName(task), status.Error);
                MessageBox.Show(errorMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        #endregion

        #region State Routines

        /// <summary>
        /// Lets the calibration, checker and measure tabs react to a new system type. It is called
        /// after configuration.Type has been updated.
        /// </summary>
        void HandleSystemTypeChange()
        {
            HandleSystemTypeChangeCalibration();
            HandleSystemTypeChangeChecker();
            HandleSystemTypeChangeMeasure();
        }

        /// <summary>
        /// True only when the hardware is initialised and no background task is running. The menu
        /// items and the progress reset depend on it.
        /// </summary>
        bool SystemIsReady
        {
            get
            {
                return configuration.IsInitialised && SystemWorker.Busy == false;
            }
        }

        /// <summary>
        /// Channel indices start at 0 but are shown from 1. For example, index 0 becomes "Channel
        /// 1".
        /// </summary>
        string FormatChannelName(ushort channelIndex)
        {
            return string.Format("Channel {0}", channelIndex + 1);
        }

        /// <summary>
        /// Builds a new list on every read. Its length comes from the channel count of the current
        /// system type, not from the configured channel count used by the de-embedding grid.
        /// </summary>
        List<string> ChannelNames
        {
            get
            {
                List<string> names = new List<string>();
                for (ushort ch = 0; ch < Configuration.ChannelCount(configuration.Type); ch++)
                {
                    names.Add(FormatChannelName(ch));
                }
                return names;
            }
        }

        #endregion

        #region Private data

        ushort currentCheckerSystem = ushort.MaxValue;
        /// <summary>
        /// Loaded in the constructor and written in mainForm_FormClosing. It also holds the
        /// per-channel characteristics file names used by the grid.
        /// </summary>
        Settings settings = new Settings();

        /// <summary>
        /// Its picture box is attached in SetupConfiguration. Its state and tooltip are set only by
        /// the configuration handlers in this class.
        /// </summary>
        CustomGuiControl.StatusLight configurationStatusLight = new CustomGuiControl.StatusLight();
        CustomGuiControl.StatusLight calibrationStatusLight = new CustomGuiControl.StatusLight();
        /// <summary>
        /// Starts at -1.
        /// </summary>
        int currentTaskIndex = -1;
        List<string> calibrationFailList = new List<string>();
        #endregion
    }

}
