using System;
using System.ComponentModel;
using AxrfDllInterface;

namespace PelneLia
{
    public class CalibrateNoise : Calibrate
    {
        /// <summary>
        /// The first four values line up with AxrfCalibrateDll.AxrfNoiseMode, because a power test is
        /// cast straight to the noise mode it measures. ENRCal reads the noise source ENR.
        /// </summary>
        public enum Test
        {
            PowerOffRef,
            PowerOnRef,
            PowerOffCal,
            PowerOnCal,
            ENRCal
        }

        /// <summary>
        /// The tests in the order they run. The ENR is read last, after the four noise powers.
        /// </summary>
        private static readonly Test[] tests = { Test.PowerOffRef, Test.PowerOnRef, Test.PowerOffCal, Test.PowerOnCal, Test.ENRCal };

        public CalibrateNoise(Configuration configuration)
            : base(configuration, Task.CalibrateNoise, AxrfCalibrateDll.AxrfCalMode.CalModeNoise)
        {
        }

        #region Support properties

        /// <summary>
        /// The total number of results (one per test, channel and frequency)
        /// Read-only
        /// </summary>
        public override int ResultCount
        {
            get
            {
                // Example: 2 channels x 3 frequencies x 5 tests = 30 results.
                return Channels.Count * Frequencies.Count * tests.Length;
            }
        }

        #endregion Support properties

        protected override void PrepareFirst()
        {
            AxrfDllStatus status = AxrfCalibrateDll.InitialiseNoiseCal();
            if (!status.Success)
            {
                throw new WorkerException(status, "AxrfCalibrateDll.InitialiseNoiseCal call failed");
            }
        }

        #region Support events and classes

        public class CalibrateNoiseResultEvent : CalibrateResultEvent
        {
            private Test test;
            private double power;

            public CalibrateNoiseResultEvent(ushort channelIndex, ushort channelTotal, ushort channel, ushort frequencyIndex,
                                             ushort frequencyTotal, double frequency, Test test, double power,
                                             AxrfCalibrateDll.AxrfCalResult calResult)
                : base(SystemWorker.Task.CalibrateNoise, channelIndex, channelTotal, channel, frequencyIndex, frequencyTotal,
                      frequency, calResult)
            {
                this.test = test;
                this.power = power;
            }

            public Test Test
            {
                get { return test; }
            }

            /// <summary>
            /// The noise power in watts, or for ENRCal the ENR in dB
            /// </summary>
            public double Power
            {
                get { return power; }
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
            BackgroundWorker worker = sender as BackgroundWorker;

            // The sample count is left as it is for noise. PrepareCalibration throws WorkerException
            // on failure, which reaches the completed handler as e.Error.
            AxrfDllStatus status = PrepareCalibration(false, this.AppendData);

            CalibrateNoise instance = workArgs.Argument as CalibrateNoise;
            SubSystemChannelList subsystem = instance.CurrentSubsystem;

            ushort channelTotal = (ushort)subsystem.channelIndices.Count;
            ushort frequencyTotal = (ushort)Frequencies.Count;
            ushort digitizer = (ushort)DigitizerIndex.Primary;

            // Tests are the outer loop, so the noise source is switched once per test, and
            // frequencies the inner loop, so each channel gives one graph line per test.
            foreach (Test test in tests)
            {
                foreach (ushort channelIndex in subsystem.channelIndices)
                {
                    // Get channel number to passback (and show on progress infobar)
                    ushort channel = 0;
                    status = AxrfCalibrateDll.GetChannelNumberFromIndex(channelIndex, ref channel);
                    if (!status.Success)
                    {
                        throw new WorkerException(status, "AxrfCalibrateDll.GetChannelNumberFromIndex call failed");
                    }

                    for (ushort frequencyIndex = 0; frequencyIndex < frequencyTotal; frequencyIndex++)
                    {
                        double frequency = 0.0;
                        status = AxrfCalibrateDll.GetFrequencyFromIndex(frequencyIndex, ref frequency);
                        if (!status.Success)
                        {
                            throw new WorkerException(status, "AxrfCalibrateDll.GetFrequencyFromIndex call failed");
                        }

                        double power = 0.0;
                        AxrfCalibrateDll.AxrfCalResult calResult = AxrfCalibrateDll.AxrfCalResult.Pass;
                        if (test == Test.ENRCal)
                        {
                            status = AxrfCalibrateDll.GetNoiseENR(digitizer, channelIndex, frequencyIndex, ref power, ref calResult);
                            if (!status.Success)
                            {
                                throw new WorkerException(status, "AxrfCalibrateDll.GetNoiseENR call failed");
                            }
                        }
                        else
                        {
                            status = AxrfCalibrateDll.NoiseCalMeasure((AxrfCalibrateDll.AxrfNoiseMode)test, digitizer,
                                channelIndex, frequencyIndex, ref power, ref calResult);
                            if (!status.Success)
                            {
                                throw new WorkerException(status, "AxrfCalibrateDll.NoiseCalMeasure call failed");
                            }
                        }

                        worker.ReportProgress(0, new CalibrateNoiseResultEvent(channelIndex, channelTotal, channel,
                            frequencyIndex, frequencyTotal, frequency, test, power, calResult));

                        // Cancellation is checked after each point is reported, so the point
                        // being measured always finishes first.
                        if (worker.CancellationPending)
                        {
                            workArgs.Cancel = true;
                            return;
                        }
                    }
                }
            }
        }

        #endregion Task execution
    }
}
