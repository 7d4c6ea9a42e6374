/*
 * Runs a return-loss measurement on one channel as a background task. Parameters are set through
 * guarded properties and checked by CheckStartStatus. worker_DoWork then optionally connects an
 * ACL standard to the channel and measures once per frequency per iteration. Each point is
 * reported as a MeasureReturnLossResultEvent.
 */
using AxrfDllInterface;

namespace PelneLia
{
    public class MeasureReturnLoss : Measure
    {
        /// <summary>
        /// 0xffff means no channel has been chosen. CheckStartStatus rejects it while it is not
        /// below ConfiguredChannelCount.
        /// </summary>
        ushort sourceChannel = 0xffff;
        double sourceLevel;
        AclStandardType aclStandard = AclStandardType.Undefined;

        public MeasureReturnLoss(Configuration configuration)
            : base(configuration, SystemWorker.Task.MeasureReturnLoss)
        {
        }

        public ushort SourceChannel
        {
            get
            {
                return sourceChannel;
            }
            set
            {
                // The value is silently ignored while the worker is busy or when it is not a
                // configured channel index (zero-based).
                if (!SystemWorker.Busy && (value < Configuration.ConfiguredChannelCount))
                    sourceChannel = value;
            }
        }

        public double SourceLevel
        {
            get
            {
                return sourceLevel;
            }
            set
            {
                // Levels outside −120.0 to 20.0 inclusive, or set while busy, leave the previous
                // value in place. The default is 0.0.
                if (!SystemWorker.Busy && (value <= 20.0) && (value >= -120.0))
                    sourceLevel = value;
            }
        }

        public AclStandardType AclStandard
        {
            get
            {
                return aclStandard;
            }

            set
            {
                if (!SystemWorker.Busy)
                    aclStandard = value;
            }
        }

        /// <summary>
        /// Carries one measured point: the channel, the frequency, the complex result and the full
        /// sample array.
        /// </summary>
        public class MeasureReturnLossResultEvent : MeasureResultEvent
        {
            ushort channel;
            double frequency;
            AxrfDllInterface.DllTypes.ComplexNumber result;
            double[] resultArray;

            public MeasureReturnLossResultEvent(ushort channel, double frequency, uint iteration, uint totalIterations, AxrfDllInterface.DllTypes.ComplexNumber result, double[] resultArray)
                : base(SystemWorker.Task.MeasureReturnLoss, iteration, totalIterations)
            {
                this.channel = channel;
                this.frequency = frequency;
                this.result = result;
                this.resultArray = resultArray;
            }

            public ushort Channel
            {
                get
                {
                    return channel;
                }
            }

            public double Frequency
            {
                get
                {
                    return frequency;
                }
            }

            public AxrfDllInterface.DllTypes.ComplexNumber Result
            {
                get
                {
                    return result;
                }
            }

            public double[] ResultArray
            {
                get
                {
                    return resultArray;
                }
            }
        }

        /// <summary>
        /// Runs the base checks first and only then the checks for this measurement. A failure here
        /// replaces the status with afAXRF_eBadParametersInternalError. An undefined ACL standard
        /// only matters when UseAcl is set.
        /// </summary>
        public override AxrfDllStatus CheckStartStatus()
        {
            AxrfDllStatus status = base.CheckStartStatus();
            if (status.Success)
            {
                bool good = SourceChannel < Configuration.ConfiguredChannelCount;
                good &= SourceLevel >= -120.0;
                good &= SourceLevel <= 20.0;
                if (UseAcl)
                    if (good)
                        good &= AclStandard != AclStandardType.Undefined;
                if (!good)
                    status = new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);
            }
            return status;
        }

        /// <summary>
        /// Channel and ACL standard for the ACL connection come from this instance's fields.
        /// Channel, level and digitizer for the measurement come from the work argument.
        /// </summary>
        protected override void worker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs workArgs)
        {
            AxrfDllStatus status = new AxrfDllStatus();
            System.ComponentModel.BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;
            MeasureReturnLoss work = workArgs.Argument as MeasureReturnLoss;
            uint measureSamples = AxrfDll.GetMeasureSamples();
            if (UseAcl)
            {
                // When ACL is already initialised, the default-constructed status from above is
                // what gets tested next.
                if (!AutoCal.IsInitialised())
                {
                    worker.ReportProgress(0, MakeActivityEvent(SystemWorker.SystemActivityUpdateEvent.ActivityType.WorkSetup, "Initialising ACL"));
                    status = AutoCal.Initialise(UseAcl);
                }
                if (status.Success)
                {
                    worker.ReportProgress(0, MakeActivityEvent(SystemWorker.SystemActivityUpdateEvent.ActivityType.WorkSetup,
                        string.Format("Connecting channel {0} to {1}", sourceChannel + 1, aclStandard.ToString())));
                    status = AutoCal.ConnectStandard((ACL_CHANNEL)ChannelNoToAclPort(sourceChannel), (ACL_STANDARD)aclStandard);
                    if (!status.Success)
                        throw new SystemWorker.WorkerException(status, string.Format("Connecting ACL channels failed."));
                }
                else
                    throw new SystemWorker.WorkerException(status, string.Format("Initialising ACL failed."));
            }
            // The source channel is registered with the base class as the channel to reset.
            work.SetChannelsToReset(new ushort[] { work.sourceChannel });
            // The loop runs iterations × frequencies times. For example, 3 iterations over 5
            // frequencies give 15 setup and measure calls and 15 result events.
            for (uint iteration = 0; iteration < work.Iterations; iteration++)
                foreach (double frequency in work.Frequencies)
                {
                    status = AxrfDll.MeasureReturnLossSetup(work.sourceChannel, work.Digitizer, work.sourceLevel, frequency);
                    if (!status.Success)
                        throw new SystemWorker.WorkerException(status, "AxrfDll.MeasureReturnLossSetup call failed");
                    PauseBeforeMeasure();
                    AxrfDllInterface.DllTypes.ComplexNumber resultComplex = new AxrfDllInterface.DllTypes.ComplexNumber();
                    // Holds two doubles per measure sample. A new array is allocated for each
                    // point, so each event keeps its own data.
                    double[] resultArray = new double[2 * measureSamples];
                    AXRF_RL_FORMAT format = AXRF_RL_FORMAT.AXRF_RLDB;
                    status = AxrfDll.MeasureReturnLossArray(work.sourceChannel, work.Digitizer, format, ref resultComplex, resultArray);
                    if (!status.Success)
                        throw new SystemWorker.WorkerException(status, "AxrfDll.MeasureReturnLossArray call failed");
                    // The event gets a new ComplexNumber built from the real and imaginary parts,
                    // not resultComplex itself.
                    var resultCopy = new AxrfDllInterface.DllTypes.ComplexNumber
                    {
                        real = resultComplex.real,
                        imaginary = resultComplex.imaginary
                    };
                    // The progress percent is always 0. The result travels in the user-state
                    // object.
                    worker.ReportProgress(0, new MeasureReturnLossResultEvent(work.sourceChannel, frequency, iteration, work.Iterations,
                        resultCopy, resultArray));
                    // Cancellation is checked only after a point has been reported. A cancel
                    // request lets the current point finish, and then the remaining frequencies
                    // and iterations are skipped.
                    if (worker.CancellationPending)
                    {
                        workArgs.Cancel = true;
                        return;
                    }
                }
        }
    }
}
