/*
 * Defines a base for long-running instrument tasks and the background measurement pipeline built
 * on it, ending with a noise-figure measurement. A single static task value, shared by every
 * worker and guarded by one lock, marks the whole system as busy. Subclasses move that value
 * through the Notify methods, and each change is announced through OnSystemWorkingChange. A
 * Measure first validates its settings, then runs SetupMeasure, calls NotifyStart and runs
 * worker_DoWork on a BackgroundWorker. Results and activity messages travel back through
 * ReportProgress, and the completion handler resets channels and reports the outcome through one
 * Notify call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using AxrfDllInterface;


namespace PelneLia
{
	/// <summary>
	/// Subclasses give their task to the protected constructor and implement CheckStartStatus,
	/// Start and Cancel, calling the Notify methods so the shared busy state stays correct.
	/// </summary>
	public abstract class SystemWorker
	{
	    public enum Task
	    {
		    None,
		    ConfigurationInitialise,
		    ConfigurationCheck,
		    CalibrateScalar,
		    CalibrateVector,
		    CalibrateNoise,
		    ValidateCalibration,
		    MeasureScalar,
		    MeasureScalarIQ,
            MeasureSParam,
		    MeasureReturnLoss,
		    MeasureNoise,
            CalibrationWrite
	    }

	    /// <summary>
	    /// This one lock object is shared by every instance, so start, cancel, finish and error
	    /// notifications from different workers cannot interleave.
	    /// </summary>
	    private static object thisLock = new object();
	    /// <summary>
	    /// This is static, so one running worker makes Busy true for every SystemWorker and Measure
	    /// in the process; Task.None means idle.
	    /// </summary>
	    private static Task task = Task.None;

	    /// <summary>
	    /// This is the task this particular worker performs, fixed at construction; it labels
	    /// events and messages even after the shared task returns to None.
	    /// </summary>
	    private Task instanceTask;

	    /// <summary>
	    /// The factory methods build one event kind each: start, finished, cancelled or error;
	    /// fields a factory does not set keep their defaults.
	    /// </summary>
	    public class SystemWorkingUpdateEvent : System.EventArgs
	    {
		    public static SystemWorkingUpdateEvent MakeStartEvent(Task task)
		    {
			    SystemWorkingUpdateEvent e = new SystemWorkingUpdateEvent();
			    e.isBusy = true;
			    e.task = task;
			    return e;
		    }

		    /// <summary>
		    /// isBusy stays false here, so Success depends only on the supplied status.
		    /// </summary>
		    public static SystemWorkingUpdateEvent MakeFinishedEvent(Task task, AxrfDllStatus status)
		    {
			    SystemWorkingUpdateEvent e = new SystemWorkingUpdateEvent();
			    e.status = status;
			    e.task = task;
			    return e;
		    }

		    public static SystemWorkingUpdateEvent MakeCancelledEvent(Task task)
		    {
			    SystemWorkingUpdateEvent e = new SystemWorkingUpdateEvent();
			    e.cancelled = true;
			    e.task = task;
			    return e;
		    }

		    /// <summary>
		    /// When error is null, the event gets a default status and HasError is false.
		    /// </summary>
		    public static SystemWorkingUpdateEvent MakeErrorEvent(Task task, WorkerException error)
		    {
			    SystemWorkingUpdateEvent e = new SystemWorkingUpdateEvent();
			    e.cancelled = false;
			    e.status = error == null ? new AxrfDllStatus() : error.Status;
			    e.error = error;
			    e.task = task;
			    return e;
		    }

		    public Task Task { get { return task; } }
		    public bool Busy { get { return isBusy; } }
		    public bool Cancelled { get { return cancelled; } }
		    /// <summary>
		    /// A start event is never successful, since it is busy. A cancelled event is never
		    /// successful either. A finished or error event is successful only when its status
		    /// reports success.
		    /// </summary>
		    public bool Success { get { return !isBusy && !cancelled && status.Success; } }
		    public AxrfDllStatus Status { get { return status; } }
		    public bool HasError { get { return error != null; } }
		    public WorkerException Error { get { return error; } }

		    AxrfDllStatus status = new AxrfDllStatus();
		    bool isBusy;
		    bool cancelled;
		    Task task;
		    WorkerException error;
	    }

	    public class SystemActivityUpdateEvent : System.EventArgs
	    {
		    // Update status messages from task
		    public enum ActivityType
		    {
			    WorkSetup,
			    WorkStart,
			    WorkComplete,
			    WorkCancelled,
			    Error,
			    Result,
			    DebugInfo
		    }

		    public SystemActivityUpdateEvent(Task task, ActivityType activity, string message)
		    {
			    this.task = task;
			    this.activity = activity;
			    this.message = message;
		    }

		    public Task Task { get { return task; } }
		    public ActivityType Activity { get { return activity; } }
		    public string Message { get { return message; } }

		    Task task;
		    string message;
		    ActivityType activity;
	    }

	    /// <summary>
	    /// Carries an AxrfDllStatus so the completion handler can report the failing status, not
	    /// just a message.
	    /// </summary>
	    public class WorkerException : ApplicationException
	    {
		    private AxrfDllStatus status;

		    public WorkerException(AxrfDllStatus status, string text) : base(text)
		    {
			    // When the status has no inner exception, a new status is built from it and this
			    // exception; otherwise the given status is kept as it is.
			    if (status.InnerException == null)
				    this.status = new AxrfDllStatus(status, this);
			    else
				    this.status = status;
		    }

		    public WorkerException(AxrfDllStatus status, string text, System.Exception inner) : base(text, inner)
		    {
			    if (status.InnerException == null)
				    this.status = new AxrfDllStatus(status, this);
			    else
				    this.status = status;
		    }

		    public AxrfDllStatus Status { get { return status; } }
	    }

	    /// <summary>
	    /// Task.None and any value without a case fall through to "Unknown task".
	    /// </summary>
	    public static string GetTaskName(SystemWorker.Task task)
	    {
		    switch (task)
		    {
			    case Task.CalibrateNoise:
				    return "Noise calibration";

			    case Task.CalibrateScalar:
				    return "Scalar calibration";

			    case Task.CalibrateVector:
				    return "Vector calibration";

			    case Task.ConfigurationCheck:
				    return "Connection check";

			    case Task.ConfigurationInitialise:
				    return "Initialisation";

			    case Task.MeasureNoise:
				    return "Noise measurement";

			    case Task.MeasureReturnLoss:
				    return "Return loss measurement";

			    case Task.MeasureScalar:
				    return "Scalar measurement";

			    case Task.MeasureScalarIQ:
				    return "Scalar IQ measurement";

                case Task.MeasureSParam:
                    return "S-parameter measurement";

			    case Task.ValidateCalibration:
				    return "Calibration validation";

			    case Task.CalibrationWrite:
				    return "Calibration data write";
		    }

		    return "Unknown task";
	    }

	    /// <summary>
	    /// Being private, this forces every subclass to supply a task through the protected
	    /// constructor.
	    /// </summary>
	    private SystemWorker() { }

	    protected SystemWorker(Task task) { instanceTask = task; }
	    public abstract AxrfDllStatus CheckStartStatus();
	    public abstract AxrfDllStatus Start();
	    public abstract bool Cancel();

	    public Task InstanceTask { get { return instanceTask; } }

	    /// <summary>
	    /// This fails with the already-busy code while any worker holds the shared task; subclasses
	    /// extend it with their own checks.
	    /// </summary>
	    protected virtual AxrfDllStatus CheckStartBasics()
	    {
		    if (Busy)
			    return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eAlreadyBusyInternalError);

		    return new AxrfDllStatus();
	    }

	    /// <summary>
	    /// This returns false without raising an event if another task is already running. The Busy
	    /// check happens before the lock is taken.
	    /// </summary>
	    protected bool NotifyStart()
	    {
		    // Check current state
		    if (Busy)
			    return false;

		    // Lock while notifying
		    lock (thisLock)
		    {
			    SystemWorker.task = instanceTask;

			    if (OnSystemWorkingChange != null)
				    OnSystemWorkingChange(this, SystemWorkingUpdateEvent.MakeStartEvent(SystemWorker.task));
		    }

		    return true;
	    }

	    /// <summary>
	    /// These Notify methods return false when nothing is running. Otherwise they clear the
	    /// shared task before raising the event, so handlers already see Busy as false.
	    /// </summary>
	    protected bool NotifyCancel()
	    {
		    // Check current state
		    if (!Busy)
			    return false;

		    // Lock while notifying
		    lock(thisLock)
		    {
			    SystemWorker.task = Task.None;

			    if (OnSystemWorkingChange != null)
				    OnSystemWorkingChange(this, SystemWorkingUpdateEvent.MakeCancelledEvent(instanceTask));
		    }

		    return true;
	    }

	    protected bool NotifyFinish()
	    {
		    return NotifyFinish(new AxrfDllStatus());
	    }

	    /// <summary>
	    /// The parameterless overload passes a default status, which marks a plain successful
	    /// finish.
	    /// </summary>
	    protected bool NotifyFinish(AxrfDllStatus status)
	    {
		    // Check current state
		    if (!Busy)
			    return false;

		    // Lock while notifying
		    lock (thisLock)
		    {
			    SystemWorker.task = Task.None;

			    if (OnSystemWorkingChange != null)
				    OnSystemWorkingChange(this, SystemWorkingUpdateEvent.MakeFinishedEvent(instanceTask, status));
		    }

		    return true;
	    }
	
	    /// <summary>
	    /// The error is logged as an activity message before the busy check, so the message goes
	    /// out even when no task is running and false is returned.
	    /// </summary>
	    protected bool NotifyError(WorkerException e)
	    {
		    string message = string.Format("{0} ended with error: {1}", GetTaskName(instanceTask), e.Status.Error);
		    LogActivity(SystemActivityUpdateEvent.ActivityType.Error, message);

		    // Check current state
		    if (!Busy)
			    return false;

		    lock (thisLock)
		    {
			    SystemWorker.task = Task.None;

			    if (OnSystemWorkingChange != null)
				    OnSystemWorkingChange(this, SystemWorkingUpdateEvent.MakeErrorEvent(instanceTask, e));
		    }

		    return true;
	    }

	    protected void LogActivity(SystemActivityUpdateEvent activity)
	    {
		    if (OnSystemActivityUpdate != null && activity != null)
			    OnSystemActivityUpdate(this, activity);
	    }

	    /// <summary>
	    /// The event is tagged with this worker's task via MakeActivityEvent. When nobody
	    /// subscribes, the message is dropped.
	    /// </summary>
	    protected void LogActivity(SystemActivityUpdateEvent.ActivityType activity, string message)
	    {
		    if (OnSystemActivityUpdate != null)
			    OnSystemActivityUpdate(this, MakeActivityEvent(activity, message));
	    }

	    protected SystemActivityUpdateEvent MakeActivityEvent(SystemActivityUpdateEvent.ActivityType activity, string message)
	    {
		    return new SystemActivityUpdateEvent(instanceTask, activity, message);
	    }

	    /// <summary>
	    /// This shows a modal warning box titled with the task name and blocks the calling thread
	    /// until the user answers.
	    /// </summary>
	    protected DialogResult ShowPromptMessage(string text, bool canCancel)
	    {
		    MessageBoxButtons buttons = canCancel ? MessageBoxButtons.OKCancel : MessageBoxButtons.OK;
		    return MessageBox.Show(text, GetTaskName(instanceTask), buttons, MessageBoxIcon.Warning);
	    }

	    public delegate void SystemWorkingChangeHandler(object source, SystemWorkingUpdateEvent e);
	    public event SystemWorkingChangeHandler OnSystemWorkingChange;

	    public delegate void SystemActivityUpdateHandler(object source, SystemActivityUpdateEvent e);
	    public event SystemActivityUpdateHandler OnSystemActivityUpdate;

	    public static Task CurrentTask { get { return task; } }
	    /// <summary>
	    /// This is derived from the shared static task, so it reflects any worker, not only this
	    /// instance.
	    /// </summary>
	    public static bool Busy { get { return task != Task.None; } }
    }


	/// <summary>
	/// Limits are in hertz, so 50e6 is 50 MHz and 6e9 is 6 GHz. Setters refuse changes while Busy,
	/// so the background loop sees stable settings.
	/// </summary>
	public abstract class Measure : SystemWorker
	{
	    protected const double kMinFrequency = 50e6;
	    protected const double kMaxFrequency = 6e9;
	    protected const double kMinLevel = -120.0;
	    protected const double kMaxMeasureLevel = 12.0;
	    protected const double kMaxSourceLevel = 20.0;

	    public class MeasureResultEvent : System.EventArgs
	    {
		    private Task task;
		    private uint iteration;
		    private uint totalIterations;

		    public MeasureResultEvent(Task task, uint iteration, uint totalIterations)
		    {
			    this.task = task;
			    this.iteration = iteration;
			    this.totalIterations = totalIterations;
		    }

		    public Task Task { get { return task; } }
		    public uint Iteration { get { return iteration; } }
		    public uint TotalIterations { get { return totalIterations; } }
	    }

	    public delegate void MeasurementResultHandler(object source, MeasureResultEvent e);

	    private MeasurementResultHandler measurementResultHandler;

	    /// <summary>
	    /// The delegate is kept in a private field so that worker_ProgressChanged can invoke it
	    /// directly.
	    /// </summary>
	    public event MeasurementResultHandler OnMeasurementResult
	    {
		    add
            {
    	        measurementResultHandler += value;
		    }
		    remove
		    {
			    measurementResultHandler -= value;
		    }
        }

	    Configuration configuration;
	    BackgroundWorker worker;
		/// <summary>
		/// This stays null until Frequencies is assigned with at least one in-range value, and
		/// CheckStartStatus rejects a start until then.
		/// </summary>
		List<Double> sourceFrequencies;
	    uint iterations = 1;
	    uint pause = 10;
	    bool useAcl = true;
	    double fastPowerSampleFrequency = 250e6;   // Hz

	    AxrfDllInterface.DigitizerIndex digitizerIndex;

	    protected Measure(Configuration configuration, Task task) : base(task)
	    {
		    this.configuration = configuration;

		    worker = new BackgroundWorker();
		    worker.WorkerReportsProgress = true;
		    worker.WorkerSupportsCancellation = true;
		    worker.RunWorkerCompleted += worker_RunWorkerCompleted;
		    worker.ProgressChanged += worker_ProgressChanged;
		    worker.DoWork += worker_DoWork;
	    }

	    public List<double> Frequencies
	    {
		    get { return sourceFrequencies; }
		    // Out-of-range values are dropped, so {10e6, 1e9, 7e9} stores only {1e9}. If nothing
		    // survives, the previous list is kept, and the change is ignored silently while Busy.
		    // A null value throws when the foreach runs.
		    set
		    {
			    if (!SystemWorker.Busy)
			    {
				    List<double> freqs = new List<double>();
				    foreach (double freq in value)
				    {
					    if (freq <= kMaxFrequency && freq >= kMinFrequency)
						    freqs.Add(freq);
				    }

				    if (freqs.Count > 0)
					    sourceFrequencies = freqs;
			    }

		    }
	    }

	    public uint Iterations
	    {
		    get { return iterations; }
		    set
		    {
			    // A value of 0 is accepted. The measurement loop then does nothing and the run
			    // finishes as successful.
			    if (!SystemWorker.Busy)
				    iterations = value;
		    }
	    }

	    public uint Pause
	    {
		    get { return pause; }
		    set
		    {
			    // Milliseconds, as used by Thread.Sleep in PauseBeforeMeasure. Values above 60000,
			    // one minute, are ignored.
			    if (!SystemWorker.Busy && value <= 60000)
				    pause = value;
		    }
	    }

	    public bool UseAcl
	    {
		    get { return useAcl; }
		    set
		    {
			    if (!SystemWorker.Busy)
				    useAcl = value;
		    }
	    }

	    public double FastPowerSampleFrequency
	    {
		    get { return fastPowerSampleFrequency; }
		    set { fastPowerSampleFrequency = value; }
	    }

	    public DigitizerIndex Digitizer
	    {
		    get { return digitizerIndex; }
		    set { digitizerIndex = value; }
	    }

	    protected Configuration Configuration { get { return configuration; } }

	    ushort[] channelsToReset;
	    /// <summary>
	    /// First resets every channel stored by the previous call, skipping InvalidChannel, and
	    /// then remembers the new set. Passing null resets the old set and clears it, which the
	    /// completion handler does after each run.
	    /// </summary>
	    protected void SetChannelsToReset(ushort[] channels)
	    {
		    if (channelsToReset != null)
		    {
			    foreach (ushort channel in channelsToReset)
			    {
				    if (channel != AxrfDll.InvalidChannel)
					    AxrfDll.ResetRfPortModule(channel);
			    }
		    }

		    channelsToReset = channels;
	    }

	    /// <summary>
	    /// This adds two checks to the shared busy test: this instance's BackgroundWorker must not
	    /// be running, and the configuration must be valid.
	    /// </summary>
	    protected override AxrfDllStatus CheckStartBasics()
	    {
		    AxrfDllStatus status = base.CheckStartBasics();
		    if (status.Success)
		    {
			    if (worker.IsBusy)
				    status = new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eAlreadyBusyInternalError);
			    else if (!configuration.HasValidConfiguration)
				    status = new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eInvalidConfiguration);
		    }

		    return status;
	    }

	    // Helper function to call for measurement functions to set up fast power measurement
	    protected AxrfDllStatus SetupFastPower(ushort measureChannel, DigitizerIndex digitizer)
	    {
		    // When fast power is configured, the result of the sample-frequency call replaces the
		    // basic check's status.
		    AxrfDllStatus status = CheckStartBasics();
		    if (configuration.FastPower)
			    status = AxrfDll.SetFastPowerSampleFrequency(measureChannel, digitizer, fastPowerSampleFrequency);

		    return status;
	    }

	    // Helper function to call for measurements to handle the specified pause
	    protected void PauseBeforeMeasure()
	    {
		    // This runs on the worker thread, so it delays the measurement loop, not the UI.
		    System.Threading.Thread.Sleep((int)Pause);
	    }
	
	    protected ushort ChannelNoToAclPort(ushort channel)
	    {
            // Channels below InvalidChannel are reduced modulo 8, so channel 11 maps to port 3.
            // InvalidChannel and anything above it pass through unchanged.
            if (channel < AxrfDll.InvalidChannel)
			    return (ushort)(channel % 8);

		    return channel;
	    }

	    public override AxrfDllStatus CheckStartStatus()
	    {
		    AxrfDllStatus status = CheckStartBasics();
		    if (status.Success)
		    {
			    // Both tests together require a non-null, non-empty frequency list.
			    bool good = sourceFrequencies != null;
			    good &= sourceFrequencies != null && sourceFrequencies.Count > 0;
			    if (!good)
				    status = new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);
		    }

		    return status;
	    }

	    /// <summary>
	    /// The order matters. Validation and hardware setup run on the caller's thread first, then
	    /// NotifyStart marks the system busy, and only then does the background run start. Passing
	    /// this as the argument lets worker_DoWork read the settings. A failing status is returned
	    /// without starting anything.
	    /// </summary>
	    public override AxrfDllStatus Start()
	    {
		    AxrfDllStatus status = CheckStartStatus();
		    if (status.Success)
		    {
			    status = SetupMeasure();
			    if (status.Success)
			    {
				    NotifyStart();
				    worker.RunWorkerAsync(this);
			    }
		    }

		    return status;
	    }

	    /// <summary>
	    /// This only requests cancellation. The worker stops at its next CancellationPending check,
	    /// and completion is reported later through NotifyCancel.
	    /// </summary>
	    public override bool Cancel()
	    {
		    if (worker.IsBusy && worker.WorkerSupportsCancellation)
		    {
			    worker.CancelAsync();
			    return true;
		    }

		    return false;
	    }

	    /// <summary>
	    /// BackgroundWorker raises this on the thread that started it when that thread has a
	    /// synchronization context, such as the WinForms UI thread. Channels are reset first,
	    /// whatever the outcome.
	    /// </summary>
	    private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
	    {
		    // Reset all channels
		    SetChannelsToReset(null);

		    // Check for cancellation
		    if (e.Cancelled)
		    {
			    // Cancellation is checked before Error and Result, because reading e.Result after
			    // a cancellation throws.
			    NotifyCancel();
			    return;
		    }

		    // Check for error
		    if (e.Error != null)
		    {
			    // A WorkerException thrown in worker_DoWork arrives here as e.Error and keeps its
			    // status. Any other exception is logged and reported with the unknown-error code.
			    string message = string.Format("Measure worker error: {0}", e.Error.Message);

			    if (e.Error is WorkerException)
			    {
				    WorkerException workerException = e.Error as WorkerException;
				    NotifyError(workerException);
			    }
			    else
			    {
				    LogActivity(SystemActivityUpdateEvent.ActivityType.Error, message);
				    NotifyFinish(new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eUnknownError));
			    }

			    return;
		    }

		    // Show result if this is a state change
		    if (e.Result is AxrfDllStatus)
		    {
			    // A worker that stores an AxrfDllStatus in e.Result has it passed on as is;
			    // otherwise the run is reported as a plain success.
			    NotifyFinish(e.Result as AxrfDllStatus);
			    return;
		    }

		    // Mark as successful
		    NotifyFinish();
	    }

	    /// <summary>
	    /// Results and activity messages from the worker thread arrive here through ReportProgress.
	    /// The percentage is ignored and UserState is dispatched by type; other types are dropped.
	    /// </summary>
	    private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
	    {
		    // Publish result event
		    if (e.UserState is MeasureResultEvent)
		    {
			    if (measurementResultHandler != null)
			    {
				    MeasureResultEvent result = e.UserState as MeasureResultEvent;
				    measurementResultHandler(this, result);
			    }

			    return;
		    }

		    // Publish activity event
		    if (e.UserState is SystemActivityUpdateEvent)
		    {
			    LogActivity(e.UserState as SystemActivityUpdateEvent);
			    return;
		    }
	    }

	    /// <summary>
	    /// Start calls CheckStartStatus before this, and this base version runs it again; overrides
	    /// call the base first and then add hardware setup.
	    /// </summary>
	    protected virtual AxrfDllStatus SetupMeasure()
	    {
		    return CheckStartStatus();
	    }

	    protected abstract void worker_DoWork(object sender, DoWorkEventArgs workArgs);
	}

	/// <summary>
	/// Runs the noise-figure sweep for one source and one measure channel, reporting one result
	/// event per frequency per iteration.
	/// </summary>
	public class MeasureNoise : Measure
	{
	    public class MeasureNoiseResultEvent : Measure.MeasureResultEvent
	    {
		    private ushort sourcechannel;
		    private ushort measurechannel;
		    private double frequency;
		    private double noiseGain;
		    private double noiseFigure;

		    public MeasureNoiseResultEvent(ushort sourcechannel, ushort measurechannel, double frequency, uint iteration, uint totalIterations, double noiseFigure, double noiseGain) : base(Task.MeasureNoise, iteration, totalIterations)
		    {
			    this.sourcechannel = sourcechannel;
			    this.measurechannel = measurechannel;
			    this.frequency = frequency;
			    this.noiseGain = noiseGain;
			    this.noiseFigure = noiseFigure;
		    }

		    public ushort SourceChannel { get { return sourcechannel; } }
		    public ushort MeasureChannel { get { return measurechannel; } }
		    public double Frequency { get { return frequency; } }
		    public double NoiseGain { get { return noiseGain; } }
		    public double NoiseFigure { get { return noiseFigure; } }
	    }

	    public MeasureNoise(Configuration configuration) : base(configuration, Task.MeasureNoise)
	    {
	    }

	    /// <summary>
	    /// Both default to InvalidChannel and only change when a value below the configured channel
	    /// count is assigned.
	    /// </summary>
	    ushort sourceChannel = AxrfDll.InvalidChannel;
	    ushort measureChannel = AxrfDll.InvalidChannel;
	    uint numberPoints;

	    public ushort SourceChannel
	    {
		    get { return sourceChannel; }
		    set
		    {
			    // Out-of-range values and changes while Busy are ignored silently.
			    if (!SystemWorker.Busy && value < Configuration.ConfiguredChannelCount)
				    sourceChannel = value;
		    }
	    }
	    
	    public ushort MeasureChannel
	    {
		    get { return measureChannel; }
		    set
		    {
			    if (!SystemWorker.Busy && value < Configuration.ConfiguredChannelCount)
				    measureChannel = value;
		    }
	    }

	    public uint NumberPoints
	    {
		    get { return numberPoints; }
		    set
		    {
			    if (!SystemWorker.Busy)
                    numberPoints = value;
		    }
	    }

	    /// <summary>
	    /// This adds the noise-specific rules: both channels must be configured, they must differ,
	    /// and numberPoints must be nonzero.
	    /// </summary>
	    public override AxrfDllStatus CheckStartStatus()
	    {
		    AxrfDllStatus status = base.CheckStartStatus();
		    if (status.Success)
		    {
			    bool good = sourceChannel < Configuration.ConfiguredChannelCount;
			    good &= measureChannel < Configuration.ConfiguredChannelCount;
			    good &= sourceChannel != measureChannel;
			    good &= (numberPoints != 0);
			    if (!good)
				    status = new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);
		    }

		    return status;
	    }

	    protected override AxrfDllStatus SetupMeasure()
	    {
		    AxrfDllStatus status = base.SetupMeasure();
		    if (status.Success)
		    {
			    // Fast power setup targets the measure channel.
			    status = SetupFastPower(measureChannel, Digitizer);
		    }

		    return status;
	    }

	    protected override void worker_DoWork(object sender, DoWorkEventArgs workArgs)
	    {
		    AxrfDllStatus status = new AxrfDllStatus();
		    BackgroundWorker worker = sender as BackgroundWorker;
		    MeasureNoise work = workArgs.Argument as MeasureNoise;
		    // Each Y-factor call uses an average count of 1; repetition comes from Iterations.
		    uint averageCount = 1;

		    // Registering both channels here means worker_RunWorkerCompleted resets them whether
		    // the loop ends normally, by cancellation or by exception.
		    work.SetChannelsToReset(new ushort[] { work.sourceChannel, work.measureChannel });

		    // Perform all measurements requested
		    for (var i = 0U; i < work.Iterations; i++)
		    {
			    // Frequencies form the inner loop, so with 2 iterations and 3 frequencies there
			    // are 6 results, the first three carrying iteration 0 and the next three iteration
			    // 1.
			    foreach (double freq in work.Frequencies)
			    {
				    status = AxrfDll.MeasureNoiseFigureSetup(work.sourceChannel, work.measureChannel, work.Digitizer, freq, work.numberPoints);
				    if (!status.Success)
					    throw new WorkerException(status, "AxrfDll.MeasureNoiseFigureSetup call failed");

				    // The pause sits between setup and measurement, so the configured delay passes
				    // before every reading.
				    PauseBeforeMeasure();

				    double noiseFigure = 0.0;
				    double gain = 0.0;

				    status = AxrfDll.MeasureNoiseFigureYfactor(work.sourceChannel, work.measureChannel, work.Digitizer, averageCount, ref noiseFigure, ref gain);
				    if (!status.Success)
					    throw new WorkerException(status, "AxrfDll.MeasureNoiseFigureYfactor call failed");

				    // Publish result event
				    worker.ReportProgress(0, new MeasureNoiseResultEvent(work.sourceChannel, work.measureChannel, freq, i, work.Iterations, noiseFigure, gain));

				    // Check for canceled state after each step
				    if (worker.CancellationPending)
				    {
					    // Setting Cancel makes the completion handler see e.Cancelled. Because the
					    // check follows the report, the current point always completes and is
					    // published before the loop stops.
					    workArgs.Cancel = true;
					    return;
				    }
			    }
		    }
	    }
	}
}
