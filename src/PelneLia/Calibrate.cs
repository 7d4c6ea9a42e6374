using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace PelneLia
{
    public abstract class Calibrate : SystemWorker
    {
        /// <summary>
        /// Frequencies outside kMinFrequency..kMaxFrequency (50 MHz to 6 GHz) are silently dropped
        /// by the Frequencies setter.
        /// </summary>
        protected const double kMinFrequency = 5e+07;
        protected const double kMaxFrequency = 6e+09;
        /// <summary>
        /// Sample count forced during calibration when PrepareCalibration is asked to set samples;
        /// Reset restores the earlier count only if it differs from this.
        /// </summary>
        private const uint kDefaultSampleCount = 2048;
        /// <summary>
        /// Channel numbers must be below this; the Channels setter drops 32 and above.
        /// </summary>
        private const UInt16 maxChannel = 32;

        /// <summary>
        /// Static, so setup state is shared by every Calibrate instance and survives between
        /// objects until Reset clears it.
        /// </summary>
        private static bool calHasBeenSetUp = false;
        /// <summary>
        /// Sample count read before calibration changed it, so Reset can put it back; 0 until
        /// read since the last Reset.
        /// </summary>
        private static uint previousSampleCount = 0;
        
        private AxrfDllInterface.AxrfCalibrateDll.AxrfCalMode calMode = AxrfDllInterface.AxrfCalibrateDll.AxrfCalMode.Undefined;
        private List<SubSystemChannelList> subsystems = new List<SubSystemChannelList>();
        private List<UInt16> channels = new List<UInt16>();
        private List<double> frequencies = new List<double>();
        private bool append = true;
        private bool useAcl = true;
        private bool writeOnComplete = true;
        /// <summary>
        /// UInt16.MaxValue means no subsystem is active; CurrentSubsystem then returns an empty
        /// placeholder.
        /// </summary>
        private UInt16 activeSubsystem = UInt16.MaxValue;

        /// <summary>
        /// Static handles stay registered with the DLL across instances; Reset unregisters them and
        /// clears DialogResponseFunc.
        /// </summary>
        private static AxrfDllInterface.DllTypes.CallBackHandles calibrationCallbackHandles =
            new AxrfDllInterface.DllTypes.CallBackHandles();
        private static AxrfDllInterface.DllTypes.DialogResponseCallbackFunction dialogCallbackFunction = null;

        /// <summary>
        /// The worker reports progress and supports cancellation; it is created once and reused for
        /// each subsystem pass.
        /// </summary>
        protected Calibrate(Configuration configuration, Task task, AxrfDllInterface.AxrfCalibrateDll.AxrfCalMode calMode)
            : base(task)
        {
            this.configuration = configuration;
            this.calMode = calMode;

            worker = new System.ComponentModel.BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.WorkerSupportsCancellation = true;

            worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            worker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(worker_ProgressChanged);
            worker.DoWork += new System.ComponentModel.DoWorkEventHandler(worker_DoWork);
        }

        /// <summary>
        /// Clears all calibration calFactors from cache (ready for fresh calibration pass)
        /// </summary>
        /// <returns>A result status for the operation</returns>
        public static AxrfDllInterface.AxrfDllStatus ClearAllCalFactors()
        {
            // The three clears run regardless of outcome, and the returned status is always a
            // fresh default one.
            AxrfDllInterface.AxrfDll.ClearCalFactors(AxrfDllInterface.AXRF_CALFACTOR.AXRF_SCALAR_FACTORS);
            AxrfDllInterface.AxrfDll.ClearCalFactors(AxrfDllInterface.AXRF_CALFACTOR.AXRF_VECTOR_FACTORS);
            AxrfDllInterface.AxrfDll.ClearCalFactors(AxrfDllInterface.AXRF_CALFACTOR.AXRF_NOISE_FACTORS);

            return new AxrfDllInterface.AxrfDllStatus();
        }

        /// <summary>
        /// Reads calibration calFactors from the specified cal files
        /// </summary>
        /// <param name="scalarFile">Path of the file containing scalar calfactors</param>
        /// <param name="vectorFile">Path of the file containing vector calfactors</param>
        /// <param name="noiseFile">Path of the file containing noise calfactors</param>
        /// <returns>A result status for the operation</returns>
        public static AxrfDllInterface.AxrfDllStatus ReadCalCalFactors(String scalarFile, String vectorFile, String noiseFile)
        {
            return AxrfDllInterface.AxrfDll.ReadCalFactors(scalarFile, vectorFile, noiseFile);
        }

        /// <summary>
        /// Writes calibration calFactors to the specified cal files
        /// </summary>
        /// <param name="scalarFile">Path of the file to write scalar calfactors to</param>
        /// <param name="vectorFile">Path of the file to write vector calfactors to</param>
        /// <param name="noiseFile">Path of the file to write noise calfactors to</param>
        /// <returns>A result status for the operation</returns>
        public static AxrfDllInterface.AxrfDllStatus WriteCalCalFactors(String scalarFile, String vectorFile, String noiseFile)
        {
            return AxrfDllInterface.AxrfDll.WriteCalFactors(scalarFile, vectorFile, noiseFile);
        }

        #region Internal events

        public delegate void CalibrationResultHandler (object source, CalibrateResultEvent e);
        public delegate void CalibrationFileWriteHandler(object source, CalibrateFileWriteEvent e);

        public event CalibrationResultHandler OnCalibrationResult;
        public event CalibrationFileWriteHandler OnCalibrationFileWrite;

        #endregion Internal events

        #region Properties

        /// <summary>
        /// The list of (channel number) channels to be calibrated
        /// Read-write, affecting
        /// </summary>
        public List<UInt16> Channels
        {
            get
            {
                return channels;
            }
            set
            {
                // Changes are ignored while a run is busy, and a null list is ignored rather than
                // clearing the selection.
                if (value != null && !Busy)
                {
                    channels.Clear();
                    foreach (UInt16 channel in value)
                    {
                        // Drops out-of-range and duplicate channels, so {3, 3, 40} becomes {3}.
                        if (channel < maxChannel && !channels.Contains(channel))
                        {
                            channels.Add(channel);
                        }
                    }
                    // Sorting first makes each channel's index in this list a stable position for
                    // the DLL channel index.
                    channels.Sort();
                    // Iterate over a copy because channels unknown to the configuration are
                    // removed from channels inside the loop.
                    List<UInt16> temporaryChannelList = new List<UInt16>(channels);
                    subsystems.Clear();
                    foreach (UInt16 channel in temporaryChannelList)
                    {
                        UInt16 subsystemIndex = this.configuration.GetChassisIndexConfiguredWithChannel(channel);
                        // UInt16.MaxValue means no chassis is configured with this channel, so the
                        // channel is dropped from the selection.
                        if (subsystemIndex != UInt16.MaxValue)
                        {
                            SubSystemChannelList matchingSubsystem = null;
                            foreach (SubSystemChannelList subsystem in subsystems)
                            { 
                                if (subsystem.subsystemIndex == subsystemIndex)
                                {
                                    matchingSubsystem = subsystem;
                                    break;
                                }
                            }
                            if (matchingSubsystem == null)
                            {
                                matchingSubsystem = new SubSystemChannelList(subsystemIndex);
                                subsystems.Add(matchingSubsystem);
                            }
                            matchingSubsystem.channelIndices.Add(channel);
                        }
                        else
                        {
                            channels.Remove(channel);
                        }
                    }
                    // Converts channel numbers to positions in the final sorted list, only after
                    // all removals are done. Example: channels {2, 5, 9} gives 5 -> 1.
                    foreach (SubSystemChannelList subsystem in subsystems)
                    {
                        for (int i = 0; i < subsystem.channelIndices.Count; i++)
                        {
                            // From here on channelIndices holds list positions, not channel
                            // numbers.
                            subsystem.channelIndices[i] = (UInt16)channels.IndexOf(subsystem.channelIndices[i]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The list of frequencies to be calibrated (Hz), for the selected channels
        /// Read-write, affecting
        /// </summary>
        public List<double> Frequencies
        {
            get
            {
                return frequencies;
            }
            set
            {
                // A null value or a busy run leaves the current list unchanged.
                if (value != null && !Busy)
                {
                    double frequency;
                    frequencies.Clear();
                    // Exact double equality is used to remove duplicates; the resulting list is
                    // sorted ascending.
                    foreach (double scan in value)
                    {
                        frequency = scan;
                        if (frequency <= kMaxFrequency && frequency >= kMinFrequency && !frequencies.Contains(frequency))
                        {
                            frequencies.Add(frequency);
                        }
                    }
                    frequencies.Sort();
                }
            }
        }

        /// <summary>
        /// Sets or gets whether data should be appended to an existing file (default true)
        /// Read-write, affecting
        /// </summary>
        public bool AppendData
        {
            get
            {
                return append;
            }
            set
            {
                if (!Busy)
                {
                    append = value;
                }
            }
        }

        /// <summary>
        /// Sets or gets whether channels should be calibrated automatically using ACLs (default true)
        /// Read-write, affecting
        /// </summary>
        public bool UseAcl
        {
            get
            {
                return useAcl;
            }
            set
            {
                if (!Busy)
                {
                    useAcl = value;
                }
            }
        }

        /// <summary>
        /// Sets or gets whether the Cal file should be written (if successful) when calibration complete
        /// Read-write, affecting
        /// </summary>
        public bool WriteOnComplete
        {
            get
            {
                return writeOnComplete;
            }
            set
            {
                if (!Busy)
                {
                    writeOnComplete = value;
                }
            }
        }

        /// <summary>
        /// The file name of the calibration file
        /// Read-only
        /// </summary>
        public String FileName
        {
            get
            {
                return calibrationPath;
            }
        }

        /// <summary>
        /// The callback handler for any dialog response required in custom calibration
        /// Read-write, affecting
        /// </summary>
        public static AxrfDllInterface.DllTypes.DialogResponseCallbackFunction DialogCallbackFunction
        {
            get
            {
                return dialogCallbackFunction;
            }
            set
            {
                // Busy here is read from a static context, so it is not tied to one instance.
                if (!Busy)
                {
                    dialogCallbackFunction = value;
                }
            }
        }

        /// <summary>
        /// The system configuration used for calibration
        /// Read-only
        /// </summary>
        protected Configuration Configuration
        {
            get
            {
                return configuration;
            }
        }

        /// <summary>
        /// The subsystem currently being calibrated (an empty, invalid subsystem if none active)
        /// Read-only
        /// </summary>
        protected SubSystemChannelList CurrentSubsystem
        {
            get
            {
                // Covers both the idle UInt16.MaxValue value and running past the last subsystem.
                if (activeSubsystem >= subsystems.Count)
                {
                    // Placeholder with subsystemIndex UInt16.MaxValue and no channels, so callers
                    // see an empty channel list rather than an index error.
                    return new SubSystemChannelList(UInt16.MaxValue);
                }
                return subsystems[activeSubsystem];
            }
        }

        #endregion Properties

        #region Support classes

        public class CalibrateEvent : EventArgs
        {
            private Task task;

            public CalibrateEvent(Task task)
                : base()
            {
                this.task = task;
            }

            public Task Task
            {
                get { return task; }
            }
        }

        public class CalibrateFileWriteEvent : CalibrateEvent
        {
            private string file;

            public CalibrateFileWriteEvent(Task task, string file)
                : base(task)
            {
                this.file = file;
            }

            public string FilePath
            {
                get { return file; }
            }
        }

        public class CalibrateResultEvent : CalibrateEvent
        {
            private UInt16 channel;
            private UInt16 channelIndex;
            private UInt16 channelTotal;
            private UInt16 frequencyIndex;
            private UInt16 frequencyTotal;
            private double frequency;
            private AxrfDllInterface.AxrfCalibrateDll.AxrfCalResult calResult;

            public CalibrateResultEvent(Task task, UInt16 channelIndex, UInt16 channelTotal, UInt16 channel, UInt16 frequencyIndex, UInt16 frequencyTotal, double frequency, AxrfDllInterface.AxrfCalibrateDll.AxrfCalResult calResult)
                : base(task)
            {
                this.channel = channel;
                this.channelIndex = channelIndex;
                this.channelTotal = channelTotal;
                this.frequencyIndex = frequencyIndex;
                this.frequencyTotal = frequencyTotal;
                this.frequency = frequency;
                this.calResult = calResult;
            }

            public UInt16 ChannelIndex
            {
                get { return channelIndex; }
            }

            public UInt16 ChannelTotal
            {
                get { return channelTotal; }
            }

            public UInt16 Channel
            {
                get { return channel; }
            }

            public UInt16 FrequencyIndex
            {
                get { return frequencyIndex; }
            }

            public UInt16 FrequencyTotal
            {
                get { return frequencyTotal; }
            }

            public double Frequency
            {
                get { return frequency; }
            }

            public AxrfDllInterface.AxrfCalibrateDll.AxrfCalResult CalResult
            {
                get { return calResult; }
            }
        }

        protected class SubSystemChannelList
        {
            public UInt16 subsystemIndex;
            public List<UInt16> channelIndices;

            public SubSystemChannelList(UInt16 subsystemIndex)
            {
                this.subsystemIndex = subsystemIndex;
                this.channelIndices = new List<UInt16>();
            }
        }

        #endregion Support classes

        #region Support conditions

        public abstract int ResultCount { get; }

        protected abstract void PrepareFirst();

        /// <summary>
        /// Override of CheckStartStatus to ensure calibration specifc details are correct (i.e. channel counts etc.)
        /// </summary>
        /// <returns>A result status to be checked before associated Start method used</returns>
        public override AxrfDllInterface.AxrfDllStatus CheckStartStatus()
        {
            // Checks run in order and the first failure wins; the library-loaded check runs only
            // if all earlier checks pass.
            AxrfDllInterface.AxrfDllStatus status = CheckStartBasics();

            if (status.Success)
            {
                if (worker.IsBusy)
                {
                    status = new AxrfDllInterface.AxrfDllStatus(AxrfDllInterface.AxrfDllStatus.ErrorCode.afAXRF_eAlreadyBusyInternalError);
                }
                else if (!configuration.HasValidConfiguration)
                {
                    status = new AxrfDllInterface.AxrfDllStatus(AxrfDllInterface.AxrfDllStatus.ErrorCode.afAXRF_eInvalidConfiguration);
                }
                else if (subsystems.Count == 0 || frequencies.Count == 0) // i.e. bad calibration list parameters
                {
                    status = new AxrfDllInterface.AxrfDllStatus(AxrfDllInterface.AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);
                }
                else if (useAcl && (subsystems.Count > 1 || channels.Count > 8))
                {
                    status = new AxrfDllInterface.AxrfDllStatus(AxrfDllInterface.AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);
                }
                else
                {
                    status = AxrfDllInterface.AxrfCalibrateDll.CheckLibraryLoaded();
                }
            }

            return status;
        }

        #endregion Support conditions
        #region Task execution

        /// <summary>
        /// Starts the calibration process (after checking parameters are valid first), and then completes either
        ///    when the calibration has completed or the Cancel method is called. Only one task can be run at any 
        ///    one time, so (optionally) check the Busy property first.
        /// </summary>
        /// <returns>Whether the calibration has succesfully started (validating channel and frequency lists)</returns>
        public override AxrfDllInterface.AxrfDllStatus Start()
        {
            AxrfDllInterface.AxrfDllStatus status = CheckStartStatus();

            if (status.Success)
            {
                status = ReadFileName();
                if (status.Success)
                {
                    // Clearing hasSetupFirst forces PrepareCalibration to redo the DLL setup on
                    // the first worker pass of this run.
                    hasSetupFirst = false;
                    StartSubsystem();
                }
            }

            return status;
        }

        public override bool Cancel()
        {
            // Only requests cancellation; the worker stops at its next CancellationPending check
            // and completion then reports Cancel.
            if (worker.IsBusy && worker.WorkerSupportsCancellation)
            {
                worker.CancelAsync();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reset state (notably callbacks and initialised flags) that is persistent across calibration objects
        /// </summary>
        /// <remarks>Should be called by e.g. calibration dialogs before re-showing</remarks>
        public static void Reset()
        {
            // Does nothing unless PrepareCalibration ran, so calling it twice is harmless.
            if (calHasBeenSetUp)
            {
                if (previousSampleCount != Calibrate.kDefaultSampleCount)
                {
                    AxrfDllInterface.AxrfDll.SetMeasureSamples(
                        AxrfDllInterface.DigitizerIndex.Primary, previousSampleCount);
                }
                // Callbacks are unregistered before the calibration DLL is closed and the run mode
                // is put back.
                if (calibrationCallbackHandles.DialogResponseFunc != null)
                {
                    AxrfDllInterface.AxrfDll.SetCallbacks(calibrationCallbackHandles, false);
                    calibrationCallbackHandles.DialogResponseFunc = null;
                }
                AxrfDllInterface.AxrfCalibrateDll.Close();
                AxrfDllInterface.AxrfDll.SetRunMode(AxrfDllInterface.AXRF_RUN_MODE.AXRF_NORMAL);
                // channelsToReset is never null here, because PrepareCalibration creates it in the
                // same step that sets calHasBeenSetUp.
                foreach (UInt16 channel in channelsToReset)
                {
                    AxrfDllInterface.AxrfDll.ResetRfPortModule(channel);
                }
                channelsToReset = null;
                previousSampleCount = 0;
                calHasBeenSetUp = false;
            }
        }

        private void StartSubsystem()
        {
            NotifyStart();
            // Passes this instance as the worker argument; DoWork reads CurrentSubsystem from it.
            worker.RunWorkerAsync(this);
        }

        /// <summary>
        /// The method called when the background worker thread has started and which performs the actual calibration
        /// </summary>
        /// <param name="sender">The object calling the event</param>
        /// <param name="workArgs">The event parameters</param>
        protected abstract void worker_DoWork(object sender, DoWorkEventArgs workArgs);

        /// <summary>
        /// The method called when the background worker thread has completed (or been cancelled) and which
        ///     will perform the cleanup process (and notify the observers)
        /// </summary>
        /// <param name="sender">The object notifying the event</param>
        /// <param name="e">The event parameters</param>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Cancel and error paths call Reset, which tears down shared state; a normal
                // finish only resets the port modules.
                if (e.Cancelled)
                {
                    Calibrate.Reset();
                    NotifyCancel();
                }
                else if (e.Error != null)
                {
                    Calibrate.Reset();
                    if (e.Error is SystemWorker.WorkerException)
                    {
                        SystemWorker.WorkerException exception = e.Error as SystemWorker.WorkerException;
                        NotifyError(exception);
                    }
                    else
                    {
                        NotifyFinish(new AxrfDllInterface.AxrfDllStatus(AxrfDllInterface.AxrfDllStatus.ErrorCode.afAXRF_eUnknownError));
                    }
                }
                else if (e.Result is AxrfDllInterface.AxrfDllStatus)
                {
                    ResetPortModules();
                    NotifyFinish(e.Result as AxrfDllInterface.AxrfDllStatus);
                }
                else
                {
                    // Each subsystem gets its own worker pass; the next pass starts from this
                    // completed handler, so passes run one after another.
                    activeSubsystem++;
                    if (activeSubsystem < subsystems.Count)
                    {
                        StartSubsystem();
                    }
                    else
                    {
                        AxrfDllInterface.AxrfDllStatus status = new AxrfDllInterface.AxrfDllStatus();
                        // Cal factors are written per subsystem only after all subsystems are
                        // done, and the first failure stops the remaining writes.
                        foreach (SubSystemChannelList subsystem in subsystems)
                        {
                            status = AxrfDllInterface.AxrfCalibrateDll.WriteCalFactors(
                                subsystem.subsystemIndex, calMode, this.WriteOnComplete);
                            if (!status.Success)
                            {
                                break;
                            }
                        }

                        // The file-write event fires only if writing was requested, every write
                        // succeeded and a handler is attached.
                        if (this.WriteOnComplete && status.Success && OnCalibrationFileWrite != null)
                        {
                            CalibrateFileWriteEvent fileWriteEvent = new CalibrateFileWriteEvent(InstanceTask, this.FileName);
                            OnCalibrationFileWrite(this, fileWriteEvent);
                        }

                        // Marks the run idle so CurrentSubsystem returns the placeholder.
                        activeSubsystem = UInt16.MaxValue;
                        ResetPortModules();
                        NotifyFinish(status);
                    }
                }
            }
            catch (Exception)
            {
                Calibrate.Reset();
                NotifyFinish(new AxrfDllInterface.AxrfDllStatus(AxrfDllInterface.AxrfDllStatus.ErrorCode.afAXRF_eUnknownError));
            }
        }

        /// <summary>
        /// The method called when the background worker thread has sent a progress update, passing on
        ///     calibration results and activity updates (any exceptions are discarded)
        /// </summary>
        /// <param name="sender">The object notifying the event</param>
        /// <param name="e">The event parameters</param>
        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                if (e.UserState is CalibrateResultEvent)
                {
                    if (OnCalibrationResult != null)
                    {
                        CalibrateResultEvent calEvent = e.UserState as CalibrateResultEvent;
                        OnCalibrationResult(this, calEvent);
                    }
                }
                else if (e.UserState is SystemActivityUpdateEvent)
                {
                    LogActivity((SystemActivityUpdateEvent)e.UserState);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Get the system defined cal factor file path if not already set
        /// </summary>
        /// <remarks>Perforned prior to cal mode adjusting to ensure correct previous saved calibration file used
        /// Public to allow real-time manual calibration (prior to PrepareCalibration call)</remarks>
        public AxrfDllInterface.AxrfDllStatus ReadFileName()
        {
            AxrfDllInterface.AxrfDllStatus status = new AxrfDllInterface.AxrfDllStatus();

            // The path is resolved once per object; later runs reuse the cached value.
            if (String.IsNullOrEmpty(calibrationPath))
            {
                status = AxrfDllInterface.AxrfCalibrateDll.GetCalFactorFilePath(calMode, ref calibrationPath);
                if (!status.Success)
                {
                    LogActivity(SystemWorker.SystemActivityUpdateEvent.ActivityType.Error, String.Format("AxrfCalibrateDll.GetCalFactorFilePath call failed: {0}",
                        status.Error));
                }
                else
                {
                    // Appends the extension if ".cal" appears nowhere in the path; the check is
                    // case-insensitive.
                    if (calibrationPath.IndexOf(".cal", 0, StringComparison.InvariantCultureIgnoreCase) == -1)
                    {
                        calibrationPath += ".cal";
                    }
                    LogActivity(SystemWorker.SystemActivityUpdateEvent.ActivityType.DebugInfo, String.Format("Calibration file path: {0}",
                        calibrationPath));
                }
            }
            return status;
        }

        /// <summary>
        /// Prepare calibration for execution
        /// </summary>
        /// <param name="setSamples">Whether the number of samples should be set for calibration (set false for noise)</param>
        /// <param name="doAppend">Whether the calibration should be appended to existing cal, if available.</param>
        protected AxrfDllInterface.AxrfDllStatus PrepareCalibration(bool setSamples, bool doAppend)
        {
            AxrfDllInterface.AxrfDllStatus status = new AxrfDllInterface.AxrfDllStatus();

            // One-time setup shared across instances; it records the channels to reset and closes
            // any open DLL sessions before initialising.
            if(!calHasBeenSetUp)
            {
                channelsToReset = new List<UInt16>();
                channelsToReset.AddRange(this.Channels);
                if (useAcl && AxrfDllInterface.AutoCal.IsInitialised())
                {
                    AxrfDllInterface.AutoCal.Close();
                }
                status = AxrfDllInterface.AxrfCalibrateDll.Close();
                if (!status.Success)
                {
                    throw new SystemWorker.WorkerException(status, "AxrfCalibrateDll.Close call failed");
                }

                // Enable any (custom cal) user interaction callback
                if (!useAcl && dialogCallbackFunction != null && calibrationCallbackHandles.DialogResponseFunc == null)
                {
                    calibrationCallbackHandles.DialogResponseFunc = dialogCallbackFunction;
                    calibrationCallbackHandles.ProgressStateFunc = null;
                    status = AxrfDllInterface.AxrfDll.SetCallbacks(calibrationCallbackHandles, true);
                }

                calHasBeenSetUp = true;
            }

            // Per-run setup; later subsystem passes of the same run skip it because hasSetupFirst
            // stays true.
            if (!hasSetupFirst)
            {
                // Setup standard number of sample for cal (minimum frequency resolution)
                if (setSamples)
                {
                    // The current count is saved before overwriting so Reset can restore it. A
                    // later run before Reset keeps the saved count rather than the one set here;
                    // the default saved by a noise run stands for the unchanged count.
                    if (previousSampleCount == 0 || previousSampleCount == kDefaultSampleCount)
                        previousSampleCount = AxrfDllInterface.AxrfDll.GetMeasureSamples();
                    status = AxrfDllInterface.AxrfDll.SetMeasureSamples(AxrfDllInterface.DigitizerIndex.Primary, kDefaultSampleCount);
                    if (!status.Success)
                    {
                        throw new SystemWorker.WorkerException(status, "AxrfCalibrateDll.SetMeasureSamples call failed");
                    }
                }
                else if (previousSampleCount == 0) // Avoid during noise cal
                {
                    previousSampleCount = kDefaultSampleCount; // Not called, for speed
                }

                // Only one retry is allowed in total, not one per subsystem; the wait is 1 s.
                bool retried = false; // Retry once, just incase of delay using chassis from a previous acal
                foreach (SubSystemChannelList subsystemList in subsystems)
                {
                    status = AxrfDllInterface.AxrfCalibrateDll.Initialize(subsystemList.subsystemIndex, calMode, doAppend, useAcl);
                    if (!retried && status.Status == AxrfDllInterface.AxrfDllStatus.ErrorCode.afAXRF_eCalDeviceHardwareAccessFail)
                    {
                        System.Threading.Thread.Sleep(1000);
                        status = AxrfDllInterface.AxrfCalibrateDll.Initialize(subsystemList.subsystemIndex, calMode, doAppend, useAcl);
                        retried = true;
                    }
                    if (!status.Success)
                    {
                        throw new SystemWorker.WorkerException(status, "AxrfCalibrateDll.Initialize call failed");
                    }
                }

                status = AxrfDllInterface.AxrfCalibrateDll.SetChannels(channels);
                if (!status.Success)
                {
                    throw new SystemWorker.WorkerException(status, "AxrfCalibrateDll.SetChannels call failed");
                }
                 
                status = AxrfDllInterface.AxrfCalibrateDll.SetFrequencies(frequencies);
                if (!status.Success)
                {
                    throw new SystemWorker.WorkerException(status, "AxrfCalibrateDll.SetFrequencies call failed");
                }
                // Adds this run's channels to the reset set, so modules touched by every run since
                // setup are reset together.
                foreach (UInt16 channel in channels)
                {
                    if (!channelsToReset.Contains(channel))
                    {
                        channelsToReset.Add(channel);
                    }
                }
                // Initialisation covers all subsystems at once, so the passes start from the first
                // subsystem.
                activeSubsystem = 0;
                PrepareFirst();

                hasSetupFirst = true;
            }
            return status;
        }

        protected void ResetPortModules()
        {
            // Skipped when setup never completed, since channelsToReset may not be populated.
            if (hasSetupFirst)
            {
                foreach (UInt16 channel in channelsToReset)
                {
                    AxrfDllInterface.AxrfDll.ResetRfPortModule(channel);
                }
            }        
        }

        private System.ComponentModel.BackgroundWorker worker;
        private Configuration configuration;
        private static List<UInt16> channelsToReset = null;
        private string calibrationPath;
        private bool hasSetupFirst = false;

        #endregion Task execution
    }
}
