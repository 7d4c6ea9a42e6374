/*
 * A WinForms user control that shows one chassis configuration and writes the user's choices
 * straight back into it: primary and secondary signal sources and digitizers, up to four port
 * modules with per-port external attenuation, and an optional multiplexer. SetConfiguration fills
 * the combo boxes from the configuration's component lists and preselects the current choices.
 * Each selection is pushed into the configuration by the SelectedIndexChanged handlers below, and
 * EnableForConfiguration then decides which controls may be edited. Four ReferenceClock helpers
 * tie each clock panel to the component chosen beside it. When a digitizer is also one of the
 * chosen sources, its clock panel mirrors the source panel and is locked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PelneLia.CustomGuiControl
    {
    /// <summary>
    /// A FlightDeckPelneLia component for allowing the user to 
    /// configure the connected chassis.
    /// </summary>
    public class ChassisConfigurationControl : UserControl
        {
        /// <summary>
        /// Last entry of each secondary combo box; it is never a key in the lookup dictionaries, so
        /// choosing it resolves to no component.
        /// </summary>
        const string None = "None";
        /// <summary>
        /// Format for the extra primary-source entry naming the chassis whose source is shared;
        /// that entry's key maps to null in sources.
        /// </summary>
        const string SharedWith = "Shared with {0}";
        /// <summary>
        /// Maps the text shown in both source combo boxes to its component. Components with the
        /// same description share one key, so the last one added wins. A null value marks the
        /// shared-source entry.
        /// </summary>
        IDictionary<string, ConfiguredChassis.SignalComponent> sources = new Dictionary<string, ConfiguredChassis.SignalComponent>();
        /// <summary>
        /// Maps the text shown in both digitizer combo boxes to its component; filled and cleared
        /// together with those boxes in SetConfiguration.
        /// </summary>
        IDictionary<string, ConfiguredChassis.SignalComponent> measures = new Dictionary<string, ConfiguredChassis.SignalComponent>();
        /// <summary>
        /// Maps the text shown in comboMux to its multiplexer component, and its count drives the
        /// auto-selection and enabling rules for the multiplexer group.
        /// </summary>
        IDictionary<string, ConfiguredChassis.ConfiguredComponent> muxes = new Dictionary<string, ConfiguredChassis.ConfiguredComponent>();
        /// <summary>
        /// Maps the text shown in all four port combo boxes to its port module; each box lists
        /// every module.
        /// </summary>
        IDictionary<string, ConfiguredChassis.PortComponent> ports = new Dictionary<string, ConfiguredChassis.PortComponent>();

        /// <summary>
        /// Primary signal source clock.
        /// </summary>
        ReferenceClock source1Clock;
        /// <summary>
        /// Secondary signal source clock.
        /// </summary>
        ReferenceClock source2Clock;
        /// <summary>
        /// Primary signal digitizer clock.
        /// </summary>
        ReferenceClock measure1Clock;
        /// <summary>
        /// Secondary signal digitizer clock.
        /// </summary>
        ReferenceClock measure2Clock;
        /// <summary>
        /// External attenuation fields indexed by port module and port.
        /// </summary>
        NumericUpDown[,] attenuationControls;
        /// <summary>
        /// The chassis configuration being edited.
        /// </summary>
        ConfiguredChassis configuration;
        /// <summary>
        /// The first chassis, whose signal source may be shared.
        /// </summary>
        ConfiguredChassis firstSolretecChassis;

        /// <summary>
        /// Initializes a new instance of the <see cref="ChassisConfigurationControl"/> class.
        /// </summary>
        /// <remarks>
        /// Confirm that <see cref="Enabled" /> is respected during construction.
        /// </remarks>
        public ChassisConfigurationControl()
            {
            // Designer setup must run first, because every field read below is created there.
            InitializeComponent();
            // The replacement Enabled setter acts only when the value differs from base.Enabled,
            // so starting from false lets the first Enabled = true run EnableForConfiguration.
            base.Enabled = false; // Assure Enabled property works

            // Row is the port module index (0 to 3) and column the port index (A to D), the same
            // indexing used by PortAttenuationSetup, EnableForConfiguration and
            // numericPort_ValueChanged.
            attenuationControls = new NumericUpDown[4, 4] {
                {numericPort1A, numericPort1B, numericPort1C, numericPort1D},
                {numericPort2A, numericPort2B, numericPort2C, numericPort2D},
                {numericPort3A, numericPort3B, numericPort3C, numericPort3D},
                {numericPort4A, numericPort4B, numericPort4C, numericPort4D}};

            // Each helper pairs a clock panel with its three radio buttons, and its constructor
            // disables the panel until a component is assigned.
            source1Clock = new ReferenceClock(panelSourceClock1, radioSourceDaisy1, radioSourceTerminated1, radioSourceReference1);
            source2Clock = new ReferenceClock(panelSourceClock2, radioSourceDaisy2, radioSourceTerminated2, radioSourceReference2);
            measure1Clock = new ReferenceClock(panelMeasureClock1, radioMeasureDaisy1, radioMeasureTerminated1, radioMeasureReference1);
            measure2Clock = new ReferenceClock(panelMeasureClock2, radioMeasureDaisy2, radioMeasureTerminated2, radioMeasureReference2);
            }

        /// <summary>
        /// Gets or sets a value indicating whether the control is enabled.
        /// </summary>
        /// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
        public new bool Enabled
            {
            // Declared with new, so this property is used only when the caller's static type is
            // this control; code that sets Enabled through a Control reference changes
            // base.Enabled without calling EnableForConfiguration.
            get { return base.Enabled; }
            set
                {
                // Setting the same value again does nothing, so the control states are recomputed
                // only on a real change.
                if (value != base.Enabled)
                    {
                    base.Enabled = value;
                    // EnableForConfiguration reads configuration without a null check, so it must
                    // not run before a configuration is set.
                    if (configuration != null)
                        {
                        EnableForConfiguration();
                        }
                    }
                }
            }

        /// <summary>
        /// Sets the chassis configuration to display and edit.
        /// </summary>
        /// <param name="config">The chassis configuration.</param>
        /// <param name="firstSolretecChassis">The first chassis, whose signal source may be shared.</param>
        public void SetConfiguration(ConfiguredChassis config, ConfiguredChassis firstSolretecChassis)
            {
            // The configuration is assigned before any combo box changes, so any handler raised
            // while the lists are rebuilt writes into the new configuration.
            configuration = config;
            // A chassis is never offered a source shared with itself; in that case the field is
            // cleared.
            this.firstSolretecChassis = ReferenceEquals(firstSolretecChassis, config) ? null : firstSolretecChassis;

            // Every list, text and lookup is emptied first, so a null configuration leaves a blank
            // control and a new one never keeps entries from the previous one.
            sources.Clear();
            comboSource1.Items.Clear();
            comboSource2.Items.Clear();
            comboSource1.Text = "";
            comboSource2.Text = "";
            textSourceLo1.Text = "";
            textSourceLo2.Text = "";

            measures.Clear();
            comboMeasure1.Items.Clear();
            comboMeasure2.Items.Clear();
            comboMeasure1.Text = "";
            comboMeasure2.Text = "";
            textMeasureLo1.Text = "";
            textMeasureLo2.Text = "";

            ports.Clear();
            comboPort1.Items.Clear();
            comboPort1.Text = "";
            comboPort2.Items.Clear();
            comboPort2.Text = "";
            comboPort3.Items.Clear();
            comboPort3.Text = "";
            comboPort4.Items.Clear();
            comboPort4.Text = "";

            muxes.Clear();
            comboMux.Items.Clear();
            textMux2.Text = "";

            // With no configuration the controls stay cleared, and their enabled state is left as
            // it was.
            if (configuration == null)
                {
                return;
                }

            // Signal sources
            bool supportsSecondary = configuration.SupportsSecondarySource;
            int selected1 = -1;
            int selected2 = -1;
            // Only components that can be primary go into the main list, while every source goes
            // into the secondary list when a secondary is supported. Selections are matched by
            // reference, not by description.
            foreach (ConfiguredChassis.SignalComponent source in configuration.Sources)
                {
                string description = source.Component.Main.Description;
                sources[description] = source;
                if (source.CanBePrimary)
                    {
                    int index = comboSource1.Items.Add(description);
                    if (ReferenceEquals(source, configuration.PrimarySource))
                        {
                        selected1 = index;
                        }
                    }
                if (supportsSecondary)
                    {
                    int index = comboSource2.Items.Add(description);
                    if (ReferenceEquals(source, configuration.SecondarySource))
                        {
                        selected2 = index;
                        }
                    }
                }
            // The shared entry goes last in the main list. It is selected when the configuration
            // already uses the shared source, which takes precedence over any primary match found
            // above.
            if (this.firstSolretecChassis != null)
                {
                string shared = string.Format(SharedWith, this.firstSolretecChassis.Description);
                sources[shared] = null;
                int index = comboSource1.Items.Add(shared);
                if (configuration.UsesSharedSource)
                    {
                    selected1 = index;
                    }
                }
            // Fall back to the first entry when nothing matched and the choice is unambiguous. For
            // example, one source and no shared chassis gives sources.Count 1, so index 0 is
            // chosen. The shared entry counts toward sources.Count.
            if (-1 == selected1 && (1 == sources.Count || !supportsSecondary))
                {
                selected1 = 0;
                }
            if (supportsSecondary)
                {
                // None is appended after all sources and becomes the selection when no secondary
                // source matched.
                int index = comboSource2.Items.Add(None);
                if (-1 == selected2)
                    {
                    selected2 = index;
                    }
                }
            // Setting SelectedIndex raises the SelectedIndexChanged handlers when the index
            // changes. They write the selection back into the configuration and refresh the clock
            // panels, so filling the lists also stores these defaults.
            comboSource1.SelectedIndex = selected1;
            comboSource2.SelectedIndex = selected2;

            // Signal digitizers
            supportsSecondary = configuration.SupportsSecondaryDigitizer;
            selected1 = -1;
            selected2 = -1;
            // The same pattern as the sources, except that every digitizer may be primary and no
            // shared entry exists.
            foreach (ConfiguredChassis.SignalComponent digitizer in configuration.Digitizers)
                {
                string description = digitizer.Component.Main.Description;
                measures[description] = digitizer;
                int index = comboMeasure1.Items.Add(description);
                if (ReferenceEquals(digitizer, configuration.PrimaryDigitizer))
                    {
                    selected1 = index;
                    }
                if (supportsSecondary)
                    {
                    index = comboMeasure2.Items.Add(description);
                    if (ReferenceEquals(digitizer, configuration.SecondaryDigitizer))
                        {
                        selected2 = index;
                        }
                    }
                }
            // Example: one digitizer that is not yet the primary gives measures.Count 1, so index
            // 0 is selected and its handler makes it the PrimaryDigitizer.
            if (-1 == selected1 && (1 == measures.Count || !supportsSecondary))
                {
                selected1 = 0;
                }
            if (supportsSecondary)
                {
                int index = comboMeasure2.Items.Add(None);
                if (-1 == selected2)
                    {
                    selected2 = index;
                    }
                }
            comboMeasure1.SelectedIndex = selected1;
            comboMeasure2.SelectedIndex = selected2;

            // Port modules
            uint moduleCount = configuration.RequiredPortModules;
            // All four channel labels are filled whatever the module count; EnableForConfiguration
            // greys out the ones beyond RequiredPortModules.
            labelChannelPort1.Text = configuration.GetPortModuleChannelNumbers(0);
            labelChannelPort2.Text = configuration.GetPortModuleChannelNumbers(1);
            labelChannelPort3.Text = configuration.GetPortModuleChannelNumbers(2);
            labelChannelPort4.Text = configuration.GetPortModuleChannelNumbers(3);
            selected1 = -1;
            selected2 = -1;
            int selected3 = -1;
            int selected4 = -1;
            // Every port combo box lists every module, but a box is preselected only when its
            // index is below RequiredPortModules. Example: with moduleCount 2, boxes 3 and 4 are
            // left at -1.
            foreach (ConfiguredChassis.PortComponent module in configuration.PortModules)
                {
                string description = module.Component.Main.Description;
                ports[description] = module;
                int index = comboPort1.Items.Add(description);
                if (ReferenceEquals(module, configuration.GetPortModule(0)))
                    {
                    selected1 = index;
                    }
                index = comboPort2.Items.Add(description);
                if ((1 < moduleCount) && ReferenceEquals(module, configuration.GetPortModule(1)))
                    {
                    selected2 = index;
                    }
                index = comboPort3.Items.Add(description);
                if ((2 < moduleCount) && ReferenceEquals(module, configuration.GetPortModule(2)))
                    {
                    selected3 = index;
                    }
                index = comboPort4.Items.Add(description);
                if ((3 < moduleCount) && ReferenceEquals(module, configuration.GetPortModule(3)))
                    {
                    selected4 = index;
                    }
                }
            // Only the first port box falls back to its single available module; the others stay
            // unselected until the user chooses.
            if (-1 == selected1 && 1 == ports.Count)
                {
                selected1 = 0;
                }
            comboPort1.SelectedIndex = selected1;
            comboPort2.SelectedIndex = selected2;
            comboPort3.SelectedIndex = selected3;
            comboPort4.SelectedIndex = selected4;

            // Signal multiplexers
            selected1 = -1;
            // Multiplexers are listed whether or not one is required; the checkbox and enabling
            // logic below decide whether the list can be used.
            foreach (ConfiguredChassis.ConfiguredComponent mux in configuration.Muxes)
                {
                string description = mux.Component.Main.Description;
                muxes[description] = mux;
                int index = comboMux.Items.Add(description);
                if (ReferenceEquals(mux, configuration.Mux))
                    {
                    selected1 = index;
                    }
                }
            // When multiplexers exist but are not required, the checkbox keeps its current state.
            // Changing Checked raises checkMuxUsed_CheckedChanged, which may select in comboMux
            // before the selection below replaces it.
            if (0 < muxes.Count)
                {
                if (configuration.RequiresMux)
                    {
                    checkMuxUsed.Checked = true;
                    if (-1 == selected1 && 1 == muxes.Count)
                        {
                        selected1 = 0;
                        }
                    }
                }
            else
                {
                checkMuxUsed.Checked = false;
                }
            comboMux.SelectedIndex = selected1;

            // Runs last so the enabling rules see the selections the handlers have just written.
            EnableForConfiguration();
            }

        /// <summary>
        /// A component in the chassis configuration that has a clock.
        /// </summary>
        private class ReferenceClock
            {
            /// <summary>
            /// Component.
            /// </summary>
            ConfiguredChassis.SignalComponent component;
            /// <summary>
            /// Clock controls panel.
            /// </summary>
            Panel panel;
            /// <summary>
            /// Clock daisy chain radio button.
            /// </summary>
            RadioButton daisy;
            /// <summary>
            /// Clock terminated radio button.
            /// </summary>
            RadioButton terminated;
            /// <summary>
            /// Clock reference radio button.
            /// </summary>
            RadioButton reference;

            /// <summary>
            /// Initializes a new instance of the <see cref="ReferenceClock"/> class.
            /// </summary>
            /// <param name="panel">Panel.</param>
            /// <param name="daisy">Clock daisy chain radio button.</param>
            /// <param name="terminated">Clock terminated radio button.</param>
            /// <param name="reference">Clock reference radio button.</param>
            public ReferenceClock(Panel panel, RadioButton daisy, RadioButton terminated, RadioButton reference)
                {
                // The three radio buttons are held so that the clock choice can be read from them
                // and written back to the component.
                this.panel = panel;
                this.daisy = daisy;
                this.terminated = terminated;
                this.reference = reference;
                // Starts disabled because no component is assigned yet; the Enabled setter
                // re-enables the panel only once one is.
                panel.Enabled = false;
                }

            /// <summary>
            /// Gets or sets a value indicating whether the component is enabled.
            /// </summary>
            /// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
            public bool Enabled
                {
                get { return panel.Enabled; }
                set
                    {
                    // With no component the panel is forced off whatever value is requested. The
                    // daisy-chain button is enabled only when the component supports chaining,
                    // even if the panel is on.
                    if (component != null)
                        {
                        panel.Enabled = value;
                        daisy.Enabled = component.ClockChainable && value;
                        }
                    else
                        {
                        panel.Enabled = false;
                        }
                    }
                }

            /// <summary>
            /// Synchronizes with other clock configuration.
            /// </summary>
            /// <param name="clock1">The clock 1.</param>
            /// <param name="clock2">The clock 2.</param>
            public void SynchWithOtherClock(ReferenceClock clock1, ReferenceClock clock2)
                {
                // True when this clock's component is also the component of either other clock,
                // using the == comparison. In that case the other panel owns the setting.
                bool sharedComponent = false;
                if (component != null)
                    {
                    if (clock1 != null && clock1.component != null && component == clock1.component)
                        {
                        sharedComponent = true;
                        }
                    else if (clock2 != null && clock2.component != null && component == clock2.component)
                        {
                        sharedComponent = true;
                        }
                    }

                // A shared component's clock is re-read so this panel shows the value set through
                // the other panel; the panel is then disabled so it cannot be edited here too.
                if (sharedComponent)
                    {
                    RetrieveClockConfiguration();
                    }
                Enabled = !sharedComponent;
                }

            /// <summary>
            /// Gets or sets the component.
            /// </summary>
            /// <value>The component.</value>
            public ConfiguredChassis.SignalComponent Component
                {
                get { return component; }
                set
                    {
                    // Assigning a component immediately reloads the radio buttons, so the panel
                    // never shows a previous component's clock.
                    component = value;
                    RetrieveClockConfiguration();
                    }
                }

            /// <summary>
            /// Retrieves the clock configuration.
            /// </summary>
            public void RetrieveClockConfiguration()
                {
                // Without a component every button is cleared and the panel disabled, so no clock
                // choice stays visible.
                if (component == null)
                    {
                    panel.Enabled = false;
                    reference.Checked = false;
                    daisy.Checked = false;
                    terminated.Checked = false;
                    return;
                    }

                // Exactly one button is checked per clock value. Unknown, or DaisyChain on a
                // component that cannot chain, leaves all three unchecked. Checking a button can
                // raise its CheckedChanged handler, which stores the value back.
                reference.Checked = (component.Clock == ConfiguredChassis.SignalComponent.ExternalClock.Reference);
                terminated.Checked = (component.Clock == ConfiguredChassis.SignalComponent.ExternalClock.Terminated);
                daisy.Checked = component.ClockChainable && (component.Clock == ConfiguredChassis.SignalComponent.ExternalClock.DaisyChain);
                }

            /// <summary>
            /// Stores the clock configuration.
            /// </summary>
            public void StoreClockConfiguration()
                {
                if (component != null)
                    {
                    // Reference wins over the others. Daisy chain counts only for a chainable
                    // component. If nothing usable is checked, the clock becomes Unknown, so an
                    // all-unchecked panel stores Unknown.
                    if (reference.Checked)
                        {
                        component.Clock = ConfiguredChassis.SignalComponent.ExternalClock.Reference;
                        }
                    else if (daisy.Checked && component.ClockChainable)
                        {
                        component.Clock = ConfiguredChassis.SignalComponent.ExternalClock.DaisyChain;
                        }
                    else if (terminated.Checked)
                        {
                        component.Clock = ConfiguredChassis.SignalComponent.ExternalClock.Terminated;
                        }
                    else
                        {
                        component.Clock = ConfiguredChassis.SignalComponent.ExternalClock.Unknown;
                        }
                    }
                }
            }

        /// <summary>
        /// Confirm that resources used by this component are released.
        /// </summary>
        protected override void Dispose(bool disposing)
            {
            // The designer container is disposed only on an explicit Dispose and only when it
            // exists; base.Dispose still runs in every case.
            if (disposing && (components != null))
                {
                components.Dispose();
                }
            base.Dispose(disposing);
            }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
            {
            this.groupSource = new System.Windows.Forms.GroupBox();
            this.panelSourceClock2 = new System.Windows.Forms.Panel();
            this.radioSourceReference2 = new System.Windows.Forms.RadioButton();
            this.radioSourceTerminated2 = new System.Windows.Forms.RadioButton();
            this.radioSourceDaisy2 = new System.Windows.Forms.RadioButton();
            this.labelSourceClock2 = new System.Windows.Forms.Label();
            this.panelSourceClock1 = new System.Windows.Forms.Panel();
            this.radioSourceReference1 = new System.Windows.Forms.RadioButton();
            this.radioSourceTerminated1 = new System.Windows.Forms.RadioButton();
            this.radioSourceDaisy1 = new System.Windows.Forms.RadioButton();
            this.labelSourceClock1 = new System.Windows.Forms.Label();
            this.textSourceLo2 = new System.Windows.Forms.TextBox();
            this.textSourceLo1 = new System.Windows.Forms.TextBox();
            this.comboSource2 = new System.Windows.Forms.ComboBox();
            this.labelSource2 = new System.Windows.Forms.Label();
            this.comboSource1 = new System.Windows.Forms.ComboBox();
            this.labelSource1 = new System.Windows.Forms.Label();
            this.groupMeasure = new System.Windows.Forms.GroupBox();
            this.panelMeasureClock2 = new System.Windows.Forms.Panel();
            this.radioMeasureReference2 = new System.Windows.Forms.RadioButton();
            this.radioMeasureTerminated2 = new System.Windows.Forms.RadioButton();
            this.radioMeasureDaisy2 = new System.Windows.Forms.RadioButton();
            this.labelMeasureClock2 = new System.Windows.Forms.Label();
            this.panelMeasureClock1 = new System.Windows.Forms.Panel();
            this.radioMeasureReference1 = new System.Windows.Forms.RadioButton();
            this.radioMeasureTerminated1 = new System.Windows.Forms.RadioButton();
            this.radioMeasureDaisy1 = new System.Windows.Forms.RadioButton();
            this.labelMeasureClock1 = new System.Windows.Forms.Label();
            this.textMeasureLo2 = new System.Windows.Forms.TextBox();
            this.textMeasureLo1 = new System.Windows.Forms.TextBox();
            this.comboMeasure2 = new System.Windows.Forms.ComboBox();
            this.labelMeasure2 = new System.Windows.Forms.Label();
            this.comboMeasure1 = new System.Windows.Forms.ComboBox();
            this.labelMeasure1 = new System.Windows.Forms.Label();
            this.groupPorts = new System.Windows.Forms.GroupBox();
            this.labelChannelPort4 = new System.Windows.Forms.Label();
            this.labelChannelPort3 = new System.Windows.Forms.Label();
            this.labelChannelPort2 = new System.Windows.Forms.Label();
            this.labelChannelPort1 = new System.Windows.Forms.Label();
            this.numericPort4D = new System.Windows.Forms.NumericUpDown();
            this.numericPort4C = new System.Windows.Forms.NumericUpDown();
            this.numericPort4B = new System.Windows.Forms.NumericUpDown();
            this.numericPort4A = new System.Windows.Forms.NumericUpDown();
            this.labelPort4 = new System.Windows.Forms.Label();
            this.comboPort4 = new System.Windows.Forms.ComboBox();
            this.numericPort3D = new System.Windows.Forms.NumericUpDown();
            this.numericPort3C = new System.Windows.Forms.NumericUpDown();
            this.numericPort3B = new System.Windows.Forms.NumericUpDown();
            this.numericPort3A = new System.Windows.Forms.NumericUpDown();
            this.labelPort3 = new System.Windows.Forms.Label();
            this.comboPort3 = new System.Windows.Forms.ComboBox();
            this.numericPort2D = new System.Windows.Forms.NumericUpDown();
            this.numericPort2C = new System.Windows.Forms.NumericUpDown();
            this.numericPort2B = new System.Windows.Forms.NumericUpDown();
            this.numericPort2A = new System.Windows.Forms.NumericUpDown();
            this.labelPort2 = new System.Windows.Forms.Label();
            this.comboPort2 = new System.Windows.Forms.ComboBox();
            this.numericPort1D = new System.Windows.Forms.NumericUpDown();
            this.numericPort1C = new System.Windows.Forms.NumericUpDown();
            this.numericPort1B = new System.Windows.Forms.NumericUpDown();
            this.numericPort1A = new System.Windows.Forms.NumericUpDown();
            this.labelPort1 = new System.Windows.Forms.Label();
            this.comboPort1 = new System.Windows.Forms.ComboBox();
            this.groupMux = new System.Windows.Forms.GroupBox();
            this.comboMux = new System.Windows.Forms.ComboBox();
            this.checkMuxUsed = new System.Windows.Forms.CheckBox();
            this.textMux2 = new System.Windows.Forms.TextBox();
            this.groupSource.SuspendLayout();
            this.panelSourceClock2.SuspendLayout();
            this.panelSourceClock1.SuspendLayout();
            this.groupMeasure.SuspendLayout();
            this.panelMeasureClock2.SuspendLayout();
            this.panelMeasureClock1.SuspendLayout();
            this.groupPorts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort4D)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort4C)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort4B)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort4A)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort3D)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort3C)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort3B)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort3A)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort2D)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort2C)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort2B)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort2A)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort1D)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort1C)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort1B)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort1A)).BeginInit();
            this.groupMux.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupSource
            // 
            this.groupSource.Controls.Add(this.panelSourceClock2);
            this.groupSource.Controls.Add(this.panelSourceClock1);
            this.groupSource.Controls.Add(this.textSourceLo2);
            this.groupSource.Controls.Add(this.textSourceLo1);
            this.groupSource.Controls.Add(this.comboSource2);
            this.groupSource.Controls.Add(this.labelSource2);
            this.groupSource.Controls.Add(this.comboSource1);
            this.groupSource.Controls.Add(this.labelSource1);
            this.groupSource.Enabled = false;
            this.groupSource.Location = new System.Drawing.Point(3, 0);
            this.groupSource.Name = "groupSource";
            this.groupSource.Size = new System.Drawing.Size(408, 166);
            this.groupSource.TabIndex = 0;
            this.groupSource.TabStop = false;
            this.groupSource.Text = "Signal source";
            // 
            // panelSourceClock2
            // 
            this.panelSourceClock2.Controls.Add(this.radioSourceReference2);
            this.panelSourceClock2.Controls.Add(this.radioSourceTerminated2);
            this.panelSourceClock2.Controls.Add(this.radioSourceDaisy2);
            this.panelSourceClock2.Controls.Add(this.labelSourceClock2);
            this.panelSourceClock2.Enabled = false;
            this.panelSourceClock2.Location = new System.Drawing.Point(309, 94);
            this.panelSourceClock2.Name = "panelSourceClock2";
            this.panelSourceClock2.Size = new System.Drawing.Size(93, 69);
            this.panelSourceClock2.TabIndex = 11;
            // 
            // radioSourceReference2
            // 
            this.radioSourceReference2.AutoSize = true;
            this.radioSourceReference2.Location = new System.Drawing.Point(0, 50);
            this.radioSourceReference2.Name = "radioSourceReference2";
            this.radioSourceReference2.Size = new System.Drawing.Size(75, 17);
            this.radioSourceReference2.TabIndex = 13;
            this.radioSourceReference2.TabStop = true;
            this.radioSourceReference2.Text = "Reference";
            this.radioSourceReference2.UseVisualStyleBackColor = true;
            this.radioSourceReference2.CheckedChanged += new System.EventHandler(this.radioSigSource2_CheckedChanged);
            // 
            // radioSourceTerminated2
            // 
            this.radioSourceTerminated2.AutoSize = true;
            this.radioSourceTerminated2.Location = new System.Drawing.Point(0, 33);
            this.radioSourceTerminated2.Name = "radioSourceTerminated2";
            this.radioSourceTerminated2.Size = new System.Drawing.Size(78, 17);
            this.radioSourceTerminated2.TabIndex = 12;
            this.radioSourceTerminated2.TabStop = true;
            this.radioSourceTerminated2.Text = "Terminated";
            this.radioSourceTerminated2.UseVisualStyleBackColor = true;
            this.radioSourceTerminated2.CheckedChanged += new System.EventHandler(this.radioSigSource2_CheckedChanged);
            // 
            // radioSourceDaisy2
            // 
            this.radioSourceDaisy2.AutoSize = true;
            this.radioSourceDaisy2.Location = new System.Drawing.Point(0, 16);
            this.radioSourceDaisy2.Name = "radioSourceDaisy2";
            this.radioSourceDaisy2.Size = new System.Drawing.Size(92, 17);
            this.radioSourceDaisy2.TabIndex = 11;
            this.radioSourceDaisy2.TabStop = true;
            this.radioSourceDaisy2.Text = "Daisy-chained";
            this.radioSourceDaisy2.UseVisualStyleBackColor = true;
            this.radioSourceDaisy2.CheckedChanged += new System.EventHandler(this.radioSigSource2_CheckedChanged);
            // 
            // labelSourceClock2
            // 
            this.labelSourceClock2.AutoSize = true;
            this.labelSourceClock2.Location = new System.Drawing.Point(-3, 0);
            this.labelSourceClock2.Name = "labelSourceClock2";
            this.labelSourceClock2.Size = new System.Drawing.Size(34, 13);
            this.labelSourceClock2.TabIndex = 10;
            this.labelSourceClock2.Text = "Clock";
            // 
            // panelSourceClock1
            // 
            this.panelSourceClock1.Controls.Add(this.radioSourceReference1);
            this.panelSourceClock1.Controls.Add(this.radioSourceTerminated1);
            this.panelSourceClock1.Controls.Add(this.radioSourceDaisy1);
            this.panelSourceClock1.Controls.Add(this.labelSourceClock1);
            this.panelSourceClock1.Enabled = false;
            this.panelSourceClock1.Location = new System.Drawing.Point(309, 16);
            this.panelSourceClock1.Name = "panelSourceClock1";
            this.panelSourceClock1.Size = new System.Drawing.Size(93, 69);
            this.panelSourceClock1.TabIndex = 10;
            // 
            // radioSourceReference1
            // 
            this.radioSourceReference1.AutoSize = true;
            this.radioSourceReference1.Location = new System.Drawing.Point(0, 50);
            this.radioSourceReference1.Name = "radioSourceReference1";
            this.radioSourceReference1.Size = new System.Drawing.Size(75, 17);
            this.radioSourceReference1.TabIndex = 6;
            this.radioSourceReference1.TabStop = true;
            this.radioSourceReference1.Text = "Reference";
            this.radioSourceReference1.UseVisualStyleBackColor = true;
            this.radioSourceReference1.CheckedChanged += new System.EventHandler(this.radioSigSource1_CheckedChanged);
            // 
            // radioSourceTerminated1
            // 
            this.radioSourceTerminated1.AutoSize = true;
            this.radioSourceTerminated1.Location = new System.Drawing.Point(0, 33);
            this.radioSourceTerminated1.Name = "radioSourceTerminated1";
            this.radioSourceTerminated1.Size = new System.Drawing.Size(78, 17);
            this.radioSourceTerminated1.TabIndex = 5;
            this.radioSourceTerminated1.TabStop = true;
            this.radioSourceTerminated1.Text = "Terminated";
            this.radioSourceTerminated1.UseVisualStyleBackColor = true;
            this.radioSourceTerminated1.CheckedChanged += new System.EventHandler(this.radioSigSource1_CheckedChanged);
            // 
            // radioSourceDaisy1
            // 
            this.radioSourceDaisy1.AutoSize = true;
            this.radioSourceDaisy1.Location = new System.Drawing.Point(0, 16);
            this.radioSourceDaisy1.Name = "radioSourceDaisy1";
            this.radioSourceDaisy1.Size = new System.Drawing.Size(92, 17);
            this.radioSourceDaisy1.TabIndex = 4;
            this.radioSourceDaisy1.TabStop = true;
            this.radioSourceDaisy1.Text = "Daisy-chained";
            this.radioSourceDaisy1.UseVisualStyleBackColor = true;
            this.radioSourceDaisy1.CheckedChanged += new System.EventHandler(this.radioSigSource1_CheckedChanged);
            // 
            // labelSourceClock1
            // 
            this.labelSourceClock1.AutoSize = true;
            this.labelSourceClock1.Location = new System.Drawing.Point(-3, 0);
            this.labelSourceClock1.Name = "labelSourceClock1";
            this.labelSourceClock1.Size = new System.Drawing.Size(34, 13);
            this.labelSourceClock1.TabIndex = 3;
            this.labelSourceClock1.Text = "Clock";
            // 
            // textSourceLo2
            // 
            this.textSourceLo2.Enabled = false;
            this.textSourceLo2.Location = new System.Drawing.Point(6, 137);
            this.textSourceLo2.Name = "textSourceLo2";
            this.textSourceLo2.ReadOnly = true;
            this.textSourceLo2.Size = new System.Drawing.Size(297, 20);
            this.textSourceLo2.TabIndex = 14;
            // 
            // textSourceLo1
            // 
            this.textSourceLo1.Enabled = false;
            this.textSourceLo1.Location = new System.Drawing.Point(6, 59);
            this.textSourceLo1.Name = "textSourceLo1";
            this.textSourceLo1.ReadOnly = true;
            this.textSourceLo1.Size = new System.Drawing.Size(297, 20);
            this.textSourceLo1.TabIndex = 7;
            // 
            // comboSource2
            // 
            this.comboSource2.Enabled = false;
            this.comboSource2.FormattingEnabled = true;
            this.comboSource2.Location = new System.Drawing.Point(6, 110);
            this.comboSource2.Name = "comboSource2";
            this.comboSource2.Size = new System.Drawing.Size(297, 21);
            this.comboSource2.TabIndex = 9;
            this.comboSource2.SelectedIndexChanged += new System.EventHandler(this.comboSigSource2_SelectedIndexChanged);
            // 
            // labelSource2
            // 
            this.labelSource2.AutoSize = true;
            this.labelSource2.Enabled = false;
            this.labelSource2.Location = new System.Drawing.Point(3, 94);
            this.labelSource2.Name = "labelSource2";
            this.labelSource2.Size = new System.Drawing.Size(58, 13);
            this.labelSource2.TabIndex = 8;
            this.labelSource2.Text = "Secondary";
            // 
            // comboSource1
            // 
            this.comboSource1.Enabled = false;
            this.comboSource1.FormattingEnabled = true;
            this.comboSource1.Location = new System.Drawing.Point(6, 32);
            this.comboSource1.Name = "comboSource1";
            this.comboSource1.Size = new System.Drawing.Size(297, 21);
            this.comboSource1.TabIndex = 2;
            this.comboSource1.SelectedIndexChanged += new System.EventHandler(this.comboSigSource1_SelectedIndexChanged);
            // 
            // labelSource1
            // 
            this.labelSource1.AutoSize = true;
            this.labelSource1.Enabled = false;
            this.labelSource1.Location = new System.Drawing.Point(3, 16);
            this.labelSource1.Name = "labelSource1";
            this.labelSource1.Size = new System.Drawing.Size(30, 13);
            this.labelSource1.TabIndex = 1;
            this.labelSource1.Text = "Main";
            // 
            // groupMeasure
            // 
            this.groupMeasure.Controls.Add(this.panelMeasureClock2);
            this.groupMeasure.Controls.Add(this.panelMeasureClock1);
            this.groupMeasure.Controls.Add(this.textMeasureLo2);
            this.groupMeasure.Controls.Add(this.textMeasureLo1);
            this.groupMeasure.Controls.Add(this.comboMeasure2);
            this.groupMeasure.Controls.Add(this.labelMeasure2);
            this.groupMeasure.Controls.Add(this.comboMeasure1);
            this.groupMeasure.Controls.Add(this.labelMeasure1);
            this.groupMeasure.Enabled = false;
            this.groupMeasure.Location = new System.Drawing.Point(3, 172);
            this.groupMeasure.Name = "groupMeasure";
            this.groupMeasure.Size = new System.Drawing.Size(408, 166);
            this.groupMeasure.TabIndex = 15;
            this.groupMeasure.TabStop = false;
            this.groupMeasure.Text = "Signal capture";
            // 
            // panelMeasureClock2
            // 
            this.panelMeasureClock2.Controls.Add(this.radioMeasureReference2);
            this.panelMeasureClock2.Controls.Add(this.radioMeasureTerminated2);
            this.panelMeasureClock2.Controls.Add(this.radioMeasureDaisy2);
            this.panelMeasureClock2.Controls.Add(this.labelMeasureClock2);
            this.panelMeasureClock2.Enabled = false;
            this.panelMeasureClock2.Location = new System.Drawing.Point(309, 94);
            this.panelMeasureClock2.Name = "panelMeasureClock2";
            this.panelMeasureClock2.Size = new System.Drawing.Size(93, 68);
            this.panelMeasureClock2.TabIndex = 16;
            // 
            // radioMeasureReference2
            // 
            this.radioMeasureReference2.AutoSize = true;
            this.radioMeasureReference2.Location = new System.Drawing.Point(0, 50);
            this.radioMeasureReference2.Name = "radioMeasureReference2";
            this.radioMeasureReference2.Size = new System.Drawing.Size(75, 17);
            this.radioMeasureReference2.TabIndex = 28;
            this.radioMeasureReference2.TabStop = true;
            this.radioMeasureReference2.Text = "Reference";
            this.radioMeasureReference2.UseVisualStyleBackColor = true;
            this.radioMeasureReference2.Visible = false;
            // 
            // radioMeasureTerminated2
            // 
            this.radioMeasureTerminated2.AutoSize = true;
            this.radioMeasureTerminated2.Location = new System.Drawing.Point(0, 33);
            this.radioMeasureTerminated2.Name = "radioMeasureTerminated2";
            this.radioMeasureTerminated2.Size = new System.Drawing.Size(78, 17);
            this.radioMeasureTerminated2.TabIndex = 27;
            this.radioMeasureTerminated2.TabStop = true;
            this.radioMeasureTerminated2.Text = "Terminated";
            this.radioMeasureTerminated2.UseVisualStyleBackColor = true;
            this.radioMeasureTerminated2.Visible = false;
            this.radioMeasureTerminated2.CheckedChanged += new System.EventHandler(this.radioMeasure2_CheckedChanged);
            // 
            // radioMeasureDaisy2
            // 
            this.radioMeasureDaisy2.AutoSize = true;
            this.radioMeasureDaisy2.Location = new System.Drawing.Point(0, 16);
            this.radioMeasureDaisy2.Name = "radioMeasureDaisy2";
            this.radioMeasureDaisy2.Size = new System.Drawing.Size(92, 17);
            this.radioMeasureDaisy2.TabIndex = 26;
            this.radioMeasureDaisy2.TabStop = true;
            this.radioMeasureDaisy2.Text = "Daisy-chained";
            this.radioMeasureDaisy2.UseVisualStyleBackColor = true;
            this.radioMeasureDaisy2.Visible = false;
            this.radioMeasureDaisy2.CheckedChanged += new System.EventHandler(this.radioMeasure2_CheckedChanged);
            // 
            // labelMeasureClock2
            // 
            this.labelMeasureClock2.AutoSize = true;
            this.labelMeasureClock2.Location = new System.Drawing.Point(-3, 0);
            this.labelMeasureClock2.Name = "labelMeasureClock2";
            this.labelMeasureClock2.Size = new System.Drawing.Size(34, 13);
            this.labelMeasureClock2.TabIndex = 25;
            this.labelMeasureClock2.Text = "Clock";
            this.labelMeasureClock2.Visible = false;
            // 
            // panelMeasureClock1
            // 
            this.panelMeasureClock1.Controls.Add(this.radioMeasureReference1);
            this.panelMeasureClock1.Controls.Add(this.radioMeasureTerminated1);
            this.panelMeasureClock1.Controls.Add(this.radioMeasureDaisy1);
            this.panelMeasureClock1.Controls.Add(this.labelMeasureClock1);
            this.panelMeasureClock1.Enabled = false;
            this.panelMeasureClock1.Location = new System.Drawing.Point(309, 16);
            this.panelMeasureClock1.Name = "panelMeasureClock1";
            this.panelMeasureClock1.Size = new System.Drawing.Size(93, 69);
            this.panelMeasureClock1.TabIndex = 15;
            // 
            // radioMeasureReference1
            // 
            this.radioMeasureReference1.AutoSize = true;
            this.radioMeasureReference1.Location = new System.Drawing.Point(0, 50);
            this.radioMeasureReference1.Name = "radioMeasureReference1";
            this.radioMeasureReference1.Size = new System.Drawing.Size(75, 17);
            this.radioMeasureReference1.TabIndex = 21;
            this.radioMeasureReference1.TabStop = true;
            this.radioMeasureReference1.Text = "Reference";
            this.radioMeasureReference1.UseVisualStyleBackColor = true;
            this.radioMeasureReference1.CheckedChanged += new System.EventHandler(this.radioMeasure1_CheckedChanged);
            // 
            // radioMeasureTerminated1
            // 
            this.radioMeasureTerminated1.AutoSize = true;
            this.radioMeasureTerminated1.Location = new System.Drawing.Point(0, 33);
            this.radioMeasureTerminated1.Name = "radioMeasureTerminated1";
            this.radioMeasureTerminated1.Size = new System.Drawing.Size(78, 17);
            this.radioMeasureTerminated1.TabIndex = 20;
            this.radioMeasureTerminated1.TabStop = true;
            this.radioMeasureTerminated1.Text = "Terminated";
            this.radioMeasureTerminated1.UseVisualStyleBackColor = true;
            this.radioMeasureTerminated1.CheckedChanged += new System.EventHandler(this.radioMeasure1_CheckedChanged);
            // 
            // radioMeasureDaisy1
            // 
            this.radioMeasureDaisy1.AutoSize = true;
            this.radioMeasureDaisy1.Location = new System.Drawing.Point(0, 16);
            this.radioMeasureDaisy1.Name = "radioMeasureDaisy1";
            this.radioMeasureDaisy1.Size = new System.Drawing.Size(92, 17);
            this.radioMeasureDaisy1.TabIndex = 19;
            this.radioMeasureDaisy1.TabStop = true;
            this.radioMeasureDaisy1.Text = "Daisy-chained";
            this.radioMeasureDaisy1.UseVisualStyleBackColor = true;
            this.radioMeasureDaisy1.CheckedChanged += new System.EventHandler(this.radioMeasure1_CheckedChanged);
            // 
            // labelMeasureClock1
            // 
            this.labelMeasureClock1.AutoSize = true;
            this.labelMeasureClock1.Location = new System.Drawing.Point(-3, 0);
            this.labelMeasureClock1.Name = "labelMeasureClock1";
            this.labelMeasureClock1.Size = new System.Drawing.Size(34, 13);
            this.labelMeasureClock1.TabIndex = 18;
            this.labelMeasureClock1.Text = "Clock";
            // 
            // textMeasureLo2
            // 
            this.textMeasureLo2.Enabled = false;
            this.textMeasureLo2.Location = new System.Drawing.Point(6, 137);
            this.textMeasureLo2.Name = "textMeasureLo2";
            this.textMeasureLo2.ReadOnly = true;
            this.textMeasureLo2.Size = new System.Drawing.Size(297, 20);
            this.textMeasureLo2.TabIndex = 29;
            this.textMeasureLo2.Visible = false;
            // 
            // textMeasureLo1
            // 
            this.textMeasureLo1.Enabled = false;
            this.textMeasureLo1.Location = new System.Drawing.Point(6, 59);
            this.textMeasureLo1.Name = "textMeasureLo1";
            this.textMeasureLo1.ReadOnly = true;
            this.textMeasureLo1.Size = new System.Drawing.Size(297, 20);
            this.textMeasureLo1.TabIndex = 22;
            // 
            // comboMeasure2
            // 
            this.comboMeasure2.Enabled = false;
            this.comboMeasure2.FormattingEnabled = true;
            this.comboMeasure2.Location = new System.Drawing.Point(6, 110);
            this.comboMeasure2.Name = "comboMeasure2";
            this.comboMeasure2.Size = new System.Drawing.Size(297, 21);
            this.comboMeasure2.TabIndex = 24;
            this.comboMeasure2.Visible = false;
            this.comboMeasure2.SelectedIndexChanged += new System.EventHandler(this.comboMeasure2_SelectedIndexChanged);
            // 
            // labelMeasure2
            // 
            this.labelMeasure2.AutoSize = true;
            this.labelMeasure2.Enabled = false;
            this.labelMeasure2.Location = new System.Drawing.Point(3, 94);
            this.labelMeasure2.Name = "labelMeasure2";
            this.labelMeasure2.Size = new System.Drawing.Size(58, 13);
            this.labelMeasure2.TabIndex = 23;
            this.labelMeasure2.Text = "Secondary";
            this.labelMeasure2.Visible = false;
            // 
            // comboMeasure1
            // 
            this.comboMeasure1.Enabled = false;
            this.comboMeasure1.FormattingEnabled = true;
            this.comboMeasure1.Location = new System.Drawing.Point(6, 32);
            this.comboMeasure1.Name = "comboMeasure1";
            this.comboMeasure1.Size = new System.Drawing.Size(297, 21);
            this.comboMeasure1.TabIndex = 17;
            this.comboMeasure1.SelectedIndexChanged += new System.EventHandler(this.comboMeasure1_SelectedIndexChanged);
            // 
            // labelMeasure1
            // 
            this.labelMeasure1.AutoSize = true;
            this.labelMeasure1.Enabled = false;
            this.labelMeasure1.Location = new System.Drawing.Point(3, 16);
            this.labelMeasure1.Name = "labelMeasure1";
            this.labelMeasure1.Size = new System.Drawing.Size(30, 13);
            this.labelMeasure1.TabIndex = 16;
            this.labelMeasure1.Text = "Main";
            // 
            // groupPorts
            // 
            this.groupPorts.Controls.Add(this.labelChannelPort4);
            this.groupPorts.Controls.Add(this.labelChannelPort3);
            this.groupPorts.Controls.Add(this.labelChannelPort2);
            this.groupPorts.Controls.Add(this.labelChannelPort1);
            this.groupPorts.Controls.Add(this.numericPort4D);
            this.groupPorts.Controls.Add(this.numericPort4C);
            this.groupPorts.Controls.Add(this.numericPort4B);
            this.groupPorts.Controls.Add(this.numericPort4A);
            this.groupPorts.Controls.Add(this.labelPort4);
            this.groupPorts.Controls.Add(this.comboPort4);
            this.groupPorts.Controls.Add(this.numericPort3D);
            this.groupPorts.Controls.Add(this.numericPort3C);
            this.groupPorts.Controls.Add(this.numericPort3B);
            this.groupPorts.Controls.Add(this.numericPort3A);
            this.groupPorts.Controls.Add(this.labelPort3);
            this.groupPorts.Controls.Add(this.comboPort3);
            this.groupPorts.Controls.Add(this.numericPort2D);
            this.groupPorts.Controls.Add(this.numericPort2C);
            this.groupPorts.Controls.Add(this.numericPort2B);
            this.groupPorts.Controls.Add(this.numericPort2A);
            this.groupPorts.Controls.Add(this.labelPort2);
            this.groupPorts.Controls.Add(this.comboPort2);
            this.groupPorts.Controls.Add(this.numericPort1D);
            this.groupPorts.Controls.Add(this.numericPort1C);
            this.groupPorts.Controls.Add(this.numericPort1B);
            this.groupPorts.Controls.Add(this.numericPort1A);
            this.groupPorts.Controls.Add(this.labelPort1);
            this.groupPorts.Controls.Add(this.comboPort1);
            this.groupPorts.Enabled = false;
            this.groupPorts.Location = new System.Drawing.Point(417, 0);
            this.groupPorts.Name = "groupPorts";
            this.groupPorts.Size = new System.Drawing.Size(308, 338);
            this.groupPorts.TabIndex = 34;
            this.groupPorts.TabStop = false;
            this.groupPorts.Text = "Port modules";
            // 
            // labelChannelPort4
            // 
            this.labelChannelPort4.Location = new System.Drawing.Point(6, 250);
            this.labelChannelPort4.Name = "labelChannelPort4";
            this.labelChannelPort4.Size = new System.Drawing.Size(270, 13);
            this.labelChannelPort4.TabIndex = 56;
            this.labelChannelPort4.Text = "Channels";
            // 
            // labelChannelPort3
            // 
            this.labelChannelPort3.Location = new System.Drawing.Point(6, 172);
            this.labelChannelPort3.Name = "labelChannelPort3";
            this.labelChannelPort3.Size = new System.Drawing.Size(270, 13);
            this.labelChannelPort3.TabIndex = 49;
            this.labelChannelPort3.Text = "Channels";
            // 
            // labelChannelPort2
            // 
            this.labelChannelPort2.Location = new System.Drawing.Point(6, 94);
            this.labelChannelPort2.Name = "labelChannelPort2";
            this.labelChannelPort2.Size = new System.Drawing.Size(270, 13);
            this.labelChannelPort2.TabIndex = 42;
            this.labelChannelPort2.Text = "Channels";
            // 
            // labelChannelPort1
            // 
            this.labelChannelPort1.Location = new System.Drawing.Point(6, 16);
            this.labelChannelPort1.Name = "labelChannelPort1";
            this.labelChannelPort1.Size = new System.Drawing.Size(270, 13);
            this.labelChannelPort1.TabIndex = 35;
            this.labelChannelPort1.Text = "Channels";
            // 
            // numericPort4D
            // 
            this.numericPort4D.Enabled = false;
            this.numericPort4D.Location = new System.Drawing.Point(266, 293);
            this.numericPort4D.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.numericPort4D.Name = "numericPort4D";
            this.numericPort4D.Size = new System.Drawing.Size(35, 20);
            this.numericPort4D.TabIndex = 62;
            this.numericPort4D.ValueChanged += new System.EventHandler(this.numericPort_ValueChanged);
            // 
            // numericPort4C
            // 
            this.numericPort4C.Enabled = false;
            this.numericPort4C.Location = new System.Drawing.Point(225, 293);
            this.numericPort4C.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.numericPort4C.Name = "numericPort4C";
            this.numericPort4C.Size = new System.Drawing.Size(35, 20);
            this.numericPort4C.TabIndex = 61;
            this.numericPort4C.ValueChanged += new System.EventHandler(this.numericPort_ValueChanged);
            // 
            // numericPort4B
            // 
            this.numericPort4B.Enabled = false;
            this.numericPort4B.Location = new System.Drawing.Point(184, 293);
            this.numericPort4B.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.numericPort4B.Name = "numericPort4B";
            this.numericPort4B.Size = new System.Drawing.Size(35, 20);
            this.numericPort4B.TabIndex = 60;
            this.numericPort4B.ValueChanged += new System.EventHandler(this.numericPort_ValueChanged);
            // 
            // numericPort4A
            // 
            this.numericPort4A.Enabled = false;
            this.numericPort4A.Location = new System.Drawing.Point(143, 293);
            this.numericPort4A.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.numericPort4A.Name = "numericPort4A";
            this.numericPort4A.Size = new System.Drawing.Size(35, 20);
            this.numericPort4A.TabIndex = 59;
            this.numericPort4A.ValueChanged += new System.EventHandler(this.numericPort_ValueChanged);
            // 
            // labelPort4
            // 
            this.labelPort4.AutoSize = true;
            this.labelPort4.Enabled = false;
            this.labelPort4.Location = new System.Drawing.Point(6, 295);
            this.labelPort4.Name = "labelPort4";
            this.labelPort4.Size = new System.Drawing.Size(123, 13);
            this.labelPort4.TabIndex = 58;
            this.labelPort4.Text = "External attenuation (dB)";
            // 
            // comboPort4
            // 
            this.comboPort4.Enabled = false;
            this.comboPort4.FormattingEnabled = true;
            this.comboPort4.Location = new System.Drawing.Point(6, 266);
            this.comboPort4.Name = "comboPort4";
            this.comboPort4.Size = new System.Drawing.Size(296, 21);
            this.comboPort4.TabIndex = 57;
            this.comboPort4.SelectedIndexChanged += new System.EventHandler(this.comboPort4_SelectedIndexChanged);
            // 
            // numericPort3D
            // 
            this.numericPort3D.Enabled = false;
            this.numericPort3D.Location = new System.Drawing.Point(266, 215);
            this.numericPort3D.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.numericPort3D.Name = "numericPort3D";
            this.numericPort3D.Size = new System.Drawing.Size(35, 20);
            this.numericPort3D.TabIndex = 55;
            this.numericPort3D.ValueChanged += new System.EventHandler(this.numericPort_ValueChanged);
            // 
            // numericPort3C
            // 
            this.numericPort3C.Enabled = false;
            this.numericPort3C.Location = new System.Drawing.Point(225, 215);
            this.numericPort3C.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.numericPort3C.Name = "numericPort3C";
            this.numericPort3C.Size = new System.Drawing.Size(35, 20);
            this.numericPort3C.TabIndex = 54;
            this.numericPort3C.ValueChanged += new System.EventHandler(this.numericPort_ValueChanged);
            // 
            // numericPort3B
            // 
            this.numericPort3B.Enabled = false;
            this.numericPort3B.Location = new System.Drawing.Point(184, 215);
            this.numericPort3B.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.numericPort3B.Name = "numericPort3B";
            this.numericPort3B.Size = new System.Drawing.Size(35, 20);
            this.numericPort3B.TabIndex = 53;
            this.numericPort3B.ValueChanged += new System.EventHandler(this.numericPort_ValueChanged);
            // 
            // numericPort3A
            // 
            this.numericPort3A.Enabled = false;
            this.numericPort3A.Location = new System.Drawing.Point(143, 215);
            this.numericPort3A.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.numericPort3A.Name = "numericPort3A";
            this.numericPort3A.Size = new System.Drawing.Size(35, 20);
            this.numericPort3A.TabIndex = 52;
            this.numericPort3A.ValueChanged += new System.EventHandler(this.numericPort_ValueChanged);
            // 
            // labelPort3
            // 
            this.labelPort3.AutoSize = true;
            this.labelPort3.Enabled = false;
            this.labelPort3.Location = new System.Drawing.Point(6, 217);
            this.labelPort3.Name = "labelPort3";
            this.labelPort3.Size = new System.Drawing.Size(123, 13);
            this.labelPort3.TabIndex = 51;
            this.labelPort3.Text = "External attenuation (dB)";
            // 
            // comboPort3
            // 
            this.comboPort3.Enabled = false;
            this.comboPort3.FormattingEnabled = true;
            this.comboPort3.Location = new System.Drawing.Point(6, 188);
            this.comboPort3.Name = "comboPort3";
            this.comboPort3.Size = new System.Drawing.Size(296, 21);
            this.comboPort3.TabIndex = 50;
            this.comboPort3.SelectedIndexChanged += new System.EventHandler(this.comboPort3_SelectedIndexChanged);
            // 
            // numericPort2D
            // 
            this.numericPort2D.Enabled = false;
            this.numericPort2D.Location = new System.Drawing.Point(266, 137);
            this.numericPort2D.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.numericPort2D.Name = "numericPort2D";
            this.numericPort2D.Size = new System.Drawing.Size(35, 20);
            this.numericPort2D.TabIndex = 48;
            this.numericPort2D.ValueChanged += new System.EventHandler(this.numericPort_ValueChanged);
            // 
            // numericPort2C
            // 
            this.numericPort2C.Enabled = false;
            this.numericPort2C.Location = new System.Drawing.Point(225, 137);
            this.numericPort2C.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.numericPort2C.Name = "numericPort2C";
            this.numericPort2C.Size = new System.Drawing.Size(35, 20);
            this.numericPort2C.TabIndex = 47;
            this.numericPort2C.ValueChanged += new System.EventHandler(this.numericPort_ValueChanged);
            // 
            // numericPort2B
            // 
            this.numericPort2B.Enabled = false;
            this.numericPort2B.Location = new System.Drawing.Point(184, 137);
            this.numericPort2B.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.numericPort2B.Name = "numericPort2B";
            this.numericPort2B.Size = new System.Drawing.Size(35, 20);
            this.numericPort2B.TabIndex = 46;
            this.numericPort2B.ValueChanged += new System.EventHandler(this.numericPort_ValueChanged);
            // 
            // numericPort2A
            // 
            this.numericPort2A.Enabled = false;
            this.numericPort2A.Location = new System.Drawing.Point(143, 137);
            this.numericPort2A.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.numericPort2A.Name = "numericPort2A";
            this.numericPort2A.Size = new System.Drawing.Size(35, 20);
            this.numericPort2A.TabIndex = 45;
            this.numericPort2A.ValueChanged += new System.EventHandler(this.numericPort_ValueChanged);
            // 
            // labelPort2
            // 
            this.labelPort2.AutoSize = true;
            this.labelPort2.Enabled = false;
            this.labelPort2.Location = new System.Drawing.Point(6, 139);
            this.labelPort2.Name = "labelPort2";
            this.labelPort2.Size = new System.Drawing.Size(123, 13);
            this.labelPort2.TabIndex = 44;
            this.labelPort2.Text = "External attenuation (dB)";
            // 
            // comboPort2
            // 
            this.comboPort2.Enabled = false;
            this.comboPort2.FormattingEnabled = true;
            this.comboPort2.Location = new System.Drawing.Point(6, 110);
            this.comboPort2.Name = "comboPort2";
            this.comboPort2.Size = new System.Drawing.Size(296, 21);
            this.comboPort2.TabIndex = 43;
            this.comboPort2.SelectedIndexChanged += new System.EventHandler(this.comboPort2_SelectedIndexChanged);
            // 
            // numericPort1D
            // 
            this.numericPort1D.Enabled = false;
            this.numericPort1D.Location = new System.Drawing.Point(266, 59);
            this.numericPort1D.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.numericPort1D.Name = "numericPort1D";
            this.numericPort1D.Size = new System.Drawing.Size(35, 20);
            this.numericPort1D.TabIndex = 41;
            this.numericPort1D.ValueChanged += new System.EventHandler(this.numericPort_ValueChanged);
            // 
            // numericPort1C
            // 
            this.numericPort1C.Enabled = false;
            this.numericPort1C.Location = new System.Drawing.Point(225, 59);
            this.numericPort1C.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.numericPort1C.Name = "numericPort1C";
            this.numericPort1C.Size = new System.Drawing.Size(35, 20);
            this.numericPort1C.TabIndex = 40;
            this.numericPort1C.ValueChanged += new System.EventHandler(this.numericPort_ValueChanged);
            // 
            // numericPort1B
            // 
            this.numericPort1B.Enabled = false;
            this.numericPort1B.Location = new System.Drawing.Point(184, 59);
            this.numericPort1B.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.numericPort1B.Name = "numericPort1B";
            this.numericPort1B.Size = new System.Drawing.Size(35, 20);
            this.numericPort1B.TabIndex = 39;
            this.numericPort1B.ValueChanged += new System.EventHandler(this.numericPort_ValueChanged);
            // 
            // numericPort1A
            // 
            this.numericPort1A.Enabled = false;
            this.numericPort1A.Location = new System.Drawing.Point(143, 59);
            this.numericPort1A.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.numericPort1A.Name = "numericPort1A";
            this.numericPort1A.Size = new System.Drawing.Size(35, 20);
            this.numericPort1A.TabIndex = 38;
            this.numericPort1A.ValueChanged += new System.EventHandler(this.numericPort_ValueChanged);
            // 
            // labelPort1
            // 
            this.labelPort1.AutoSize = true;
            this.labelPort1.Enabled = false;
            this.labelPort1.Location = new System.Drawing.Point(6, 61);
            this.labelPort1.Name = "labelPort1";
            this.labelPort1.Size = new System.Drawing.Size(123, 13);
            this.labelPort1.TabIndex = 37;
            this.labelPort1.Text = "External attenuation (dB)";
            // 
            // comboPort1
            // 
            this.comboPort1.Enabled = false;
            this.comboPort1.FormattingEnabled = true;
            this.comboPort1.Location = new System.Drawing.Point(6, 32);
            this.comboPort1.Name = "comboPort1";
            this.comboPort1.Size = new System.Drawing.Size(296, 21);
            this.comboPort1.TabIndex = 36;
            this.comboPort1.SelectedIndexChanged += new System.EventHandler(this.comboPort1_SelectedIndexChanged);
            // 
            // groupMux
            // 
            this.groupMux.Controls.Add(this.comboMux);
            this.groupMux.Controls.Add(this.checkMuxUsed);
            this.groupMux.Controls.Add(this.textMux2);
            this.groupMux.Enabled = false;
            this.groupMux.Location = new System.Drawing.Point(3, 344);
            this.groupMux.Name = "groupMux";
            this.groupMux.Size = new System.Drawing.Size(408, 91);
            this.groupMux.TabIndex = 30;
            this.groupMux.TabStop = false;
            this.groupMux.Text = "Splitter/multiplexer";
            // 
            // comboMux
            // 
            this.comboMux.FormattingEnabled = true;
            this.comboMux.Location = new System.Drawing.Point(6, 35);
            this.comboMux.Name = "comboMux";
            this.comboMux.Size = new System.Drawing.Size(297, 21);
            this.comboMux.TabIndex = 32;
            this.comboMux.SelectedIndexChanged += new System.EventHandler(this.comboMux_SelectedIndexChanged);
            // 
            // checkMuxUsed
            // 
            this.checkMuxUsed.AutoSize = true;
            this.checkMuxUsed.Enabled = false;
            this.checkMuxUsed.Location = new System.Drawing.Point(9, 15);
            this.checkMuxUsed.Name = "checkMuxUsed";
            this.checkMuxUsed.Size = new System.Drawing.Size(51, 17);
            this.checkMuxUsed.TabIndex = 31;
            this.checkMuxUsed.Text = "Used";
            this.checkMuxUsed.UseVisualStyleBackColor = true;
            this.checkMuxUsed.CheckedChanged += new System.EventHandler(this.checkMuxUsed_CheckedChanged);
            // 
            // textMux2
            // 
            this.textMux2.Enabled = false;
            this.textMux2.Location = new System.Drawing.Point(6, 62);
            this.textMux2.Name = "textMux2";
            this.textMux2.ReadOnly = true;
            this.textMux2.Size = new System.Drawing.Size(297, 20);
            this.textMux2.TabIndex = 33;
            // 
            // ChassisConfigurationControl
            // 
            this.Controls.Add(this.groupMux);
            this.Controls.Add(this.groupPorts);
            this.Controls.Add(this.groupMeasure);
            this.Controls.Add(this.groupSource);
            this.Name = "ChassisConfigurationControl";
            this.Size = new System.Drawing.Size(730, 442);
            this.groupSource.ResumeLayout(false);
            this.groupSource.PerformLayout();
            this.panelSourceClock2.ResumeLayout(false);
            this.panelSourceClock2.PerformLayout();
            this.panelSourceClock1.ResumeLayout(false);
            this.panelSourceClock1.PerformLayout();
            this.groupMeasure.ResumeLayout(false);
            this.groupMeasure.PerformLayout();
            this.panelMeasureClock2.ResumeLayout(false);
            this.panelMeasureClock2.PerformLayout();
            this.panelMeasureClock1.ResumeLayout(false);
            this.panelMeasureClock1.PerformLayout();
            this.groupPorts.ResumeLayout(false);
            this.groupPorts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort4D)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort4C)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort4B)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort4A)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort3D)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort3C)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort3B)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort3A)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort2D)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort2C)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort2B)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort2A)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort1D)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort1C)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort1B)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort1A)).EndInit();
            this.groupMux.ResumeLayout(false);
            this.groupMux.PerformLayout();
            this.ResumeLayout(false);

            }

        /// <summary>
        /// Enables the controls for the current configuration.
        /// </summary>
        void EnableForConfiguration()
            {
            // Primary source controls follow the control's own Enabled flag. The clock panel's
            // rule is more involved and is handled in SelectSource1Clock.
            groupSource.Enabled = Enabled;
            labelSource1.Enabled = Enabled;
            comboSource1.Enabled = Enabled;
            textSourceLo1.Enabled = Enabled;
            SelectSource1Clock();

            // Secondary source controls are usable only when the chassis supports a secondary
            // source and is not borrowing another chassis's source.
            bool enable = configuration.SupportsSecondarySource && !configuration.UsesSharedSource;
            labelSource2.Enabled = Enabled ? enable : false;
            comboSource2.Enabled = Enabled ? enable : false;
            textSourceLo2.Enabled = Enabled ? enable : false;
            source2Clock.Enabled = Enabled ? enable : false;

            groupMeasure.Enabled = Enabled;
            labelMeasure1.Enabled = Enabled;
            comboMeasure1.Enabled = Enabled;
            textMeasureLo1.Enabled = Enabled;
            // The digitizer clock panels are recomputed here because a digitizer that is also a
            // chosen source must stay locked to that source's panel.
            measure1Clock.SynchWithOtherClock(source1Clock, source2Clock);

            enable = configuration.SupportsSecondaryDigitizer;
            labelMeasure2.Enabled = Enabled ? enable : false;
            comboMeasure2.Enabled = Enabled ? enable : false;
            textMeasureLo2.Enabled = Enabled ? enable : false;
            measure2Clock.SynchWithOtherClock(source1Clock, source2Clock);

            groupPorts.Enabled = Enabled;
            // Controls for a module slot are enabled only when the slot index is below
            // RequiredPortModules. Example: 2 enables slots 1 and 2 only.
            uint moduleCount = configuration.RequiredPortModules;
            labelChannelPort1.Enabled = Enabled && (0 < moduleCount);
            comboPort1.Enabled = Enabled && (0 < moduleCount);
            labelPort1.Enabled = Enabled && (0 < moduleCount);

            labelChannelPort2.Enabled = Enabled && (1 < moduleCount);
            comboPort2.Enabled = Enabled && (1 < moduleCount);
            labelPort2.Enabled = Enabled && (1 < moduleCount);

            labelChannelPort3.Enabled = Enabled && (2 < moduleCount);
            comboPort3.Enabled = Enabled && (2 < moduleCount);
            labelPort3.Enabled = Enabled && (2 < moduleCount);

            labelChannelPort4.Enabled = Enabled && (3 < moduleCount);
            comboPort4.Enabled = Enabled && (3 < moduleCount);
            labelPort4.Enabled = Enabled && (3 < moduleCount);

            uint portCount = configuration.PortsPerModule;
            // Attenuation fields are enabled by both module slot and port index. Example:
            // moduleCount 2 with PortsPerModule 2 enables the A and B fields of modules 1 and 2,
            // which is 4 of the 16.
            for (ushort moduleIndex = 0; moduleIndex < 4; ++moduleIndex)
                {
                for (ushort portIndex = 0; portIndex < 4; ++portIndex)
                    {
                    attenuationControls[moduleIndex, portIndex].Enabled = Enabled && (moduleIndex < moduleCount) && (portIndex < portCount);
                    }
                }

            IList<ConfiguredChassis.ConfiguredComponent> cfgMuxes = configuration.Muxes;
            // The group is usable whenever any multiplexer exists. The checkbox is locked when a
            // multiplexer is required, because SetConfiguration already forces it on.
            groupMux.Enabled = Enabled && (0 < cfgMuxes.Count);
            checkMuxUsed.Enabled = Enabled && (0 < cfgMuxes.Count) && !configuration.RequiresMux;
            }

        /// <summary>
        /// Enables the primary source clock controls if underlying
        /// component is known and not shared in another chassis.
        /// </summary>
        private void SelectSource1Clock()
            {
            bool enabled = false;
            if (configuration.PrimarySource != null)  // Null if shared chassis or nothing selected
                {
                // The panel is editable only for a directly chosen primary source and only while
                // the whole control is enabled.
                enabled = Enabled && !configuration.UsesSharedSource;
                ConfiguredChassis.SignalComponent cmp = configuration.PrimarySource;
                // Example: a dual-function component chosen as both primary source and primary
                // digitizer, with no secondary source or digitizer configured, is forced to a
                // Reference clock. The panel is reloaded so it shows the value that was written.
                if (cmp.DualFunction && !configuration.SecondarySourceConfigured
                    && !configuration.SecondaryDigitizerConfigured && ReferenceEquals(cmp, configuration.PrimaryDigitizer))
                    {
                    // The component is both source and digitizer with nothing else in configuration to take clock
                    cmp.Clock = ConfiguredChassis.SignalComponent.ExternalClock.Reference;
                    source1Clock.RetrieveClockConfiguration();
                    }
                }
            source1Clock.Enabled = enabled;
            }

        /// <summary>
        /// Select the primary signal source to use from the current selection.
        /// </summary>
        private void comboSigSource1_SelectedIndexChanged(object sender, EventArgs e)
            {
            // The description box is cleared first, so an empty or unsupported selection leaves it
            // blank.
            textSourceLo1.Text = "";
            int index = comboSource1.SelectedIndex;

            ConfiguredChassis.SignalComponent cmp = null;
            bool isShared = false;
            if (-1 != index)
                {
                // Combo text is the lookup key. A key present with a null value identifies the
                // shared-source entry. A missing key, or no selection, leaves cmp null and
                // isShared false.
                string key = comboSource1.Items[index].ToString();
                if (sources.ContainsKey(key))
                    {
                    cmp = sources[key];
                    isShared = cmp == null;
                    }
                }

            // Choosing the shared entry records the other chassis instead of a local component, so
            // PrimarySource is not assigned in that branch.
            if (isShared)
                {
                configuration.SharedSourceChassis = firstSolretecChassis;
                }
            else
                {
                configuration.PrimarySource = cmp;
                if (cmp != null && cmp.Component.Supported)
                    {
                    textSourceLo1.Text = cmp.Component.Supporting.Description;
                    }
                }

            // cmp is null for the shared entry, which empties and disables the primary clock
            // panel. Both digitizer panels are then re-synced because they may have shared or
            // stopped sharing this component.
            source1Clock.Component = cmp;
            SelectSource1Clock();
            measure1Clock.SynchWithOtherClock(source1Clock, source2Clock);
            measure2Clock.SynchWithOtherClock(source1Clock, source2Clock);
            }

        /// <summary>
        /// Select the secondary signal source to use from the current selection.
        /// </summary>
        private void comboSigSource2_SelectedIndexChanged(object sender, EventArgs e)
            {
            textSourceLo2.Text = "";
            int index = comboSource2.SelectedIndex;
            ConfiguredChassis.SignalComponent cmp = null;
            if (-1 != index)
                {
                // None, or any text that is not a key, leaves cmp null, so the secondary source is
                // cleared in the configuration.
                string key = comboSource2.Items[index].ToString();
                if (sources.ContainsKey(key))
                    {
                    cmp = sources[key];
                    }
                }
            if (cmp != null && cmp.Component.Supported)
                {
                textSourceLo2.Text = cmp.Component.Supporting.Description;
                }

            configuration.SecondarySource = cmp;
            // SelectSource1Clock is rerun because the dual-function Reference rule depends on
            // whether a secondary source is configured.
            SelectSource1Clock();
            source2Clock.Component = cmp;
            // The panel is enabled purely by whether a component was chosen, replacing the state
            // set by EnableForConfiguration.
            source2Clock.Enabled = (cmp != null);
            measure1Clock.SynchWithOtherClock(source1Clock, source2Clock);
            measure2Clock.SynchWithOtherClock(source1Clock, source2Clock);
            }

        /// <summary>
        /// Selects the primary signal digitizer to use from the current selection.
        /// </summary>
        private void comboMeasure1_SelectedIndexChanged(object sender, EventArgs e)
            {
            textMeasureLo1.Text = "";
            int index = comboMeasure1.SelectedIndex;
            ConfiguredChassis.SignalComponent cmp = null;
            if (-1 != index)
                {
                string key = comboMeasure1.Items[index].ToString();
                if (measures.ContainsKey(key))
                    {
                    cmp = measures[key];
                    }
                }
            if (cmp != null && cmp.Component.Supported)
                {
                textMeasureLo1.Text = cmp.Component.Supporting.Description;
                }
            // SelectSource1Clock is rerun after the store, because the dual-function rule compares
            // the primary source with PrimaryDigitizer.
            configuration.PrimaryDigitizer = cmp;
            SelectSource1Clock();
            measure1Clock.Component = cmp;
            // Assigning the component reloads the radio buttons, and the sync then locks the panel
            // if the digitizer is also a chosen source.
            measure1Clock.SynchWithOtherClock(source1Clock, source2Clock);
            }

        /// <summary>
        /// Selects the secondary signal digitizer to use from the current selection.
        /// </summary>
        private void comboMeasure2_SelectedIndexChanged(object sender, EventArgs e)
            {
            textMeasureLo2.Text = "";
            int index = comboMeasure2.SelectedIndex;
            ConfiguredChassis.SignalComponent cmp = null;
            if (-1 != index)
                {
                string key = comboMeasure2.Items[index].ToString();
                if (measures.ContainsKey(key))
                    {
                    cmp = measures[key];
                    }
                }
            if (cmp != null && cmp.Component.Supported)
                {
                textMeasureLo2.Text = cmp.Component.Supporting.Description;
                }
            // SelectSource1Clock is rerun because the dual-function rule depends on whether a
            // secondary digitizer is configured.
            configuration.SecondaryDigitizer = cmp;
            SelectSource1Clock();
            measure2Clock.Component = cmp;
            measure2Clock.SynchWithOtherClock(source1Clock, source2Clock);
            }

        /// <summary>
        /// Selects the signal multiplexer to use from the current selection.
        /// </summary>
        private void comboMux_SelectedIndexChanged(object sender, EventArgs e)
            {
            textMux2.Text = "";
            int index = comboMux.SelectedIndex;
            ConfiguredChassis.ConfiguredComponent mux = null;
            if (-1 != index)
                {
                string key = comboMux.Items[index].ToString();
                if (muxes.ContainsKey(key))
                    {
                    mux = muxes[key];
                    }
                }
            // The multiplexer is stored before the description is shown; an empty selection stores
            // null.
            configuration.Mux = mux;
            if (mux != null && mux.Component.Supported)
                {
                textMux2.Text = mux.Component.Supporting.Description;
                }
            }

        /// <summary>
        /// Setup port module attenuation for a module.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <param name="moduleIndex">Index of the module.</param>
        private void PortAttenuationSetup(ConfiguredChassis.PortComponent component, ushort moduleIndex)
            {
            bool isFour = false;
            if (component != null)
                {
                // Setting Value raises numericPort_ValueChanged, which writes the value back to
                // the module in the configuration at this index. NumericUpDown throws
                // ArgumentOutOfRangeException for values outside Minimum to Maximum.
                for (ushort portIndex = 0; portIndex < 4; ++portIndex)
                    {
                    attenuationControls[moduleIndex, portIndex].Value = component.GetAttenuation(portIndex);
                    }
                // Modules with more than two ports unlock fields C and D. Example: Ports 2 leaves
                // only A and B editable.
                isFour = component.Ports > 2;
                }
            else
                {
                for (ushort portIndex = 0; portIndex < 4; ++portIndex)
                    {
                    attenuationControls[moduleIndex, portIndex].Value = 0;
                    }
                }
            for (ushort portIndex = 0; portIndex < 4; ++portIndex)
                {
                // Unlike EnableForConfiguration, this uses the module's own port count and does
                // not check RequiredPortModules.
                attenuationControls[moduleIndex, portIndex].Enabled = Enabled && (component != null) && ((portIndex < 2) || isFour);
                }
            }

        /// <summary>
        /// Selects the first port module to use from the current selection.
        /// </summary>
        /// <remarks>
        /// The selected port module is placed in the current SOLRETEC configuration
        /// as the port module whose index is zero.  The external
        /// attenuation fields are also updated to match the port module.
        /// </remarks>
        private void comboPort1_SelectedIndexChanged(object sender, EventArgs e)
            {
            int index = comboPort1.SelectedIndex;
            ConfiguredChassis.PortComponent module = null;
            if (-1 != index)
                {
                // SetPortModule runs only when a module is found, so an empty selection leaves the
                // configuration's earlier module at this index while the attenuation fields are
                // zeroed.
                string key = comboPort1.Items[index].ToString();
                if (ports.ContainsKey(key))
                    {
                    module = ports[key];
                    configuration.SetPortModule(0, module);
                    }
                }
            PortAttenuationSetup(module, 0);
            }

        /// <summary>
        /// Selects the second port module to use from the current selection.
        /// </summary>
        /// <remarks>
        /// The selected port module is placed in the current SOLRETEC configuration
        /// as the port module whose index is one.  The external
        /// attenuation fields are also updated to match the port module.
        /// </remarks>
        private void comboPort2_SelectedIndexChanged(object sender, EventArgs e)
            {
            int index = comboPort2.SelectedIndex;
            ConfiguredChassis.PortComponent module = null;
            if (-1 != index)
                {
                string key = comboPort2.Items[index].ToString();
                if (ports.ContainsKey(key))
                    {
                    module = ports[key];
                    configuration.SetPortModule(1, module);
                    }
                }
            PortAttenuationSetup(module, 1);
            }

        /// <summary>
        /// Selects the third port module to use from the current selection.
        /// </summary>
        /// <remarks>
        /// The selected port module is placed in the current SOLRETEC configuration
        /// as the port module whose index is two.  The external
        /// attenuation fields are also updated to match the port module.
        /// </remarks>
        private void comboPort3_SelectedIndexChanged(object sender, EventArgs e)
            {
            int index = comboPort3.SelectedIndex;
            ConfiguredChassis.PortComponent module = null;
            if (-1 != index)
                {
                string key = comboPort3.Items[index].ToString();
                if (ports.ContainsKey(key))
                    {
                    module = ports[key];
                    configuration.SetPortModule(2, module);
                    }
                }
            PortAttenuationSetup(module, 2);
            }

        /// <summary>
        /// Selects the fourth port module to use from the current selection.
        /// </summary>
        /// <remarks>
        /// The selected port module is placed in the current SOLRETEC configuration
        /// as the port module whose index is three.  The external
        /// attenuation fields are also updated to match the port module.
        /// </remarks>
        private void comboPort4_SelectedIndexChanged(object sender, EventArgs e)
            {
            int index = comboPort4.SelectedIndex;
            ConfiguredChassis.PortComponent module = null;
            if (-1 != index)
                {
                string key = comboPort4.Items[index].ToString();
                if (ports.ContainsKey(key))
                    {
                    module = ports[key];
                    configuration.SetPortModule(3, module);
                    }
                }
            PortAttenuationSetup(module, 3);
            }

        /// <summary>
        /// Changes whether the signal multiplexer should be used.
        /// </summary>
        private void checkMuxUsed_CheckedChanged(object sender, EventArgs e)
            {
            // Turning the checkbox on with exactly one multiplexer selects it, and
            // comboMux_SelectedIndexChanged then stores it in the configuration.
            if (checkMuxUsed.Checked && (0 != muxes.Count))
                {
                if (1 == muxes.Count)
                    {
                    comboMux.SelectedIndex = 0;
                    return;
                    }
                if (configuration.Mux == null)
                    {
                    // Chassis does not share multiplexer, must choose
                    comboMux.SelectedIndex = -1;
                    // Clearing the selection makes the user pick among several multiplexers; the
                    // combo handler stores null when the index changes.
                    comboMux.Text = "";
                    textMux2.Text = "";
                    }
                else
                    {
                    // Chassis might share multiplexer
                    for (int index = 0; index < comboMux.Items.Count; ++index)
                        {
                        // Matching uses the description text, so the first list entry with the
                        // same description as the current multiplexer is selected.
                        if (comboMux.Items[index].ToString() == configuration.Mux.Component.Main.Description)
                            {
                            comboMux.SelectedIndex = index;
                            return;
                            }
                        }
                    }
                }
            else
                {
                // Turning the checkbox off, or having no multiplexers, clears the choice; the
                // combo handler then stores a null multiplexer if the index changed.
                comboMux.SelectedIndex = -1;
                comboMux.Text = "";
                textMux2.Text = "";
                }
            }

        /// <summary>
        /// Changes one of the port attenuator fields.
        /// </summary>
        private void numericPort_ValueChanged(object sender, EventArgs e)
            {
            // The sender is found by a linear search of the 16 fields, and its row and column give
            // the module and port indexes.
            for (ushort moduleIndex = 0; moduleIndex < 4; ++moduleIndex)
                {
                for (ushort portIndex = 0; portIndex < 4; ++portIndex)
                    {
                    if (sender == attenuationControls[moduleIndex, portIndex])
                        {
                        ConfiguredChassis.PortComponent module = configuration.GetPortModule(moduleIndex);
                        if (module != null)
                            {
                            // The decimal value is cast to ushort, which truncates any fractional
                            // part. Nothing is written when the configuration has no module at
                            // that index.
                            module.SetAttenuation(portIndex, (ushort) attenuationControls[moduleIndex, portIndex].Value);
                            }
                        return;  // There can be only one
                        }
                    }
                }
            }

        /// <summary>
        /// Apply selection of the daisy-chained clock for a [primary] signal source.
        /// </summary>
        private void radioSigSource1_CheckedChanged(object sender, EventArgs e)
            {
            // The radio state is stored first, so the digitizer panels that sync from this source
            // re-read the new clock value.
            source1Clock.StoreClockConfiguration();
            measure1Clock.SynchWithOtherClock(source1Clock, source2Clock);
            measure2Clock.SynchWithOtherClock(source1Clock, source2Clock);
            }

        /// <summary>
        /// Apply selection of the daisy-chained clock for a [secondary] signal source.
        /// </summary>
        private void radioSigSource2_CheckedChanged(object sender, EventArgs e)
            {
            source2Clock.StoreClockConfiguration();
            measure1Clock.SynchWithOtherClock(source1Clock, source2Clock);
            measure2Clock.SynchWithOtherClock(source1Clock, source2Clock);
            }

        /// <summary>
        /// Apply selection of the daisy-chained clock for a [primary] signal digitizer.
        /// </summary>
        private void radioMeasure1_CheckedChanged(object sender, EventArgs e)
            {
            // Only the digitizer's own component is updated; no other panel depends on the
            // digitizer clocks.
            measure1Clock.StoreClockConfiguration();
            }

        /// <summary>
        /// Apply selection of the daisy-chained clock for a [secondary] signal digitizer.
        /// </summary>
        private void radioMeasure2_CheckedChanged(object sender, EventArgs e)
            {
            measure2Clock.StoreClockConfiguration();
            }

        /// <summary>
        /// Disposed in Dispose only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupSource;
        private System.Windows.Forms.Label labelSourceClock1;
        private System.Windows.Forms.Label labelSource1;
        private System.Windows.Forms.ComboBox comboSource1;
        private System.Windows.Forms.ComboBox comboSource2;
        private System.Windows.Forms.Label labelSourceClock2;
        private System.Windows.Forms.Label labelSource2;
        private System.Windows.Forms.GroupBox groupMeasure;
        private System.Windows.Forms.ComboBox comboMeasure2;
        private System.Windows.Forms.Label labelMeasureClock2;
        private System.Windows.Forms.Label labelMeasure2;
        private System.Windows.Forms.ComboBox comboMeasure1;
        private System.Windows.Forms.Label labelMeasureClock1;
        private System.Windows.Forms.Label labelMeasure1;
        private System.Windows.Forms.GroupBox groupPorts;
        private System.Windows.Forms.Label labelPort1;
        private System.Windows.Forms.ComboBox comboPort1;
        private System.Windows.Forms.NumericUpDown numericPort1A;
        private System.Windows.Forms.NumericUpDown numericPort4D;
        private System.Windows.Forms.NumericUpDown numericPort4C;
        private System.Windows.Forms.NumericUpDown numericPort4B;
        private System.Windows.Forms.NumericUpDown numericPort4A;
        private System.Windows.Forms.Label labelPort4;
        private System.Windows.Forms.ComboBox comboPort4;
        private System.Windows.Forms.NumericUpDown numericPort3D;
        private System.Windows.Forms.NumericUpDown numericPort3C;
        private System.Windows.Forms.NumericUpDown numericPort3B;
        private System.Windows.Forms.NumericUpDown numericPort3A;
        private System.Windows.Forms.Label labelPort3;
        private System.Windows.Forms.ComboBox comboPort3;
        private System.Windows.Forms.NumericUpDown numericPort2D;
        private System.Windows.Forms.NumericUpDown numericPort2C;
        private System.Windows.Forms.NumericUpDown numericPort2B;
        private System.Windows.Forms.NumericUpDown numericPort2A;
        private System.Windows.Forms.Label labelPort2;
        private System.Windows.Forms.ComboBox comboPort2;
        private System.Windows.Forms.NumericUpDown numericPort1D;
        private System.Windows.Forms.NumericUpDown numericPort1C;
        private System.Windows.Forms.NumericUpDown numericPort1B;
        private System.Windows.Forms.GroupBox groupMux;
        private System.Windows.Forms.TextBox textSourceLo2;
        private System.Windows.Forms.TextBox textSourceLo1;
        private System.Windows.Forms.TextBox textMeasureLo2;
        private System.Windows.Forms.TextBox textMeasureLo1;
        private System.Windows.Forms.TextBox textMux2;
        private System.Windows.Forms.Panel panelSourceClock1;
        private System.Windows.Forms.RadioButton radioSourceReference1;
        private System.Windows.Forms.RadioButton radioSourceTerminated1;
        private System.Windows.Forms.RadioButton radioSourceDaisy1;
        private System.Windows.Forms.Panel panelSourceClock2;
        private System.Windows.Forms.RadioButton radioSourceTerminated2;
        private System.Windows.Forms.RadioButton radioSourceDaisy2;
        private System.Windows.Forms.Panel panelMeasureClock2;
        private System.Windows.Forms.RadioButton radioMeasureTerminated2;
        private System.Windows.Forms.RadioButton radioMeasureDaisy2;
        private System.Windows.Forms.Panel panelMeasureClock1;
        private System.Windows.Forms.RadioButton radioMeasureReference1;
        private System.Windows.Forms.RadioButton radioMeasureTerminated1;
        private System.Windows.Forms.RadioButton radioMeasureDaisy1;
        private System.Windows.Forms.CheckBox checkMuxUsed;
        private System.Windows.Forms.Label labelChannelPort1;
        private System.Windows.Forms.Label labelChannelPort4;
        private System.Windows.Forms.Label labelChannelPort3;
        private System.Windows.Forms.Label labelChannelPort2;
        private System.Windows.Forms.RadioButton radioSourceReference2;
        private System.Windows.Forms.RadioButton radioMeasureReference2;
        private System.Windows.Forms.ComboBox comboMux;
        }
    }
