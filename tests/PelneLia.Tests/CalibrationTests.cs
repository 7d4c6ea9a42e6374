/*
 * Drives the calibration classes end to end on a configuration from SimulatedSystem.Initialise,
 * following MainForm's order: set frequencies and channels, start, wait for the not-busy notice,
 * then call Calibrate.Reset. Observer collects each object's results, written file paths and final
 * notice from its events, and Run wraps one such run. WithDialog installs a prompt callback for a
 * test body. It then restores the static reset, the callback and the AXRFSIM_DIALOG variable, so
 * one test leaves nothing behind for the next. Further tests cover running scalar, vector and
 * noise in turn, cancelling, the start checks, the frequency list file and the factor folder write
 * check.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Threading;
using AxrfDllInterface;
using Xunit;

namespace PelneLia.Tests
{
    public class CalibrationTests
    {
        /// <summary>
        /// Two frequencies and two channels keep each run short; the counts asserted below are
        /// products of these sizes.
        /// </summary>
        static readonly List<double> frequencies = new List<double> { 1e9, 2e9 };
        static readonly List<ushort> channels = new List<ushort> { 0, 1 };

        /// <summary>
        /// Results, written factor files and the finish notice of one calibration object, subscribed
        /// to as MainForm subscribes (its events arrive on pool threads here).
        /// </summary>
        class Observer
        {
            /// <summary>
            /// Concurrent queues, since the handlers enqueue from whatever thread raises the events
            /// while the test thread reads them.
            /// </summary>
            public readonly ConcurrentQueue<Calibrate.CalibrateResultEvent> Results = new ConcurrentQueue<Calibrate.CalibrateResultEvent>();
            public readonly ConcurrentQueue<string> Written = new ConcurrentQueue<string>();
            public readonly ManualResetEvent Finished = new ManualResetEvent(false);
            /// <summary>
            /// Assigned before Finished is set, so once Wait returns it holds the final notice.
            /// </summary>
            public SystemWorker.SystemWorkingUpdateEvent End;

            public Observer(Calibrate calibrate)
            {
                calibrate.OnCalibrationResult += (s, e) => Results.Enqueue(e);
                calibrate.OnCalibrationFileWrite += (s, e) => Written.Enqueue(e.FilePath);
                calibrate.OnSystemWorkingChange += (s, e) =>
                {
                    // Busy notices are ignored; only the end notice, whatever its outcome,
                    // releases Wait.
                    if (!e.Busy)
                    {
                        End = e;
                        Finished.Set();
                    }
                };
            }

            /// <summary>Waits for the finish notice and for the results reported before it.</summary>
            public void Wait(int results)
            {
                // The run must end within 30 s or the test fails here.
                Assert.True(Finished.WaitOne(30000));
                // Results can still be queuing after the finish notice; this waits up to 5 s
                // without failing, so callers check the count themselves, and with 0 it returns at
                // once.
                SpinWait.SpinUntil(() => Results.Count >= results, 5000);
            }
        }

        /// <summary>
        /// Sets up and starts a calibration as MainForm's CalibrateTask does, waits for it and resets
        /// the shared calibration state as MainForm does once the run is idle.
        /// </summary>
        static Observer Run(Calibrate calibrate, List<ushort> runChannels, bool append = true)
        {
            var observer = new Observer(calibrate);
            calibrate.Frequencies = frequencies;
            calibrate.Channels = runChannels;
            calibrate.AppendData = append;
            // ResultCount is read after frequencies and channels are set and before Start, so it
            // matches the run about to begin.
            int expected = calibrate.ResultCount;
            Assert.True(calibrate.Start().Success);
            observer.Wait(expected);
            // Reset comes before the count assertion, so even a failed count leaves the shared
            // state cleared for later tests.
            Calibrate.Reset();
            Assert.Equal(expected, observer.Results.Count);
            return observer;
        }

        [Theory]
        [InlineData(false, true, false)]
        [InlineData(true, false, false)]
        [InlineData(false, false, true)]
        public void ScalarCalibrationRunsThePathsAskedForAndWritesItsFactors(bool measureOnly, bool append, bool partial)
        {
            Configuration configuration = SimulatedSystem.Initialise(Configuration.SystemType.AXRF4);
            var scalar = new CalibrateScalar(configuration) { MeasureOnly = false };
            // A full run over channels 0 to 3 without appending lays down factors for four
            // channels before the run under test.
            Run(scalar, new List<ushort> { 0, 1, 2, 3 }, false);

            // Rows: a full run that appends keeps states[0].partial false, a measure-only run
            // without appending keeps it false, and a full run without appending sets it true.
            scalar.MeasureOnly = measureOnly;
            Observer observer = Run(scalar, channels, append);

            Assert.True(observer.End.Success);
            var results = observer.Results.Cast<CalibrateScalar.CalibrateScalarResultEvent>().ToList();
            // Two sources: both together, A alone and B alone, each over 2 channels, 2 ranges, 2 frequencies.
            int sourceResults = results.Count(r => r.Test != CalibrateScalar.Test.MeasureLevel && r.Test != CalibrateScalar.Test.MeasurePath);
            // MeasureLevel and MeasurePath results are left out of the count; with MeasureOnly
            // none of the others appear at all.
            Assert.Equal(measureOnly ? 0 : 24, sourceResults);
            // Only the first low and high limit of each result are checked.
            Assert.All(results, r => Assert.InRange(r.Result, r.LowLimit[0], r.HiLimit[0]));
            // Exactly one file is written, and it is the object's own FileName.
            Assert.Equal(new[] { scalar.FileName }, observer.Written);
            Assert.True(File.Exists(scalar.FileName));
            // Without appending, channels 2 and 3 lose the factors of the first run.
            var states = new AxrfCalibrateDll.CalState[3];
            // GetCalDataState is called with 0 and only the partial flag of the first entry is
            // checked.
            Assert.True(AxrfCalibrateDll.GetCalDataState(0, states).Success);
            Assert.Equal(partial, states[0].partial);
        }

        /// <summary>
        /// Runs the body with the given dialog callback in place, as MainForm sets it, and with the
        /// device stand-in calling it.
        /// </summary>
        static void WithDialog(AxrfDllInterface.DllTypes.DialogResponseCallbackFunction dialog, Action body)
        {
            // The variable is saved and cleared for the body and set back afterwards; setting null
            // puts back an unset variable as unset.
            string dialogSetting = Environment.GetEnvironmentVariable("AXRFSIM_DIALOG");
            Environment.SetEnvironmentVariable("AXRFSIM_DIALOG", null);
            Calibrate.DialogCallbackFunction = dialog;
            try
            {
                body();
            }
            finally
            {
                // Runs even when the body throws, so a failed assertion leaves neither the
                // callback nor the shared state set for later tests.
                Calibrate.Reset();
                Calibrate.DialogCallbackFunction = null;
                Environment.SetEnvironmentVariable("AXRFSIM_DIALOG", dialogSetting);
            }
        }

        [Theory]
        [InlineData(0)]
        [InlineData(-1)]
        public void VectorCalibrationWithoutAutoCalAsksThroughTheDialogCallback(int answer)
        {
            Configuration configuration = SimulatedSystem.Initialise(Configuration.SystemType.AXRF2);
            var prompts = new ConcurrentQueue<string>();
            // The callback records each prompt message and returns the row's answer: 0 answers
            // every prompt, -1 refuses the first.
            WithDialog((title, message) => { prompts.Enqueue(message); return answer; }, () =>
            {
                // UseAcl is false, so the connection of each standard is asked for through the
                // callback.
                var vector = new CalibrateVector(configuration) { UseAcl = false };
                var observer = new Observer(vector);
                vector.Frequencies = frequencies;
                vector.Channels = channels;
                int expected = vector.ResultCount;
                Assert.True(vector.Start().Success);
                // With -1 no results are expected, so Wait only needs the end notice.
                observer.Wait(answer == 0 ? expected : 0);

                Assert.Equal("Connect SHORT standard to channel 1", prompts.First());
                if (answer == 0)
                {
                    // One prompt for each standard on each channel.
                    Assert.Equal(8, prompts.Count);
                    Assert.True(observer.End.Success);
                    Assert.Equal(expected, observer.Results.Count);
                    Assert.All(observer.Results, r => Assert.Equal(AxrfCalibrateDll.AxrfCalResult.Pass, r.CalResult));
                    Assert.Equal(new[] { vector.FileName }, observer.Written);
                }
                else
                {
                    // The refused first prompt ends the run: one prompt, an error in the end
                    // notice and no factor file.
                    Assert.Single(prompts);
                    Assert.True(observer.End.HasError);
                    Assert.Empty(observer.Written);
                }
            });
        }

        [Fact]
        public void NoiseCalibrationMeasuresEachNoisePowerAndTheEnr()
        {
            Configuration configuration = SimulatedSystem.Initialise(Configuration.SystemType.AXRF4);
            var noise = new CalibrateNoise(configuration);
            // Run appends by default.
            Observer observer = Run(noise, channels);

            Assert.True(observer.End.Success);
            Assert.All(observer.Results, r => Assert.Equal(AxrfCalibrateDll.AxrfCalResult.Pass, r.CalResult));
            var results = observer.Results.Cast<CalibrateNoise.CalibrateNoiseResultEvent>().ToList();
            // Single throws when a test, channel and frequency combination is missing or repeated,
            // so each lookup also checks there is exactly one reading per combination.
            Func<CalibrateNoise.Test, ushort, double, double> power = (test, channel, frequency) =>
                results.Single(r => r.Test == test && r.Channel == channel && r.Frequency == frequency).Power;
            foreach (ushort channel in channels)
            {
                foreach (double frequency in frequencies)
                {
                    // The noise source adds power when it is on. The readings show inside the limits
                    // of -1 to 1 at four decimals, the reference ones in nV; the ENR passes the
                    // limits of every system type.
                    Assert.True(power(CalibrateNoise.Test.PowerOnRef, channel, frequency) > power(CalibrateNoise.Test.PowerOffRef, channel, frequency));
                    Assert.True(power(CalibrateNoise.Test.PowerOnCal, channel, frequency) > power(CalibrateNoise.Test.PowerOffCal, channel, frequency));
                    // Reference readings are multiplied by 1e9 before the range check, while the
                    // cal readings are compared as reported.
                    Assert.InRange(power(CalibrateNoise.Test.PowerOffRef, channel, frequency) * 1e9, 0.0001, 1.0);
                    Assert.InRange(power(CalibrateNoise.Test.PowerOnRef, channel, frequency) * 1e9, 0.0001, 1.0);
                    Assert.InRange(power(CalibrateNoise.Test.PowerOffCal, channel, frequency), 0.0001, 1.0);
                    Assert.InRange(power(CalibrateNoise.Test.PowerOnCal, channel, frequency), 0.0001, 1.0);
                    Assert.InRange(power(CalibrateNoise.Test.ENRCal, channel, frequency), 14.0, 40.0);
                }
                // On-power differs between 1 GHz and 2 GHz on one channel, so the reading is not
                // one value repeated at every frequency.
                Assert.NotEqual(power(CalibrateNoise.Test.PowerOnCal, channel, frequencies[0]), power(CalibrateNoise.Test.PowerOnCal, channel, frequencies[1]));
            }
            Assert.Equal(new[] { noise.FileName }, observer.Written);
        }

        [Fact]
        public void FullSequenceRunsScalarVectorAndNoiseInTurn()
        {
            Configuration configuration = SimulatedSystem.Initialise(Configuration.SystemType.AXRF4);
            // All three objects share one configuration and get the same frequencies and channels
            // below.
            var sequence = new Calibrate[] { new CalibrateScalar(configuration), new CalibrateVector(configuration), new CalibrateNoise(configuration) };
            var written = new ConcurrentQueue<string>();
            var done = new ManualResetEvent(false);
            // Index of the running object; it reaches sequence.Length only when every start and
            // every finish succeeded.
            int current = 0;
            foreach (Calibrate calibrate in sequence)
            {
                calibrate.Frequencies = frequencies;
                calibrate.Channels = channels;
                calibrate.OnCalibrationFileWrite += (s, e) => written.Enqueue(e.FilePath);
                // As MainForm, each clean finish starts the next calibration; the shared state is
                // reset only once the sequence is over.
                calibrate.OnSystemWorkingChange += (s, e) =>
                {
                    // Trace: scalar ends cleanly, ++current gives 1 and vector starts; noise ends
                    // cleanly, current becomes 3 and done is set. A failed end or a failed start
                    // also sets done, with current below 3.
                    if (!e.Busy && (!e.Success || ++current == sequence.Length || !sequence[current].Start().Success))
                    {
                        done.Set();
                    }
                };
            }
            // The operator's sample count, which scalar and vector calibration change, comes back
            // once the sequence is reset.
            Assert.True(AxrfDll.SetMeasureSamples(DigitizerIndex.Primary, 4096).Success);
            Assert.True(sequence[0].Start().Success);
            Assert.True(done.WaitOne(60000));
            Calibrate.Reset();
            // Read before the value is changed again below.
            uint samples = AxrfDll.GetMeasureSamples();
            // 2048 is set back before the asserts, so a failure below does not leave 4096 for
            // other tests.
            AxrfDll.SetMeasureSamples(DigitizerIndex.Primary, 2048);

            Assert.Equal(sequence.Length, current);
            // One file per object, in the order the sequence ran.
            Assert.Equal(sequence.Select(c => c.FileName), written);
            Assert.Equal(4096u, samples);
        }

        [Fact]
        public void CancelStopsARunningCalibration()
        {
            Configuration configuration = SimulatedSystem.Initialise(Configuration.SystemType.AXRF4);
            var vector = new CalibrateVector(configuration) { UseAcl = false };
            // Cancel is pressed while the first connection prompt is up, then the prompt is answered.
            WithDialog((title, message) => vector.Cancel() ? 0 : -1, () =>
            {
                var observer = new Observer(vector);
                vector.Frequencies = frequencies;
                vector.Channels = channels;
                Assert.True(vector.Start().Success);
                // One result is reported before the cancel takes effect, so Wait asks for one.
                observer.Wait(1);

                Assert.True(observer.End.Cancelled);
                Assert.Single(observer.Results);
                Assert.Empty(observer.Written);
                // Cancelling must also clear the worker's busy state, or later tasks could not
                // start.
                Assert.False(SystemWorker.Busy);
            });
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void CalFrequencyFileReadsBackItsListAndTicks(bool selectedOnly)
        {
            // Three entries, with the middle one unticked, so the write with selectedOnly drops
            // it.
            var list = new CalFrequencyList();
            list.Add(50.0, true);
            list.Add(1000.0, false);
            list.Add(6000.0, true);
            // A GUID name keeps runs apart; finally deletes the file even when an assertion fails.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".frq");
            try
            {
                if (selectedOnly)
                    list.WriteSelected(path);
                else
                    list.Write(path);
                var read = new CalFrequencyList();
                read.Read(path);

                // Frequencies come back as text with three decimals padded to eight characters;
                // the leading spaces make the sorted text follow numeric order here.
                var expected = selectedOnly ? new[] { "  50.000", "6000.000" } : new[] { "  50.000", "1000.000", "6000.000" };
                Assert.Equal(expected, read.FrequencyStrings.OrderBy(f => f));
                // The tick state of every frequency read must match the list that was written.
                Assert.All(read.FrequencyStrings, f => Assert.Equal(list.IsSelected(f), read.IsSelected(f)));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Theory]
        [InlineData("[FREQUENCY]\nCOUNT = 2\n[FREQUENCY LIST]\nFREQ_0 = 50\nCHECKED_0 = True\nFREQ_1 = 7000\nCHECKED_1 = False\nFREQ_2 = 100\nCHECKED_2 = True", "  50.000")]
        [InlineData("[FREQUENCY]\nCOUNT = 2\n[FREQUENCY LIST]\nFREQ_0 = 100.0\nFREQ_1 = 200\nCHECKED_1 = False", " 200.000")]
        [InlineData("[FREQUENCY LIST]\nFREQ_0 = 100\nCHECKED_0 = True", null)]
        [InlineData("[FREQUENCY]\n[FREQUENCY LIST]\nFREQ_0 = 100\nCHECKED_0 = True", null)]
        [InlineData("[FREQUENCY]\nCOUNT = 1\nFREQ_0 = 100\nCHECKED_0 = True", null)]
        public void CalFrequencyFileKeepsCountedCheckedEntriesInRange(string text, string frequencies)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".frq");
            File.WriteAllText(path, text);
            var list = new CalFrequencyList();
            // Added first so the test can tell whether Read replaced the list or kept it.
            list.Add(1000.0, true);
            try
            {
                if (frequencies == null)
                {
                    // A file without both sections and COUNT is refused and the list kept.
                    Assert.Throws<Exception>(() => list.Read(path));
                    Assert.Equal(new[] { "1000.000" }, list.FrequencyStrings);
                }
                else
                {
                    list.Read(path);
                    // Read replaces the list, so 1000 is gone. Row 1: COUNT 2 limits it to FREQ_0
                    // and FREQ_1; 7000 is dropped as out of range and FREQ_2 is never read,
                    // leaving 50. Row 2: FREQ_0 has no CHECKED_0 and is dropped, while FREQ_1 is
                    // kept though unticked, leaving 200.
                    Assert.Equal(frequencies.Split(','), list.FrequencyStrings);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Theory]
        [InlineData(new ushort[] { 0, 1 }, 1e9, AxrfDllStatus.ErrorCode.afAXRF_eNoError)]
        [InlineData(new ushort[] { 0, 1 }, 10e6, AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError)]
        [InlineData(new ushort[] { 9, 12 }, 1e9, AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError)]
        public void CalibrationStartsOnlyWithConfiguredChannelsAndFrequenciesInRange(ushort[] runChannels, double frequency, AxrfDllStatus.ErrorCode expected)
        {
            Configuration configuration = SimulatedSystem.Initialise(Configuration.SystemType.AXRF4);
            var noise = new CalibrateNoise(configuration);
            noise.Frequencies = new List<double> { frequency };
            noise.Channels = runChannels.ToList();
            // Only the start check runs, with no calibration started: channels 0 and 1 at 1e9
            // pass, 10e6 is refused, and channels 9 and 12 are refused.
            Assert.Equal(expected, noise.CheckStartStatus().Status);
        }

        [Theory]
        [InlineData("", true)]
        [InlineData("missing", true)]
        [InlineData("missing/below", true)]
        public void FactorFolderWriteCheckWorksWithoutAcls(string below, bool writable)
        {
            // Replace turns "missing" into a GUID so the folder does not exist, and "" gives the
            // temp folder itself; every row expects write access, including the two folders that
            // do not exist.
            var directory = new DirectoryInfo(Path.Combine(Path.GetTempPath(), below.Replace("missing", Guid.NewGuid().ToString())));
            Assert.Equal(writable, new CurrentUserSecurity().HasAccess(directory, FileSystemRights.Write));
        }
    }
}
