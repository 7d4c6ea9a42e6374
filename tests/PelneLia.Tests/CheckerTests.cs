/*
 * Runs the configuration Checker on configurations from SimulatedSystem.Initialise and compares
 * the pass or fail it reports for each connection with what the configuration should give.
 * RunChecker subscribes as MainForm does, keeps the last report for each connection, optionally
 * cancels on the start report, and waits for the not-busy notice and, when not cancelled, the end
 * report. The cases cover one and two sources, port modules placed in each other's slots, and
 * cancelling. A last test reaches the private mapping from driver check objects to connections
 * through reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using AxrfDllInterface;
using Xunit;

namespace PelneLia.Tests
{
    public class CheckerTests
    {
        /// <summary>
        /// Runs the checker on the configuration as MainForm joins it and gathers its updates.
        /// With cancelOnStart the check is cancelled as soon as the first subsystem starts.
        /// </summary>
        static Dictionary<Checker.Connections, bool> RunChecker(Configuration configuration, bool cancelOnStart,
            out SystemWorker.SystemWorkingUpdateEvent finished)
        {
            // Updates may arrive on another thread, so writes to the dictionary are locked.
            var results = new Dictionary<Checker.Connections, bool>();
            var ended = new ManualResetEvent(false);
            var done = new ManualResetEvent(false);
            // Assigned in the handler before done.Set, so it holds the final notice once WaitOne
            // returns.
            SystemWorker.SystemWorkingUpdateEvent last = null;
            var checker = new Checker(configuration);
            checker.OnSystemWorkingChange += (source, e) =>
            {
                if (!e.Busy) { last = e; done.Set(); }
            };
            checker.OnCheckerUpdate += (source, e) =>
            {
                lock (results) { results[e.Connection] = e.Passed; }
                // Cancel is called from inside the update handler, as soon as the start report
                // arrives.
                if (e.Connection == Checker.Connections.SystemStart && cancelOnStart)
                    checker.Cancel();
                // Any connection from SystemEnd to SystemEndNoThroughLine counts as the end
                // report, which relies on those enum values bounding the end kinds.
                if (e.Connection >= Checker.Connections.SystemEnd && e.Connection <= Checker.Connections.SystemEndNoThroughLine)
                    ended.Set();
            };
            Assert.True(checker.Start().Success);
            Assert.True(done.WaitOne(30000), "the check did not finish");
            // A cancelled check reports no end, so only a full run waits for one.
            if (!cancelOnStart)
                Assert.True(ended.WaitOne(5000), "the check reported no end");
            finished = last;
            return results;
        }

        /// <summary>
        /// Each name must parse as a Checker.Connections member; TwoSources adds the second
        /// source's paths.
        /// </summary>
        const string OneSource = "RefSource1Measure1 RfSource1 RfMeasure1 Port1 Port2 "
            + "Attenuator1_1 Attenuator1_2 Attenuator2_1 Attenuator2_2";
        const string TwoSources = OneSource + " RefSource1Source2 RfSource2";

        [Theory]
        [InlineData(true, false, TwoSources, "")]
        [InlineData(false, false, OneSource, "")]
        // Port module 1 in the slot cabled to the mux's second output and the other way round:
        // both modules fail, and so do their attenuators.
        [InlineData(true, true, TwoSources, "Port1 Port2 Attenuator1_1 Attenuator1_2 Attenuator2_1 Attenuator2_2")]
        public void CheckReportsEachConnectionOfTheInitialisedConfiguration(bool secondSource, bool swapPortModules,
            string checkedConnections, string failedConnections)
        {
            Configuration configuration = SimulatedSystem.Initialise(Configuration.SystemType.AXRF4);
            // The first row uses the configuration as initialised; the others edit chassis 0 and
            // call Start again, so the checker sees the edited configuration initialised.
            if (!secondSource || swapPortModules)
            {
                ConfiguredChassis chassis = configuration.GetConfiguredChassis(0);
                if (!secondSource)
                    chassis.SecondarySource = null;
                if (swapPortModules)
                {
                    chassis.SetPortModule(0, chassis.PortModules[1]);
                    chassis.SetPortModule(1, chassis.PortModules[0]);
                }
                configuration.Start();
                Assert.True(configuration.IsInitialised);
            }

            SystemWorker.SystemWorkingUpdateEvent finished;
            Dictionary<Checker.Connections, bool> results = RunChecker(configuration, false, out finished);

            Assert.True(finished.Success);
            string[] failed = failedConnections.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            var expected = checkedConnections.Split(' ')
                .ToDictionary(name => (Checker.Connections)Enum.Parse(typeof(Checker.Connections), name), name => !failed.Contains(name));
            expected[Checker.Connections.SystemStart] = true;
            // Worked case: the swapped row lists 11 connections with 6 failed, so SystemEnd is
            // expected false; the key sets must also match, so any extra reported connection fails
            // the comparison.
            expected[Checker.Connections.SystemEnd] = failed.Length == 0;
            Assert.Equal(expected.OrderBy(r => r.Key), results.OrderBy(r => r.Key));
        }

        [Fact]
        public void CancelStopsTheCheckBeforeItsEnd()
        {
            Configuration configuration = SimulatedSystem.Initialise(Configuration.SystemType.AXRF4);

            SystemWorker.SystemWorkingUpdateEvent finished;
            Dictionary<Checker.Connections, bool> results = RunChecker(configuration, true, out finished);

            // The end notice must carry the cancel and name the configuration check as its task.
            Assert.True(finished.Cancelled);
            Assert.Equal(SystemWorker.Task.ConfigurationCheck, finished.Task);
            // The start report triggers the cancel, so the check stops before its end report.
            Assert.False(results.ContainsKey(Checker.Connections.SystemEnd));
            Assert.False(SystemWorker.Busy);
        }

        [Theory]
        [InlineData(AxrfCalibrateDll.Checker.CheckedObject.coPortModule3, Checker.Connections.Port3)]
        [InlineData(AxrfCalibrateDll.Checker.CheckedObject.coDrpmAttenuator1_2, Checker.Connections.Attenuator1_2)]
        [InlineData(AxrfCalibrateDll.Checker.CheckedObject.coDrpmAttenuator3_1, Checker.Connections.Attenuator3_1)]
        [InlineData(AxrfCalibrateDll.Checker.CheckedObject.coDrpmAttenuator4_2, Checker.Connections.Attenuator4_2)]
        [InlineData(AxrfCalibrateDll.Checker.CheckedObject.coQrpmAttenuator1_1, Checker.Connections.Attenuator1_1)]
        [InlineData(AxrfCalibrateDll.Checker.CheckedObject.coQrpmAttenuator2_3, Checker.Connections.Attenuator2_3)]
        [InlineData(AxrfCalibrateDll.Checker.CheckedObject.coQrpmAttenuator4_4, Checker.Connections.Attenuator4_4)]
        [InlineData(AxrfCalibrateDll.Checker.CheckedObject.coThrough_Source2Measure1, Checker.Connections.None)]
        public void DriverResultMapsOntoTheModuleAndPortItNames(AxrfCalibrateDll.Checker.CheckedObject checkedObject,
            Checker.Connections connection)
        {
            // The private method is found by name, so renaming it makes GetMethod return null and
            // Invoke throw.
            MethodInfo parse = typeof(Checker).GetMethod("ParseDllConnection", BindingFlags.Instance | BindingFlags.NonPublic);
            // Invoking it on a Checker built with null shows the mapping needs no configuration;
            // both Drpm and Qrpm attenuators map to the Attenuator entry with the same numbers,
            // and the through path maps to None.
            Assert.Equal(connection, parse.Invoke(new Checker(null), new object[] { checkedObject }));
        }
    }
}
