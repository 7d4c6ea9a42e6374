using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AxrfDllInterface;
using PelneLia.CustomGuiControl;
using Xunit;
using Clock = PelneLia.ConfiguredChassis.SignalComponent.ExternalClock;

namespace PelneLia.Tests
{
    /// <summary>
    /// The Configuration tab's jobs, through Configuration, ConfigurationFile and Settings as
    /// MainForm joins them. A small de-embedding file is put under the calibration folder and left
    /// there, since a saved configuration may name it. Layouts the simulated chassis does not offer
    /// are built from their modules.
    /// </summary>
    public class ConfigurationTests
    {
        /// <summary>
        /// The name is kept across tests because a saved configuration may refer to it.
        /// </summary>
        const string DeEmbedFile = "ConfigurationTests.s2p";

        public ConfigurationTests()
        {
            // xUnit builds a new instance for each test, so the file is rewritten before every
            // one.
            Directory.CreateDirectory(ConfigurationFile.CalPath);
            // A Touchstone two-port file in GHz, dB and angle, 50 ohm. Each line holds a frequency
            // and then the magnitude and angle of S11, S21, S12 and S22.
            File.WriteAllText(Path.Combine(ConfigurationFile.CalPath, DeEmbedFile),
                "# GHZ S DB R 50\n1.0 -30 0 -0.5 -36 -0.5 -36 -30 0\n6.0 -25 0 -1.3 -216 -1.3 -216 -25 0\n");
        }

        [Fact]
        public void SystemTypeChassisAndWiringAreJudgedAsTheTabChoosesThem()
        {
            // A new configuration scans the hardware and reads any saved configuration before the
            // tab's choices are made.
            var configuration = new Configuration();
            configuration.CheckPresentHardware();
            var validity = new List<bool>();
            // Each change raises one event, so the last entry reflects the latest choice.
            configuration.OnConfigurationChange += (s, e) => validity.Add(e.Valid);

            configuration.Type = Configuration.SystemType.AXRF4;
            configuration.SetConfiguredChassis(0, null);
            Assert.Contains("No subsystem selected", configuration.NonChassisValidationErrors);

            ConfiguredChassis chassis = configuration.SubsystemsForConfiguration(Configuration.SystemType.AXRF4).First();
            configuration.SetConfiguredChassis(0, chassis);
            chassis.PrimarySource = chassis.Sources.First(s => s.CanBePrimary);
            chassis.PrimarySource.Clock = Clock.Reference;
            // A single source is a permitted wiring here. The error comes only from the empty
            // second port.
            chassis.SecondarySource = null;
            chassis.SetPortModule(0, chassis.PortModules[0]);
            chassis.SetPortModule(1, null);
            // The event raised by clearing port module 2 must already report the chassis as
            // invalid.
            Assert.False(validity.Last());
            Assert.Contains("Port module 2 not specified", chassis.ValidationErrors);
            Assert.False(configuration.CheckStartStatus().Success);

            chassis.SetPortModule(1, chassis.PortModules[1]);
            Assert.True(validity.Last());
            Assert.True(configuration.CheckStartStatus().Success);
        }

        [Theory]
        [InlineData(Clock.Unknown, false, false, false, "Secondary source has no reference clock mode specified")]
        [InlineData(Clock.Reference, false, false, false, "No more than one clock reference allowed in subsystem")]
        [InlineData(Clock.Terminated, true, false, false, "Secondary source may not be same module as primary source")]
        [InlineData(Clock.Terminated, false, true, false, "Port module specified in multiple locations")]
        [InlineData(Clock.Terminated, false, false, true, "Module type not permitted as primary source")]
        public void InvalidWiringIsRefusedWithItsReason(Clock secondaryClock, bool secondaryIsPrimary, bool samePortModule, bool sourcesSwapped, string error)
        {
            Configuration configuration = SimulatedSystem.Initialise(Configuration.SystemType.AXRF4);
            ConfiguredChassis chassis = configuration.GetConfiguredChassis(0);

            // The clock is set first, since the later steps may replace the secondary source.
            chassis.SecondarySource.Clock = secondaryClock;
            if (secondaryIsPrimary)
            {
                chassis.SecondarySource = chassis.PrimarySource;
            }
            if (samePortModule)
            {
                chassis.SetPortModule(1, chassis.GetPortModule(0));
            }
            // After the swap the terminated secondary becomes primary, and it is the module type,
            // not the clock, that is refused.
            if (sourcesSwapped)
            {
                ConfiguredChassis.SignalComponent primary = chassis.PrimarySource;
                chassis.PrimarySource = chassis.SecondarySource;
                chassis.SecondarySource = primary;
            }

            Assert.Contains(error, chassis.ValidationErrors);
            Assert.False(configuration.HasValidConfiguration);
            // An invalid change also drops the initialised state.
            Assert.False(configuration.IsInitialised);
        }

        [Fact]
        public void SharedSourceIsJudgedWhenChosen()
        {
            ConfiguredChassis first = BuiltChassis(1, ModuleType.NiVST, ModuleType.TvDRPM);
            ConfiguredChassis second = BuiltChassis(2, ModuleType.NiVST, ModuleType.TvDRPM);
            first.Type = Configuration.SystemType.AXRF2;
            second.Type = Configuration.SystemType.AXRF2;
            var validity = new List<bool>();
            second.OnConfigurationChange += (s, e) => validity.Add(e.Valid);

            // Both chassis' modules start on the reference clock.
            second.SharedSourceChassis = first;
            // Choosing the shared source raises exactly one change event, and it reports the
            // wiring as invalid.
            Assert.Equal(new[] { false }, validity);
            Assert.Contains("No more than one clock reference allowed in subsystem", second.ValidationErrors);
        }

        [Fact]
        public void SplitAndMergedHalvesJudgeTheModulesTheyHold()
        {
            // Slots 2 to 7 hold two identical groups of three modules, one for each half.
            ConfiguredChassis chassis = BuiltChassis(1, ModuleType.NiVST, ModuleType.AfRFDM, ModuleType.AfQRPM,
                ModuleType.NiVST, ModuleType.AfRFDM, ModuleType.AfQRPM);
            chassis.Type = Configuration.SystemType.AXRFQ4;
            chassis.PrimarySource = chassis.Sources[0];
            chassis.PrimarySource.Clock = Clock.Reference;
            chassis.PrimaryDigitizer = chassis.PrimarySource;
            chassis.Mux = chassis.Muxes[0];
            chassis.SetPortModule(0, chassis.PortModules[0]);
            Assert.True(chassis.Valid);

            // Splitting clears the choices of both halves.
            ConfiguredChassis low = chassis.Split(Configuration.SystemType.AXRFQ4_4);
            Assert.False(chassis.Valid);
            Assert.Contains("Primary source not specified", low.ValidationErrors);

            // A module of the low half is judged by the chassis it is merged back into.
            ConfiguredChassis.SignalComponent lowSource = low.Sources.Single();
            chassis.Merge();
            chassis.PrimarySource = lowSource;
            // The clock is changed after the source is chosen, so the error shows that the merged
            // chassis re-judges the module.
            lowSource.Clock = Clock.Unknown;
            Assert.Contains("Primary source has no reference clock mode specified", chassis.ValidationErrors);

            // The merge lists the high slots first; split again, they still report to this half.
            chassis.Split(Configuration.SystemType.AXRFQ4_4);
            chassis.PrimarySource = chassis.Sources.Single();
            chassis.PrimarySource.Clock = Clock.Reference;
            // The high half's source now has a reference clock. A stale owner would still report
            // the old error.
            Assert.DoesNotContain("Primary source has no reference clock mode specified", chassis.ValidationErrors);
        }

        [Fact]
        public void PortModulesOfTheOtherFamilyAreLeftOut()
        {
            // The Q module sits in the lower slot.
            ConfiguredChassis chassis = BuiltChassis(1, ModuleType.NiVST, ModuleType.AfRFDM, ModuleType.AfQRPM, ModuleType.TvDRPM);
            // ChassisOf starts at slot 2, so the QRPM is in slot 4 and the DRPM in slot 5.
            var qrpm = (ConfiguredChassis.PortComponent)chassis.GetComponentInSlot(4);
            var drpm = (ConfiguredChassis.PortComponent)chassis.GetComponentInSlot(5);
            chassis.Type = Configuration.SystemType.AXRFQ4;
            Assert.True(chassis.SetPortModule(0, qrpm));

            // Changed to AXRF 2, the Q module left in the slot can be replaced, and not put back.
            chassis.Type = Configuration.SystemType.AXRF2;
            // AXRF2 has two ports, so port 0 still exists after the change.
            Assert.Equal(2, chassis.TotalPorts);
            Assert.True(chassis.SetPortModule(0, drpm));
            // A Q module is refused for an AXRF2 port even though it was allowed before.
            Assert.False(chassis.SetPortModule(0, qrpm));
        }

        [Fact]
        public void SecondarySourceTakesTheClockClickedOnTheTab()
        {
            UiThread.Run(() =>
            {
                Configuration configuration = SimulatedSystem.Initialise(Configuration.SystemType.AXRF4);
                ConfiguredChassis chassis = configuration.GetConfiguredChassis(0);
                chassis.PrimarySource.Clock = Clock.Terminated;
                // With the primary terminated and the secondary unknown, only the click can make
                // the wiring valid.
                chassis.SecondarySource.Clock = Clock.Unknown;
                using (var form = new Form())
                {
                    var control = new ChassisConfigurationControl();
                    form.Controls.Add(control);
                    control.SetConfiguration(chassis, null);
                    control.Enabled = true;
                    // PerformClick does nothing unless the button can be selected, so the control
                    // is enabled and the form shown first.
                    form.Show();
                    ((RadioButton)control.Controls.Find("radioSourceReference2", true).Single()).PerformClick();
                }

                // The clock was written to the chassis, so it outlasts the disposed form.
                Assert.Equal(Clock.Reference, chassis.SecondarySource.Clock);
                Assert.True(configuration.CheckStartStatus().Success);
            });
        }

        [Fact]
        public void ChassisIsNeverOfferedASourceSharedWithItself()
        {
            UiThread.Run(() =>
            {
                var configuration = new Configuration();
                configuration.CheckPresentHardware();
                ConfiguredChassis chassis = configuration.SubsystemsForConfiguration(Configuration.SystemType.AXRF4).First();
                var control = new ChassisConfigurationControl();
                // The chassis is passed as its own shared-source candidate, and the list must
                // still leave it out.
                control.SetConfiguration(chassis, chassis);
                var sources = (ComboBox)control.Controls.Find("comboSource1", true).Single();
                Assert.DoesNotContain(sources.Items.Cast<string>(), item => item.StartsWith("Shared with"));
            });
        }

        [Fact]
        public void DeEmbeddingFileIsAppliedAndClearedWithItsSavedEntry()
        {
            var settings = new Settings();
            Configuration configuration = SimulatedSystem.Initialise(Configuration.SystemType.AXRF2);
            // Every port file is cleared first, so only channel 2's file can reach the saved
            // configuration.
            configuration.PortCharacteristicFiles.Keys.ToList().ForEach(port => configuration.SetPortCharacteristicsFile(port, ""));

            // A file chosen for channel 2 with its Use box ticked, as the grid sets it
            Assert.True(settings.Common.SetPortCharacteristicsFile(1, DeEmbedFile));
            configuration.SetPortCharacteristicsFile(1, DeEmbedFile);
            // Choosing a file drops the initialised state. De-embedding is enabled only after
            // Start.
            Assert.False(configuration.IsInitialised);
            configuration.Start();
            configuration.DeEmbeddingEnabled = true;
            Assert.True(configuration.DeEmbeddingEnabled);
            Assert.Equal(DeEmbedFile, configuration.MakeConfigurationFile().PortCharacteristicFiles[1]);

            // Clearing the file passes an empty name to both
            Assert.True(settings.Common.SetPortCharacteristicsFile(1, ""));
            configuration.SetPortCharacteristicsFile(1, "");
            // An empty name removes the entry instead of storing "".
            Assert.False(settings.Common.PortCharacteristicFiles.ContainsKey(1));
            Assert.Empty(configuration.MakeConfigurationFile().PortCharacteristicFiles);
            // Clearing the last file also turns de-embedding off.
            Assert.False(configuration.DeEmbeddingEnabled);
        }

        [Fact]
        public void DeEmbeddingFileMissingFromTheCalibrationFolderIsRefused()
        {
            var settings = new Settings();
            Configuration configuration = SimulatedSystem.Initialise(Configuration.SystemType.AXRF2);

            // The settings refuse the missing file, but the configuration still records it and
            // then fails validation.
            Assert.False(settings.Common.SetPortCharacteristicsFile(0, "missing.s2p"));
            configuration.SetPortCharacteristicsFile(0, "missing.s2p");

            Assert.False(configuration.HasValidConfiguration);
            Assert.Contains("Specified de-embed file for channel 1 does not exist", configuration.NonChassisValidationErrors);
        }

        [Fact]
        public void InitialiseReportsProgressAndLeavesTheSystemReady()
        {
            Configuration configuration = SimulatedSystem.Initialise(Configuration.SystemType.AXRF2);
            var progress = new List<Configuration.InitialiseUpdateEvent>();
            var working = new List<SystemWorker.SystemWorkingUpdateEvent>();
            configuration.OnInitialiseUpdate += (s, e) => progress.Add(e);
            configuration.OnSystemWorkingChange += (s, e) => working.Add(e);

            Assert.True(configuration.CheckStartStatus().Success);
            configuration.Start();

            Assert.True(progress.Last().Finished);
            // Completion must never go down: the reported values must already be in ascending
            // order.
            Assert.Equal(progress.Select(e => e.Complete).OrderBy(c => c), progress.Select(e => e.Complete));
            // Exactly one busy update and one not-busy update are raised, in that order.
            Assert.Equal(new[] { true, false }, working.Select(e => e.Busy));
            Assert.True(working.Last().Success);
            // The Checker, Calibrate and Measure buttons follow initialised and not busy.
            Assert.True(configuration.IsInitialised && !SystemWorker.Busy);
            var state = new AxrfDllInterface.AxrfCalibrateDll.CalState[3];
            Assert.True(AxrfDllInterface.AxrfCalibrateDll.GetCalDataState(0, state).Success);
        }

        [Fact]
        public void InitialisedConfigurationComesBackAfterRestart()
        {
            Configuration first = SimulatedSystem.Initialise(Configuration.SystemType.AXRF4);
            ConfiguredChassis saved = first.GetConfiguredChassis(0);
            first.SetPortCharacteristicsFile(0, DeEmbedFile);
            // Closing writes a valid configuration.
            Assert.True(first.Write().Success);

            // A new start: the hardware is scanned and the saved configuration read, then the
            // tab selects the chassis again.
            var configuration = new Configuration();
            configuration.CheckPresentHardware();
            ConfiguredChassis chassis = configuration.GetConfiguredChassis(0);
            configuration.SetConfiguredChassis(0, chassis);

            Assert.Equal(Configuration.SystemType.AXRF4, configuration.Type);
            Assert.Equal(saved.PrimarySource.Component.Main.Slot, chassis.PrimarySource.Component.Main.Slot);
            Assert.Equal(Clock.Reference, chassis.PrimarySource.Clock);
            Assert.Equal(saved.SecondarySource.Component.Main.Slot, chassis.SecondarySource.Component.Main.Slot);
            Assert.Equal(Clock.Terminated, chassis.SecondarySource.Clock);
            Assert.Equal(DeEmbedFile, configuration.PortCharacteristicFiles[0]);
            Assert.True(configuration.HasValidConfiguration, string.Join("; ", chassis.ValidationErrors));
            // The reread configuration must produce the same file that was written.
            Assert.Equal(first.MakeConfigurationFile(), configuration.MakeConfigurationFile());
        }

        [Fact]
        public void ChangeUndoneAfterInitialiseLeavesTheSystemInitialised()
        {
            Configuration configuration = SimulatedSystem.Initialise(Configuration.SystemType.AXRF2);
            ConfiguredChassis.PortComponent module = configuration.GetConfiguredChassis(0).GetPortModule(0);
            ushort attenuation = module.GetAttenuation(0);

            // This picks a value that differs from the current one: 1 when it is 0, otherwise 0.
            module.SetAttenuation(0, (ushort)(attenuation == 0 ? 1 : 0));
            Assert.False(configuration.IsInitialised);
            module.SetAttenuation(0, attenuation);
            // Restoring the started value restores the initialised state without another Start.
            Assert.True(configuration.IsInitialised);
        }

        [Fact]
        public void SettingsComeBackAfterRestart()
        {
            // The settings file sits in the parent of the calibration folder.
            string file = Path.Combine(ConfigurationFile.CalPath, "..", "PelneLia.ini");
            // The existing settings are kept so they can be written back after the test.
            string kept = File.Exists(file) ? File.ReadAllText(file) : null;
            try
            {
                var settings = new Settings();
                settings.Read();
                settings.Common.UseFastPower = !settings.Common.UseFastPower;
                settings.Common.SetPortCharacteristicsFile(2, DeEmbedFile);
                settings.Common.SetPortCharacteristicsFile(3, DeEmbedFile);
                // Port 3 is set and then cleared, so only port 2 should survive the restart.
                settings.Common.SetPortCharacteristicsFile(3, "");
                // Adding 7 ensures the saved pause differs from the one read.
                settings.Measure.Scalar.Pause = settings.Measure.Scalar.Pause + 7;
                settings.Write();

                var restarted = new Settings();
                restarted.Read();
                Assert.Equal(settings.Common.UseFastPower, restarted.Common.UseFastPower);
                Assert.Equal(settings.Common.PortCharacteristicFiles, restarted.Common.PortCharacteristicFiles);
                Assert.False(restarted.Common.PortCharacteristicFiles.ContainsKey(3));
                Assert.Equal(settings.Measure.Scalar.Pause, restarted.Measure.Scalar.Pause);
            }
            finally
            {
                if (kept != null)
                {
                    File.WriteAllText(file, kept);
                }
            }
        }

        [Theory]
        [InlineData("word", "Invalid line: 3")]
        [InlineData("= value", "Invalid name on line: 3")]
        [InlineData("[Common", "Invalid line: 3")]
        public void MalformedSettingsLineStopsTheReadAtItsLine(string line, string message)
        {
            string file = Path.Combine(Path.GetTempPath(), "ConfigurationTests.ini");
            // The malformed line is the third line, and the message counts lines from 1.
            File.WriteAllText(file, "[Common]\nUseAcl = True\n" + line + "\n");
            try
            {
                var error = Assert.Throws<Exception>(() => new IniFile(file));
                Assert.Equal(message, error.Message);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ChassisPairsOneSwitchPairAndOffersAxrfLayoutsWithoutASource()
        {
            // A 3010/3030 digitizer, no source, a TvRFM/TvRFSM pair and a third switch.
            Chassis chassis = ChassisOf(1, ModuleType.Af3010, ModuleType.Af3030, ModuleType.TvRFM, ModuleType.TvRFSM, ModuleType.TvRFM,
                ModuleType.TvDRPM, ModuleType.TvDRPM, ModuleType.AfQRPM, ModuleType.AfRFDM);
            // Only one TvRFM pairs with the TvRFSM. The other switches end up among the three
            // muxes.
            Assert.Equal(1, chassis.GetModuleCount(ModuleType.TvRFSM));
            Assert.Equal(1, chassis.GetModuleCount(ModuleType.TvRFM));
            Assert.Equal(3, chassis.Muxes.Count);
            Assert.Equal(new List<Configuration.SystemType> { Configuration.SystemType.AXRF2, Configuration.SystemType.AXRF4 }, chassis.SupportedConfigurations);
        }

        /// <summary>
        /// A chassis with the given modules from slot 2 on, as a scan reports them.
        /// </summary>
        static Chassis ChassisOf(ushort chassisId, params ModuleType[] types)
        {
            var modules = new Dictionary<ushort, PXIModules.PXIModule>();
            // Modules fill consecutive slots from 2, for example four types go into slots 2 to 5.
            for (ushort slot = 2; slot < types.Length + 2; slot++)
            {
                ModuleType type = types[slot - 2];
                modules[slot] = new PXIModules.PXIModule(new AXRFDevices.ModuleInfo(chassisId, slot, type, 0, type.ToString(), ""));
            }
            return new Chassis(modules);
        }

        static ConfiguredChassis BuiltChassis(ushort chassisId, params ModuleType[] types)
        {
            return new ConfiguredChassis(ChassisOf(chassisId, types));
        }
    }
}
