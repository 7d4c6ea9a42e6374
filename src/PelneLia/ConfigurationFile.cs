using System;
using System.Collections.Generic;
using System.IO;
using AxrfDllInterface;

namespace PelneLia
{
    /// <summary>
    /// The saved system configuration: the system type, the chassis and module selections of each
    /// subsystem, and the de-embedding files. It is held as INI sections and stored in
    /// PelneLia.cfg, beside PelneLia.ini. Two files are equal when they hold the same keys and
    /// values.
    /// </summary>
    public class ConfigurationFile
    {
        #region public types

        /// <summary>
        /// The chassis and slot of a module
        /// </summary>
        public class ModuleLocation
        {
            public ushort chassisId;
            public ushort slotId;

            public ModuleLocation(ushort chassisId, ushort slotId)
            {
                this.chassisId = chassisId;
                this.slotId = slotId;
            }
        }

        #endregion

        #region private data

        private const string kFileName = "PelneLia.cfg";
        private const string kConfigurationSection = "Configuration";
        private const string kSystemType = "SystemType";
        private const string kSubsystemCount = "SubsystemCount";
        /// <summary>
        /// One section per subsystem, numbered from 0 in subsystem order. {0} is the subsystem index.
        /// </summary>
        private const string kSubsystemSection = "Subsystem {0}";
        private const string kChassisId = "ChassisId";
        private const string kSharedSourceChassisId = "SharedSourceChassisId";
        /// <summary>
        /// Modules are identified by the slot of their main module. {0} is the role (Primary or
        /// Secondary), {1} the kind (Source or Digitizer).
        /// </summary>
        private const string kSignalSlot = "{0}{1}Slot";
        private const string kSignalClock = "{0}{1}Clock";
        private const string kSource = "Source";
        private const string kDigitizer = "Digitizer";
        private const string kMuxSlot = "MuxSlot";
        /// <summary>
        /// {0} is the port module index, 0 to 3. The attenuation value lists one setting per port,
        /// separated by spaces.
        /// </summary>
        private const string kPortModuleSlot = "PortModule {0} Slot";
        private const string kPortModuleAttenuation = "PortModule {0} Attenuation";
        private const string kPortFilesSection = "PortCharacteristicFiles";
        private const string kPortFile = "Port {0}";
        private const ushort kMaxPortModules = 4;
        private const ushort kMaxPort = 31;
        private static readonly string[] roles = { "Primary", "Secondary" };

        private IniFile iniFile = new IniFile();

        #endregion

        /// <summary>
        /// Create an empty configuration (type None, no subsystems)
        /// </summary>
        public ConfigurationFile()
        {
            // The Configuration section is made first, so it is written first.
            Dictionary<string, string> section = iniFile.GetSection(kConfigurationSection);
            section[kSystemType] = Configuration.SystemType.None.ToString();
            section[kSubsystemCount] = "0";
        }

        #region public properties and methods

        /// <summary>
        /// The calibration folder. De-embedding files must lie under it, and settings store their
        /// paths relative to it.
        /// </summary>
        public static string CalPath
        {
            get { return Path.Combine(SettingsPath, "Calibration"); }
        }

        /// <summary>
        /// The configured system type
        /// </summary>
        public Configuration.SystemType SystemType
        {
            get
            {
                int type = (int)Configuration.SystemType.None;
                iniFile.TryGetEnum(kConfigurationSection, kSystemType, typeof(Configuration.SystemType), ref type);
                return (Configuration.SystemType)type;
            }

            set
            {
                iniFile.GetSection(kConfigurationSection)[kSystemType] = value.ToString();
            }
        }

        /// <summary>
        /// The number of subsystems held (one per configured chassis)
        /// </summary>
        public ushort SubsystemCount
        {
            get
            {
                ushort count = 0;
                iniFile.TryGet(kConfigurationSection, kSubsystemCount, ref count);
                return count;
            }
        }

        /// <summary>
        /// The de-embedding file of each channel, relative to CalPath. Copies are taken both ways,
        /// so later changes to either dictionary do not alter the other.
        /// </summary>
        public Dictionary<ushort, string> PortCharacteristicFiles
        {
            get
            {
                Dictionary<ushort, string> files = new Dictionary<ushort, string>();
                for (ushort port = 0; port <= kMaxPort; port++)
                {
                    string file = "";
                    if (iniFile.TryGet(kPortFilesSection, string.Format(kPortFile, port), ref file))
                    {
                        files[port] = file;
                    }
                }
                return files;
            }

            set
            {
                Dictionary<string, string> section = iniFile.GetSection(kPortFilesSection);
                section.Clear();
                foreach (var file in value)
                {
                    section[string.Format(kPortFile, file.Key)] = file.Value;
                }
            }
        }

        /// <summary>
        /// Add a chassis as the next subsystem, recording its current selections
        /// </summary>
        /// <param name="chassis">Configured chassis to record</param>
        public void AddConfiguredChassis(ConfiguredChassis chassis)
        {
            ushort index = SubsystemCount;
            Dictionary<string, string> section = iniFile.GetSection(string.Format(kSubsystemSection, index));
            section.Clear();
            section[kChassisId] = chassis.ChassisId.ToString();

            // A shared source belongs to another chassis, so only that chassis is recorded.
            if (chassis.UsesSharedSource)
            {
                section[kSharedSourceChassisId] = chassis.SharedSourceChassis.ChassisId.ToString();
            }
            else
            {
                AddSignalComponent(section, kSource, 0, chassis.PrimarySource);
                AddSignalComponent(section, kSource, 1, chassis.SecondarySource);
            }
            AddSignalComponent(section, kDigitizer, 0, chassis.PrimaryDigitizer);
            AddSignalComponent(section, kDigitizer, 1, chassis.SecondaryDigitizer);

            if (chassis.Mux != null)
            {
                section[kMuxSlot] = chassis.Mux.Component.Main.Slot.ToString();
            }

            for (ushort moduleIndex = 0; moduleIndex < kMaxPortModules; moduleIndex++)
            {
                // Null for an unassigned module and for indices past RequiredPortModules
                ConfiguredChassis.PortComponent module = chassis.GetPortModule(moduleIndex);
                if (module != null)
                {
                    string[] attenuations = new string[module.Ports];
                    for (ushort port = 0; port < module.Ports; port++)
                    {
                        attenuations[port] = module.GetAttenuation(port).ToString();
                    }
                    section[string.Format(kPortModuleSlot, moduleIndex)] = module.Component.Main.Slot.ToString();
                    section[string.Format(kPortModuleAttenuation, moduleIndex)] = string.Join(" ", attenuations);
                }
            }

            iniFile.GetSection(kConfigurationSection)[kSubsystemCount] = (index + 1).ToString();
        }

        /// <summary>
        /// Get the location of the first port module of a subsystem, which identifies its chassis
        /// (or the half of a split chassis)
        /// </summary>
        /// <param name="subsystemIndex">Subsystem of interest</param>
        /// <returns>Chassis and slot of the first port module, or null if there is none</returns>
        public ModuleLocation GetFirstPortModuleLocation(ushort subsystemIndex)
        {
            string section = string.Format(kSubsystemSection, subsystemIndex);
            ushort chassisId = 0;
            if (subsystemIndex < SubsystemCount && iniFile.TryGet(section, kChassisId, ref chassisId))
            {
                for (ushort moduleIndex = 0; moduleIndex < kMaxPortModules; moduleIndex++)
                {
                    ushort slot = 0;
                    if (iniFile.TryGet(section, string.Format(kPortModuleSlot, moduleIndex), ref slot))
                    {
                        return new ModuleLocation(chassisId, slot);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Restore the saved selections (type, mux, sources, digitizers and their clocks, port
        /// modules and attenuations) of the subsystem held on this chassis
        /// </summary>
        /// <param name="chassis">Chassis to configure</param>
        /// <param name="sharedSourceChassisId">Set to the id of the chassis whose sources this one
        /// shares, or ushort.MaxValue if it has its own</param>
        public void ConfigureChassis(ConfiguredChassis chassis, ref ushort sharedSourceChassisId)
        {
            sharedSourceChassisId = ushort.MaxValue;

            string section = FindSubsystemSection(chassis);
            if (section == null)
            {
                return;
            }

            // The type comes first: it decides the mux and port module lists, the number of port
            // modules, and whether a source may be shared.
            chassis.Type = SystemType;

            ushort slot = 0;
            if (iniFile.TryGet(section, kMuxSlot, ref slot))
            {
                ConfiguredChassis.ConfiguredComponent mux = FindComponent(chassis.Muxes, slot);
                if (mux != null)
                {
                    chassis.Mux = mux;
                }
            }

            // A shared source is taken over by the caller, once the other chassis is known.
            ushort sharedId = 0;
            if (iniFile.TryGet(section, kSharedSourceChassisId, ref sharedId))
            {
                sharedSourceChassisId = sharedId;
            }
            else
            {
                ConfiguredChassis.SignalComponent source = RestoreSignalComponent(section, kSource, 0, chassis.Sources);
                if (source != null)
                {
                    chassis.PrimarySource = source;
                }
                source = RestoreSignalComponent(section, kSource, 1, chassis.Sources);
                if (source != null)
                {
                    chassis.SecondarySource = source;
                }
            }

            ConfiguredChassis.SignalComponent digitizer = RestoreSignalComponent(section, kDigitizer, 0, chassis.Digitizers);
            if (digitizer != null)
            {
                chassis.PrimaryDigitizer = digitizer;
            }
            digitizer = RestoreSignalComponent(section, kDigitizer, 1, chassis.Digitizers);
            if (digitizer != null)
            {
                chassis.SecondaryDigitizer = digitizer;
            }

            for (ushort moduleIndex = 0; moduleIndex < kMaxPortModules; moduleIndex++)
            {
                if (iniFile.TryGet(section, string.Format(kPortModuleSlot, moduleIndex), ref slot))
                {
                    ConfiguredChassis.PortComponent module = FindComponent(chassis.PortModules, slot);
                    if (module != null && chassis.SetPortModule(moduleIndex, module))
                    {
                        string attenuations = "";
                        if (iniFile.TryGet(section, string.Format(kPortModuleAttenuation, moduleIndex), ref attenuations))
                        {
                            string[] values = attenuations.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                            for (ushort port = 0; port < values.Length; port++)
                            {
                                ushort attenuation;
                                if (ushort.TryParse(values[port], out attenuation))
                                {
                                    module.SetAttenuation(port, attenuation);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Read the saved configuration
        /// </summary>
        /// <returns>True if a configuration was read, false if there is no saved configuration</returns>
        public bool Read()
        {
            string file = Path.Combine(SettingsPath, kFileName);
            if (!File.Exists(file))
            {
                return false;
            }

            // A malformed file throws here; an unknown system type name throws in TryGetEnum.
            IniFile savedFile = new IniFile(file);
            int type = 0;
            ushort count = 0;
            if (!savedFile.TryGetEnum(kConfigurationSection, kSystemType, typeof(Configuration.SystemType), ref type) ||
                !savedFile.TryGet(kConfigurationSection, kSubsystemCount, ref count))
            {
                return false;
            }

            iniFile = savedFile;
            return true;
        }

        /// <summary>
        /// Write the configuration, creating the settings folder if needed
        /// </summary>
        /// <returns>A result status for the operation</returns>
        public AxrfDllStatus Write()
        {
            string folder = SettingsPath;
            try
            {
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
            }
            catch (Exception e)
            {
                return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eFailToCreateConfigFilePath, e);
            }

            try
            {
                iniFile.Write(Path.Combine(folder, kFileName));
            }
            catch (Exception e)
            {
                return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eFailToWriteConfigFile, e);
            }

            return new AxrfDllStatus();
        }

        /// <summary>
        /// Two configurations are equal when they hold the same keys with the same values. A missing
        /// section counts as an empty one.
        /// </summary>
        public override bool Equals(object obj)
        {
            ConfigurationFile other = obj as ConfigurationFile;
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            return Contains(this, other) && Contains(other, this);
        }

        public override int GetHashCode()
        {
            return SystemType.GetHashCode() ^ SubsystemCount;
        }

        #endregion

        #region private methods

        /// <summary>
        /// The settings folder, the same one that holds PelneLia.ini. It is built from its parts so
        /// that paths chosen in a file dialog start with CalPath on every platform.
        /// </summary>
        private static string SettingsPath
        {
            get
            {
                string commonPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                return Path.Combine(commonPath, "Fenmenia", "AXRF");
            }
        }

        /// <summary>
        /// True if every key of first is in second with the same value
        /// </summary>
        private static bool Contains(ConfigurationFile first, ConfigurationFile second)
        {
            foreach (var section in first.iniFile.Sections)
            {
                foreach (var entry in section.Value)
                {
                    string value = null;
                    if (!second.iniFile.TryGet(section.Key, entry.Key, ref value) || value != entry.Value)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        private static void AddSignalComponent(Dictionary<string, string> section, string kind, int role,
                                               ConfiguredChassis.SignalComponent component)
        {
            if (component != null)
            {
                section[string.Format(kSignalSlot, roles[role], kind)] = component.Component.Main.Slot.ToString();
                section[string.Format(kSignalClock, roles[role], kind)] = component.Clock.ToString();
            }
        }

        /// <summary>
        /// Find the saved source or digitizer for a role among the candidates, and restore its clock
        /// </summary>
        /// <returns>The component, or null if none is saved or it is not among the candidates</returns>
        private ConfiguredChassis.SignalComponent RestoreSignalComponent(string section, string kind, int role,
                                                                         List<ConfiguredChassis.SignalComponent> candidates)
        {
            ushort slot = 0;
            if (!iniFile.TryGet(section, string.Format(kSignalSlot, roles[role], kind), ref slot))
            {
                return null;
            }
            ConfiguredChassis.SignalComponent component = FindComponent(candidates, slot);
            int clock = 0;
            if (component != null &&
                iniFile.TryGetEnum(section, string.Format(kSignalClock, roles[role], kind),
                                   typeof(ConfiguredChassis.SignalComponent.ExternalClock), ref clock))
            {
                component.Clock = (ConfiguredChassis.SignalComponent.ExternalClock)clock;
            }
            return component;
        }

        /// <summary>
        /// Find the subsystem section saved for this chassis: the one with its chassis id whose first
        /// port module is one of its port modules. This tells the two halves of a split chassis apart.
        /// </summary>
        /// <returns>The section name, or null if no subsystem was saved for the chassis</returns>
        private string FindSubsystemSection(ConfiguredChassis chassis)
        {
            for (ushort subsystemIndex = 0; subsystemIndex < SubsystemCount; subsystemIndex++)
            {
                ModuleLocation location = GetFirstPortModuleLocation(subsystemIndex);
                if (location != null && location.chassisId == chassis.ChassisId &&
                    chassis.GetComponentInSlot(location.slotId) is ConfiguredChassis.PortComponent)
                {
                    return string.Format(kSubsystemSection, subsystemIndex);
                }
            }
            return null;
        }

        private static T FindComponent<T>(List<T> components, ushort slot) where T : ConfiguredChassis.ConfiguredComponent
        {
            foreach (T component in components)
            {
                if (component.Component.Main.Slot == slot)
                {
                    return component;
                }
            }
            return null;
        }

        #endregion
    }
}
