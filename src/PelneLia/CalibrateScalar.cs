/*
 * Runs a scalar calibration of the current subsystem's channels on a background worker and reports
 * each value as a CalibrateScalarResultEvent. ReadRangeDetails fills shared fields with the number
 * of source ranges, the number of measure ranges and whether a secondary source is in use.
 * ResultCount, PrepareFirst and the worker all depend on these fields. Unless MeasureOnly is set,
 * the worker first calibrates the source path for each source selection, channel, range and
 * frequency. It then always measures a level and calibrates the measure path for each channel,
 * range and frequency, checking for cancellation after every reported result.
 */
using System.ComponentModel;
using AxrfDllInterface;

namespace PelneLia
{
    public class CalibrateScalar : Calibrate
    {
        /// <summary>
        /// The source-path loop casts each AxrfSignalSource to this type by number, so a source
        /// event reports whichever member shares that source's numeric value.
        /// </summary>
        public enum Test
        {
            SourcePath0,
            SourcePath2,
            SourcePath1,
            MeasureLevel,
            MeasurePath
        }

        /// <summary>
        /// Set only by ReadRangeDetails and used as loop bounds by the worker and as factors in
        /// ResultCount.
        /// </summary>
        private ushort sourceRangeTotal;
        private ushort measureRangeTotal;
        /// <summary>
        /// True only when the configured chassis both supports and has configured a secondary
        /// source; it selects three source selections instead of one and two generators instead of
        /// one.
        /// </summary>
        private bool secondarySource;

        /// <summary>
        /// Starts true, so a new instance skips the source-path phase until MeasureOnly is set to
        /// false.
        /// </summary>
        private bool measureOnly = true;

        public CalibrateScalar(Configuration configuration)
            : base(configuration, Task.CalibrateScalar, AxrfCalibrateDll.AxrfCalMode.CalModeScalar)
        {

        }

        /// <summary>
        /// A change made while Busy is ignored, so the mode can't switch during a run.
        /// </summary>
        public bool MeasureOnly
        {
            get
            {
                return measureOnly;
            }
            set
            {
                if (!Busy)
                {
                    measureOnly = value;
                }
            }
        }

        /// <summary>
        /// Returns false only when the library is not loaded, and in that case every field keeps
        /// its previous value.
        /// </summary>
        private bool ReadRangeDetails()
        {
            // Returns true if required parameters were read by the function
            if (AxrfCalibrateDll.CheckLibraryLoaded().Success)
            {
                AxrfCalibrateDll.GetNumberOfSourceRanges(ref sourceRangeTotal);
                AxrfCalibrateDll.GetNumberOfMeasureRanges(ref measureRangeTotal);
                // Reset first so that a missing chassis entry leaves the secondary source off
                // rather than keeping an earlier value.
                secondarySource = false;

                // Get information about the current chassis
                ushort index = CurrentSubsystem.subsystemIndex;
                // An index of 0xFFFF is replaced by 0, so the configuration of chassis 0 is looked
                // up.
                if (index == 0xFFFF)
                {
                    index = 0;
                }
                ConfiguredChassis chassisInfo = Configuration.GetConfiguredChassis(index);

                if (chassisInfo != null)
                {
                    secondarySource = chassisInfo.SupportsSecondarySource
                                      && chassisInfo.SecondarySourceConfigured;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each source selection adds one result per channel, source range and frequency. The
        /// measure phase adds two per channel, measure range and frequency: one MeasureLevel and
        /// one MeasurePath. Example: with a secondary source, 4 channels, 2 source ranges, 3
        /// measure ranges and 5 frequencies, the total is 3 x 4 x 2 x 5 = 120 plus 4 x 3 x 5 x 2 =
        /// 120, so 240; with MeasureOnly it is 120. The result is 0 when the library is not loaded.
        /// </summary>
        public override int ResultCount
        {
            get
            {
                if (ReadRangeDetails())
                {
                    int sourceCount = measureOnly ? 0 : secondarySource ? 3 : 1;
                    return (sourceCount * this.Channels.Count * this.sourceRangeTotal * this.Frequencies.Count) +
                           (this.Channels.Count * this.measureRangeTotal * this.Frequencies.Count * 2);
                }
                return 0;
            }
        }

        /// <summary>
        /// Nothing is set when the library is not loaded.
        /// </summary>
        protected override void PrepareFirst()
        {
            if (ReadRangeDetails())
            {
                AxrfCalibrateDll.SetNumberOfSourceGenerators(secondarySource ? (ushort)2 : (ushort)1);
            }
        }

        /// <summary>
        /// The range totals and secondarySource are not re-read here, so they hold whatever the
        /// last ReadRangeDetails call left. Any library failure is thrown as a WorkerException
        /// naming the failed call, which ends the run; cancellation returns with Cancel set once
        /// the current result has been reported.
        /// </summary>
        protected override void worker_DoWork(object sender, DoWorkEventArgs workArgs)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            // The second argument is true when AppendData or MeasureOnly is set.
            AxrfDllStatus status = this.PrepareCalibration(true, AppendData || MeasureOnly);
            // The channel list comes from the CalibrateScalar passed as the worker argument, while
            // the mode flags and range totals come from this instance.
            CalibrateScalar calibrate = workArgs.Argument as CalibrateScalar;
            SubSystemChannelList subsystem = calibrate.CurrentSubsystem;
            ushort totalChannels = (ushort)subsystem.channelIndices.Count;
            ushort totalFrequencies = (ushort)Frequencies.Count;
            // Every result in this run uses the primary digitizer.
            ushort digitizer = (ushort)DigitizerIndex.Primary;
            double frequency = 0.0;
            double result = 0.0;
            double factorValue = 0.0;
            // These two-element limit arrays are reused by every library call in the run; each
            // event clones them so earlier events keep their own values.
            double[] lowLimit = new double[2];
            double[] hiLimit = new double[2];
            AxrfCalibrateDll.AxrfCalResult calResult = AxrfCalibrateDll.AxrfCalResult.Pass;
            if (!this.measureOnly)
            {
                // Without a secondary source only AOnNoB is calibrated; with one, the three
                // selections run in this order, each covering all channels of the subsystem.
                AxrfCalibrateDll.AxrfSignalSource[] sourceSelections = { AxrfCalibrateDll.AxrfSignalSource.AOnNoB };

                if (this.secondarySource)
                {
                    sourceSelections = new AxrfCalibrateDll.AxrfSignalSource[]{
                        AxrfCalibrateDll.AxrfSignalSource.AOnNoB,
                        AxrfCalibrateDll.AxrfSignalSource.AOnBOff,
                        AxrfCalibrateDll.AxrfSignalSource.AOffBOn
                    };
                }

                // Perform the SourcePath action
                foreach (AxrfCalibrateDll.AxrfSignalSource source in sourceSelections)
                {
                    foreach (ushort channelIndex in subsystem.channelIndices)
                    {
                        ushort channel = 0;
                        // The library calls below take the channel index, while the events also
                        // carry the channel number found here.
                        status = AxrfCalibrateDll.GetChannelNumberFromIndex(channelIndex, ref channel);
                        if (!status.Success)
                        {
                            // Should be rarely needed
                            throw new WorkerException(status, "AxrfCalibrateDll.GetChannelNumberFromIndex call failed");
                        }
                        for (ushort rangeIndex = 0; rangeIndex < this.sourceRangeTotal; rangeIndex++)
                        {
                            for (ushort frequencyIndex = 0; frequencyIndex < totalFrequencies; frequencyIndex++)
                            {
                                frequency = 0.0;
                                status = AxrfCalibrateDll.GetFrequencyFromIndex(frequencyIndex, ref frequency);
                                if (!status.Success)
                                {
                                    // Should be rarely needed
                                    throw new WorkerException(status, "AxrfCalibrateDll.GetFrequencyFromIndex call failed");
                                }

                                // Fills result, factorValue, both limit arrays and calResult for
                                // one source, channel, range and frequency.
                                status = AxrfCalibrateDll.CalibrateSourcePath(source,
                                                                              digitizer,
                                                                              channelIndex,
                                                                              rangeIndex,
                                                                              frequencyIndex,
                                                                              ref result,
                                                                              ref factorValue,
                                                                              lowLimit,
                                                                              hiLimit,
                                                                              ref calResult);

                                if (status.Success)
                                {
                                    // Source-path events carry the source selection as their test,
                                    // the source range total and 0.0 as the level.
                                    worker.ReportProgress(0, new CalibrateScalarResultEvent(channelIndex,
                                                                                            totalChannels,
                                                                                            channel,
                                                                                            frequencyIndex,
                                                                                            totalFrequencies,
                                                                                            frequency,
                                                                                            rangeIndex,
                                                                                            this.sourceRangeTotal,
                                                                                            (CalibrateScalar.Test)source,
                                                                                            result,
                                                                                            factorValue,
                                                                                            0.0,
                                                                                            lowLimit,
                                                                                            hiLimit,
                                                                                            calResult));
                                }
                                else
                                {
                                    // Should be quite rare
                                    throw new WorkerException(status, "AxrfCalibrateDll.CalibrateSourcePath call failed");
                                }
                                if (worker.CancellationPending)
                                {
                                    workArgs.Cancel = true;
                                    return;
                                }
                            }
                        }
                        // Runs once per channel, after all of its source ranges and frequencies
                        // are done and before the next channel starts.
                        status = AxrfDllInterface.AxrfDll.Isolate(channel);
                    }
                }
            }
            {
                // This phase runs whether or not MeasureOnly is set. sourceLevel holds one level
                // per frequency for the current range: the first frequency loop fills it and the
                // second reads it, so the two loops must stay in that order.
                double[] sourceLevel = new double[this.Frequencies.Count];
                // Perform the MeasurePath and MeasureLevel actions
                foreach (ushort channelIndex in subsystem.channelIndices)
                {
                    ushort channel = 0;
                    status = AxrfCalibrateDll.GetChannelNumberFromIndex(channelIndex, ref channel);
                    if (!status.Success)
                    {
                        // Should be rarely needed
                        throw new WorkerException(status, "AxrfCalibrateDll.GetChannelNumberFromIndex call failed");
                    }

                    for (ushort rangeIndex = 0; rangeIndex < this.measureRangeTotal; rangeIndex++)
                    {
                        // Declared once per range; each frequency below replaces it, either
                        // through MeasureCalLevel or with calLevel.
                        double rangeLevel = 0.0;
                        status = AxrfCalibrateDll.GetMeasureLevel(channelIndex, rangeIndex, ref rangeLevel);
                        if (!status.Success)
                        {
                            // Should be rarely needed
                            throw new WorkerException(status, "AxrfCalibrateDll.GetMeasureLevel call failed");
                        }
                        for (ushort frequencyIndex = 0; frequencyIndex < totalFrequencies; frequencyIndex++)
                        {
                            double frequencyValue = 0.0;
                            status = AxrfCalibrateDll.GetFrequencyFromIndex(frequencyIndex, ref frequencyValue);
                            if (!status.Success)
                            {
                                // Should be rarely needed
                                throw new WorkerException(status, "AxrfCalibrateDll.GetFrequencyFromIndex call failed");
                            }
                            double calLevel = 0.0;
                            status = AxrfCalibrateDll.GetMeasureSourceLevel(channelIndex, rangeIndex, frequencyIndex, ref calLevel);
                            if (!status.Success)
                            {
                                // Should be rarely needed
                                throw new WorkerException(status, "AxrfCalibrateDll.GetMeasureSourceLevel call failed");
                            }

                            // With UseAcl, the level and its limits come from MeasureCalLevel.
                            // Otherwise the level is calLevel, with limits 0.5 either side, so a
                            // calLevel of -10.0 gives limits of -10.5 and -9.5. That branch sets
                            // only the first element of each limit array and leaves calResult
                            // unchanged.
                            if (this.UseAcl)
                            {
                                status = AxrfCalibrateDll.MeasureCalLevel(channelIndex, rangeIndex, frequencyIndex, ref rangeLevel, lowLimit, hiLimit, ref calResult);
                                if (!status.Success)
                                {
                                    // Should be quite rare
                                    throw new WorkerException(status, "AxrfCalibrateDll.MeasureCalLevel call failed");
                                }
                            }
                            else
                            {
                                rangeLevel = calLevel;
                                lowLimit[0] = calLevel - 0.5;
                                hiLimit[0] = calLevel + 0.5;
                            }

                            // Kept for the measure-path pass, which uses it as the reference level
                            // for the same frequency.
                            sourceLevel[frequencyIndex] = rangeLevel;
                            // MeasureLevel events carry the level as their result, with 0.0 for
                            // both factor and level.
                            worker.ReportProgress(0, new CalibrateScalarResultEvent(channelIndex,
                                                                                    totalChannels,
                                                                                    channel,
                                                                                    frequencyIndex,
                                                                                    totalFrequencies,
                                                                                    frequencyValue,
                                                                                    rangeIndex,
                                                                                    this.measureRangeTotal,
                                                                                    Test.MeasureLevel,
                                                                                    rangeLevel,
                                                                                    0.0,
                                                                                    0.0,
                                                                                    lowLimit,
                                                                                    hiLimit,
                                                                                    calResult));
                            if (worker.CancellationPending)
                            {
                                workArgs.Cancel = true;
                                return;
                            }
                        }

                        for (ushort frequencyIndex = 0; frequencyIndex < this.Frequencies.Count; frequencyIndex++)
                        {
                            double frequencyValue = 0.0;
                            status = AxrfCalibrateDll.GetFrequencyFromIndex(frequencyIndex, ref frequencyValue);
                            if (!status.Success)
                            {
                                // Should be rarely needed
                                throw new WorkerException(status, "AxrfCalibrateDll.GetFrequencyFromIndex call failed");
                            }

                            // Uses the level the first pass stored for this frequency; result,
                            // factorValue, the limits and calResult are filled by the call.
                            status = AxrfCalibrateDll.CalibrateMeasurePath(digitizer,
                                                                        channelIndex,
                                                                        rangeIndex,
                                                                        frequencyIndex,
                                                                        sourceLevel[frequencyIndex],
                                                                        ref result,
                                                                        ref factorValue,
                                                                        lowLimit,
                                                                        hiLimit,
                                                                        ref calResult);
                            if (!status.Success)
                            {
                                // Should be quite rare
                                throw new WorkerException(status, "AxrfCalibrateDll.CalibrateMeasurePath call failed");
                            }

                            // MeasurePath events also carry that reference level in their level
                            // field.
                            worker.ReportProgress(0, new CalibrateScalarResultEvent(channelIndex,
                                                                                    totalChannels,
                                                                                    channel,
                                                                                    frequencyIndex,
                                                                                    totalFrequencies,
                                                                                    frequencyValue,
                                                                                    rangeIndex,
                                                                                    this.measureRangeTotal,
                                                                                    Test.MeasurePath,
                                                                                    result,
                                                                                    factorValue,
                                                                                    sourceLevel[frequencyIndex],
                                                                                    lowLimit,
                                                                                    hiLimit,
                                                                                    calResult));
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

        /// <summary>
        /// Data for one scalar calibration result, created on the worker thread and passed through
        /// ReportProgress; its task is always CalibrateScalar.
        /// </summary>
        public class CalibrateScalarResultEvent : CalibrateResultEvent
        {
            private Test test;
            private ushort rangeIndex;
            private ushort rangeTotal;
            private double result;
            private double factor;
            private double level;
            private double[] lowLimit;
            private double[] hiLimit;
            
            public CalibrateScalarResultEvent(
                ushort channelIndex,
                ushort channelTotal,
                ushort channel,
                ushort frequencyIndex,
                ushort frequencyTotal,
                double frequency,
                ushort rangeIndex,
                ushort rangeTotal,
                Test test,
                double result,
                double factor,
                double level,
                double[] lowLimit,
                double[] hiLimit,
                AxrfCalibrateDll.AxrfCalResult calResult
                )
                : base(Task.CalibrateScalar, channelIndex, channelTotal, channel, frequencyIndex, frequencyTotal, frequency, calResult)
            {
                this.test = test;
                this.rangeIndex = rangeIndex;
                this.rangeTotal = rangeTotal;
                this.result = result;
                this.factor = factor;
                this.level = level;
                // Cloned because the worker reuses the same limit arrays for every call; a null
                // array would throw here.
                this.lowLimit = (double[])lowLimit.Clone();
                this.hiLimit = (double[])hiLimit.Clone();
            }

            /// <summary>
            /// The phase that produced this result; for source-path results it is the cast source
            /// selection.
            /// </summary>
            public Test Test
            {
                get
                {
                    return this.test;
                }
            }

            public ushort RangeIndex
            {
                get
                {
                    return this.rangeIndex;
                }
            }

            public ushort RangeTotal
            {
                get
                {
                    return this.rangeTotal;
                }
            }

            public double Result
            {
                get
                {
                    return this.result;
                }
            }

            public double Factor
            {
                get
                {
                    return this.factor;
                }
            }

            /// <summary>
            /// Reference level used by a MeasurePath result; 0.0 for the other tests.
            /// </summary>
            public double Level
            {
                get
                {
                    return this.level;
                }
            }

            /// <summary>
            /// Returns the event's stored array itself, so a reader that changes it changes what
            /// later readers see.
            /// </summary>
            public double[] LowLimit
            {
                get
                {
                    return this.lowLimit;
                }
            }

            public double[] HiLimit
            {
                get
                {
                    return this.hiLimit;
                }
            }
        }
    }
}
