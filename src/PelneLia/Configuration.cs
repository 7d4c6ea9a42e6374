using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using AxrfDllInterface;

namespace PelneLia
{
    /// <summary>
    /// Configuration class
    /// </summary>
    public class Configuration : SystemWorker
    {
        #region public types

        /// <summary>
        /// Configured subsystems supported
        /// </summary>
        public enum SystemType
        {
            /// <summary>
            /// No configuration
            /// </summary>
            None,

            /// <summary>
            /// AXRF2 - single channel
            /// </summary>
            AXRF2,

            /// <summary>
            /// AXRF4 - 4 channel single chassis
            /// </summary>
            AXRF4,

            /// <summary>
            /// AXRF8 - 8 channel single chassis
            /// </summary>
            AXRF8,

            /// <summary>
            /// AXRF16 - 16 channel dual chassis
            /// </summary>
            AXRF16,

            /// <summary>
            /// AXRF24 - 24 channel triple chassis
            /// </summary>
            AXRF24,

            /// <summary>
            /// AXRF32 - 32 channel quad chassis
            /// </summary>
            AXRF32,

            /// <summary>
            /// AXRF6 - 6 channel single chassis
            /// </summary>
            AXRF6,

            /// <summary>
            /// Q4 - 4 channel single chassis
            /// </summary>
            AXRFQ4,

            /// <summary>
            /// Q8 - 8 channel single chassis
            /// </summary>
            AXRFQ8,

            /// <summary>
            /// Q12 - 12 channel single chassis
            /// </summary>
            AXRFQ12,

            /// <summary>
            /// Q16 - 16 channel single chassis
            /// </summary>
            AXRFQ16,

            /// <summary>
            /// AXRFQ4_4 - 8 channel dual chassis  - split channels only
            /// </summary>
            AXRFQ4_4,

            /// <summary>
            /// AXRFQ8_8 - 16 channel dual chassis - split channels only
            /// </summary>
            AXRFQ8_8,

            /// <summary>
            /// AXRFQ24 - 24 channel dual chassis - split channels only
            /// </summary>
            AXRFQ24,

            /// <summary>
            /// AXRFQ32 - 32 channel dual chassis - split channels only
            /// </summary>
            AXRFQ32,
        }
        #endregion

        #region event types

        /// <summary>
        /// Configuration Change Event
        /// </summary>
        public class ConfigurationChangeEvent : EventArgs
        {
            /// <summary>
            /// Create a ConfigurationChangeEvent
            /// </summary>
            /// <param name="valid">New configuration validity</param>
            public ConfigurationChangeEvent(bool valid)
            {
                isValid = valid;
            }

            private readonly bool isValid;

            /// <summary>
            /// Configuration is valid after the change.
            /// </summary>
            public bool Valid
            {
                get { return isValid; }
            }
        }

        /// <summary>
        /// Initialise update event
        /// </summary>
        public class InitialiseUpdateEvent : EventArgs
        {
            /// <summary>
            /// Create a InitialiseUpdateEvent
            /// </summary>
            /// <param name="total">Total required initialisations</param>
            /// <param name="complete">Completed initialisations</param>
            public InitialiseUpdateEvent(int total, int complete)
            {
                this.total = total;
                this.complete = complete;
            }

            private readonly int total;

            private readonly int complete;

            /// <summary>
            /// Total number of required initialisations
            /// </summary>
            public int Total
            {
                get { return total; }
            }

            /// <summary>
            /// Number of initialisations already completed.
            /// </summary>
            public int Complete
            {
                get { return complete; }
            }

            /// <summary>
            /// Initialisation has completed.
            /// </summary>
            public bool Finished
            {
                get { return total == complete; }
            }
        }

        /// <summary>
        /// Configuration change event handler
        /// </summary>
        /// <param name="source">Configuration</param>
        /// <param name="e">Event occurrence descriptor</param>
        public delegate void ConfigurationChangeHandler (object source, ConfigurationChangeEvent e);

        /// <summary>
        /// Configuration change event
        /// </summary>
        public event ConfigurationChangeHandler OnConfigurationChange;

        /// <summary>
        /// Create a InitialiseUpdateHandler
        /// </summary>
        /// <param name="source">Configuration</param>
        /// <param name="e">Event occurrence descriptor</param>
        public delegate void InitialiseUpdateHandler (object source, InitialiseUpdateEvent e);

        /// <summary>
        /// Initialisation update event
        /// </summary>
        public event InitialiseUpdateHandler OnInitialiseUpdate;
        #endregion

        #region public properties and methods
        /// <summary>
        /// Check if the configuration is qType
        /// </summary>
        /// <param name="type">System Type</param>
        /// <returns>flag for qType (true) or AXRF (false) configurations</returns>
        public static bool IsQType (SystemType type)
        {
            // This depends on enum order. Every member declared from AXRFQ4 onward counts as
            // Q-type, so new AXRF members must go before AXRFQ4.
            return type >= SystemType.AXRFQ4;
        }

        private static bool IsSplitChassis(SystemType type)
        {
            // This also depends on enum order. Members from AXRFQ4_4 to the end count as split,
            // and that covers AXRFQ24 and AXRFQ32.
            return type >= SystemType.AXRFQ4_4;
        }

        /// <summary>
        /// Number of subsystems required for a given system type
        /// </summary>
        /// <param name="type">Configuration required</param>
        /// <returns>Number of subsytstems needed</returns>
        public static int SubsystemsNeededForConfiguration (SystemType type)
        {
            switch (type)
            {
                case SystemType.None:
                    return 0;
                case SystemType.AXRF16:
                case SystemType.AXRFQ4_4:
                case SystemType.AXRFQ8_8:
                case SystemType.AXRFQ24:
                case SystemType.AXRFQ32:
                    return 2;
                case SystemType.AXRF24:
                    return 3;
                case SystemType.AXRF32:
                    return 4;
                default:
                    return 1;
            }
        }

        /// <summary>
        /// Get the textual name of a configuration
        /// </summary>
        /// <param name="type">Configuration type</param>
        /// <returns>Textual name of the configuration</returns>
        public static string SystemTypeName (SystemType type)
        {
            switch (type)
            {
                case SystemType.AXRF2:
                    return "AXRF 2";
                case SystemType.AXRF4:
                    return "AXRF 4";
                case SystemType.AXRF6:
                    return "AXRF 6";
                case SystemType.AXRF8:
                    return "AXRF 8";
                case SystemType.AXRF16:
                    return "AXRF 16";
                case SystemType.AXRF24:
                    return "AXRF 24";
                case SystemType.AXRF32:
                    return "AXRF 32";
                case SystemType.AXRFQ4:
                    return "AXRF Q 4";
                case SystemType.AXRFQ4_4:
                    return "AXRF Q 4+4";
                case SystemType.AXRFQ8:
                    return "AXRF Q 8";
                case SystemType.AXRFQ8_8:
                    return "AXRF Q 8+8";
                case SystemType.AXRFQ12:
                    return "AXRF Q 12";
                case SystemType.AXRFQ16:
                    return "AXRF Q 16";
                case SystemType.AXRFQ24:
                    return "AXRF Q 12+12";
                case SystemType.AXRFQ32:
                    return "AXRF Q 16+16";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Get the number of channels in the requested configuration
        /// </summary>
        /// <param name="type">Configuration type</param>
        /// <returns>Number of channels in the configuration</returns>
        public static ushort ChannelCount(SystemType type)
        {
            switch (type)
            {
                case SystemType.AXRF2:
                    return 2;
                case SystemType.AXRF4:
                    return 4;
                case SystemType.AXRF6:
                    return 6;
                case SystemType.AXRF8:
                    return 8;
                case SystemType.AXRF16:
                    return 16;
                case SystemType.AXRF24:
                    return 24;
                case SystemType.AXRF32:
                    return 32;
                case SystemType.AXRFQ4:
                    return 4;
                case SystemType.AXRFQ4_4:
                    return 8;
                case SystemType.AXRFQ8:
                    return 8;
                case SystemType.AXRFQ8_8:
                    return 16;
                case SystemType.AXRFQ12:
                    return 12;
                case SystemType.AXRFQ16:
                    return 16;
                case SystemType.AXRFQ24:
                    return 24;
                case SystemType.AXRFQ32:
                    return 32;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Create the configuration worker. Call CheckPresentHardware to scan
        /// for available hardware and fill the PossibleConfigurations list.
        /// </summary>
        public Configuration () : base (SystemWorker.Task.ConfigurationInitialise)
        {
        }

        /// <summary>
        /// Check what hardware is physically present, and initalise internal data with the
        /// configuration options found.
        /// </summary>
        public void CheckPresentHardware ()
        {
            try
            {
                // new up an instance of the class that scans for hardware.
                PXIModules pxiModules = new PXIModules ();

                // actually scan for hardware.
                pxiModules.ScanForModules ();

                // loop through any chassis that were found.
                foreach (ushort chassisId in pxiModules.ChassisIds)
                {
                    // new up a ConfiguredChassis object using the detected modules
                    Chassis chassis = new Chassis (pxiModules.GetModules (chassisId));

                    // add the new ConfiguredChassis object to our list
                    ConfiguredChassis configuredChassis = new ConfiguredChassis (chassis);
                    configuredChassis.OnConfigurationChange += configuredChassis_ConfigurationChange;
                    chassies.Add (configuredChassis);

                    // get a list of the configurations that the chassis is capable of supporting.
                    List<SystemType> configs = chassis.SupportedConfigurations;

                    // loop through all the configurations and add them to the list we control.
                    foreach (SystemType config in configs)
                    {
                        if (systemtypecount.ContainsKey(config))
                        {
                            systemtypecount[config]++;
                        }
                        else
                        {
                            systemtypecount.Add (config, 1);
                        }
                    }
                }

                // check that we found at least one chassis or throw an exception so the calling code can deal with it.
                if (pxiModules.ChassisCount == 0)
                    throw new Exception ("No modules found");
            }
            catch (Exception e)
            {
                // Every failure, including the none-found exception above, is wrapped with this
                // message. The real cause is the inner exception.
                throw new Exception("Error scanning for modules", e);
            }

            // check if we've got enough (two) AXRF8 chassis' to support 16, 24 and 32 configurations
            if (systemtypecount.ContainsKey(SystemType.AXRF8))
            {
                // 2 or more - enable the 16
                if (systemtypecount[SystemType.AXRF8] >= 2)
                {
                    // Add throws if AXRF16 is already a key. That happens when a chassis itself
                    // reports AXRF16 as supported and two or more AXRF8 chassis are also found.
                    systemtypecount.Add(SystemType.AXRF16, 1);

                    // 3 or more - enable the 24
                    if (systemtypecount[SystemType.AXRF8] >= 3)
                    {
                        systemtypecount.Add(SystemType.AXRF24, 1);
                    }

                    // 4 or more - enable the 32
                    if (systemtypecount[SystemType.AXRF8] >= 4)
                    {
                        // Same rule for AXRF32. Add throws if a chassis already reported it, and
                        // the outer catch does not cover this block.
                        systemtypecount.Add(SystemType.AXRF32, 1);
                    }
                }
            }

            // Read the configuration file to see if there's a pre-exising configuration.
            Read();

            // boot callback is used during Start()
            bootCallback = BootProgress;
        }

        /// <summary>
        /// The system can support different configurations depending on the available hardware.
        /// </summary>
        public List<SystemType> PossibleConfigurations
        {
            // A new list is returned each time, so callers can change it without touching
            // systemtypecount.
            get { return new List<SystemType>(systemtypecount.Keys); }
        }

        /// <summary>
        /// The largest number of subsystems needed by any of the possible configurations.
        /// </summary>
        public int MaxSubSystems
        {
            get
            {
                int max = 0;
                foreach (SystemType type in PossibleConfigurations)
                {
                    var needed = SubsystemsNeededForConfiguration(type);
                    max = max < needed ? needed : max;
                }
                return max;
            }
        }

        /// <summary>
        /// Find the chassis objects that are capable to supporting the given configuration
        /// </summary>
        /// <param name="type">Required configuration</param>
        /// <returns>List of objects capable of providing the configuration</returns>
        public List<ConfiguredChassis> SubsystemsForConfiguration(SystemType type)
        {
            List<ConfiguredChassis> subsystems = new List<ConfiguredChassis>();

            // an AXRF16/24/32 can be added to an8channel AXRF08 slot 
            foreach (ConfiguredChassis chassis in chassies)
            {
                if (chassis.SupportedConfigurations.Contains(type))
                {
                    subsystems.Add(chassis);
                }
                else if (type == SystemType.AXRF16 || type == SystemType.AXRF24 ||
                         type == SystemType.AXRF32)
                {
                    if (chassis.SupportedConfigurations.Contains(SystemType.AXRF8))
                    {
                        subsystems.Add(chassis);
                    }
                }
            }

            return subsystems;
        }

        /// <summary>
        /// The number of subsystems needed for the current configuration type
        /// </summary>
        public int SubsystemsInCurrentConfiguration
        {
            get { return SubsystemsNeededForConfiguration(configuredSystemType); }
        }

        /// <summary>
        /// Either side of a split can be a 4 or 8 channel
        /// device - find suitable Chassis that could be added to the current
        /// configuration as split channels
        /// </summary>
        /// <returns>List of Chassis that can be used with the current configuration</returns>
        public List<ConfiguredChassis> AvailableSubsystemsForCurrentConfiguration
        {
            get
            {
                var subsystems = SubsystemsForConfiguration(configuredSystemType);
                for (int index = 0; index < SubsystemsInCurrentConfiguration; index++)
                {
                    // Chassis already assigned to a slot of the current layout are left out, so
                    // each one is offered only once.
                    if (configuredChassies[index] != null && subsystems.Contains(configuredChassies[index]))
                        subsystems.Remove(configuredChassies[index]);
                }
                return subsystems;
            }
        }

        /// <summary>
        /// Check if the current configuration is valid, i.e. if all subsystems
        /// have been allocated.
        /// </summary>
        public bool HasValidConfiguration
        {
            get
            {
                int config_required = SubsystemsInCurrentConfiguration;
                // With zero subsystems required, for example type None, the configuration is never
                // valid.
                bool valid = config_required > 0;
                for (int index = 0; valid && index < config_required; index++)
                {
                    if (configuredChassies[index] == null)
                        valid = false;
                    else
                        valid &= configuredChassies[index].Valid;
                }

                // De-embed files are checked only after all chassis are known to be valid. Any
                // missing file under CalPath makes the whole configuration invalid.
                if (valid && portFiles.Count > 0)
                {
                    foreach (var file in portFiles)
                    {
                        if (!File.Exists(Path.Combine(ConfigurationFile.CalPath, file.Value)))
                        {
                            valid = false;
                            break;
                        }
                    }
                }

                return valid;
            }
        }

        /// <summary>
        /// Non-Chassis specific validation errors
        /// </summary>
        public List<string> NonChassisValidationErrors
        {
            get
            {
                List<string> errors = new List<string>();
                if (Type == SystemType.None)
                {
                    errors.Add("No system type selected");
                }
                else
                {
                    if (SubsystemsInCurrentConfiguration == 1)
                    {
                        if (configuredChassies[0] == null)
                             errors.Add("No subsystem selected");
                    }
                    else
                    {
                        for (ushort index = 0; index < SubsystemsInCurrentConfiguration; index++)
                        {
                            if (configuredChassies[index] == null)
                                errors.Add(string.Format("Subsystem {0} not selected", index + 1));
                        }
                    }
                }

                foreach (var file in portFiles)
                {
                    if (!File.Exists(Path.Combine(ConfigurationFile.CalPath, file.Value)))
                    {
                        errors.Add(string.Format("Specified de-embed file for channel {0} does not exist", file.Key + 1));
                    }
                }

                return errors;
            }
        }

        /// <summary>
        /// Check if the class is initialised.
        /// </summary>
        public bool IsInitialised
        {
            get { return isInitialised; }
        }

        /// <summary>
        /// Check if fast power is supported by the configuration.
        /// </summary>
        public bool FastPowerSupported
        {
            // The value is reported only while initialised. A config change that clears
            // isInitialised hides the stored support flag.
            get { return isInitialised && fastPowerSupported; }
        }

        /// <summary>
        /// Enable/disable fast power.
        /// </summary>
        public bool FastPower
        {
            get { return fastPowerEnabled; }

            set
            {
                // A failed DLL call turns fast power off and marks it unsupported until the next
                // completed boot.
                if (FastPowerSupported && value != fastPowerEnabled)
                {
                    var status = AxrfDll.SetFastPowerMode(DigitizerIndex.Primary, value);
                    if (status.Success)
                        fastPowerEnabled = value;
                    else
                    {
                        fastPowerSupported = false;
                        fastPowerEnabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Has a de-embed file been loaded to use with reference_plane extension
        /// </summary>
        public bool DeEmbeddingAvailable
        {
            get
            {
                bool found = false;
                foreach (var file in portFiles)
                {
                    found |= !string.IsNullOrEmpty(file.Value);
                }
                return found;
            }
        }

        /// <summary>
        /// Reference plane extension enabled? If a de-embed located has not been
        /// selected, this value is ignored, and false is returned.
        /// </summary>
        public bool DeEmbeddingEnabled
        {
            get { return referencePlaneExtended; }

            set
            {
                // Disabling is always passed through. Enabling is ignored silently when no
                // de-embed file is set.
                if (DeEmbeddingAvailable || !value)
                {
                    AxrfDllStatus status = AxrfDll.ReferencePlaneExtensionEnable(value);
                    if (status.Success)
                        referencePlaneExtended = value;
                    else
                        throw new WorkerException(status,"Reference plane extension call failed");
                }
            }
        }

        /// <summary>
        /// Get the list of port characteristics fies being used by channels in the current configuration
        /// </summary>
        public Dictionary<ushort, string> PortCharacteristicFiles
        {
            get { return portFiles; }
        }

        /// <summary>
        /// Specify a de-embedding filter for a channel
        /// </summary>
        /// <param name="port">Channel of interest</param>
        /// <param name="file">Filter file to apply to the channel</param>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        public void SetPortCharacteristicsFile(ushort port, string file)
        {
            // Ports above 31 are ignored, but the de-embedding check below still runs.
            if (port <= 31)
            {
                bool changed = false;

                if (!string.IsNullOrEmpty(file))
                {
                    changed = !portFiles.ContainsKey(port) || portFiles[port] != file;
                    portFiles[port] = file;
                }
                else if (portFiles.ContainsKey(port))
                {
                    changed = true;
                    portFiles.Remove(port);
                }

                if (changed)
                {
                    // Null source and args are passed so that initialisation state is recomputed
                    // and subscribers are told, just as for a chassis change.
                    configuredChassis_ConfigurationChange(null, null);
                }
            }
            // Removing the last de-embed file also turns reference plane extension off in the DLL.
            if (referencePlaneExtended && !DeEmbeddingAvailable)
            {
                DeEmbeddingEnabled = false;
            }
        }

        /// <summary>
        /// Get or set the system configuration.
        /// </summary>
        public SystemType Type
        {
            get { return configuredSystemType; }

            set
            {
                // See if the requested config is supported by the current hardware
                if (configuredSystemType != value && PossibleConfigurations.Contains(value))
                {
                    // previously initialised config is no longer valid
                    isInitialised = false;

                    // remove old split channels
                    if (IsSplitChassis(configuredSystemType))
                    {
                        // Unsplit chassis are listed first and merged split ones are appended, so
                        // the merged chassis go to the end of the list.
                        var newList = new List<ConfiguredChassis>();
                        foreach (var chassis in chassies)
                        {
                            // remove old split chassis
                            if (!chassis.IsSplit)
                                newList.Add(chassis);
                        }
                        foreach (var chassis in chassies)
                        {
                            // Merge is called on each split chassis before it is kept.
                            if (chassis.IsSplit)
                            {
                                chassis.Merge();
                                newList.Add(chassis);
                            }
                        }

                        chassies = newList;
                    }
                    configuredSystemType = value;

                    // add split chassis
                    if (IsSplitChassis(configuredSystemType))
                    {
                        var newList = new List<ConfiguredChassis>();
                        foreach (var chassis in chassies)
                        {
                            newList.Add(chassis);
                            // add split channels
                            if (chassis.CanSplit(configuredSystemType))
                            {
                                // new up a split chassis
                                newList.Add(chassis.Split(configuredSystemType));
                            }
                        }

                        chassies = newList;
                    }

                    // Check if the current array of configured chassies is valid
                    int subsystem_count = Math.Min(SubsystemsInCurrentConfiguration, MaxSubSystems);

                    // purge any lost chassis from the configured chassies
                    for (int index = 0; index < cMaxChassis; index++)
                    {
                        if (configuredChassies[index] != null)
                        {
                            // where boards are not interchangeable make sure they are where they're supposed to be
                            var configType = configuredSystemType;
                            // The 16/24/32 layouts are built from AXRF8 chassis, so slots are
                            // checked against AXRF8 support.
                            if (configType == SystemType.AXRF16 || configType == SystemType.AXRF24 || configType == SystemType.AXRF32)
                                configType = SystemType.AXRF8;

                            // Slots beyond the new subsystem count, or holding a chassis that
                            // cannot serve the type, are cleared.
                            if (index >= subsystem_count ||
                                !configuredChassies[index].SupportedConfigurations.Contains(configType))
                            {
                                configuredChassies[index] = null;
                            }
                            else
                            {
                                configuredChassies[index].Type = configuredSystemType;
                            }
                        }
                    }

                    // remove any excess port file mappings
                    var excess = new List<ushort>();
                    // Mappings at or above the new channel count are dropped. They are gathered
                    // first because the dictionary cannot be changed while it is being enumerated.
                    for (ushort index = ConfiguredChannelCount; index  < 32; index ++)
                    {
                        if (portFiles.ContainsKey(index))
                            excess.Add(index);
                    }
                    foreach (ushort index in excess)
                    {
                        portFiles.Remove(index);
                    }

                    if (OnConfigurationChange != null)
                        OnConfigurationChange(this, new ConfigurationChangeEvent(HasValidConfiguration));
                }
            }
        }

        /// <summary>
        /// Number of channels available in the current hardware configuration
        /// </summary>
        public ushort ConfiguredChannelCount
        {
            get { return ChannelCount(configuredSystemType); }
        }

        /// <summary>
        /// Set a configured chassis (returns -1 for success, or the
        /// index where moved from)
        /// </summary>
        /// <param name="index">Channel where to allocate the new chassis</param>
        /// <param name="chassis">Chassis to populate the channel with</param>
        /// <returns>-1 for success, non-negative for success (the original index) or -2 if index is invalid</returns>
        public short SetConfiguredChassis(ushort index, ConfiguredChassis chassis)
        {
            short retVal = -2;

            // Both the layout and the hardware bound the index, so a layout needing more chassis
            // than were found cannot fill its extra slots.
            if (index < Math.Min(SubsystemsInCurrentConfiguration, MaxSubSystems))
            {
                // no sharing of thd source with 1st sybsystem
                if (index == 0 && chassis != null && chassis.UsesSharedSource)
                {
                    // Slot 0 is the source for sharing, so it cannot share a source itself.
                    chassis.SharedSourceChassis = null;
                }
                // remove chassis from any other config
                retVal = -1;  // success
                for (short idx = 0; idx < cMaxChassis; idx++)
                {
                    // check that chassis is available
                    if (configuredChassies[idx] != null)
                    {
                        // remove from any other index
                        if (chassis != null &&
                            ReferenceEquals(configuredChassies[idx], (chassis)) &&
                            idx != index)
                        {
                            // The chassis stays in its old slot as well. Only that slot's index is
                            // returned for the caller to clear.
                            retVal = idx;
                        }
                        // remove any hared source chassis
                        if(configuredChassies[idx].UsesSharedSource &&
                        !ReferenceEquals(configuredChassies[idx].SharedSourceChassis,configuredChassies[0]))
                        {
                            configuredChassies[idx].SharedSourceChassis = null;
                        }
                    }
                }

                // set the chassis
                configuredChassies[index] = chassis;

                // update the chassis for muliple subsystem layouts
                if (chassis != null)
                {
                    chassis.Type = configuredSystemType;
                    // Channels are numbered one after another across slots. For example, slot 1
                    // with 2 modules of 4 ports starts at channel 8.
                    chassis.PortNumberOffset = (ushort)(index*chassis.RequiredPortModules*chassis.PortsPerModule);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Get the chassis set for an index. Can be null if not set otherwise
        /// it'll be one of the available chassies from AvailableChassies.
        /// </summary>
        /// <param name="index">Index of the chassis being queried</param>
        /// <returns>Chassis allocated to config index</returns>
        public ConfiguredChassis GetConfiguredChassis(ushort index)
        {
            if (index < Math.Min(SubsystemsInCurrentConfiguration, MaxSubSystems))
            {
                return configuredChassies[index];
            }

            return null;
        }

        /// <summary>
        /// Get the chassis index that has the channel
        /// </summary>
        /// <param name="channelIndex">Channel of interest</param>
        /// <returns>Index of chassis containing the channel, 65535 for invalid index</returns>
        public ushort GetChassisIndexConfiguredWithChannel(ushort channelIndex)
        {
            for (ushort index = 0; index < SubsystemsNeededForConfiguration(configuredSystemType); index++)
            {
                if (configuredChassies[index] != null)
                {
                    if (configuredChassies[index].PortNumberOffset <= channelIndex &&
                        configuredChassies[index].PortNumberOffset + (configuredChassies[index].RequiredPortModules*configuredChassies[index].PortsPerModule) > channelIndex)
                        return index;
                }
            }
            // 65535 means that no configured chassis holds the channel.
            return 65535;
        }

        /// <summary>
        /// The minimum frequency for the first (master) digitizer 
        /// </summary>
        public int MinimumFrequency
        {
            get 
            { 
                if (configuredChassies[0] != null && configuredChassies[0].PrimaryDigitizerConfigured)
                {
                    return configuredChassies[0].PrimaryDigitizer.MinimumFrequency;
                }
                // 50 is returned when slot 0 has no configured primary digitizer.
                return 50;
            }
        }

        #endregion

        #region private data

        private AxrfDllInterface.DllTypes.ProgressStateCallbackFunction bootCallback;

        private bool isInitialised;

        private int totalInitialisationsExpected;

        private int lastInitialisationsReceived;

        private int completedInitialisationsReceived;

        private bool fastPowerSupported;

        private bool fastPowerEnabled;

        private ConfigurationFile readConfig;

        private ConfigurationFile lastInitialisedConfig;

        private SystemType configuredSystemType;

        private bool referencePlaneExtended;

        private List<ConfiguredChassis> chassies = new List<ConfiguredChassis>();

        private Dictionary<SystemType, int> systemtypecount = new Dictionary<SystemType, int>();

        private const int cMaxChassis = 4;

        private ConfiguredChassis[] configuredChassies = new ConfiguredChassis[cMaxChassis];

        private Dictionary<ushort, string> portFiles = new Dictionary<ushort, string>();

        #endregion

        #region private methods

        /// <summary>
        /// Create a ConfigurationFile.
        /// </summary>
        public ConfigurationFile MakeConfigurationFile ()
        {
            try
            {
                var configFile = new ConfigurationFile();

                // system type
                configFile.SystemType = configuredSystemType;

                // chassis configurations
                foreach (var chassis in configuredChassies)
                {
                    if (chassis != null)
                    {
                        configFile.AddConfiguredChassis(chassis);
                    }
                }

                // de-embed files
                configFile.PortCharacteristicFiles = portFiles;
                return configFile;
            }
            catch (Exception e)
            {
                throw new Exception("Error writing configuration file", e);
            }
        }

        /// <summary>
        /// Write the configuration.
        /// </summary>
        public AxrfDllStatus Write ()
        {
            AxrfDllStatus status = new AxrfDllStatus();

            // Create a ConfigurationFile from our chassis files so we can
            // compare it to the read config to see if it has changed
            ConfigurationFile configFile = MakeConfigurationFile();

            // skip write if nothing's changed
            if (readConfig == null || !readConfig.Equals(configFile))
                status = configFile.Write();

            if (status.Success)
                readConfig = configFile;

            return status;
        }

        /// <summary>
        /// Read the configuration.
        /// </summary>
        public void Read ()
        {
            try
            {
                // read the configuration
                ConfigurationFile configFile = new ConfigurationFile();
                if (configFile.Read())
                {
                    // ushort.MaxValue means no shared-source chassis. ConfigureChassis replaces it
                    // when the file names one.
                    ushort shareChassisId = ushort.MaxValue;
                    // The type must be set before any chassis is assigned. SetConfiguredChassis
                    // bounds the index by the subsystem count of the current type.
                    Type = configFile.SystemType;
                    //
                    // NOTE: relies on chassies having been detected *BEFORE* reading the config file!
                    //
                    for (ushort subsystemIndex = 0; subsystemIndex < configFile.SubsystemCount; subsystemIndex++)
                    {
                        // find which chassis is supposed to be here
                        var slot = configFile.GetFirstPortModuleLocation(subsystemIndex);
                        if (slot != null)
                        {
                            foreach (ConfiguredChassis candidate in chassies)
                            {
                                // find if it's available in our list and grab it if so
                                if (candidate.ChassisId == slot.chassisId)
                                {
                                    if (candidate.GetComponentInSlot(slot.slotId) != null)
                                    {
                                        configFile.ConfigureChassis(candidate, ref shareChassisId);
                                        if (shareChassisId != ushort.MaxValue)
                                        {
                                            foreach (var chassis in chassies)
                                            {
                                                if (chassis.ChassisId == shareChassisId)
                                                {
                                                    candidate.SharedSourceChassis = chassis;
                                                    break;
                                                }
                                            }
                                            
                                        }
                                        SetConfiguredChassis(subsystemIndex, candidate);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // This replaces the dictionary object itself, so earlier callers holding
                    // PortCharacteristicFiles still see the old map.
                    portFiles = configFile.PortCharacteristicFiles;
                    // readConfig is kept only for a valid configuration. If it is not valid, the
                    // next Write always writes.
                    if (HasValidConfiguration)
                    {
                        readConfig = configFile;
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception("Error reading configuration file", e);
            }
        }

        /// <summary>
        /// Check if the necessary preconditions to run are met.
        /// </summary>
        /// <returns>Success status if the preconditions to run are satisfied, an error status if not</returns>
        public override AxrfDllStatus CheckStartStatus ()
        {
            var status = CheckStartBasics();
            if (status.Success && !HasValidConfiguration)
            {
                status = new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eInvalidConfiguration);
            }
            return status;
        }

        /// <summary>
        /// Start (write configuration and initialise as separate tasks)
        /// </summary>
        public override AxrfDllStatus Start ()
        {
            AxrfDllStatus status = new AxrfDllStatus();

            try
            {
                // default to hardware uninitialised
                isInitialised = false;

                // precondition check
                status = CheckStartStatus();
                if (status.Success)
                {
                    // write the configuration
                    status = Write();
                    if (status.Success)
                    {
                        // let everyone know that work has started
                        NotifyStart();

                        // initialise coutner flag
                        totalInitialisationsExpected = 0;

                        // finally, boot the hardware!
                        status = AxrfDll.Initialize_WithCallback(bootCallback);
                        
                        // let everyone know it stopped
                        NotifyFinish(status);
                        if (status.Success)
                        {
                            lastInitialisedConfig = MakeConfigurationFile();
                        }
                        // The boot result is discarded after it has been reported through
                        // NotifyFinish. Start then returns a reset status even when initialisation
                        // failed.
                        status.Reset();

                        // reference plane extension performed post-init           
                        DeEmbeddingEnabled = referencePlaneExtended;
                    }
                }
            }
            catch (Exception e)
            {
                // The error is reported through NotifyError and not rethrown, so the returned
                // status may still be the last value set.
                NotifyError(new WorkerException(new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eInitialisationError),
                                "Error initialising hardware", e));
            }

            return status;
        }

        /// <summary>
        /// Cancel not available - return false.
        /// </summary>
        public override bool Cancel ()
        {
            return false;
        }

        /// <summary>
        /// Uninitialise hardware.
        /// </summary>
        public void UninitialiseHardware ()
        {
            try
            {
                // The DLL is closed only when a boot has completed and no config change has since
                // cleared the flag.
                if (isInitialised)
                {
                    AxrfDll.Close();
                }
            }
            catch (Exception e)
            {
                throw new Exception("Error uninitializing hardware", e);
            }
        }
        
        /// <summary>
        /// Progress callback during initialisation.
        /// </summary>
        /// <param name="completed">Number of completed steps</param>
        /// <param name="total">Total number of step</param>
        /// <returns>0</returns>
        private int BootProgress (int completed, int total)
        {
            // Start zeroes totalInitialisationsExpected before booting, so the first callback of
            // each boot resets the counters here.
            if (totalInitialisationsExpected == 0)
            {
                // total will stay the same, but number of steps completed resets to zero as each identical chassis initialises.
                totalInitialisationsExpected = total*SubsystemsInCurrentConfiguration;
                completedInitialisationsReceived = 0;
                lastInitialisationsReceived = 0;
            }

            // detect completion of previous step.
            if (completed < lastInitialisationsReceived)
            {
                lastInitialisationsReceived = 0;
            }

            // increment by steps completed since last called.
            completedInitialisationsReceived += completed - lastInitialisationsReceived;
            lastInitialisationsReceived = completed;

            // Initialisation counts as complete only on an exact match. Callbacks that overshoot
            // the scaled total never set the flag.
            isInitialised = (completedInitialisationsReceived == totalInitialisationsExpected);

            if (OnInitialiseUpdate != null)
                OnInitialiseUpdate(this,
                                   new InitialiseUpdateEvent(totalInitialisationsExpected + 1,
                                                             completedInitialisationsReceived + 1));

            // reset the fast power mode
            if (isInitialised)
            {
                // Fast power is switched off after every completed boot. Its support flag is taken
                // from whether that call succeeded, so FastPower can only be enabled after a good
                // boot.
                var status = AxrfDll.SetFastPowerMode(DigitizerIndex.Primary, false);

                fastPowerSupported = status.Success;
                NotifyFinish();
            }

            return 0;
        }


        private void configuredChassis_ConfigurationChange(object source, ConfigurationChangeEvent e)
        {
            // need to check if the hardware has been initialised with the config, if so and they're 
            // still the same don't declare the class as uninitialised.

            if (HasValidConfiguration && lastInitialisedConfig != null)
            {
                var currentConfig = MakeConfigurationFile();
                // compare to what we have already done and determine inilisation validity
                isInitialised = currentConfig.Equals(lastInitialisedConfig);
            }
            else
            {
                isInitialised = false;                
            }
            
            // pass the event through to our subscribers
            if (OnConfigurationChange != null)
                OnConfigurationChange(this, new ConfigurationChangeEvent(HasValidConfiguration));
        }
        #endregion
    }
}
