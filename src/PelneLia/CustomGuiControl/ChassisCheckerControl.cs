using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PelneLia.CustomGuiControl
    {
    /// <summary>
    /// A FlightDeckPelneLia component that shows the connection checker's results for one
    /// subsystem: the subsystem's modules by slot, and one light per checked connection.
    /// </summary>
    public class ChassisCheckerControl : UserControl
        {
        /// <summary>
        /// Space around and between the drawn parts, in pixels.
        /// </summary>
        const int Border = 6;
        /// <summary>
        /// Height of the chassis drawing, in pixels.
        /// </summary>
        const int ChassisHeight = 200;
        /// <summary>
        /// Height of the chassis title strip and of the slot number strip.
        /// </summary>
        const int StripHeight = 16;
        /// <summary>
        /// Height of one line of results. The lights are 16 by 16 pixels.
        /// </summary>
        const int RowHeight = 18;
        /// <summary>
        /// A chassis is drawn with at least this many slots.
        /// </summary>
        const int MinimumSlots = 8;
        /// <summary>
        /// Texts of the overall result before and during a check.
        /// </summary>
        const string NotChecked = "Not checked";
        const string NotFinished = "Not finished";

        /// <summary>
        /// The lights, indexed by <see cref="StatusLight.Status"/>. Loaded on first use.
        /// </summary>
        static System.Drawing.Image[] lights;

        /// <summary>
        /// The chassis whose results are shown; null shows nothing.
        /// </summary>
        ConfiguredChassis configuration;
        /// <summary>
        /// Zero-based index of the subsystem shown; ushort.MaxValue when none.
        /// </summary>
        ushort subsystemIndex = ushort.MaxValue;
        /// <summary>
        /// Reported results of the current check, by connection; true when passed.
        /// </summary>
        Dictionary<Checker.Connections, bool> results = new Dictionary<Checker.Connections, bool>();
        /// <summary>
        /// Light of the whole subsystem check.
        /// </summary>
        StatusLight.Status overallStatus = StatusLight.Status.Off;
        /// <summary>
        /// Text of the whole subsystem check.
        /// </summary>
        string overallText = NotChecked;

        /// <summary>
        /// Initializes a new instance of the <see cref="ChassisCheckerControl"/> class.
        /// </summary>
        public ChassisCheckerControl()
            {
            InitializeComponent();
            }

        /// <summary>
        /// Gets the zero-based index of the subsystem shown.
        /// </summary>
        /// <value>The subsystem index, or ushort.MaxValue when no subsystem is shown.</value>
        [Browsable(false)]
        public ushort SubsystemIndex
            {
            get { return subsystemIndex; }
            }

        /// <summary>
        /// Gets a picture of the control, drawn by the same code as the screen.
        /// </summary>
        /// <value>A new bitmap the size of the control.</value>
        [Browsable(false)]
        public System.Drawing.Image Image
            {
            get
                {
                Bitmap bitmap = new Bitmap(Math.Max(1, ClientSize.Width), Math.Max(1, ClientSize.Height));
                using (Graphics graphics = Graphics.FromImage(bitmap))
                    {
                    graphics.Clear(BackColor);
                    Draw(graphics);
                    }
                return bitmap;
                }
            }

        /// <summary>
        /// Sets the subsystem to show and clears any earlier results.
        /// </summary>
        /// <param name="config">The subsystem's chassis configuration, or null for none.</param>
        /// <param name="subsystemIndex">The zero-based subsystem index.</param>
        public void SetConfiguration(ConfiguredChassis config, ushort subsystemIndex)
            {
            configuration = config;
            // Without a configuration no subsystem is shown, whatever index is passed.
            this.subsystemIndex = (config != null ? subsystemIndex : ushort.MaxValue);
            ClearResults();
            Invalidate();
            }

        /// <summary>
        /// Takes one result from the checker. Results for other subsystems are ignored.
        /// </summary>
        /// <param name="source">The checker.</param>
        /// <param name="e">The result.</param>
        public void OnCheckerUpdate(object source, Checker.CheckerUpdateEvent e)
            {
            // The checker reports from its worker's ProgressChanged, which runs on the UI thread;
            // a call from any other thread is passed to the UI thread.
            if (InvokeRequired)
                {
                BeginInvoke(new Checker.CheckerUpdateHandler(OnCheckerUpdate), source, e);
                return;
                }
            if (configuration == null || e.SubSystemIndex != subsystemIndex)
                {
                return;
                }

            switch (e.Connection)
                {
                case Checker.Connections.SystemStart:
                    ClearResults();
                    overallText = NotFinished;
                    break;
                case Checker.Connections.SystemEnd:
                    overallStatus = (e.Passed ? StatusLight.Status.Green : StatusLight.Status.Red);
                    overallText = (e.Passed ? "Pass" : "Fail");
                    break;
                case Checker.Connections.SystemEndReferenceFail:
                    overallStatus = StatusLight.Status.Red;
                    overallText = "Reference signal missing";
                    break;
                case Checker.Connections.SystemEndNoThroughLine:
                    overallStatus = StatusLight.Status.Red;
                    overallText = "No through connection";
                    break;
                case Checker.Connections.None:
                    break;
                default:
                    results[e.Connection] = e.Passed;
                    break;
                }
            Invalidate();
            }

        /// <summary>
        /// Forgets the results of the last check.
        /// </summary>
        void ClearResults()
            {
            results.Clear();
            overallStatus = StatusLight.Status.Off;
            overallText = NotChecked;
            }

        /// <summary>
        /// Draws the control.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
            {
            base.OnPaint(e);
            Draw(e.Graphics);
            }

        /// <summary>
        /// Draws the chassis and the results, on the screen or on a bitmap.
        /// </summary>
        /// <param name="graphics">Where to draw.</param>
        void Draw(Graphics graphics)
            {
            int width = ClientSize.Width - 2 * Border;
            if (configuration == null)
                {
                TextRenderer.DrawText(graphics, "No subsystem selected", Font, new Point(Border, Border), SystemColors.GrayText);
                return;
                }
            using (Font boldFont = new Font(Font, FontStyle.Bold))
                {
                Rectangle chassisArea = new Rectangle(Border, Border, width, ChassisHeight);
                DrawChassis(graphics, chassisArea, boldFont);

                int top = chassisArea.Bottom + Border;
                Rectangle resultArea = new Rectangle(Border, top, width, ClientSize.Height - top - Border - RowHeight);
                DrawResults(graphics, resultArea, boldFont);

                DrawLegend(graphics, new Point(Border, ClientSize.Height - Border - RowHeight));
                }
            }

        /// <summary>
        /// A module in a slot and what it does in the subsystem.
        /// </summary>
        private class SlotModule
            {
            /// <summary>
            /// The module.
            /// </summary>
            public PXIModules.PXIModule Module;
            /// <summary>
            /// What the module does in the configuration; null when it is not used.
            /// </summary>
            public string Role;
            }

        /// <summary>
        /// Gets the subsystem's modules by slot, each with its role when it is configured.
        /// </summary>
        SortedDictionary<ushort, SlotModule> GetModulesBySlot()
            {
            SortedDictionary<ushort, SlotModule> slots = new SortedDictionary<ushort, SlotModule>();
            // Roles first, named as in the checker's text output.
            AddSignalComponent(slots, configuration.PrimarySource, "Source 1");
            AddSignalComponent(slots, configuration.SecondarySource, "Source 2");
            AddSignalComponent(slots, configuration.PrimaryDigitizer, "Digitizer 1");
            AddSignalComponent(slots, configuration.SecondaryDigitizer, "Digitizer 2");
            if (configuration.Mux != null)
                {
                if (configuration.Mux.Component.Supported)
                    {
                    AddModule(slots, configuration.Mux.Component.Main, "RFSM");
                    AddModule(slots, configuration.Mux.Component.Supporting, "RFM");
                    }
                else
                    {
                    AddModule(slots, configuration.Mux.Component.Main, "Mux");
                    }
                }
            for (ushort index = 0; index < configuration.RequiredPortModules; ++index)
                {
                ConfiguredChassis.PortComponent module = configuration.GetPortModule(index);
                if (module != null)
                    {
                    AddModule(slots, module.Component.Main, string.Format("Port module #{0}", index + 1));
                    }
                }

            // Then the subsystem's unused modules, without a role.
            foreach (ConfiguredChassis.SignalComponent component in configuration.Sources)
                {
                AddComponent(slots, component);
                }
            foreach (ConfiguredChassis.SignalComponent component in configuration.Digitizers)
                {
                AddComponent(slots, component);
                }
            foreach (ConfiguredChassis.ConfiguredComponent component in configuration.Muxes)
                {
                AddComponent(slots, component);
                }
            foreach (ConfiguredChassis.PortComponent component in configuration.PortModules)
                {
                AddComponent(slots, component);
                }
            return slots;
            }

        /// <summary>
        /// Adds a source or digitizer and, when it has one, its LO module.
        /// </summary>
        static void AddSignalComponent(SortedDictionary<ushort, SlotModule> slots, ConfiguredChassis.SignalComponent component, string role)
            {
            if (component != null)
                {
                AddModule(slots, component.Component.Main, role);
                if (component.Component.Supported)
                    {
                    AddModule(slots, component.Component.Supporting, role + " LO");
                    }
                }
            }

        /// <summary>
        /// Adds a component's modules without a role.
        /// </summary>
        static void AddComponent(SortedDictionary<ushort, SlotModule> slots, ConfiguredChassis.ConfiguredComponent component)
            {
            AddModule(slots, component.Component.Main, null);
            AddModule(slots, component.Component.Supporting, null);
            }

        /// <summary>
        /// Adds a module, or adds a role to a module already added. A module with two roles, such
        /// as a source that is also the digitizer, shows both.
        /// </summary>
        static void AddModule(SortedDictionary<ushort, SlotModule> slots, PXIModules.PXIModule module, string role)
            {
            if (module == null)
                {
                return;
                }
            SlotModule slotModule;
            if (!slots.TryGetValue(module.Slot, out slotModule))
                {
                slotModule = new SlotModule();
                slotModule.Module = module;
                slots.Add(module.Slot, slotModule);
                }
            if (role != null)
                {
                slotModule.Role = (slotModule.Role == null ? role : slotModule.Role + " / " + role);
                }
            }

        /// <summary>
        /// Draws the chassis front: a title strip, the slots with their modules, and the slot
        /// numbers.
        /// </summary>
        void DrawChassis(Graphics graphics, Rectangle area, Font boldFont)
            {
            SortedDictionary<ushort, SlotModule> slots = GetModulesBySlot();
            int slotCount = MinimumSlots;
            foreach (ushort slot in slots.Keys)
                {
                slotCount = Math.Max(slotCount, slot);
                }

            using (Brush chassisBrush = new SolidBrush(Color.FromArgb(80, 80, 80)))
            using (Brush emptyBrush = new SolidBrush(Color.FromArgb(50, 50, 50)))
                {
                graphics.FillRectangle(chassisBrush, area);
                string title = string.Format("Subsystem #{0}: {1}, {2}, channels {3}", subsystemIndex + 1,
                    configuration.Description, configuration.Type, configuration.GetChannelNumbers());
                TextRenderer.DrawText(graphics, title, boldFont,
                    new Rectangle(area.Left + 4, area.Top, area.Width - 8, StripHeight), Color.White,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);

                // Slot 1 is at the left, as on the chassis front.
                float slotWidth = (float)area.Width / slotCount;
                int slotTop = area.Top + StripHeight;
                int slotHeight = area.Height - 2 * StripHeight;
                for (int slot = 1; slot <= slotCount; ++slot)
                    {
                    int left = area.Left + (int)((slot - 1) * slotWidth);
                    int right = area.Left + (int)(slot * slotWidth);
                    Rectangle slotRectangle = new Rectangle(left + 2, slotTop, right - left - 4, slotHeight);

                    SlotModule slotModule;
                    if (slots.TryGetValue((ushort)slot, out slotModule))
                        {
                        // A used module is drawn white and named by its role; an unused one grey.
                        bool used = slotModule.Role != null;
                        graphics.FillRectangle(used ? Brushes.White : Brushes.DarkGray, slotRectangle);
                        graphics.DrawRectangle(Pens.Black, slotRectangle);
                        DrawVerticalText(graphics, slotRectangle, used ? slotModule.Role : "Not used", boldFont,
                            slotModule.Module.Type.ToString(), Font, used ? Color.Black : Color.DimGray);
                        }
                    else
                        {
                        graphics.FillRectangle(emptyBrush, slotRectangle);
                        }
                    TextRenderer.DrawText(graphics, slot.ToString(), Font,
                        new Rectangle(left, slotTop + slotHeight, right - left, StripHeight), Color.White,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                    }
                }
            }

        /// <summary>
        /// Draws two lines of text turned to read upwards from the bottom of a slot.
        /// </summary>
        static void DrawVerticalText(Graphics graphics, Rectangle area, string line1, Font font1, string line2, Font font2, Color color)
            {
            GraphicsState state = graphics.Save();
            graphics.TranslateTransform(area.Left, area.Bottom);
            graphics.RotateTransform(-90);
            // After the turn, x runs up the slot and y runs across it.
            float lineHeight = font1.GetHeight(graphics);
            float top = Math.Max(0, (area.Width - 2 * lineHeight) / 2);
            using (Brush brush = new SolidBrush(color))
            using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
                {
                format.Trimming = StringTrimming.EllipsisCharacter;
                graphics.DrawString(line1, font1, brush, new RectangleF(4, top, area.Height - 8, lineHeight), format);
                graphics.DrawString(line2, font2, brush, new RectangleF(4, top + lineHeight, area.Height - 8, lineHeight), format);
                }
            graphics.Restore(state);
            }

        /// <summary>
        /// Groups of results, each with the first and last connection it holds, in the order they
        /// are shown.
        /// </summary>
        static readonly string[] groupNames = { "Reference signal", "LO connection", "RF connection", "Port modules", "Attenuation" };
        static readonly Checker.Connections[,] groupRanges = {
            { Checker.Connections.RefSourceLo1, Checker.Connections.RefMeasure1Measure2 },
            { Checker.Connections.LoSource1, Checker.Connections.LoMeasure2 },
            { Checker.Connections.RfSource1, Checker.Connections.RfMeasure1Port1NoMux },
            { Checker.Connections.Port1, Checker.Connections.Port4 },
            { Checker.Connections.Attenuator1_1, Checker.Connections.Attenuator4_4 } };

        /// <summary>
        /// Draws the whole-check result and then each group of connections under its name, in
        /// columns.
        /// </summary>
        void DrawResults(Graphics graphics, Rectangle area, Font boldFont)
            {
            // Connections the checker reports for this configuration, then any other it reported.
            List<Checker.Connections> connections = GetCheckedConnections();
            foreach (Checker.Connections connection in results.Keys)
                {
                if (!connections.Contains(connection))
                    {
                    connections.Add(connection);
                    }
                }

            int columnWidth = area.Width / 2;
            Point position = area.Location;
            DrawHeader(graphics, ref position, area, columnWidth, "Subsystem check", boldFont);
            DrawRow(graphics, ref position, area, columnWidth, overallStatus, overallText);

            for (int group = 0; group < groupNames.Length; ++group)
                {
                bool headerDrawn = false;
                foreach (Checker.Connections connection in connections)
                    {
                    if (connection >= groupRanges[group, 0] && connection <= groupRanges[group, 1])
                        {
                        if (!headerDrawn)
                            {
                            DrawHeader(graphics, ref position, area, columnWidth, groupNames[group], boldFont);
                            headerDrawn = true;
                            }
                        DrawRow(graphics, ref position, area, columnWidth, GetStatus(connection), ConnectionName(connection));
                        }
                    }
                }
            }

        /// <summary>
        /// Draws a group name, starting a new column when the name and one result would not fit.
        /// </summary>
        void DrawHeader(Graphics graphics, ref Point position, Rectangle area, int columnWidth, string text, Font boldFont)
            {
            if (position.Y != area.Top)
                {
                position.Y += RowHeight / 3;
                }
            if (position.Y + 2 * RowHeight > area.Bottom)
                {
                NextColumn(ref position, area, columnWidth);
                }
            TextRenderer.DrawText(graphics, text, boldFont, new Rectangle(position.X, position.Y, columnWidth, RowHeight),
                ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            position.Y += RowHeight;
            }

        /// <summary>
        /// Draws a light and its text, starting a new column when the row would not fit.
        /// </summary>
        void DrawRow(Graphics graphics, ref Point position, Rectangle area, int columnWidth, StatusLight.Status status, string text)
            {
            if (position.Y + RowHeight > area.Bottom)
                {
                NextColumn(ref position, area, columnWidth);
                }
            System.Drawing.Image light = GetLight(status);
            graphics.DrawImage(light, position.X + 8, position.Y + (RowHeight - light.Height) / 2, light.Width, light.Height);
            TextRenderer.DrawText(graphics, text, Font, new Rectangle(position.X + 30, position.Y, columnWidth - 30, RowHeight),
                ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            position.Y += RowHeight;
            }

        /// <summary>
        /// Moves to the top of the next column. Rows beyond the last column are clipped.
        /// </summary>
        static void NextColumn(ref Point position, Rectangle area, int columnWidth)
            {
            position.X += columnWidth;
            position.Y = area.Top;
            }

        /// <summary>
        /// Draws what each light means.
        /// </summary>
        void DrawLegend(Graphics graphics, Point position)
            {
            StatusLight.Status[] statuses = { StatusLight.Status.Green, StatusLight.Status.Red, StatusLight.Status.Yellow, StatusLight.Status.Off };
            string[] texts = { "Pass", "Fail", "No pass (attenuation)", "Not checked" };
            for (int index = 0; index < statuses.Length; ++index)
                {
                System.Drawing.Image light = GetLight(statuses[index]);
                graphics.DrawImage(light, position.X, position.Y + (RowHeight - light.Height) / 2, light.Width, light.Height);
                Size size = TextRenderer.MeasureText(graphics, texts[index], Font);
                TextRenderer.DrawText(graphics, texts[index], Font, new Rectangle(position.X + 20, position.Y, size.Width, RowHeight),
                    ForeColor, TextFormatFlags.VerticalCenter);
                position.X += 20 + size.Width + 16;
                }
            }

        /// <summary>
        /// Gets the light for a connection's result.
        /// </summary>
        StatusLight.Status GetStatus(Checker.Connections connection)
            {
            bool passed;
            if (!results.TryGetValue(connection, out passed))
                {
                return StatusLight.Status.Off;
                }
            if (passed)
                {
                return StatusLight.Status.Green;
                }
            // As in the text output, attenuation that does not pass is "No pass", not a failure.
            if (connection >= Checker.Connections.Attenuator1_1 && connection <= Checker.Connections.Attenuator4_4)
                {
                return StatusLight.Status.Yellow;
                }
            return StatusLight.Status.Red;
            }

        /// <summary>
        /// Gets a light image, loading the lights on first use.
        /// </summary>
        static System.Drawing.Image GetLight(StatusLight.Status status)
            {
            if (lights == null)
                {
                lights = new System.Drawing.Image[] { Resources.grey_light, Resources.green_light, Resources.yellow_light, Resources.red_light };
                }
            return lights[(int)status];
            }

        /// <summary>
        /// Gets the connections the checker tests for the configuration, in the order it reports
        /// them within each group. This follows the choices made in Checker's worker.
        /// </summary>
        List<Checker.Connections> GetCheckedConnections()
            {
            List<Checker.Connections> connections = new List<Checker.Connections>();

            // Reference signal
            if (configuration.PrimaryDigitizerConfigured &&
                configuration.PrimaryDigitizer.Component.IsComponentType(Chassis.ComponentType.SourceDigitizer))
                {
                connections.Add(Checker.Connections.RefSource1Measure1);
                if (configuration.SecondarySourceConfigured)
                    {
                    connections.Add(Checker.Connections.RefSource1Source2);
                    }
                if (configuration.SecondaryDigitizerConfigured)
                    {
                    connections.Add(Checker.Connections.RefMeasure1Measure2);
                    }
                }
            else if (configuration.PrimaryDigitizerConfigured)
                {
                bool measureIsSourceDigitizer = (configuration.PrimaryDigitizer.Clock == ConfiguredChassis.SignalComponent.ExternalClock.Reference);
                if (configuration.PrimarySourceConfigured)
                    {
                    connections.Add(Checker.Connections.RefSourceLo1);
                    if (measureIsSourceDigitizer)
                        {
                        connections.Add(Checker.Connections.RefSource1Measure1);
                        }
                    else if (configuration.SecondarySourceConfigured)
                        {
                        connections.Add(Checker.Connections.RefSourceLo1Source2);
                        }
                    }
                if (configuration.SecondarySourceConfigured)
                    {
                    connections.Add(Checker.Connections.RefSourceLo2);
                    if (measureIsSourceDigitizer)
                        {
                        connections.Add(Checker.Connections.RefSourceLo1Source2);
                        }
                    }
                connections.Add(Checker.Connections.RefMeasureLo1);
                if (!measureIsSourceDigitizer)
                    {
                    connections.Add(Checker.Connections.RefSource1Measure1);
                    }
                else if (configuration.SecondaryDigitizerConfigured)
                    {
                    connections.Add(Checker.Connections.RefMeasureLo1Measure2);
                    }
                if (configuration.SecondaryDigitizerConfigured)
                    {
                    connections.Add(Checker.Connections.RefMeasureLo2);
                    if (!measureIsSourceDigitizer)
                        {
                        connections.Add(Checker.Connections.RefMeasureLo1Measure2);
                        }
                    }
                }

            // LO connections, only for components with an LO module
            if (configuration.PrimarySourceConfigured && configuration.PrimarySource.Component.Supported)
                {
                connections.Add(Checker.Connections.LoSource1);
                }
            if (configuration.SecondarySourceConfigured && configuration.SecondarySource.Component.Supported)
                {
                connections.Add(Checker.Connections.LoSource2);
                }
            if (configuration.PrimaryDigitizerConfigured && configuration.PrimaryDigitizer.Component.Supported)
                {
                connections.Add(Checker.Connections.LoMeasure1);
                }
            if (configuration.SecondaryDigitizerConfigured && configuration.SecondaryDigitizer.Component.Supported)
                {
                connections.Add(Checker.Connections.LoMeasure2);
                }

            // RF through connections, and port modules when a mux is used
            bool muxUsed = configuration.Mux != null;
            if (configuration.PrimarySourceConfigured)
                {
                connections.Add(muxUsed ? Checker.Connections.RfSource1 : Checker.Connections.RfSource1Port1NoMux);
                }
            if (configuration.SecondarySourceConfigured)
                {
                connections.Add(Checker.Connections.RfSource2);
                }
            if (configuration.PrimaryDigitizerConfigured)
                {
                connections.Add(muxUsed ? Checker.Connections.RfMeasure1 : Checker.Connections.RfMeasure1Port1NoMux);
                }
            if (configuration.SecondaryDigitizerConfigured)
                {
                connections.Add(Checker.Connections.RfMeasure2);
                }
            int moduleCount = Math.Min((int)configuration.RequiredPortModules, 4);
            if (muxUsed)
                {
                for (int module = 0; module < moduleCount; ++module)
                    {
                    connections.Add(Checker.Connections.Port1 + module);
                    }
                }

            // Attenuators: the connections hold four per port module, of which PortsPerModule are used
            int portCount = Math.Min((int)configuration.PortsPerModule, 4);
            for (int module = 0; module < moduleCount; ++module)
                {
                for (int port = 0; port < portCount; ++port)
                    {
                    connections.Add(Checker.Connections.Attenuator1_1 + 4 * module + port);
                    }
                }
            return connections;
            }

        /// <summary>
        /// Gets the text shown for a connection within its group.
        /// </summary>
        string ConnectionName(Checker.Connections connection)
            {
            switch (connection)
                {
                case Checker.Connections.RefSourceLo1: return "LO - Source 1";
                case Checker.Connections.RefSource1Measure1: return "Source 1 - Digitizer 1";
                case Checker.Connections.RefMeasureLo1: return "Digitizer 1 - LO";
                case Checker.Connections.RefSourceLo1Source2: return "Source 1 LO - Source 2";
                case Checker.Connections.RefSourceLo2: return "Source 2 - LO";
                case Checker.Connections.RefMeasureLo1Measure2: return "Digitizer 1 LO - Digitizer 2";
                case Checker.Connections.RefMeasureLo2: return "Digitizer 2 - LO";
                case Checker.Connections.RefSource1Source2: return "Source 1 - Source 2";
                case Checker.Connections.RefMeasure1Measure2: return "Digitizer 1 - Digitizer 2";
                case Checker.Connections.LoSource1: return "Source 1";
                case Checker.Connections.LoSource2: return "Source 2";
                case Checker.Connections.LoMeasure1: return "Digitizer 1";
                case Checker.Connections.LoMeasure2: return "Digitizer 2";
                case Checker.Connections.RfSource1: return "Source 1 to Mux";
                case Checker.Connections.RfSource2: return "Source 2 to Mux";
                case Checker.Connections.RfMeasure1: return "Mux to Digitizer 1";
                case Checker.Connections.RfMeasure2: return "Mux to Digitizer 2";
                case Checker.Connections.RfSource1Port1NoMux: return "Source 1 to port module";
                case Checker.Connections.RfMeasure1Port1NoMux: return "Port module to Digitizer 1";
                case Checker.Connections.Port1:
                case Checker.Connections.Port2:
                case Checker.Connections.Port3:
                case Checker.Connections.Port4:
                    {
                    ushort index = (ushort)(connection - Checker.Connections.Port1);
                    ConfiguredChassis.PortComponent module = configuration.GetPortModule(index);
                    if (module != null)
                        {
                        return string.Format("Port module #{0} [Slot {1}]", index + 1, module.Component.Main.Slot);
                        }
                    return string.Format("Port module #{0}", index + 1);
                    }
                default:
                    if (connection >= Checker.Connections.Attenuator1_1 && connection <= Checker.Connections.Attenuator4_4)
                        {
                        int offset = connection - Checker.Connections.Attenuator1_1;
                        return string.Format("Port module #{0}, port #{1}", offset / 4 + 1, offset % 4 + 1);
                        }
                    return connection.ToString();
                }
            }

        /// <summary>
        /// Confirm that resources used by this component are released.
        /// </summary>
        protected override void Dispose(bool disposing)
            {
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
            this.SuspendLayout();
            // 
            // ChassisCheckerControl
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.DoubleBuffered = true;
            this.ResizeRedraw = true;
            this.Name = "ChassisCheckerControl";
            this.Size = new System.Drawing.Size(560, 577);
            this.ResumeLayout(false);

            }

        private System.ComponentModel.IContainer components = null;
        }
    }
