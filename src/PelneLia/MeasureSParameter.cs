using System;
using AxrfDllInterface;
// Make namespace for linking so doxygen will name and document the class
namespace PelneLia
{
    /// <summary>
    /// a-1 Class within PelneLia
    /// operations specific to measuring an array of S paramters
    /// </summary>
    public class MeasureSParameter : Measure
    {
        /// <summary>
        /// S parameter measurement result event - passed to clients with progress updates
        /// </summary>
        public class MeasureSParameterResultEvent : MeasureResultEvent
        {
            #region name functions
            /// <summary>
            /// Index of parameter in complex number array
            /// </summary>
            public enum SParamIndex
            {
                /// <summary>
                /// Order matches the four entries of Result, so an S parameter's value is
                /// Result[(int)index]; reordering these breaks every reader of the array.
                /// </summary>
                S11,
                S21,
                S12,
                S22
            }
            #endregion
            #region private variables

            /// <summary>
            /// channel
            /// </summary>
            private UInt16 channel;

            /// <summary>
            /// frequency (Hz)
            /// </summary>
            private double frequency;

            /// <summary>
            /// S parameters
            /// </summary>
            private AxrfDllInterface.DllTypes.ComplexNumber[] result;

            /// <summary>
            /// S parameters array in magnitude and angle
            /// </summary>
            private double[] resultArray;
            #endregion

            #region public properties
            /// <summary>
            /// Channel
            /// </summary>
            /// <value>The channel.</value>
            public UInt16 Channel
            {
                get
                {
                    return (this.channel);
                }
            }

            /// <summary>
            /// Frequency property
            /// </summary>
            /// <value>The frequency.</value>
            public double Frequency
            {
                get
                {
                    return (this.frequency);
                }
            }

            /// <summary>
            /// Result property
            /// </summary>
            /// <value>The result.</value>
            public AxrfDllInterface.DllTypes.ComplexNumber[] Result
            {
                get
                {
                    return (this.result);
                }
            }

            /// <summary>
            /// ResultArray property
            /// </summary>
            /// <value>The result array.</value>
            public double[] ResultArray
            {
                get
                {
                    return (this.resultArray);
                }
            }

            #endregion

            #region constructors


            /// <summary>
            /// Initializes a new instance of the <see cref="MeasureSParameter.MeasureSParameterResultEvent"/> class
            /// Constructor
            /// </summary>
            /// <param name="channel">channel</param>
            /// <param name="frequency">frequency (Hz)</param>
            /// <param name="iteration">Iteration</param>
            /// <param name="totalIterations">Total iterations of a multiple scan block</param>
            /// <param name="result">S parameters</param>
            /// <param name="resultArray">S parameters array in magnitude and angle</param>
            public MeasureSParameterResultEvent(UInt16 channel,
                                                double frequency,
                                                UInt32 iteration,
                                                UInt32 totalIterations,
                                                AxrfDllInterface.DllTypes.ComplexNumber[] result,
                                                double[] resultArray)
                : base(SystemWorker.Task.MeasureSParam, iteration, totalIterations)

            {
                // The event keeps references to the arrays it is given, so the caller must hand
                // over arrays it will not reuse or overwrite.
                this.channel = channel;
                this.frequency = frequency;
                this.result = result;
                this.resultArray = resultArray;
            }
            #endregion
        }


        #region private variables
        double sourceLevel;
        double measureLevel;
        /// <summary>
        /// UInt16.MaxValue is never below the configured channel count, so CheckStartStatus fails
        /// until a real source channel has been set.
        /// </summary>
        UInt16 sourceChannel = UInt16.MaxValue;
        /// <summary>
        /// Undefined makes the start check fail when ACL is in use and no standard has been chosen.
        /// </summary>
        AclStandardType aclStandard = AclStandardType.Undefined;
        #endregion

        #region public properties

        /// <summary>
        /// Source channel property - can only set when idle
        /// </summary>
        /// <value>The source channel.</value>
        public UInt16 SourceChannel
        {
            get
            {
                return (this.sourceChannel);
            }
            set
            {
                // Out-of-range or busy-time writes are silently ignored; the old value stays and
                // no error is raised.
                if ((!SystemWorker.Busy) && (value < this.Configuration.ConfiguredChannelCount))
                {
                    this.sourceChannel = value;
                }
            }
        }

        /// <summary>
        /// Source level property - can only set when idle
        /// </summary>
        /// <value>The source level.</value>
        public double SourceLevel
        {
            get
            {
                return (this.sourceLevel);
            }
            set
            {
                // Accepts -120 to +20 inclusive; anything outside, or any write while busy, is
                // dropped without notice.
                if ((!SystemWorker.Busy) && (value <= 20.0) && (value >= -120.0))
                {
                    this.sourceLevel = value;
                }
            }
        }

        /// <summary>
        /// Measure level property - can only set when idle
        /// </summary>
        /// <value>The measure level.</value>
        public double MeasureLevel
        {
            get
            {
                return (this.measureLevel);
            }
            set
            {
                // The setter allows up to +20, but CheckStartStatus rejects values above +12, so
                // 15.0 is stored yet blocks the start.
                if ((!SystemWorker.Busy) && (value <= 20.0) && (value >= -120.0))
                {
                    this.measureLevel = value;
                }
            }
        }

        /// <summary>
        /// ACL standard property - can only set when idle
        /// </summary>
        /// <value>The acl standard.</value>
        public AclStandardType AclStandard
        {
            get
            {
                return (this.aclStandard);
            }
            set
            {
                // Any enum value is accepted here, including Undefined; only the start check
                // rejects Undefined.
                if (!SystemWorker.Busy)
                {
                    this.aclStandard = value;
                }
            }
        }
        #endregion

        #region constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="MeasureSParameter"/> class.
        /// Constructor
        /// </summary>
        /// <param name="configuration">Configuration variables.</param>
        public MeasureSParameter(Configuration configuration)
            : base(configuration, SystemWorker.Task.MeasureSParam)
        {

        }
        #endregion
        #region public methods
        /// <summary>
        /// Checks the start of measurement
        /// </summary>
        /// <returns>status</returns>
        public override AxrfDllStatus CheckStartStatus()
        {
            // Base checks run first; channel and level limits are only tested when they pass, so
            // the base error is kept.
            AxrfDllStatus status = base.CheckStartStatus();
            if (status.Success)
            {
                // Repeats the setter limits because fields still hold their defaults (channel
                // MaxValue, levels 0) if never set.
                bool success = this.sourceChannel < this.Configuration.ConfiguredChannelCount;
                success &= (this.sourceLevel >= -120.0);
                success &= (this.sourceLevel <= 20.0);
                success &= (this.measureLevel >= -120.0);
                // Tighter upper bound than the setter's +20.
                success &= (this.measureLevel <= 12.0);
                if (this.UseAcl)
                {
                    // The standard is only checked when the other limits already passed; the
                    // result is the same single error either way.
                    if (success)
                    {
                        success &= this.aclStandard != AclStandardType.Undefined;
                    }
                }
                if (!success)
                {
                    // Every failed limit maps to one error code, so callers cannot tell which
                    // parameter was wrong.
                    status = new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);
                }
            }
            return (status);
        }
        #endregion


        /// <summary>
        /// DoWork handler - background worker thread and do measurement
        /// </summary>
        /// <param name="sender"> The background worker posting the event</param>
        /// <param name="workArgs"> The DoWorkEventArgs that contains the event data.</param>
        protected override void worker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs workArgs)
        {
            AxrfDllStatus status = new AxrfDllStatus();
            System.ComponentModel.BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;
            MeasureSParameter measure = workArgs.Argument as MeasureSParameter;
            // Sample count sizes the per-frequency magnitude/angle buffer below.
            UInt32 samples = AxrfDll.GetMeasureSamples();

            // The calibration standard is connected once, before any frequency or pass, and stays
            // connected for the whole sweep.
            if (this.UseAcl)
            {
                // Initialise only when needed; if already initialised, status keeps its default
                // and the connect step runs.
                if (!AutoCal.IsInitialised())
                {
                    worker.ReportProgress(0, this.MakeActivityEvent(SystemWorker.SystemActivityUpdateEvent.ActivityType.WorkSetup, "Initialising ACL"));
                    status = AutoCal.Initialise(this.UseAcl);
                }

                if (status.Success)
                {

                    // Channel is shown one-based to the user while sourceChannel is zero-based.
                    worker.ReportProgress(0, this.MakeActivityEvent(SystemWorker.SystemActivityUpdateEvent.ActivityType.WorkSetup, string.Format("Connecting channel {0} to {1}", this.sourceChannel + 1, this.aclStandard)));
                    status = AutoCal.ConnectStandard((ACL_CHANNEL)ChannelNoToAclPort(this.sourceChannel), (ACL_STANDARD)this.aclStandard);
                    if (!status.Success)
                    {
                        throw (new SystemWorker.WorkerException(status, "Connecting ACL channels failed."));
                    }
                }
                else
                {
                    throw (new SystemWorker.WorkerException(status, "Initialising ACL failed."));
                }
            }

            // Only the source channel is reset for this measurement.
            ushort[] resetChannels = { measure.sourceChannel };

            measure.SetChannelsToReset(resetChannels);

            // Outer loop is the repeat pass and inner loop the frequency, so results arrive pass
            // by pass with every frequency in each pass; an empty frequency list reports nothing.
            for (uint iteration = 0; iteration < measure.Iterations; iteration++)
            {
                foreach (double freq in measure.Frequencies)
                {
                    // setup
                    status = AxrfDll.MeasureSparametersSetup(measure.sourceChannel, measure.Digitizer, measure.sourceLevel, measure.measureLevel, freq);
                    if (!status.Success)
                    {
                        throw (new SystemWorker.WorkerException(status, "AxrfDll.MeasureSparametersSetup call failed"));
                    }
                    // Settling pause between setup and acquisition.
                    PauseBeforeMeasure();

                    AxrfDllInterface.DllTypes.ComplexNumber[] result = new AxrfDllInterface.DllTypes.ComplexNumber[4];
                    // Six values per sample; with 1024 samples the buffer is 6144 doubles.
                    double[] resultArray = new double[6 * samples];
                    // Results come back in log-polar form, i.e. magnitude and angle rather than
                    // real and imaginary parts.
                    status = AxrfDll.MeasureSparametersArray(measure.sourceChannel, measure.Digitizer, AXRF_SPARAM_FORMAT.AXRF_LOG_POLAR, result, resultArray);
                    if (!status.Success)
                    {
                        throw (new SystemWorker.WorkerException(status, "AxrfDll.MeasureSparametersArray call failed"));
                    }

                    // do a deep copy of result because dll reuses the allocated variable
                    AxrfDllInterface.DllTypes.ComplexNumber[] returnResult = new AxrfDllInterface.DllTypes.ComplexNumber[4];
                    // Copies only the four S parameters; resultArray is freshly allocated per
                    // frequency so it can be passed as is.
                    for (int index = 0; index < 4; index++)
                    {
                        returnResult[index].real = result[index].real;
                        returnResult[index].imaginary = result[index].imaginary;
                    }

                    // Iteration index is zero-based and goes out with the total pass count for
                    // progress display.
                    worker.ReportProgress(0, new MeasureSParameterResultEvent(measure.sourceChannel, freq, iteration, measure.Iterations, returnResult, resultArray));
                    // Cancellation is only seen after a frequency's result is reported, so a
                    // pending setup or measure call always finishes first.
                    if (worker.CancellationPending)
                    {
                        workArgs.Cancel = true;
                        return;
                    }
                }
            }
        }
    }
}
