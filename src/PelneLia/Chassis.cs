/*
 * Groups the modules found in one PXI chassis into logical components and works out which system
 * configurations that chassis can support. The public constructor first walks the modules in
 * ascending id order, pairing adjacent Af3010 modules with Af3020 or Af3030 modules and joining
 * one TvRFM with one TvRFSM. It then counts components by their main module type and derives the
 * configuration list from those counts. Components keep a back-reference to their chassis. The
 * Sources, Digitizers, Muxes and PortModules views filter the component list on demand.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PelneLia
{
    public class Chassis
    {
        /// <summary>
        /// Components in ascending module-id order. An Af pair or a joined TvRFM/TvRFSM pair takes
        /// a single entry.
        /// </summary>
        List<Component> modules;
        List<Configuration.SystemType> configurationtypes;
        /// <summary>
        /// Keyed by each component's Main type only. The Af3010 half of a pair and the supporting
        /// half of a mux pair are never counted.
        /// </summary>
        Dictionary<AxrfDllInterface.ModuleType, int> modulecount;
        ushort chassisId;

        /// <summary>
        /// Rebuilds this.modules from the id-keyed dictionary. Module types not named below get
        /// ComponentType.None and are left out.
        /// </summary>
        void BuildFullModuleList(Dictionary<ushort,PXIModules.PXIModule> modules)
        {
            this.modules = new List<Component>();
            List<ushort> moduleIds = new List<ushort>(modules.Keys);
            // Sorting matters because pairing only looks at the module with the next id. For
            // example, ids 3 (Af3010) and 4 (Af3020) pair up, but 3 and 5 with an Af3030 at 4 do
            // not.
            moduleIds.Sort();
            // The chassis id comes from the lowest-id module. An empty dictionary makes
            // moduleIds[0] throw.
            this.chassisId = modules[moduleIds[0]].Chassis;
            // The first TvRFM or TvRFSM component seen. It is the only one that can absorb a
            // partner, and it is dropped at the end if none arrives.
            Component supported = null;
            for (short ptr = 0; ptr < moduleIds.Count; ptr++)
            {
                PXIModules.PXIModule current = modules[moduleIds[ptr]];
                PXIModules.PXIModule additional = null;
                ComponentType componentType = ComponentType.None;
                // Check for a divided module pair
                if (current.Type == AxrfDllInterface.ModuleType.Af3010)
                {
                    additional = current;
                    // Consumes the next id as the partner. If that module is not an Af3020/Af3030,
                    // ptr is stepped back so it is processed on the next pass, and the lone Af3010
                    // is skipped because componentType stays None.
                    ptr++;
                    if (ptr < moduleIds.Count)
                    {
                        // After this, current (the Af3020/Af3030) becomes Main and the Af3010
                        // becomes Supporting. This is the same arrangement as when the
                        // Af3020/Af3030 comes first.
                        current = modules[moduleIds[ptr]];
                        if ((current.Type == AxrfDllInterface.ModuleType.Af3020) ||
                            (current.Type == AxrfDllInterface.ModuleType.Af3030))
                            componentType = (current.Type == AxrfDllInterface.ModuleType.Af3020) ? ComponentType.Source : ComponentType.Digitizer;
                        else
                            ptr--;
                    }
                }
                else if ((current.Type == AxrfDllInterface.ModuleType.Af3020) ||
                    (current.Type == AxrfDllInterface.ModuleType.Af3030))
                {
                    // Mirror of the Af3010-first case. An Af3020/Af3030 with no Af3010 at the next
                    // id is not added, and an Af3020/Af3030 at the last id is also dropped.
                    ptr++;
                    if (ptr < moduleIds.Count)
                    {
                        additional = modules[moduleIds[ptr]];
                        if (additional.Type == AxrfDllInterface.ModuleType.Af3010)
                            componentType = (current.Type == AxrfDllInterface.ModuleType.Af3020) ? ComponentType.Source : ComponentType.Digitizer;
                        else
                            ptr--;
                    }
                }
                else
                    switch (current.Type)
                    {
                        // Single-module components have a null Supporting, so their Supported is
                        // false.
                        case AxrfDllInterface.ModuleType.Ni5652:
                            componentType = ComponentType.Source;
                            break;
                        case AxrfDllInterface.ModuleType.NiVST:
                            componentType = ComponentType.SourceDigitizer;
                            break;
                        case AxrfDllInterface.ModuleType.AfQRPM:
                        case AxrfDllInterface.ModuleType.TvDRPM:
                            componentType = ComponentType.PortModule;
                            break;
                        case AxrfDllInterface.ModuleType.AfRFDM:
                        case AxrfDllInterface.ModuleType.TvRFM:
                        case AxrfDllInterface.ModuleType.TvRFSM:
                            componentType = ComponentType.Mux;
                            break;
                    }
                if (componentType != ComponentType.None)
                {
                    Component entry = new Component(this, current, additional, componentType);
                    // AfRFDM muxes are always added on their own. TvRFM and TvRFSM go through the
                    // pairing with the candidate.
                    if ((componentType == ComponentType.Mux) && (current.Type != AxrfDllInterface.ModuleType.AfRFDM))
                    {
                        // The first Tv mux is added at once as the candidate. It can still be
                        // removed further down.
                        if (supported == null)
                        {
                            supported = entry;
                            this.modules.Add(entry);
                        }
                        else if (supported.Main.Type == AxrfDllInterface.ModuleType.TvRFM)
                        {
                            // A TvRFSM following a TvRFM candidate is attached, and then the two
                            // are swapped so that TvRFSM is Main. For example, ids 6 (TvRFM) and 7
                            // (TvRFSM) give one Mux with Main TvRFSM and Supporting TvRFM. A
                            // second TvRFM becomes its own entry.
                            if (current.Type == AxrfDllInterface.ModuleType.TvRFSM)
                            {
                                supported.SetSupporting(current);
                                supported.SwapMainAndSupporting();
                            }
                            else
                                this.modules.Add(entry);
                        }
                        else if ((supported.Main.Type == AxrfDllInterface.ModuleType.TvRFSM) && !supported.Supported)
                            supported.SetSupporting(current);
                        else
                            this.modules.Add(entry);
                    }
                    else
                        this.modules.Add(entry);
                }
            }
            // Only the candidate is removed when it stayed unpaired. Later Tv muxes added as
            // separate entries stay even though they have no partner.
            if ((supported != null) && (!supported.Supported))
                this.modules.Remove(supported);
        }

        /// <summary>
        /// Creates an empty chassis with id 0, no components and no configurations.
        /// BuildFullModuleList is not run.
        /// </summary>
        Chassis()
        {
            modules = new List<Component>();
            configurationtypes = new List<Configuration.SystemType>();
            modulecount = new Dictionary<AxrfDllInterface.ModuleType, int>();
        }

        /// <summary>
        /// The steps must run in this order: build the component list, count components by Main
        /// type, then add configurations based on those counts.
        /// </summary>
        public Chassis(Dictionary<ushort, PXIModules.PXIModule> modules)
        {
            BuildFullModuleList(modules);
            configurationtypes = new List<Configuration.SystemType>();
            modulecount = new Dictionary<AxrfDllInterface.ModuleType, int>();
            foreach (Component module in this.modules)
            {
                if (!modulecount.ContainsKey(module.Main.Type))
                    modulecount.Add(module.Main.Type, 1);
                else
                    modulecount[module.Main.Type]++;
            }

            // NiVST is a SourceDigitizer, so each one counts toward both totals. Af3020 components
            // count as sources and Af3030 components count as digitizers.
            int axrfSources = 0;
            int axrfDigitizers = 0;
            if (modulecount.ContainsKey(AxrfDllInterface.ModuleType.Af3020))
                axrfSources += modulecount[AxrfDllInterface.ModuleType.Af3020];
            if (modulecount.ContainsKey(AxrfDllInterface.ModuleType.NiVST))
            {
                axrfSources += modulecount[AxrfDllInterface.ModuleType.NiVST];
                axrfDigitizers += modulecount[AxrfDllInterface.ModuleType.NiVST];
            }
            if (modulecount.ContainsKey(AxrfDllInterface.ModuleType.Af3030))
                axrfDigitizers += modulecount[AxrfDllInterface.ModuleType.Af3030];
            // Without at least one digitizer the configuration list stays empty, whatever port
            // modules or muxes are present.
            if (axrfDigitizers < 1)
                return;
            else
            {
                // The AXRFQ family needs at least one AfQRPM, one AfRFDM and one source.
                if (modulecount.ContainsKey(AxrfDllInterface.ModuleType.AfQRPM) &&
                    modulecount.ContainsKey(AxrfDllInterface.ModuleType.AfRFDM) && (axrfSources > 0))
                {
                    // Split variants need more than one NiVST and more than one AfRFDM. The AfRFDM
                    // ContainsKey check always passes here because the outer if already required
                    // it.
                    bool canSplit = modulecount.ContainsKey(AxrfDllInterface.ModuleType.NiVST) &&
                        modulecount.ContainsKey(AxrfDllInterface.ModuleType.AfRFDM) &&
                        (modulecount[AxrfDllInterface.ModuleType.NiVST] > 1) &&
                        (modulecount[AxrfDllInterface.ModuleType.AfRFDM] > 1);
                    // Worked example: 2 NiVST, 2 AfRFDM and 4 AfQRPM give Q4, Q8, Q4_4, Q12, Q16
                    // and Q8_8. Q24 would need 6 AfQRPM and Q32 would need 8, both with canSplit.
                    configurationtypes.Add(Configuration.SystemType.AXRFQ4);
                    if (modulecount[AxrfDllInterface.ModuleType.AfQRPM] > 1)
                    {
                        configurationtypes.Add(Configuration.SystemType.AXRFQ8);
                        if (canSplit)
                            configurationtypes.Add(Configuration.SystemType.AXRFQ4_4);
                    }
                    if (modulecount[AxrfDllInterface.ModuleType.AfQRPM] > 2)
                        configurationtypes.Add(Configuration.SystemType.AXRFQ12);
                    if (modulecount[AxrfDllInterface.ModuleType.AfQRPM] > 3)
                    {
                        configurationtypes.Add(Configuration.SystemType.AXRFQ16);
                        if (canSplit)
                            configurationtypes.Add(Configuration.SystemType.AXRFQ8_8);
                    }
                    // Q24 needs canSplit plus 6 QRPM. Q32 needs 8 QRPM.
                    if (canSplit && (modulecount[AxrfDllInterface.ModuleType.AfQRPM] > 5))
                    {
                        configurationtypes.Add(Configuration.SystemType.AXRFQ24);
                        if (modulecount[AxrfDllInterface.ModuleType.AfQRPM] > 7)
                            configurationtypes.Add(Configuration.SystemType.AXRFQ32);
                    }
                }
                // This block runs independently of the AXRFQ block and needs no source. Any TvDRPM
                // gives AXRF2. AXRF4, AXRF6 and AXRF8 need a component with Main TvRFSM plus 2, 3
                // or 4 TvDRPM.
                if (modulecount.ContainsKey(AxrfDllInterface.ModuleType.TvDRPM))
                {
                    configurationtypes.Add(Configuration.SystemType.AXRF2);
                    if (modulecount.ContainsKey(AxrfDllInterface.ModuleType.TvRFSM))
                    {
                        if (modulecount[AxrfDllInterface.ModuleType.TvDRPM] > 1)
                            configurationtypes.Add(Configuration.SystemType.AXRF4);
                        if (modulecount[AxrfDllInterface.ModuleType.TvDRPM] > 2)
                            configurationtypes.Add(Configuration.SystemType.AXRF6);
                        if (modulecount[AxrfDllInterface.ModuleType.TvDRPM] > 3)
                            configurationtypes.Add(Configuration.SystemType.AXRF8);
                    }
                }
            }
        }

        /// <summary>
        /// Values are compared for equality only and never combined as flags. SourceDigitizer is 3,
        /// Mux is 4 and PortModule is 8.
        /// </summary>
        public enum ComponentType
        {
            None = 0,
            Source,
            Digitizer,
            SourceDigitizer,
            Mux = 4,
            PortModule = 8
        };

        /// <summary>
        /// One logical unit of the chassis. It holds a Main module and an optional Supporting
        /// module (the Af3010 of a pair, or the TvRFM of a joined mux pair).
        /// </summary>
        public class Component
        {
            ComponentType type;
            Chassis chassis;
            PXIModules.PXIModule main;
            PXIModules.PXIModule supporting;

            public Component(Chassis chassis, PXIModules.PXIModule main, PXIModules.PXIModule supporting, ComponentType type)
            {
                this.chassis = chassis;
                this.type = type;
                this.main = main;
                this.supporting = supporting;
            }

            public Chassis Subsystem
            {
                get
                {
                    return chassis;
                }
            }

            public PXIModules.PXIModule Main
            {
                get
                {
                    return main;
                }
            }

            public PXIModules.PXIModule Supporting
            {
                get
                {
                    return supporting;
                }
            }

            /// <summary>
            /// A SourceDigitizer component answers true for Source, Digitizer and SourceDigitizer.
            /// Any other type matches only its own value, so a Source component is not a
            /// SourceDigitizer.
            /// </summary>
            public bool IsComponentType(ComponentType type)
            {
                if (type == ComponentType.SourceDigitizer)
                    return this.type == ComponentType.SourceDigitizer;
                else if (this.type != ComponentType.SourceDigitizer)
                    return this.type == type;
                else
                    return ((type == ComponentType.Digitizer) || (type == ComponentType.Source));
            }

            /// <summary>
            /// True for Af pairs and joined Tv muxes. BuildFullModuleList uses it to decide whether
            /// the mux candidate survives.
            /// </summary>
            public bool Supported
            {
                get
                {
                    return supporting != null;
                }
            }

            public void SetSupporting(PXIModules.PXIModule supporting)
            {
                this.supporting = supporting;
            }

            /// <summary>
            /// Exchanges the two modules. With a null Supporting, Main would become null, so
            /// callers attach a partner first.
            /// </summary>
            public void SwapMainAndSupporting()
            {
                PXIModules.PXIModule swap = main;
                main = supporting;
                supporting = swap;
            }

            /// <summary>
            /// Moves the back-reference returned by Subsystem to another chassis. The component is
            /// not added to or removed from any list.
            /// </summary>
            public void Rehouse(Chassis chassis)
            {
                this.chassis = chassis;
            }
        }

        /// <summary>
        /// Builds a new list on every call. NiVST components appear here and in Digitizers.
        /// </summary>
        public List<Component> Sources
        {
            get
            {
                List<Component> result = new List<Component>();
                foreach (Component module in modules)
                    if (module.IsComponentType(ComponentType.Source))
                        result.Add(module);
                return result;
            }
        }

        public List<Component> Digitizers
        {
            get
            {
                List<Component> result = new List<Component>(); 
                foreach (Component module in modules)
                    if (module.IsComponentType(ComponentType.Digitizer))
                        result.Add(module);
                return result;
            }
        }

        public List<Component> Muxes
        {
            get
            {
                List<Component> result = new List<Component>();
                foreach (Component module in modules)
                    if (module.IsComponentType(ComponentType.Mux))
                        result.Add(module);
                return result;
            }
        }

        public List<Component> PortModules
        {
            get
            {
                List<Component> result = new List<Component>();
                foreach (Component module in modules)
                    if (module.IsComponentType(ComponentType.PortModule))
                        result.Add(module);
                return result;
            }
        }

        /// <summary>
        /// Counts components by their Main type, not raw modules. Types with no components give 0.
        /// </summary>
        public ushort GetModuleCount(AxrfDllInterface.ModuleType type)
        {
            if (modulecount.ContainsKey(type))
                return (ushort)modulecount[type];
            else
                return 0;
        }

        public ushort ChassisId
        {
            get
            {
                return chassisId;
            }
        }

        /// <summary>
        /// Returns the internal list itself, so changes made by a caller change this chassis's
        /// configurations.
        /// </summary>
        public List<Configuration.SystemType> SupportedConfigurations
        {
            get
            {
                return configurationtypes;
            }
        }
    }
}
