/*
 * Holds one chassis's modules and the roles a user assigns them in a test-system configuration,
 * and keeps that assignment checked. The public constructor wraps each chassis source, digitizer,
 * port module and mux in a ConfiguredComponent subclass. When there is exactly one source or one
 * digitizer, it assigns that module straight away. Each accepted change to the system type,
 * sources, digitizers, mux or port modules is followed by a call to Validate, which rebuilds
 * ValidationErrors and raises OnConfigurationChange with the result. Clock and attenuation changes
 * made inside a wrapper reach Validate through component_OnConfigurationChange. Split moves part
 * of the pools into a new low-half sibling over the same chassis, Merge pulls them back, and both
 * re-point each moved wrapper's event handler at the instance that now owns it.
 */
using AxrfDllInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace PelneLia
{
    /// <summary>
    /// Pairs one Chassis with the modules chosen from it. Once split, it is paired with a sibling
    /// that covers the other half of the same chassis.
    /// </summary>
    public class ConfiguredChassis
    {
        /// <summary>
        /// The underlying chassis. A split pair shares the same instance, so module counts read
        /// from it always cover the whole chassis, not one half.
        /// </summary>
        private Chassis chassis;
        /// <summary>
        /// Raw selected type. The Type getter reports None for a merged instance whatever is stored
        /// here.
        /// </summary>
        private Configuration.SystemType type = Configuration.SystemType.None;
        private bool changed = false;
        /// <summary>
        /// First channel number used by this instance's ports. Every channel calculation below adds
        /// or subtracts it. The PortNumberOffset setter keeps it at 24 or below.
        /// </summary>
        private UInt16 portChannelOffset = 0;
        /// <summary>
        /// Assigned mux. It must come from muxComponents; the Type setter fills it in automatically
        /// when only one mux exists.
        /// </summary>
        private ConfiguredComponent configuredMux = null;
        /// <summary>
        /// Links the two halves of a split chassis in both directions. It is null when the chassis
        /// is not split.
        /// </summary>
        private ConfiguredChassis sibling = null;
        /// <summary>
        /// full is an unsplit chassis; low and high are the two halves after Split; merged is the
        /// half emptied by Merge.
        /// </summary>
        private SplitMode splitMode = SplitMode.full;
        /// <summary>
        /// Another instance whose sources this one copied. Assigning PrimarySource clears it.
        /// </summary>
        private ConfiguredChassis sharedSourceChassis = null;

        public class ConfiguredComponent
        {
            /// <summary>
            /// The chassis component being wrapped. Validate compares wrappers by this value to
            /// spot one module serving in two roles.
            /// </summary>
            private Chassis.Component component;
            /// <summary>
            /// Once set by a Clock or attenuation change it stays true, because those setters only
            /// OR into it.
            /// </summary>
            private Boolean changed;

            public ConfiguredComponent(Chassis.Component component)
            {
                this.component = component;
            }

            public Chassis.Component Component { get { return component; } }
            public Boolean Changed { get { return changed; } set { changed = value; } }
        }

        /// <summary>
        /// Wraps a source or digitizer and its external reference clock mode. A source/digitizer
        /// module gets a single instance that sits in both the source and digitizer pools, so its
        /// clock mode is shared by both roles.
        /// </summary>
        public class SignalComponent : ConfiguredComponent
        {
            public enum ExternalClock { Reference, DaisyChain, Terminated, Unknown }
            private ExternalClock clock = ExternalClock.Unknown;

            public SignalComponent(Chassis.Component component) : base(component)
            {
               
            }

            /// <summary>
            /// Validate refuses an Ni5652 in the primary source role; all other module types are
            /// allowed there.
            /// </summary>
            public Boolean CanBePrimary { get { return Component.Main.Type != ModuleType.Ni5652; } }

            /// <summary>
            /// Returns 65 for an NiVST and 50 for every other type.
            /// </summary>
            public int MinimumFrequency { get { return Component.Main.Type == ModuleType.NiVST ? 65 : 50; } }

            /// <summary>
            /// Only Af3020 and Af3030 modules may take DaisyChain. Validate also uses this count
            /// when more than two distinct modules are configured.
            /// </summary>
            public Boolean ClockChainable { get { return Component.Main.Type == ModuleType.Af3020 || Component.Main.Type == ModuleType.Af3030; } }

            public Boolean DualFunction { get { return Component.Main.Type == ModuleType.NiVST; } }

            public ExternalClock Clock
            {
                get
                {
                    return clock;
                }
                set
                {
                    // Changed is sticky. After any real change, even setting the same value again
                    // raises the event.
                    Changed |= (clock != value);
                    clock = value;
                    if (Changed && OnConfigurationChange != null)
                    {
                        // The event argument is true whenever a mode other than Unknown is set.
                        // The owning chassis re-validates on receipt anyway.
                        OnConfigurationChange(this, new Configuration.ConfigurationChangeEvent(clock != ExternalClock.Unknown));
                    }
                }
            }

            public event Configuration.ConfigurationChangeHandler OnConfigurationChange;
        }

        /// <summary>
        /// Wraps a port module and keeps one attenuation value per port. An AfQRPM has four ports;
        /// every other port module has two.
        /// </summary>
        public class PortComponent : ConfiguredComponent
        {
            /// <summary>
            /// Highest attenuation value SetAttenuation accepts. Larger values are ignored, not
            /// clamped.
            /// </summary>
            private const UInt16 kMaxAttenuation = 6;
            private UInt16 portCount;
            private UInt16[] attenuators;

            public PortComponent(Chassis.Component component) : base(component)
            { 
                // IsQ reads the base-class Component, which the base constructor has already set
                // by this point.
                portCount = (UInt16)(this.IsQ ? 4 : 2);
                attenuators = new UInt16[portCount];
                for (int i = 0; i < portCount; i++)
                {
                    attenuators[i] = 0;
                }
            }

            public UInt16 Ports { get { return portCount; } }

            public UInt16 GetAttenuation(UInt16 port)
            {
                // A port outside the module reads as 0 instead of throwing. For example, port 2 on
                // a two-port module returns 0.
                return port < portCount ? attenuators[port] : (UInt16)0;
            }

            public void SetAttenuation(UInt16 port, UInt16 attenuation)
            {
                // An attenuation above 6 or a port out of range leaves everything unchanged and
                // raises no event.
                if (attenuation <= kMaxAttenuation && port < portCount)
                {
                    Changed |= (attenuators[port] != attenuation);
                    attenuators[port] = attenuation;
                    // Raised for every accepted call, even when the value did not change, so the
                    // owning chassis validates again each time.
                    OnConfigurationChange(this, new Configuration.ConfigurationChangeEvent(true));
                }
            }

            public Boolean IsQ { get { return Component.Main.Type == ModuleType.AfQRPM; } }

            public event Configuration.ConfigurationChangeHandler OnConfigurationChange;
        }

        /// <summary>
        /// Index 0 holds the primary source and index 1 the secondary. The digitizer array uses the
        /// same layout.
        /// </summary>
        private SignalComponent[] configuredSources = new SignalComponent[2];
        private SignalComponent[] configuredDigitizers = new SignalComponent[2];
        /// <summary>
        /// Port module assignments by position. Four entries cover the largest RequiredPortModules
        /// value.
        /// </summary>
        private PortComponent[] configuredPortComponents = new PortComponent[4];

        /// <summary>
        /// Candidate pools for this instance. Split and Merge move entries between siblings, and
        /// the role setters accept only members of these lists.
        /// </summary>
        private List<SignalComponent> sourceComponents = new List<SignalComponent>();
        private List<SignalComponent> digitizerComponents = new List<SignalComponent>();
        private List<PortComponent> portComponents = new List<PortComponent>();
        private List<ConfiguredComponent> muxComponents = new List<ConfiguredComponent>();

        /// <summary>
        /// low and high count as split, and Description labels them. merged hides the type and the
        /// supported configurations.
        /// </summary>
        private enum SplitMode { full, low, high, merged }

        /// <summary>
        /// Used only by Split to create the sibling. It copies just the chassis and the type. The
        /// field initializers give the sibling empty pools, null assignments, a zero offset and
        /// SplitMode.full until Split fills it in.
        /// </summary>
        private ConfiguredChassis(ConfiguredChassis subSystem)
        {
            this.chassis = subSystem.chassis;
            this.type = subSystem.type;
        }

        public ConfiguredChassis(Chassis chassis)
        {
            // A null chassis is rejected at once, because every later member reads from it.
            if (chassis == null) { throw new Exception("Invalid chassis"); }
            this.chassis = chassis;
            this.type = Configuration.SystemType.None;
            for (int i = 0; i < 2; i++)
            {
                configuredSources[i] = null;
                configuredDigitizers[i] = null;
            }
            for (int i = 0; i < 4; i++)
            {
                configuredPortComponents[i] = null;
            }

            // Sources must be wrapped before digitizers. The digitizer loop below looks in this
            // list to reuse a source/digitizer's wrapper.
            foreach (Chassis.Component component in chassis.Sources)
            {
                SignalComponent signalComponent = new SignalComponent(component);
                signalComponent.OnConfigurationChange += new Configuration.ConfigurationChangeHandler(component_OnConfigurationChange);
                this.sourceComponents.Add(signalComponent);
            }
            foreach (Chassis.Component component in chassis.Digitizers)
            {
                SignalComponent signalComponent = null;
                // A source/digitizer module is listed as both a source and a digitizer. Reusing
                // the wrapper means both roles share one clock mode and one event subscription.
                if (component.IsComponentType(Chassis.ComponentType.SourceDigitizer))
                {
                    foreach (SignalComponent sig in this.sourceComponents)
                    {
                        if (sig.Component == component)
                        {
                            signalComponent = sig;
                            break;
                        }
                    }
                }
                if (signalComponent == null)
                {
                    signalComponent = new SignalComponent(component);
                    // Only new wrappers are subscribed here. A reused wrapper already reports once
                    // through its source subscription.
                    signalComponent.OnConfigurationChange += new Configuration.ConfigurationChangeHandler(component_OnConfigurationChange);
                }
                this.digitizerComponents.Add(signalComponent);
            }
            foreach (Chassis.Component component in chassis.PortModules)
            {
                PortComponent portComponent = new PortComponent(component);
                portComponent.OnConfigurationChange += new Configuration.ConfigurationChangeHandler(component_OnConfigurationChange);
                this.portComponents.Add(portComponent);
            }
            foreach (Chassis.Component component in chassis.Muxes)
            {
                // Muxes have no events, so they are wrapped without a handler.
                this.muxComponents.Add(new ConfiguredComponent(component));
            }
            if (this.sourceComponents.Count == 1)
            {
                this.configuredSources[0] = this.sourceComponents[0];
                if (this.configuredSources[0].Component.IsComponentType(Chassis.ComponentType.SourceDigitizer))
                {
                    // Each Clock assignment raises the wrapper's event and runs Validate through
                    // component_OnConfigurationChange. No outside subscriber exists yet at this
                    // point.
                    this.sourceComponents[0].Clock = SignalComponent.ExternalClock.Reference;
                    // Sets the first digitizer wrapper too. When that is the same shared wrapper,
                    // this assignment changes nothing.
                    this.digitizerComponents[0].Clock = SignalComponent.ExternalClock.Reference;
                }
            }
            if (this.digitizerComponents.Count == 1)
            {
                this.configuredDigitizers[0] = this.digitizerComponents[0];
            }
            // The type is still None here, so this leaves Valid false with the single "System type
            // not selected" error.
            Validate();
        }

        /// <summary>
        /// Raised with the current validity after each validation, and after each component change.
        /// </summary>
        public event Configuration.ConfigurationChangeHandler OnConfigurationChange;

        private bool valid = false;
        private List<string> validationErrors = null;

        public Boolean Valid { get { return valid; } }
        public List<string> ValidationErrors { get { return validationErrors; } }

        /// <summary>
        /// Recomputes Valid and rebuilds ValidationErrors from the current assignments, collecting
        /// every problem instead of stopping at the first. Callers read both properties after any
        /// setter. The count of modules fed by the external reference (dcCount) and the dictionary
        /// of distinct configured modules are built as the roles are checked in order: primary
        /// source, secondary source, primary digitizer, secondary digitizer. Later checks then use
        /// them.
        /// </summary>
        private Boolean Validate()
        {
            valid = true;  // until we find otherwise
            validationErrors = new List<string>();

            if (type == Configuration.SystemType.None)
            {
                valid = false;
                validationErrors.Add("System type not selected");
                // This returns before the event is raised at the end, so an instance with no type
                // never raises OnConfigurationChange from here.
                return valid;
            }
            else
            {
                if (!chassis.SupportedConfigurations.Contains(type))
                {
                    valid = false;
                    validationErrors.Add("Internal error - system type not supported by chassis");
                }
            }

            // Counts configured modules whose clock mode is Reference, with each physical module
            // counted once. More than one is rejected below.
            int dcCount = 0;

            // Keyed by the underlying component, so a source/digitizer used as both source and
            // digitizer adds one entry, not two.
            Dictionary<Chassis.Component, SignalComponent> configuredSignalComponentDictionary
                    = new Dictionary<Chassis.Component, SignalComponent>();

            if (!PrimarySourceConfigured)
            {
                valid = false;
                validationErrors.Add("Primary source not specified");
            }
            else
            {
                configuredSignalComponentDictionary[PrimarySource.Component] = PrimarySource;

                if (PrimarySource.Clock == SignalComponent.ExternalClock.Unknown)
                {
                    valid = false;
                    validationErrors.Add("Primary source has no reference clock mode specified");
                }
                else if (!PrimarySource.ClockChainable && PrimarySource.Clock == SignalComponent.ExternalClock.DaisyChain)
                {
                    valid = false;
                    validationErrors.Add("Primary source reference clock can not be daisy-chained");
                }
                if (PrimarySource.Clock == SignalComponent.ExternalClock.Reference)
                {
                    ++dcCount;
                }

                if (!PrimarySource.CanBePrimary)
                {
                    valid = false;
                    validationErrors.Add("Module type not permitted as primary source");
                }
            }

            if (SecondarySourceConfigured)
            {
                if (PrimarySourceConfigured)
                {
                    // Wrappers are compared by reference. Because each component has one source
                    // wrapper, the same module picked twice yields the same object.
                    if (SecondarySource == PrimarySource)
                    {
                        valid = false;
                        validationErrors.Add("Secondary source may not be same module as primary source");
                    }
                    else
                    {
                        configuredSignalComponentDictionary[SecondarySource.Component] = SecondarySource;
                    }
                }

                if (SecondarySource.Clock == SignalComponent.ExternalClock.Reference)
                {
                    ++dcCount;
                }
                else if (SecondarySource.Clock == SignalComponent.ExternalClock.Unknown)
                {
                    valid = false;
                    validationErrors.Add("Secondary source has no reference clock mode specified");
                }
                else if (!SecondarySource.ClockChainable && SecondarySource.Clock == SignalComponent.ExternalClock.DaisyChain)
                {
                    valid = false;
                    validationErrors.Add("Secondary source reference clock can not be daisy-chained");
                }

                // This is checked here as well as through RequiresMux below, so a secondary source
                // with no mux gets its own message.
                if (Mux == null)
                {
                    valid = false;
                    validationErrors.Add("Secondary source requires connection through mux");
                }
            }

            if (!PrimaryDigitizerConfigured)
            {
                valid = false;
                validationErrors.Add("Primary digitizer not specified");
            }
            else
            {
                configuredSignalComponentDictionary[PrimaryDigitizer.Component] = PrimaryDigitizer;
                if (PrimaryDigitizer.Clock == SignalComponent.ExternalClock.Unknown)
                {
                    valid = false;
                    validationErrors.Add("Primary digitizer has no reference clock mode specified");
                }
                else
                {
                    if (!PrimaryDigitizer.ClockChainable && PrimaryDigitizer.Clock == SignalComponent.ExternalClock.DaisyChain)
                    {
                        valid = false;
                        validationErrors.Add("Primary digitizer reference clock can not be daisy-chained");
                    }
                }
                if (PrimaryDigitizer.Component.IsComponentType(Chassis.ComponentType.SourceDigitizer))
                {
                    // source/digitizers must agree on external clock mode
                    if (PrimarySourceConfigured && PrimaryDigitizer.Component == PrimarySource.Component)
                    {
                        if (PrimaryDigitizer.Clock != PrimarySource.Clock)
                        {
                            valid = false;
                            validationErrors.Add("Primary digitizer is same module as primary source, and must have the same reference clock mode");
                        }
                    }
                    else if (SecondarySourceConfigured && PrimaryDigitizer.Component == SecondarySource.Component)
                    {
                        if (PrimaryDigitizer.Clock != SecondarySource.Clock)
                        {
                            valid = false;
                            validationErrors.Add("Primary digitizer is same module as secondary source, and must have the same reference clock mode");
                        }
                    }
                    else if (PrimaryDigitizer.Clock == SignalComponent.ExternalClock.Reference)
                    {
                        ++dcCount;
                    }
                }
                else if (PrimaryDigitizer.Clock == SignalComponent.ExternalClock.Reference)
                {
                    ++dcCount;
                }
            }

            if (SecondaryDigitizerConfigured)
            {
                if (PrimaryDigitizerConfigured)
                {
                    if (SecondaryDigitizer == PrimaryDigitizer)
                    {
                        valid = false;
                        validationErrors.Add("Secondary digitizer may not be same module as primary digitizer");
                    }
                    else
                    {
                        configuredSignalComponentDictionary[SecondaryDigitizer.Component] = SecondaryDigitizer;
                    }
                }

                // Counted only when no configured source in either slot is the same module,
                // because a shared module was already counted as a source.
                if (SecondaryDigitizer.Clock == SignalComponent.ExternalClock.Reference &&
                    !configuredSources.Any(s => s != null && s.Component == SecondaryDigitizer.Component))
                {
                    ++dcCount;
                }
                else if (SecondaryDigitizer.Clock == SignalComponent.ExternalClock.Unknown)
                {
                    valid = false;
                    validationErrors.Add("Secondary digitizer has no reference clock mode specified");
                }
                else
                {
                    if (!SecondaryDigitizer.ClockChainable && SecondaryDigitizer.Clock == SignalComponent.ExternalClock.DaisyChain)
                    {
                        valid = false;
                        validationErrors.Add("Secondary digitizer reference clock can not be daisy-chained");
                    }
                }

                // As for the primary digitizer, a secondary digitizer shared with a source was
                // counted in its source role, not above.
                if (SecondaryDigitizer.Component.IsComponentType(Chassis.ComponentType.SourceDigitizer))
                {
                    // source/digitizers must agree on external clock mode
                    if (PrimarySourceConfigured && SecondaryDigitizer.Component == PrimarySource.Component)
                    {
                        if (SecondaryDigitizer.Clock != PrimarySource.Clock)
                        {
                            valid = false;
                            validationErrors.Add("Secondary digitizer is same module as primary source, and must have the same reference clock mode");
                        }
                    }
                    else if (SecondarySourceConfigured && SecondaryDigitizer.Component == SecondarySource.Component)
                    {
                        if (SecondaryDigitizer.Clock != SecondarySource.Clock)
                        {
                            valid = false;
                            validationErrors.Add("Secondary digitizer is same module as secondary source, and must have the same reference clock mode");
                        }
                    }
                }

                if (Mux == null)
                {
                    valid = false;
                    validationErrors.Add("Secondary digitizer requires connection through mux");
                }
            }

            // For example, a primary source and a separate primary digitizer both on Reference
            // give dcCount 2, and the chassis is rejected.
            if (dcCount > 1)
            {
                valid = false;
                validationErrors.Add("No more than one clock reference allowed in subsystem");
            }

            // With three or more distinct modules, at least Count − 2 of them must be
            // chain-capable and at least Count − 2 must be set to DaisyChain. For example, with
            // four modules, two must be Af3020 or Af3030, and two must use DaisyChain.
            if (configuredSignalComponentDictionary.Count > 2)
            {
                int chainable = 0;
                int daisychain = 0;
                foreach (SignalComponent c in configuredSignalComponentDictionary.Values)
                {
                    if (c.ClockChainable)
                    {
                        ++chainable;
                    }
                    if (c.Clock == SignalComponent.ExternalClock.DaisyChain)
                    {
                        ++daisychain;
                    }
                }
                if (chainable < configuredSignalComponentDictionary.Count - 2)
                {
                    valid = false;
                    validationErrors.Add("Clock reference can not be daisy-chained to all modules");
                }
                else if (daisychain < configuredSignalComponentDictionary.Count - 2)
                {
                    valid = false;
                    validationErrors.Add("Clock reference is not daisy-chained to all modules");
                }
            }

            // RequiresMux is true for every type except AXRF2, so any other type with no mux fails
            // here.
            if (RequiresMux && Mux == null)
            {
                valid = false;
                validationErrors.Add("Mux not specified");
            }

            List<PortComponent> portComponentList = new List<PortComponent>();
            bool dupPC = false;
            // Only the first RequiredPortModules positions are checked. For example, under AXRF4,
            // positions 0 and 1 must each hold a different module, and positions 2 and 3 are
            // ignored.
            for (int i = 0; i < RequiredPortModules; i++)
            {
                if (configuredPortComponents[i] == null)
                {
                    valid = false;
                    validationErrors.Add(string.Format("Port module {0} not specified", i + 1));
                }
                else if (portComponentList.Contains(configuredPortComponents[i]))
                {
                    // A repeated module is only flagged here. One combined error is added after
                    // the loop, however many repeats there are.
                    dupPC = true;
                }
                else 
                {
                    portComponentList.Add(configuredPortComponents[i]);
                }
            }
            if (dupPC)
            {
                valid = false;
                validationErrors.Add("Port module specified in multiple locations");
            }

            if (OnConfigurationChange != null)
            {
                OnConfigurationChange(this, new Configuration.ConfigurationChangeEvent(valid));
            }

            return valid;
        }

        /// <summary>
        /// Reads through to the shared chassis, so both halves of a split report the same id.
        /// Description tells them apart.
        /// </summary>
        public UInt16 ChassisId { get { return chassis.ChassisId; } }

        public string Description
        {
            get
            {
                switch (splitMode)
                {
                    case SplitMode.low: return string.Format("Chassis {0} (low)", ChassisId);
                    case SplitMode.high: return string.Format("Chassis {0} (high)", ChassisId);
                    default: return string.Format("Chassis {0}", ChassisId);
                }
            }
        }

        public Boolean IsSplit
        {
            get
            {
                return (this.splitMode == SplitMode.low || this.splitMode == SplitMode.high);
            }
        }

        /// <summary>
        /// Needs at least two NiVST and two AfRFDM modules, one of each per half, and enough AfQRPM
        /// modules for two halves of the given Q type. Each threshold is twice that type's
        /// RequiredPortModules. For example, AXRFQ24 needs three per half, so more than five in
        /// total. Any other type cannot be split.
        /// </summary>
        public Boolean CanSplit(Configuration.SystemType type)
        {
            if (this.IsSplit) { return false;  }

            // Counts come from the whole chassis, not from this instance's pools.
            UInt16 nVst = this.chassis.GetModuleCount(ModuleType.NiVST);
            UInt16 nRfdm = this.chassis.GetModuleCount(ModuleType.AfRFDM);
            UInt16 nQrpm = this.chassis.GetModuleCount(ModuleType.AfQRPM);

            if (nVst < 2 || nRfdm < 2) { return false; }

            switch (type)
            {
                case Configuration.SystemType.AXRFQ32: return (nQrpm > 7);
                case Configuration.SystemType.AXRFQ24: return (nQrpm > 5);
                case Configuration.SystemType.AXRFQ8_8: return (nQrpm > 3);
                case Configuration.SystemType.AXRFQ4_4: return (nQrpm > 1);
                default: return false;
            }
        }

        public ConfiguredChassis SiblingChassis { get { return sibling; } }

        /// <summary>
        /// Moves the lowest-slot AfRFDM mux, the lowest NiVST source and digitizer, the lowest
        /// Ni5652 if there is one, and half the AfQRPM modules into a new low-half sibling. This
        /// instance becomes the high half. All assignments on both halves are cleared, and both
        /// halves are validated again.
        /// </summary>
        public ConfiguredChassis Split(Configuration.SystemType type)
        {
            if (!CanSplit(type)) { return null; }

            // The private constructor gives the sibling the same chassis and type, with empty
            // pools that the steps below fill.
            this.sibling = new ConfiguredChassis(this);

            ConfiguredComponent pairedMux = null;
            foreach (ConfiguredComponent c in this.muxComponents)
            {
                // Only AfRFDM muxes are considered, and the one in the lowest slot goes to the low
                // half.
                if (c.Component.Main.Type == ModuleType.AfRFDM)
                {
                    if (pairedMux == null || c.Component.Main.Slot < pairedMux.Component.Main.Slot)
                    {
                        pairedMux = c;
                    }
                }
            }
            this.sibling.muxComponents.Add(pairedMux);
            this.muxComponents.Remove(pairedMux);

            SignalComponent vstMod = null;
            SignalComponent fiveSixFiveTwoMod = null;
            foreach (SignalComponent sc in this.sourceComponents)
            {
                if (sc.Component.Main.Type == ModuleType.NiVST)
                {
                    // Only the module finally chosen has its handler moved to the sibling, after
                    // the search.
                    if (vstMod == null || sc.Component.Main.Slot < vstMod.Component.Main.Slot)
                    {
                        vstMod = sc;
                    }
                }
                else if (sc.Component.Main.Type == ModuleType.Ni5652)
                {
                    if (fiveSixFiveTwoMod == null || sc.Component.Main.Slot < fiveSixFiveTwoMod.Component.Main.Slot)
                    {
                        fiveSixFiveTwoMod = sc;
                    }
                }
            }
            this.sibling.sourceComponents.Add(vstMod);
            this.sourceComponents.Remove(vstMod);
            // Removing with a new delegate works because delegates with the same target and method
            // compare equal. The moved wrapper then reports to the sibling, and its clock changes
            // re-validate the half that now owns it.
            vstMod.OnConfigurationChange -= new Configuration.ConfigurationChangeHandler(component_OnConfigurationChange);
            vstMod.OnConfigurationChange += new Configuration.ConfigurationChangeHandler(sibling.component_OnConfigurationChange);
            if (fiveSixFiveTwoMod != null)
            {
                this.sibling.sourceComponents.Add(fiveSixFiveTwoMod);
                this.sourceComponents.Remove(fiveSixFiveTwoMod);
                fiveSixFiveTwoMod.OnConfigurationChange -= new Configuration.ConfigurationChangeHandler(component_OnConfigurationChange);
                fiveSixFiveTwoMod.OnConfigurationChange += new Configuration.ConfigurationChangeHandler(sibling.component_OnConfigurationChange);
            }

            SignalComponent digVstMod = null;
            foreach (SignalComponent sc in this.digitizerComponents)
            {
                if (sc.Component.Main.Type == ModuleType.NiVST)
                {
                    if (digVstMod == null || sc.Component.Main.Slot < digVstMod.Component.Main.Slot)
                    {
                        digVstMod = sc;
                    }
                }
            }
            this.sibling.digitizerComponents.Add(digVstMod);
            this.digitizerComponents.Remove(digVstMod);
            // For a source/digitizer module, this is the same wrapper moved above, whose handler
            // has already moved.
            if (digVstMod != vstMod)
            {
                digVstMod.OnConfigurationChange -= new Configuration.ConfigurationChangeHandler(component_OnConfigurationChange);
                digVstMod.OnConfigurationChange += new Configuration.ConfigurationChangeHandler(sibling.component_OnConfigurationChange);
            }

            UInt16 nQrpms = this.chassis.GetModuleCount(ModuleType.AfQRPM);
            // Integer division, so with seven AfQRPMs three move. Each pass takes the lowest-slot
            // AfQRPM still in this instance. With eight modules in slots 2 to 9, slots 2 to 5 go
            // to the low half.
            for (int i = 0; i < nQrpms / 2; i++)
            {
                PortComponent qrpm = null;
                foreach (PortComponent pc in this.portComponents)
                {
                    if (pc.Component.Main.Type == ModuleType.AfQRPM)
                    {
                        if (qrpm == null || pc.Component.Main.Slot < qrpm.Component.Main.Slot)
                        {
                            qrpm = pc;
                        }
                    }
                }
                this.sibling.portComponents.Add(qrpm);
                this.portComponents.Remove(qrpm);
                qrpm.OnConfigurationChange -= new Configuration.ConfigurationChangeHandler(component_OnConfigurationChange);
                qrpm.OnConfigurationChange += new Configuration.ConfigurationChangeHandler(sibling.component_OnConfigurationChange);
            }

            for (int i = 0; i < 2; i++)
            {
                this.sibling.configuredSources[i] = null;
                this.sibling.configuredDigitizers[i] = null;
                this.configuredSources[i] = null;
                this.configuredDigitizers[i] = null;
            }
            for (int i = 0; i < 4; i++)
            {
                this.sibling.configuredPortComponents[i] = null;
                this.configuredPortComponents[i] = null;
            }
            this.sibling.splitMode = SplitMode.low;
            this.splitMode = SplitMode.high;
            // Copies the current invocation list. Delegates are immutable, so later subscriptions
            // to either half do not reach the other.
            this.sibling.OnConfigurationChange = this.OnConfigurationChange;
            this.sibling.sibling = this;
            // Both halves keep the copied type, so each validation reports its own errors,
            // starting with unassigned sources and digitizers.
            this.sibling.Validate();
            Validate();

            return this.sibling;
        }

        /// <summary>
        /// Called on either half, it pulls every module back into this instance, which becomes full
        /// again. The other half becomes merged, which reports type None and no supported
        /// configurations. The other half's components report to this instance again.
        /// </summary>
        public void Merge()
        {
            // A full or merged instance has no sibling to absorb, so nothing happens.
            if (!this.IsSplit) { return; }
            // A source/digitizer wrapper sits in both lists, so its handler is moved once.
            foreach (SignalComponent sc in this.sibling.sourceComponents.Union(this.sibling.digitizerComponents))
            {
                sc.OnConfigurationChange -= new Configuration.ConfigurationChangeHandler(sibling.component_OnConfigurationChange);
                sc.OnConfigurationChange += new Configuration.ConfigurationChangeHandler(component_OnConfigurationChange);
            }
            // Handlers are moved before the lists are combined, while the sibling's lists still
            // identify which wrappers it owns.
            foreach (PortComponent pc in this.sibling.portComponents)
            {
                pc.OnConfigurationChange -= new Configuration.ConfigurationChangeHandler(sibling.component_OnConfigurationChange);
                pc.OnConfigurationChange += new Configuration.ConfigurationChangeHandler(component_OnConfigurationChange);
            }
            this.muxComponents.AddRange(this.sibling.muxComponents);
            this.sibling.muxComponents.Clear();            
            this.sourceComponents.AddRange(this.sibling.sourceComponents);
            this.sibling.sourceComponents.Clear();
            this.digitizerComponents.AddRange(this.sibling.digitizerComponents);
            this.sibling.digitizerComponents.Clear();
            this.portComponents.AddRange(this.sibling.portComponents);
            this.sibling.portComponents.Clear();
            // Merge does not call Validate, so Valid and ValidationErrors keep their earlier
            // values until the next setter or component change.
            this.splitMode = SplitMode.full;
            this.sibling.splitMode = SplitMode.merged;
            this.sibling.type = Configuration.SystemType.None;
            // Both links are cleared, so neither half still refers to the other.
            this.sibling.sibling = null;
            this.sibling = null;
        }

        public List<Configuration.SystemType> SupportedConfigurations
        {
            get
            {
                if (this.splitMode == SplitMode.merged)
                {
                    // A merged instance offers no types, so it cannot be configured on its own.
                    return new List<Configuration.SystemType>();
                }
                return chassis.SupportedConfigurations;
            }
        }

        public Configuration.SystemType Type
        {
            get { return this.splitMode == SplitMode.merged ? Configuration.SystemType.None : type; }

            set
            {
                // AXRF16, AXRF24 and AXRF32 are stored as AXRF8. For example, setting AXRF24
                // leaves Type reading AXRF8 and RequiredPortModules at 4.
                Configuration.SystemType configType = value;
                switch (configType)
                {
                    case Configuration.SystemType.AXRF16:
                    case Configuration.SystemType.AXRF24:
                    case Configuration.SystemType.AXRF32:
                        configType = Configuration.SystemType.AXRF8;
                        break;

                    default:
                        break;
                }
                // A type the chassis does not list, or the current type, is ignored without
                // validating or raising an event.
                if (configType != type && chassis.SupportedConfigurations.Contains(configType))
                {
                    changed = true;
                    type = configType;
                    // Auto-assignment checks the whole mux pool, not the type-filtered Muxes list.
                    if (RequiresMux && muxComponents.Count == 1)
                    {
                        configuredMux = muxComponents[0];
                    }
                    if (type == Configuration.SystemType.AXRF2 && portComponents.Count == 1)
                    {
                        configuredPortComponents[0] = portComponents[0];
                    }
                    Validate();
                }
            }
        }

        public SignalComponent PrimarySource
        {
            get { return configuredSources[0]; }

            set
            {
                // A wrapper from outside this instance's source pool is ignored. Null is accepted
                // and clears the role.
                if (value != null && !sourceComponents.Contains(value))
                {
                    return;
                }
                // Assigned, not ORed, so the flag reflects only the most recent setter call.
                changed = (configuredSources[0] != value);
                configuredSources[0] = value;
                // Choosing a primary source directly ends any sharing set through
                // SharedSourceChassis. The SecondarySource setter leaves that sharing in place.
                this.sharedSourceChassis = null;
                Validate();
            }
        }

        public Boolean PrimarySourceConfigured { get { return configuredSources[0] != null; } }

        public SignalComponent SecondarySource
        {
            get { return configuredSources[1]; }

            set
            {
                if (value != null && !sourceComponents.Contains(value))
                {
                    return;
                }
                changed = (configuredSources[1] != value);
                configuredSources[1] = value;
                Validate();
            }
        }

        public Boolean SupportsSecondarySource
        {
            get
            {
                // Once split, a secondary source is offered only when both halves have at least
                // two sources each.
                return this.sibling == null ? (sourceComponents.Count > 1) : (this.sourceComponents.Count > 1 && this.sibling.sourceComponents.Count > 1);
            }
        }

        public Boolean SecondarySourceConfigured { get { return configuredSources[1] != null; } }

        public Boolean UsesSharedSource { get { return this.sharedSourceChassis != null;  } }

        public ConfiguredChassis SharedSourceChassis
        {
            get { return this.sharedSourceChassis; }

            // Ignored for Q-type systems and for self-reference. This copies the other chassis's
            // current sources once; later changes there are not followed.
            set
            {
                if (Configuration.IsQType(this.type) || value == this) { return; }
                this.sharedSourceChassis = value;
                if (this.sharedSourceChassis == null)
                {
                    configuredSources[0] = null;
                    configuredSources[1] = null;
                }
                else
                {
                    // These go straight into the array, bypassing the pool check in the
                    // PrimarySource setter, because the other chassis's wrappers are not in this
                    // instance's source list.
                    configuredSources[0] = this.sharedSourceChassis.PrimarySource;
                    configuredSources[1] = this.sharedSourceChassis.SecondarySource;
                }
                Validate();
            }
        }

        public SignalComponent PrimaryDigitizer
        {
            get { return configuredDigitizers[0]; }

            set
            {
                // The check uses the full digitizer pool, which for a source/digitizer includes
                // the wrapper also held as a source.
                if (value != null && !digitizerComponents.Contains(value))
                {
                    return;
                }
                changed = (configuredDigitizers[0] != value);
                configuredDigitizers[0] = value;
                Validate();
            }
        }

        public Boolean PrimaryDigitizerConfigured { get { return configuredDigitizers[0] != null; } }

        public SignalComponent SecondaryDigitizer
        {
            get { return configuredDigitizers[1]; }

            set
            {
                if (value != null && !digitizerComponents.Contains(value))
                {
                    return;
                }
                changed = (configuredDigitizers[1] != value);
                configuredDigitizers[1] = value;
                Validate();
            }
        }

        public Boolean SupportsSecondaryDigitizer
        {
            get
            {
                // No current configuration supports a secondary digitizer
                return false;
            }
        }

        public Boolean SecondaryDigitizerConfigured { get { return configuredDigitizers[1] != null; } }

        public ConfiguredComponent Mux
        {
            get { return configuredMux; }

            set
            {
                // The check uses the full mux pool, not the type-filtered Muxes list.
                if (value != null && !muxComponents.Contains(value))
                {
                    return;
                }
                changed = (configuredMux != value);
                configuredMux = value;
                Validate();
            }
        }

        public Boolean RequiresMux
        {
            // This is also true when the type is None.
            get { return type != Configuration.SystemType.AXRF2; }
        }

        /// <summary>
        /// Number of port-module positions the type uses, from 0 for None to 4. Types not listed,
        /// such as the AXRF16 to AXRF32 family, default to 4, but the Type setter stores those as
        /// AXRF8 anyway.
        /// </summary>
        public UInt16 RequiredPortModules
        {
            get
            {
                switch (type)
                {
                    case Configuration.SystemType.None: return 0;
                    case Configuration.SystemType.AXRF2: return 1;
                    case Configuration.SystemType.AXRF4: return 2;
                    case Configuration.SystemType.AXRF6: return 3;
                    case Configuration.SystemType.AXRF8: return 4;
                    case Configuration.SystemType.AXRFQ4_4: return 1;
                    case Configuration.SystemType.AXRFQ8_8: return 2;
                    case Configuration.SystemType.AXRFQ32: return 4;
                    case Configuration.SystemType.AXRFQ4: return 1;
                    case Configuration.SystemType.AXRFQ8: return 2;
                    case Configuration.SystemType.AXRFQ12: return 3;
                    case Configuration.SystemType.AXRFQ24: return 3;
                    default: return 4;
                }
            }
        }

        public PortComponent GetPortModule(UInt16 portModuleIndex)
        {
            // Indexes beyond the positions the current type uses read as null, even if a module
            // was assigned there under an earlier type.
            return (portModuleIndex < RequiredPortModules) ? configuredPortComponents[portModuleIndex] : null;
        }

        /// <summary>
        /// Converts an absolute channel number to the module serving it. For example, with offset
        /// 8, four-port modules and AXRFQ12 (three positions), channel 13 gives 5, then 5 / 4 =
        /// position 1. Channel 20 gives 12, which is out of range, so null.
        /// </summary>
        public PortComponent GetPortModuleForChannel(UInt16 channel)
        {
            if (channel < this.portChannelOffset) { return null; }
            channel -= this.portChannelOffset;
            UInt16 portsPerModule = PortsPerModule;
            if (channel >= (RequiredPortModules * portsPerModule)) { return null; }
            // This may still be null when the position has no module assigned yet.
            return configuredPortComponents[channel / portsPerModule];
        }

        /// <summary>
        /// Returns false when the position, pool or module family is wrong. It returns true, and
        /// validates, even when the assignment is unchanged.
        /// </summary>
        public Boolean SetPortModule(UInt16 portModuleIndex, PortComponent module)
        {
            if (portModuleIndex >= RequiredPortModules) { return false; }
            if (module != null && !portComponents.Contains(module)) { return false; }
            // A module of the wrong family (Q or not) for the type is refused.
            if (module != null &&
                module.IsQ != Configuration.IsQType(this.Type)) { return false; }
            changed = (configuredPortComponents[portModuleIndex] != module);
            configuredPortComponents[portModuleIndex] = module;
            Validate();
            return true;
        }

        public string GetPortModuleChannelNumbers(UInt16 portModuleIndex)
        {
            if (portModuleIndex < RequiredPortModules)
            {
                UInt16 portsPerModule = PortsPerModule;
                // Builds a 1-based inclusive range. For example, offset 8, four ports and index 1
                // give minChannel 12 and maxChannel 16, shown as "Channel 13 - 16".
                UInt16 minChannel = (UInt16)(this.portChannelOffset + (portModuleIndex * portsPerModule));
                UInt16 maxChannel = (UInt16)(minChannel + portsPerModule);
                return string.Format("Channel {0} - {1}", minChannel + 1, maxChannel);
            }
            return "Channel -- - --";
        }

        public string GetChannelNumbers()
        {
            // For example, offset 0 with four two-port modules gives "1 - 8". With type None there
            // are no modules, so the range reads offset + 1 to offset, such as "1 - 0".
            UInt16 maxChannel = (UInt16)(this.portChannelOffset + PortsPerModule * RequiredPortModules);
            return string.Format("{0} - {1}", this.portChannelOffset + 1, maxChannel);
        }

        public UInt16 PortNumberOffset
        {
            get { return this.portChannelOffset; }
            set
            {
                // Values above 24 are dropped without error, and the offset keeps its previous
                // value.
                if (value <= 24) { this.portChannelOffset = value; }
            }
        }

        /// <summary>
        /// For example, AXRF8 with two-port modules gives 4 × 2 = 8.
        /// </summary>
        public UInt16 TotalPorts { get { return (UInt16)(this.RequiredPortModules * this.PortsPerModule); } }

        public UInt16 PortsPerModule
        {
            get
            {
                // Takes the port count of the first pool module of the type's family (Q or not). An
                // empty pool defaults to 2.
                return (UInt16)(PortModules.Count > 0 ? PortModules[0].Ports : 2); 
            }
        }

        public UInt16 GetPartnerPort(UInt16 port)
        {
            // Pairs neighbouring ports by flipping the lowest bit: 4 and 5, 6 and 7. With offset 0
            // and eight ports, port 5 gives 4, while port 8 or higher gives 65535.
            return port >= this.portChannelOffset + TotalPorts ? (UInt16)65535 : (UInt16)(port ^ 1);
        }


        /// <summary>
        /// These return the internal pools themselves, so a caller changing the list changes what
        /// the role setters accept.
        /// </summary>
        public List<SignalComponent> Sources { get { return sourceComponents; } }
        public List<SignalComponent> Digitizers { get { return digitizerComponents; } }
        public List<ConfiguredComponent> Muxes { 
            get
            {
                // With no type, the whole pool is returned itself. Otherwise a new filtered list
                // is built on each call, with AfRFDM muxes for Q types and all other muxes for
                // non-Q types.
                if (this.type == Configuration.SystemType.None) { return muxComponents; }
                List<ConfiguredComponent> muxes = new List<ConfiguredComponent>();
                foreach (ConfiguredComponent c in this.muxComponents)
                {
                    if (Configuration.IsQType(this.type) && c.Component.Main.Type == ModuleType.AfRFDM) { muxes.Add(c); }
                    if (!Configuration.IsQType(this.type) && c.Component.Main.Type != ModuleType.AfRFDM) { muxes.Add(c); }
                }
                return muxes;
            } }
        public List<PortComponent> PortModules 
        { 
            get
            {
                // Filtered the same way as Muxes: AfQRPM modules for Q types, every other port
                // module otherwise, and the pool itself when no type is set.
                if (this.type == Configuration.SystemType.None) { return portComponents; }
                List<PortComponent> portMods = new List<PortComponent>();
                foreach (PortComponent c in this.portComponents)
                {
                    if (Configuration.IsQType(this.type) && c.Component.Main.Type == ModuleType.AfQRPM) { portMods.Add(c); }
                    if (!Configuration.IsQType(this.type) && c.Component.Main.Type != ModuleType.AfQRPM) { portMods.Add(c); }
                }
                return portMods;
            } 
        }

        /// <summary>
        /// Searches port modules, then sources, digitizers and muxes, and returns the first match.
        /// Port modules match only on their main slot. The others also match on the slot of their
        /// supporting module when there is one. A source/digitizer is found through the source list
        /// first. Null means no module in this instance uses that slot.
        /// </summary>
        public ConfiguredComponent GetComponentInSlot(UInt16 slot)
        {
            foreach (ConfiguredComponent c in this.portComponents)
            {
                if (c.Component.Main.Slot == slot)
                {
                    return c;
                }
            }
            foreach (ConfiguredComponent c in this.sourceComponents)
            {
                if (c.Component.Main.Slot == slot || (c.Component.Supported && c.Component.Supporting.Slot == slot))
                {
                    return c;
                }
            }
            foreach (ConfiguredComponent c in this.digitizerComponents)
            {
                if (c.Component.Main.Slot == slot || (c.Component.Supported && c.Component.Supporting.Slot == slot))
                {
                    return c;
                }
            }
            foreach (ConfiguredComponent c in this.muxComponents)
            {
                if (c.Component.Main.Slot == slot || (c.Component.Supported && c.Component.Supporting.Slot == slot))
                {
                    return c;
                }
            }
            return null;
        }

        private void component_OnConfigurationChange(object source, Configuration.ConfigurationChangeEvent e)
        {
            // The event argument is ignored. Validity is always recomputed from the full
            // configuration, and Validate has already raised the event once when a type is set, so
            // subscribers can get two notifications for one component change.
            Validate();

            // the top-level will care whether the subsystem has become valid/invalid, but won't be
            // watching each individual component.  Generate an event to notify that level.
            if (OnConfigurationChange != null)
            {
                OnConfigurationChange(this, new Configuration.ConfigurationChangeEvent(Valid));
            }
        }
    }
}
