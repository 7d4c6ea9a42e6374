/*
 * Runs vector calibration for one subsystem per background-worker pass: it loops over four ACL
 * standards, then each of the subsystem's channels, each level range and each frequency, and calls
 * the calibrate library once per point, reporting each result through ReportProgress as a
 * CalibrateVectorResultEvent. The base PrepareCalibration does the library setup only on the first
 * pass of a Start and then calls PrepareFirst, which loads the range count into rangeTotal. Later
 * passes reuse that count. Because DoWork leaves Result unset, the base completion handler moves
 * on to the next subsystem, or writes the cal factors after the last one.
 */
using System;
using System.ComponentModel;
using System.Threading;

namespace PelneLia
{
    public class CalibrateVector : Calibrate
    {
        /// <summary>
        /// Number of level ranges reported by the library. It is set by ReadRangeDetails, so it
        /// stays 0 until PrepareFirst or ResultCount has run. With 0, DoWork's range loop does
        /// nothing.
        /// </summary>
        private UInt16 rangeTotal;

        public CalibrateVector(Configuration configuration)
            : base(configuration, Task.CalibrateVector, AxrfDllInterface.AxrfCalibrateDll.AxrfCalMode.CalModeVector)
        {
        }
        /// <summary>
        /// Returns false when the calibrate library is not loaded or the range query fails. In
        /// either case rangeTotal keeps its previous value.
        /// </summary>
        private bool ReadRangeDetails()
        {
            AxrfDllInterface.AxrfDllStatus status = AxrfDllInterface.AxrfCalibrateDll.CheckLibraryLoaded();
            if (status.Success)
            {
                status = AxrfDllInterface.AxrfCalibrateDll.GetNumberOfVectorRanges(ref rangeTotal);
            }
            return status.Success;
        }

        #region Support properties

        /// <summary>
        /// The total number of results (calibration passes for each level range and ACL standard)
        /// Read-only
        /// </summary>
        public override int ResultCount
        {
            get
            {
                if (ReadRangeDetails())
                {
                    // The factor 4 matches the four ACL standards looped in DoWork. For example, 2
                    // channels × 3 frequencies × 2 ranges × 4 gives 48 results. This counts every
                    // channel in Channels, across all subsystems.
                    return Channels.Count * Frequencies.Count * rangeTotal * 4;
                }
                else
                {
                    return 0;
                }
            }
        }

        #endregion Support properties

        protected override void PrepareFirst()
        {
            // A failure here throws inside PrepareCalibration on the worker thread. The base
            // completion handler then calls Reset and reports the error.
            if (!ReadRangeDetails())
            {
                throw new WorkerException(new AxrfDllInterface.AxrfDllStatus(AxrfDllInterface.AxrfDllStatus.ErrorCode.afAXRF_eUnknownError),
                    "AxrfCalibrateDll.GetNumberOfVectorRanges call failed");
            }
        }

        #region Support events and classes

        /// <summary>
        /// Carries one calibration point to OnCalibrationResult subscribers. Its task is always
        /// CalibrateVector, and Level holds the range maximum read for that range.
        /// </summary>
        public class CalibrateVectorResultEvent : CalibrateResultEvent
        {
            private UInt16 rangeIndex;
            private UInt16 rangeTotal;
            private double level;
            private AxrfDllInterface.DllTypes.ComplexNumber[] results;
            private bool overRange;
            private AxrfDllInterface.AclStandardType load = AxrfDllInterface.AclStandardType.Undefined;

            public CalibrateVectorResultEvent(UInt16 channelIndex, UInt16 channelTotal, UInt16 channel, UInt16 frequencyIndex,
                                              UInt16 frequencyTotal, double frequency, AxrfDllInterface.AclStandardType load,
                                              UInt16 rangeIndex, UInt16 rangeTotal, double level,
                                              AxrfDllInterface.DllTypes.ComplexNumber[] results, bool overRange,
                                              AxrfDllInterface.AxrfCalibrateDll.AxrfCalResult calResult)
                : base(SystemWorker.Task.CalibrateVector, channelIndex, channelTotal, channel, frequencyIndex, frequencyTotal,
                      frequency, calResult)
            {
                this.rangeIndex = rangeIndex;
                this.rangeTotal = rangeTotal;
                this.load = load;
                this.level = level;
                this.results = results;
                this.overRange = overRange;
            }

            public AxrfDllInterface.AclStandardType Load
            {
                get { return load; }
            }
            public UInt16 RangeIndex
            {
                get { return rangeIndex; }
            }

            public UInt16 RangeTotal
            {
                get { return rangeTotal; }
            }

            public double Level
            {
                get { return level; }
            }

            public AxrfDllInterface.DllTypes.ComplexNumber[] Results
            {
                get { return results; }
            }

            public bool OverRange
            {
                get { return overRange; }
            }
        }

        #endregion Support events and classes

        #region Task execution

        /// <summary>
        /// The method called when the background worker thread has started and which
        ///     performs the actual calibration
        /// </summary>
        /// <param name="sender">The object calling the event</param>
        /// <param name="workArgs">The event parameters</param>
        protected override void worker_DoWork(object sender, DoWorkEventArgs workArgs)
        {
            System.ComponentModel.BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;

            // PrepareCalibration throws a WorkerException on a failing library step, so past this
            // line the setup for this Start has been done.
            AxrfDllInterface.AxrfDllStatus status = PrepareCalibration(true, this.AppendData);

            // The base passes this object to RunWorkerAsync, so this is the same instance.
            // CurrentSubsystem selects the subsystem set by activeSubsystem, which
            // PrepareCalibration sets to 0 and the completion handler advances.
            CalibrateVector instance = workArgs.Argument as CalibrateVector;
            SubSystemChannelList subsystem = instance.CurrentSubsystem;

            // Counts only this subsystem's channels. The entries are positions in the sorted
            // Channels list, which the Channels setter converts from channel numbers.
            UInt16 channelTotal = (UInt16)subsystem.channelIndices.Count;
            UInt16 frequencyTotal = (UInt16)Frequencies.Count;

            AxrfDllInterface.AclStandardType[] loads = new AxrfDllInterface.AclStandardType[]
                {
                    AxrfDllInterface.AclStandardType.Short,
                    AxrfDllInterface.AclStandardType.Open,
                    AxrfDllInterface.AclStandardType.Load,
                    AxrfDllInterface.AclStandardType.Through
                };
            UInt16 digitizer = (UInt16)AxrfDllInterface.DigitizerIndex.Primary;
            // Use temporary wide spectrum level for results (arbitrary maximum of 12288 values)
            // Note not actually using MeasureSamples length with arbitrary large array
            double[] levels = new double[12288]; 

            // Channels × ranges × frequencies for this subsystem, used to scale the settle delay.
            // For example, 4 channels × 3 ranges × 10 frequencies gives 120, so the delay is 240
            // ms after each standard.
            int pointCount = channelTotal * rangeTotal * frequencyTotal;

            // The standard is the outermost loop, so every point is measured for one standard
            // before the next. The result order therefore runs Short, Open, Load, Through.
            foreach (AxrfDllInterface.AclStandardType load in loads)
            {

                foreach (UInt16 channelIndex in subsystem.channelIndices)
                {
                    // Get channel number to passback (and show on progress infobar)
                    UInt16 channel = 0;
                    // Maps the subsystem-local index back to a channel number for the event.
                    // Calibration calls themselves keep using the index.
                    status = AxrfDllInterface.AxrfCalibrateDll.GetChannelNumberFromIndex(channelIndex,
                        ref channel);
                    if (!status.Success)
                    {
                        throw new WorkerException(status, "AxrfCalibrateDll.GetChannelNumberFromIndex call failed");
                    }

                    for (UInt16 rangeIndex = 0; rangeIndex < rangeTotal; rangeIndex++)
                    {
                        double rangeMax = 0;
                        // The level for this range is read once and reused for every frequency in
                        // it.
                        status = AxrfDllInterface.AxrfCalibrateDll.GetVectorLevel(digitizer, channelIndex, rangeIndex,
                            ref rangeMax);
                        if (!status.Success)
                        {
                            throw new WorkerException(status, "AxrfCalibrateDll.GetVectorLevel call failed");
                        }

                        // Frequency indices refer to the sorted list given to SetFrequencies
                        // during preparation.
                        for (UInt16 frequencyIndex = 0; frequencyIndex < Frequencies.Count; frequencyIndex++)
                        {
                            double frequency = 0;
                            status = AxrfDllInterface.AxrfCalibrateDll.GetFrequencyFromIndex(frequencyIndex,
                                ref frequency);
                            if (!status.Success)
                            {
                                throw new WorkerException(status, "AxrfCalibrateDll.GetFrequencyFromIndex call failed");
                            }

                            // Setup array (to ensure pass by value for each query and thread-safe into progress event)
                            AxrfDllInterface.DllTypes.ComplexNumber[] results =
                                new AxrfDllInterface.DllTypes.ComplexNumber[4];
                            bool overRange = false;
                            // Pass is only the starting value. The library call may overwrite it
                            // through the ref argument.
                            AxrfDllInterface.AxrfCalibrateDll.AxrfCalResult calResult = AxrfDllInterface.AxrfCalibrateDll.AxrfCalResult.Pass;

                            status = AxrfDllInterface.AxrfCalibrateDll.CalibrateVector(load, digitizer, channelIndex,
                                rangeIndex, frequencyIndex, results, ref overRange, levels, ref calResult);
                            if (status.Success)
                            {
                                AxrfDllInterface.DllTypes.ComplexNumber[] substituteResults = null;
                                // Handlers should check the length of Results: it is 4 for Load
                                // and Through, and 1 for Short and Open.
                                if (load == AxrfDllInterface.AclStandardType.Load || load == AxrfDllInterface.AclStandardType.Through)
                                {
                                    substituteResults = results; // Load and through can return data for all preamps
                                }
                                else
                                {
                                    substituteResults = new AxrfDllInterface.DllTypes.ComplexNumber[1];
                                    substituteResults[0] = results[0]; // Open and short only return first preamp value
                                }
                                CalibrateVectorResultEvent calEvent = new CalibrateVectorResultEvent(channelIndex,
                                    channelTotal, channel, frequencyIndex, frequencyTotal, frequency, load, rangeIndex, rangeTotal,
                                    rangeMax, substituteResults, overRange, calResult);
                                // ReportProgress hands the event to the base ProgressChanged
                                // handler, which raises OnCalibrationResult. The percentage is not
                                // used.
                                worker.ReportProgress(0, calEvent);
                            }
                            else
                            {
                                throw new WorkerException(status, "AxrfCalibrateDll.CalibrateVector call failed");
                            }
                            // Cancellation is checked once per point, after that point's result
                            // has been reported. Setting Cancel makes the base handler call Reset
                            // and NotifyCancel instead of moving to the next subsystem.
                            if (worker.CancellationPending)
                            {
                                workArgs.Cancel = true;
                                return;
                            }
                        }
                    }
                }

                // Delay after each load type change (relative to number of calibration points) to ensure switch is settled
                Thread.Sleep(pointCount * 2);
            }
        }

        #endregion Task execution
    }
}
