/*
 * Drives one source channel and reads IF power from a separate measure channel on a background
 * worker, optionally in two-tone mode and with AutoCal (ACL) correction. Callers set the channel,
 * level and frequency properties while the worker is idle: setters drop out-of-range values, and
 * CheckStartStatus rejects bad combinations such as equal source and measure channels before a
 * run. worker_DoWork sets up ACL, then sets the source once for a single frequency or once per
 * point in a sweep. For each point it tunes the IF, arms the trigger, measures and corrects the
 * power, and reports it through ReportProgress as a MeasureScalarResultEvent. The nested event
 * class carries each point's values and an optional spectrum array.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;




namespace PelneLia
{
    /// <summary>
    /// this class supports continuously sampled measures of IF power from a single
    /// source and a single measure channel
    /// basic operation is to set source and measure channel generators to drive signals
    /// then to integrate one or more samples of power from the measure channel
    /// the samples are returned in an event - which is raised outside the worker thread
    /// if UseSecondarySource is set, the secondary source values are used in two-tone mode for the 
    /// current source channel channel
    /// </summary>
    public class MeasureScalar : Measure
    {
        /// <summary>
        /// Starts at ushort.MaxValue, and CheckStartStatus needs it below ConfiguredChannelCount,
        /// so a run cannot start on this value unless more than 65535 channels are configured.
        /// </summary>
        private ushort sourceChannel = ushort.MaxValue;
        private double sourceLevel;
        private double secondarySourceLevel;
        private double secondarySourceFrequency;
        private bool useSecondarySource;
        /// <summary>
        /// Starts at ushort.MaxValue for the same reason as sourceChannel, so it must be set before
        /// a run passes CheckStartStatus.
        /// </summary>
        private ushort measureChannel = ushort.MaxValue;
        private double measureLevel;
        private double measureFrequency;
        /// <summary>
        /// When set, worker_DoWork reads power with MeasureScalarIF. Otherwise it uses
        /// MeasureScalarIFArray, which also fills a spectrum array for every point.
        /// </summary>
        private Boolean fastPower;
        /// <summary>
        /// Chooses the front-panel trigger instead of the software trigger when SetupTrigger arms a
        /// single-iteration run.
        /// </summary>
        private Boolean externalTrigger;

        //constructors
        public MeasureScalar(Configuration configuration)
            : base(configuration, SystemWorker.Task.MeasureScalar)
        {
 
        }
        /// <summary>
        /// Lets subclasses such as MeasureScalarIQ pass their own task id to the base while reusing
        /// this class's fields and helpers.
        /// </summary>
        protected MeasureScalar(Configuration configuration, SystemWorker.Task task)
            : base(configuration, task)
        {
       
        }
        //properties
        public ushort SourceChannel
        {
            get { return sourceChannel; }
            // Every setter here ignores writes while SystemWorker is busy, so settings cannot
            // change under a running worker. An out-of-range value is dropped silently and the
            // previous value stays: with 4 configured channels, SourceChannel = 4 leaves the old
            // channel in place.
            set { if ((SystemWorker.Busy == false) && (value < Configuration.ConfiguredChannelCount)) sourceChannel = value; }
        }
        public double SourceLevel
        {
            get { return sourceLevel; }
            // Accepts -120 to +20 inclusive, so setting 25.0 keeps the previous level.
            set { if ((SystemWorker.Busy == false) && (value <= 20.0) && (value >= -120.0)) sourceLevel = value; }
        }
        public double SecondarySourceLevel
        {
            get { return secondarySourceLevel; }
            set { if ((SystemWorker.Busy == false) && (value <= 20.0) && (value >= -120.0)) secondarySourceLevel = value; }
        }
        public double SecondarySourceFrequency
        {
            get { return secondarySourceFrequency; }
            set { if ((SystemWorker.Busy == false) && (value <= kMaxFrequency) && (value >= kMinFrequency)) secondarySourceFrequency = value; }
        }
        public bool UseSecondarySource
        {
            get { return useSecondarySource; }
            set
            {
                // Turning two-tone off is always allowed. Turning it on needs chassis 0 of the
                // configuration to report secondary-source support; otherwise the flag keeps its
                // previous value.
                if ((SystemWorker.Busy == false) && ((value == false) || (Configuration.GetConfiguredChassis(0).SupportsSecondarySource == true))) // if configured chassis supports secondary the let the user set it
                    useSecondarySource = value;
            }
        }
        public ushort MeasureChannel
        {
            get { return measureChannel; }
            set { if ((SystemWorker.Busy == false) && (value < Configuration.ConfiguredChannelCount)) measureChannel = value; }
        }
        public double MeasureLevel
        {
            get { return measureLevel; }
            // The measure level has a lower ceiling than the source level: -120 to +12 inclusive.
            set { if ((SystemWorker.Busy == false) && (value <= 12.0) && (value >= -120.0)) measureLevel = value; }
        }
        public double MeasureFrequency
        {
            get { return measureFrequency; }
            set { if ((SystemWorker.Busy == false) && (value <= kMaxFrequency) && (value >= kMinFrequency)) measureFrequency = value; }
        }
        public Boolean FastPower
        {
            get { return fastPower; }
            set { if (SystemWorker.Busy == false) fastPower = value; }
        }
        public Boolean ExternalTrigger
        {
            get { return externalTrigger; }
            set { if (SystemWorker.Busy == false) externalTrigger = value; }
        }

        //protected methods
        public override AxrfDllInterface.AxrfDllStatus CheckStartStatus()
        {
            // Runs the base checks first and adds its own only when those pass, so a base error is
            // returned unchanged.
            AxrfDllInterface.AxrfDllStatus status = base.CheckStartStatus();
            if (status.Success == true)
            {
                Boolean success = true; //local value for clarity
                // Plain assignment starts the chain and replaces the initial true. Every later
                // check is ANDed in, and any single false turns the whole result into a
                // bad-parameters status.
                success = (sourceChannel < Configuration.ConfiguredChannelCount);
                success &= (sourceLevel >= -120.0);
                success &= (sourceLevel <= 20.0);
                // Secondary level and frequency are validated only in two-tone mode, so their
                // default values do not block a single-tone run.
                if (useSecondarySource == true)
                {
                    success &= (secondarySourceFrequency <= kMaxFrequency);
                    success &= (secondarySourceFrequency >= kMinFrequency);
                    success &= (secondarySourceLevel >= -120.0);
                    success &= (secondarySourceLevel <= 20.0);
                }
                // Source and measure must be different channels.
                success &= (measureChannel != sourceChannel);
                success &= (measureChannel < Configuration.ConfiguredChannelCount);
                success &= (measureLevel >= -120.0);
                success &= (measureLevel <= 12.0);
                success &= (measureFrequency <= kMaxFrequency);
                success &= (measureFrequency >= kMinFrequency);
                if (success == false)
                    status = new AxrfDllInterface.AxrfDllStatus(AxrfDllInterface.AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);
            }
            return status;
        }

        /// <summary>
        /// Chooses between the two-tone and single-tone source calls. mainSourceFrequency comes
        /// from the caller so a sweep can retune the source point by point, while channel and
        /// levels come from measure.
        /// </summary>
        protected AxrfDllInterface.AxrfDllStatus SetupSource(MeasureScalar measure, double mainSourceFrequency)
        {
            if (useSecondarySource == true)
                return AxrfDllInterface.AxrfDll.SetScalarSourceTwoTone(measure.sourceChannel, measure.sourceLevel, mainSourceFrequency,
                                                                      measure.SecondarySourceLevel, measure.secondarySourceFrequency);
            else
                return AxrfDllInterface.AxrfDll.SetScalarSource(measure.sourceChannel, measure.sourceLevel, mainSourceFrequency);
        }

        /// <summary>
        /// Fast-power setup for the measure channel and digitizer runs only after the base setup
        /// succeeds; a base failure is returned without reaching it.
        /// </summary>
        protected override AxrfDllInterface.AxrfDllStatus SetupMeasure()
        {
            AxrfDllInterface.AxrfDllStatus aes = base.SetupMeasure();
            if (aes.Success == true)
            {
                aes = SetupFastPower(measureChannel, Digitizer);
            }
            return aes;
        }
        /// <summary>
        /// With UseAcl off, this returns a freshly constructed status without touching AutoCal.
        /// With it on, it initialises AutoCal only if not yet initialised, reads the THRU
        /// standards, then connects the ACL ports mapped from both channels. An initialise or
        /// standards failure throws WorkerException, while the connect status is returned for the
        /// caller to check.
        /// </summary>
        protected AxrfDllInterface.AxrfDllStatus SetupACL(BackgroundWorker worker)
        {
            AxrfDllInterface.AxrfDllStatus aes = new AxrfDllInterface.AxrfDllStatus();
            if (UseAcl == true)
            {
                if (AxrfDllInterface.AutoCal.IsInitialised() == false)
                {
                    worker.ReportProgress(0, MakeActivityEvent(SystemWorker.SystemActivityUpdateEvent.ActivityType.WorkSetup, "Initialising ACL"));
                    aes = AxrfDllInterface.AutoCal.Initialise(UseAcl);
                }
                if (aes.Success == true)
                {
                    // Channel numbers are shown one-based, so channels 0 and 1 appear as 1 and 2.
                    worker.ReportProgress(0, MakeActivityEvent(SystemWorker.SystemActivityUpdateEvent.ActivityType.WorkSetup, "Connecting channels " + (sourceChannel + 1) + " and " + (measureChannel + 1) + " in ACL"));
                    aes = AxrfDllInterface.AutoCal.ReadActualStandards(AxrfDllInterface.ACL_STANDARD.ACL_THRU, 8);
                    if (aes.Success == true)
                    {
                        aes = AxrfDllInterface.AutoCal.ConnectChannels(ChannelNoToAclPort(sourceChannel), ChannelNoToAclPort(measureChannel));
                    }
                    else
                        throw new SystemWorker.WorkerException(aes, "Connecting ACL channels failed.");
                }
                else
                    throw new SystemWorker.WorkerException(aes, "Initialising ACL failed.");
            }
            return aes;
        }
        /// <summary>
        /// Corrects result in place for the given channel and frequency when UseAcl is on.
        /// Otherwise the value is left as it is and a new status is returned.
        /// </summary>
        protected AxrfDllInterface.AxrfDllStatus AclCorrectResult(ushort channel, double frequency, ref double result)
        {
            if (UseAcl == true)
            {
                return AxrfDllInterface.AutoCal.CorrectResult(ChannelNoToAclPort(channel), frequency, ref result);
            }
            else
                return new AxrfDllInterface.AxrfDllStatus();
        }

        /// <summary>
        /// A trigger is armed only for a single-iteration run. For more iterations nothing is armed
        /// and the new status object is returned.
        /// </summary>
        protected AxrfDllInterface.AxrfDllStatus SetupTrigger(ushort channel)
        {
            AxrfDllInterface.AxrfDllStatus aes = new AxrfDllInterface.AxrfDllStatus();
            if (Iterations == 1)
            {
                AxrfDllInterface.AXRF_TRIGGER_SOURCE triggerType = (externalTrigger == true) ? AxrfDllInterface.AXRF_TRIGGER_SOURCE.AXRF_TRIGGER_FRONT : AxrfDllInterface.AXRF_TRIGGER_SOURCE.AXRF_TRIGGER_SOFTWARE;
                aes = AxrfDllInterface.AxrfDll.ArmScalarIFMeasureTrigger(channel, Digitizer, triggerType, AxrfDllInterface.AXRF_TRIGGER_POLRATIY.AXRF_TRIGGER_POSITIVE, 1.0);
            }
            return aes;         
        }
        /// <summary>
        /// Runs on the BackgroundWorker thread with the MeasureScalar passed as the work argument,
        /// and results reach the UI thread only through ReportProgress. Any failed hardware call
        /// throws WorkerException, ending the run.
        /// </summary>
        protected override void worker_DoWork(object sender, DoWorkEventArgs workArgs)
        {
            AxrfDllInterface.AxrfDllStatus aes = new AxrfDllInterface.AxrfDllStatus();
            BackgroundWorker worker = sender as BackgroundWorker;

            MeasureScalar task = workArgs.Argument as MeasureScalar;
            // The sample count sizes the spectrum array at samples / 2 entries, so 1024 samples
            // give 512 points.
            UInt32 samples = AxrfDllInterface.AxrfDll.GetMeasureSamples();

            // A failed ACL status skips the source setup below and stops the run.
            aes = SetupACL(worker);

            ushort[] channels = { task.sourceChannel, task.measureChannel };
            // Both channels are registered before any source setup, so they are listed even if the
            // setup below throws.
            task.SetChannelsToReset(channels);

            // More than one frequency means a sweep: the source is retuned for each point and the
            // IF follows the source frequency. With one frequency, the source is set once here and
            // the IF uses measureFrequency.
            bool sweep = (task.Frequencies.Count > 1);
            if ((sweep == false) && aes.Success)
            {
                aes = SetupSource(task, task.Frequencies[0]);
            }


            if (aes.Success == false)
                throw new SystemWorker.WorkerException(aes, "MeasureScalar.SetupSource call failed");

            // Waits 5 ms after the source setup before the first measurement.
            Thread.Sleep(5);

            // Iterations form the outer loop and frequencies the inner one, so 2 iterations over 3
            // frequencies give 6 result events in the order f1, f2, f3, f1, f2, f3.
            for (UInt32 iteration = 0; iteration < task.Iterations; iteration++)
            {
                foreach (Double freq in task.Frequencies)
                {
                    double muxFrequency;
                    double sourceFrequency = freq;
                    if (sweep == true)
                    {
                        muxFrequency = sourceFrequency;
                        aes = SetupSource(task, sourceFrequency);
                        if (aes.Success == false)
                            throw new SystemWorker.WorkerException(aes, "MeasureScalar.SetupSource call failed");
                    }
                    else
                    {
                        muxFrequency = task.measureFrequency;
                    }

                    // The IF is set up anew for every point, after any source retune.
                    aes = AxrfDllInterface.AxrfDll.SetupScalarIF(task.measureChannel, task.Digitizer, task.measureLevel, muxFrequency);
                    if (aes.Success == false)
                        throw new SystemWorker.WorkerException(aes, "AxrfDll.MeasureSetup call failed");


                    PauseBeforeMeasure();

                    // Arming follows PauseBeforeMeasure, so the trigger is armed only after the
                    // pause.
                    aes = SetupTrigger(task.measureChannel);
                    if (aes.Success == false)
                        throw new SystemWorker.WorkerException(aes, "MeasureScalar.SetupTrigger call failed");

                    double result = 0;
                    double[] freqResultArray = null;

                    // In fast-power mode, the spectrum array is fetched only for one iteration at
                    // one frequency. The following MeasureScalarIF call then overwrites result
                    // through ref, so the reported scalar comes from the fast integration.
                    if (task.fastPower == true)
                    {
                        if ((task.Iterations == 1) && (sweep == false))
                        {
                            freqResultArray = new double[samples / 2];
                            aes = AxrfDllInterface.AxrfDll.MeasureScalarIFArray(task.measureChannel, task.Digitizer, ref result, freqResultArray, AxrfDllInterface.AXRF_ARRAY_TYPE.AXRF_FREQ_DOMAIN);
                            if (aes.Success == false)
                                throw new SystemWorker.WorkerException(aes, "AxrfDll.MeasureScalarArray call failed");
                        }
                        // do fast integration power measure
                        aes = AxrfDllInterface.AxrfDll.MeasureScalarIF(task.measureChannel, task.Digitizer, ref result);
                        if (aes.Success == false)
                            throw new SystemWorker.WorkerException(aes, "AxrfDll.MeasureScalar call failed");
                    }
                    else
                    {
                        // Without fast power, every point returns both the array and the scalar
                        // result.
                        freqResultArray = new double[samples / 2];                       
                        aes = AxrfDllInterface.AxrfDll.MeasureScalarIFArray(task.measureChannel, task.Digitizer, ref result, freqResultArray,  AxrfDllInterface.AXRF_ARRAY_TYPE.AXRF_FREQ_DOMAIN);
                        if (aes.Success == false)
                            throw new SystemWorker.WorkerException(aes, "AxrfDll.MeasureScalarArray call failed");
                    }

                    if (UseAcl == true)
                    {
                        // apply any result correction looked up by AutoCal
                        aes = AclCorrectResult(task.MeasureChannel, muxFrequency, ref result);
                        if (aes.Success == false)
                            throw new SystemWorker.WorkerException(aes, "AutoCal.CorrectResult call failed");
                        // Array points are corrected with the same muxFrequency as the scalar, and
                        // only outside a sweep.
                        if ((sweep == false) && (freqResultArray != null))
                        {
                            for (int i = 0; i < freqResultArray.GetLength(0); i++)
                            {
                                aes = AclCorrectResult(task.MeasureChannel, muxFrequency, ref freqResultArray[i]);
                                if (aes.Success == false)
                                    throw new SystemWorker.WorkerException(aes, "AutoCal.CorrectResult call failed");
                            }
                        }
                    }
                    
                    // freqResultArray is null when fast power skipped the array fetch.
                    worker.ReportProgress(0, new MeasureScalarResultEvent(task.sourceChannel, task.measureChannel, muxFrequency, iteration, task.Iterations, task.measureLevel, result, freqResultArray));
                    // Cancellation is checked only after a point is reported, so the current point
                    // always completes and is delivered first.
                    if (worker.CancellationPending == true)
                    {
                        workArgs.Cancel = true;
                        return;
                    }
                }
            }
        }


        /// <summary>
        ///  a class derived from ProgressChangedEventArgs which is raised to return 
        ///  the results(s) of a measurement iteration
        /// </summary>
        public class MeasureScalarResultEvent : MeasureResultEvent
        {
            /// <summary>
            /// Values are fixed at construction and exposed read-only; resultArray is stored as the
            /// reference passed in.
            /// </summary>
            private ushort sourcechannel, measurechannel;
            private double level, frequency, result;
            private double[] resultArray;

            public MeasureScalarResultEvent(ushort sourcechannel, ushort measurechannel, double frequency, uint iteration, uint totalIterations, double level, double result, double[] resultArray)
                : base(SystemWorker.Task.MeasureScalar, iteration, totalIterations)
            {
                this.sourcechannel = sourcechannel;
                this.measurechannel = measurechannel;
                this.level = level;
                this.frequency = frequency;
                this.result = result;
                this.resultArray = resultArray;
            }
            /// <summary>
            /// Lets derived event types such as MeasureScalarIQResultEvent report under their own
            /// task id.
            /// </summary>
            protected MeasureScalarResultEvent(SystemWorker.Task task, ushort sourcechannel, ushort measurechannel, double frequency, uint iteration, uint totalIterations, double level, double result, double[] resultArray)
                : base(task, iteration, totalIterations)
            {
                this.sourcechannel = sourcechannel;
                this.measurechannel = measurechannel;
                this.level = level;
                this.frequency = frequency;
                this.result = result;
                this.resultArray = resultArray;
            }
            public ushort SourceChannel
            {
                get { return sourcechannel; }
            }
            public ushort MeasureChannel
            {
                get { return measurechannel; }
            }
            /// <summary>
            /// worker_DoWork fills Level with the measure level and Frequency with the IF frequency
            /// used for the point.
            /// </summary>
            public double Level
            {
                get { return level; }
            }
            public double Frequency
            {
                get { return frequency; }
            }
            public double Result
            {
                get { return result; }
            }
            public double[] ResultArray
            {
                get { return resultArray; }
            }
        }
    }
}
