/*
 * Extends the scalar measurement to IQ sampling. For each point it sets up an IQ capture on the
 * measure channel with the chosen sampling frequency, resolution bandwidth and span, then
 * integrates the IQ power. For single-point runs it also fetches a frequency/power trace. It
 * reuses the base class's source, ACL and correction helpers and its parameter checks, adding
 * range limits for the IQ settings. Results go out through ReportProgress as
 * MeasureScalarIQResultEvent, which adds the trace frequencies and their first and last values to
 * the base event.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;




namespace PelneLia
{
    /// <summary>
    /// this class supports a single sweep of the IQ sampling receivers
    /// within an ASRF it measures a dip (in attenuation of source component in IF signal) 
    /// in the loopback channel caused by the test sample
    /// basic operation is to set source and measure channel generators to drive signals
    /// then to integrate and sample the IQ power over the frequency span
    /// the resulting samples of power are returned in an event - which is raised outside the worker thread
    /// </summary>
    public class MeasureScalarIQ : MeasureScalar
    {
        /// <summary>
        /// These limits are used by both the setters and CheckStartStatus; a span, for example,
        /// must lie between 1.0e6 and 90.0e6 inclusive.
        /// </summary>
        private const double kMinSamplingFrequency = 0.0;
        private const double kMaxSamplingFrequency = 250.0e6;
        private const double kMinSpan = 1.0e6;
        private const double kMaxSpan = 90.0e6;
        private const double kMinRbw = 0.0;
        private const double kMaxRbw = 10.0e6;
        private double iqSamplingFrequency;
        private double iqSpan;
        private double iqRbw;
        /// <summary>
        /// Filled by SetupScalarIQ through ref during a run and then passed to SetupTrigger;
        /// IqPoints has no setter.
        /// </summary>
        private uint iqPoints;


        //constructors
        public MeasureScalarIQ(Configuration configuration)
            : base(configuration, SystemWorker.Task.MeasureScalarIQ)
        {
        }
        //properties
        public double IQSamplingFrequency
        {
            get { return iqSamplingFrequency; }
            set { if ((SystemWorker.Busy == false) && (value <= kMaxSamplingFrequency) && (value >= kMinSamplingFrequency)) iqSamplingFrequency = value; }
        }
        public double IQSpan
        {
            get { return iqSpan; }
            set { if ((SystemWorker.Busy == false) && (value <= kMaxSpan) && (value >= kMinSpan)) iqSpan = value; }
        }
        public double IQRbw
        {
            get { return iqRbw; }
            set { if ((SystemWorker.Busy == false) && (value <= kMaxRbw) && (value >= kMinRbw)) iqRbw = value; }
        }
        public UInt32 IqPoints
        {
            get { return iqPoints; }
        }

        //protected methods

        public override AxrfDllInterface.AxrfDllStatus CheckStartStatus()
        {
            // As in the base, the IQ limits are checked only when all base checks pass, and any
            // failure becomes a bad-parameters status.
            AxrfDllInterface.AxrfDllStatus status = base.CheckStartStatus();
            if (status.Success == true)
            {
                Boolean success = true; //local value for clarity
                success &= (iqSamplingFrequency <= kMaxSamplingFrequency);
                success &= (iqSamplingFrequency >= kMinSamplingFrequency);
                success &= (iqSpan <= kMaxSpan);
                success &= (iqSpan >= kMinSpan);
                success &= (iqRbw <= kMaxRbw);
                success &= (iqRbw >= kMinRbw);
                if (success == false)
                    status = new AxrfDllInterface.AxrfDllStatus(AxrfDllInterface.AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);
            }
            return status;
        }
        /// <summary>
        /// Replaces the base setup entirely: neither the base SetupMeasure nor the fast-power setup
        /// runs, only the parameter check.
        /// </summary>
        protected override AxrfDllInterface.AxrfDllStatus SetupMeasure()
        {
            return CheckStartStatus();
        }
        /// <summary>
        /// Works like the base SetupTrigger but passes the IQ point count and uses the IQ arm call.
        /// It still arms only for a single iteration.
        /// </summary>
        protected AxrfDllInterface.AxrfDllStatus SetupTrigger(ushort channel, uint samplePoints)
        {
            AxrfDllInterface.AxrfDllStatus aes = new AxrfDllInterface.AxrfDllStatus();
            if (Iterations == 1)
            {
                AxrfDllInterface.AXRF_TRIGGER_SOURCE triggerType = (ExternalTrigger == true) ? AxrfDllInterface.AXRF_TRIGGER_SOURCE.AXRF_TRIGGER_FRONT : AxrfDllInterface.AXRF_TRIGGER_SOURCE.AXRF_TRIGGER_SOFTWARE;
                aes = AxrfDllInterface.AxrfDll.ArmScalarIQMeasureTrigger(channel, Digitizer, samplePoints, triggerType, AxrfDllInterface.AXRF_TRIGGER_POLRATIY.AXRF_TRIGGER_POSITIVE, 1.0);
            }
            return aes;
        }
        /// <summary>
        /// Follows the base worker flow, but the IF setup becomes an IQ setup, the measurement
        /// becomes integrated IQ power, and the spectrum array becomes an optional trace.
        /// </summary>
        protected override void worker_DoWork(object sender, DoWorkEventArgs workArgs)
        {
            AxrfDllInterface.AxrfDllStatus aes = new AxrfDllInterface.AxrfDllStatus();
            BackgroundWorker worker = sender as BackgroundWorker;

            MeasureScalarIQ task = workArgs.Argument as MeasureScalarIQ;
            UInt32 samples = AxrfDllInterface.AxrfDll.GetMeasureSamples();

            // A failed ACL status skips the source setup below and stops the run, as in the base
            // class.
            aes = SetupACL(worker);

            bool sweep = (task.Frequencies.Count > 1);
            if ((sweep == false) && aes.Success)
            {
                aes = SetupSource(task, task.Frequencies[0]);
            }

             if (aes.Success == false)
                throw new SystemWorker.WorkerException(aes, "MeasureScalar.SetupSource call failed");

            Thread.Sleep(5);
            // Unlike the base, the channels are registered for reset only after the source setup
            // and pause, so a source failure throws before they are registered.
            ushort[] channels = { task.SourceChannel, task.MeasureChannel };
            task.SetChannelsToReset(channels);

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
                        muxFrequency = task.MeasureFrequency;
                    }

                    //setup sampling rate for IQ measurement and return actual sample frequency
                    iqPoints = 0;
                    // The IQ setup reports the point count through ref, and that count is passed
                    // to the trigger arm below.
                    aes = AxrfDllInterface.AxrfDll.SetupScalarIQ(task.MeasureChannel, task.Digitizer, task.MeasureLevel, muxFrequency, task.iqSamplingFrequency, task.iqRbw, task.iqSpan, ref task.iqPoints);
                    if (aes.Success == false)
                        throw new SystemWorker.WorkerException(aes, "AxrfDll.MeasureSetupIQ call failed");

                    PauseBeforeMeasure();

                    // arm the trigger before setting up for the somewhat lengthy IQ measurement
                    aes =  SetupTrigger( task.MeasureChannel, task.iqPoints);
                    if (aes.Success == false)
                        throw new SystemWorker.WorkerException(aes, "MeasureScalar.SetupTrigger call failed");


                    // The scalar result is corrected at muxFrequency before any trace is fetched.
                    double result = 0;
                        //just call routine that returns integrated IQ power
                        aes = AxrfDllInterface.AxrfDll.MeasureScalarIQ(task.MeasureChannel, task.Digitizer, ref result);
                        if (aes.Success == false)
                            throw new SystemWorker.WorkerException(aes, "AxrfDll.MeasureIQ call failed");


                    if (UseAcl == true)
                    {
                        // apply any result correction looked up by AutoCal
                        aes = AclCorrectResult(task.MeasureChannel, muxFrequency, ref result);
                        if (aes.Success == false)
                            throw new SystemWorker.WorkerException(aes, "AutoCal.CorrectResult call failed");
                    }


                    // call routines that return IQ trace and integrated IQ power
                    // only allow this trace on singe iterations
                    double[] iqTracePowers = null;
                    // Both arrays stay null for sweeps, multi-iteration runs or a zero point
                    // count, and the event then keeps its default frequency bounds.
                    double[] iqTraceFrequencies = null;
                    if ((task.Iterations == 1) && (sweep == false))
                    {
            
                
                        UInt32 numIQTraceDataPoints = 0;
                        // The point count is read first so both arrays can be sized to match
                        // before GetIQTraceData fills them.
                        aes = AxrfDllInterface.AxrfDll.GetNumberOfIQTraceDataPoints(task.MeasureChannel, task.Digitizer, ref numIQTraceDataPoints);

                        if (aes.Success == false)
                            throw new SystemWorker.WorkerException(aes, "AxrfDll.GetNumberOfIQTraceDataPoints call failed");

                        // get the tracedata is there is any
                        //if there is an error it is possible that the number of IQPoints returned was zero
                        if (numIQTraceDataPoints > 0)
                        {
                            iqTraceFrequencies = new double[numIQTraceDataPoints];
                            iqTracePowers = new double[numIQTraceDataPoints];
                            aes = AxrfDllInterface.AxrfDll.GetIQTraceData(task.MeasureChannel, task.Digitizer, iqTraceFrequencies, iqTracePowers);

                            if (aes.Success == false)
                                throw new SystemWorker.WorkerException(aes, "AxrfDll.GetIQTraceData call failed");
                            if (UseAcl == true)
                            {
                                // apply any result correction looked up by AutoCal
                                for (int i = 0; i < numIQTraceDataPoints; i++)
                                {
                                    // Every trace power is corrected at the single muxFrequency,
                                    // not at its own trace frequency.
                                    aes = AclCorrectResult(task.MeasureChannel, muxFrequency, ref iqTracePowers[i]);
                                    if (aes.Success == false)
                                        throw new SystemWorker.WorkerException(aes, "AutoCal.CorrectResult call failed");
                                }
                            }
                        }
                    }

                    // The frequency sent is the IF frequency used for this point; the trace
                    // frequencies travel separately.
                    worker.ReportProgress(0, new MeasureScalarIQResultEvent(task.SourceChannel, task.MeasureChannel, muxFrequency, iteration, task.Iterations, task.MeasureLevel, result, iqTracePowers, iqTraceFrequencies));
                    if (worker.CancellationPending == true)
                    {
                        workArgs.Cancel = true;
                        return;
                    }
                }
            }
        }
        public class MeasureScalarIQResultEvent : MeasureScalarResultEvent
        {
            private double[] resultFrequencies;
            /// <summary>
            /// Defaults of 50.0e6 and 6000.0e6 are reported when there is no trace. Otherwise the
            /// constructor replaces them with the trace's first and last entries, so a trace from
            /// 2.40e9 to 2.49e9 gives those two values.
            /// </summary>
            double lowestFrequency = 50.0e6;
            double highestFrequency = 6000.0e6;

            public MeasureScalarIQResultEvent(ushort sourcechannel, ushort measurechannel, double frequency, uint iteration, uint totalIterations, double level, double result, double[] resultArray, double[] resultFrequencies)
                : base(SystemWorker.Task.MeasureScalarIQ, sourcechannel, measurechannel, frequency, iteration, totalIterations, level, result, resultArray)
            {
                this.resultFrequencies = resultFrequencies;
                // A null or empty array keeps the defaults, so the bounds are never read from an
                // empty array.
                if ((resultFrequencies != null) && (resultFrequencies.Length > 0))
                {
                    this.lowestFrequency = resultFrequencies[0];
                    this.highestFrequency = resultFrequencies[resultFrequencies.Length - 1];
                }
            }
            public double LowestFrequency
            {
                get { return lowestFrequency; }
            }
            public double HighestFrequency
            {
                get { return highestFrequency; }
            }
            public double[] Frequencies
            {
                get { return resultFrequencies; }
            }
        }
    }
}
