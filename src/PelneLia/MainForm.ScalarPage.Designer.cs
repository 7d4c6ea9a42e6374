namespace PelneLia {
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class MainForm : Form {
        private void InitializeComponentPart2() {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            ((Steema.TeeChart.Drawing.TextShape) this.graphCalibration.Axes.Right.Labels).Font.Unit = GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape) this.graphCalibration.Axes.Right.Labels).Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphCalibration.Axes.Right.Title).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphCalibration.Axes.Right.Title).Font.Unit = GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape) this.graphCalibration.Axes.Right.Title).Shadow.Visible = false;
            this.graphCalibration.Axes.Top.Automatic = true;
            ((Steema.TeeChart.Drawing.ChartPen) this.graphCalibration.Axes.Top.Grid).Style = System.Drawing.Drawing2D.DashStyle.Dash;
            this.graphCalibration.Axes.Top.Grid.ZPosition = 0D;
            ((Steema.TeeChart.Drawing.TextShape) this.graphCalibration.Axes.Top.Labels).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphCalibration.Axes.Top.Labels).Font.Unit = GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape) this.graphCalibration.Axes.Top.Labels).Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphCalibration.Axes.Top.Title).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphCalibration.Axes.Top.Title).Font.Unit = GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape) this.graphCalibration.Axes.Top.Title).Shadow.Visible = false;
            this.graphCalibration.BackColor = System.Drawing.Color.Transparent;
            this.graphCalibration.BackgroundImageLayout = ImageLayout.None;
            this.graphCalibration.Cursor = Cursors.Default;
            ((Steema.TeeChart.Drawing.TextShape) this.graphCalibration.Footer).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphCalibration.Footer).Font.Unit = GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape) this.graphCalibration.Footer).Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphCalibration.Header).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphCalibration.Header).Font.Unit = GraphicsUnit.World;
            this.graphCalibration.Header.Lines = new string[] {
                "Calibration"};
            ((Steema.TeeChart.Drawing.Shape) this.graphCalibration.Header).Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphCalibration.Legend).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphCalibration.Legend).Font.Unit = GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.TextShape) this.graphCalibration.Legend.Title).Font.Bold = true;
            ((Steema.TeeChart.Drawing.TextShape) this.graphCalibration.Legend.Title).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphCalibration.Legend.Title).Font.Unit = GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape) this.graphCalibration.Legend.Title).Pen.Visible = false;
            ((Steema.TeeChart.Drawing.Shape) this.graphCalibration.Legend.Title).Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.Shape) this.graphCalibration.Legend).Visible = false;
            this.graphCalibration.Location = new Point(6, 6);
            this.graphCalibration.Name = "graphCalibration";
            ((Steema.TeeChart.Drawing.Shape) this.graphCalibration.Panel).Brush.Color = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))));
            ((Steema.TeeChart.Drawing.Shape) this.graphCalibration.Panel).Shadow.Visible = false;
            this.graphCalibration.Size = new Size(790, 527);
            ((Steema.TeeChart.Drawing.TextShape) this.graphCalibration.SubFooter).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphCalibration.SubFooter).Font.Unit = GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape) this.graphCalibration.SubFooter).Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphCalibration.SubHeader).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphCalibration.SubHeader).Font.Unit = GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape) this.graphCalibration.SubHeader).Shadow.Visible = false;
            this.graphCalibration.TabIndex = 353;
            this.toolTipGraph.SetToolTip(this.graphCalibration, "Hold down the left mouse button and drag down/right to select an area to zoom in " +
                    "to. Drag up/left to zoom out.");
            ((Steema.TeeChart.Wall) this.graphCalibration.Walls.Back).AutoHide = false;
            ((Steema.TeeChart.Drawing.Shape) this.graphCalibration.Walls.Back).Shadow.Visible = false;
            ((Steema.TeeChart.Wall) this.graphCalibration.Walls.Bottom).AutoHide = false;
            ((Steema.TeeChart.Drawing.Shape) this.graphCalibration.Walls.Bottom).Shadow.Visible = false;
            ((Steema.TeeChart.Wall) this.graphCalibration.Walls.Left).AutoHide = false;
            ((Steema.TeeChart.Drawing.Shape) this.graphCalibration.Walls.Left).Shadow.Visible = false;
            ((Steema.TeeChart.Wall) this.graphCalibration.Walls.Right).AutoHide = false;
            ((Steema.TeeChart.Drawing.Shape) this.graphCalibration.Walls.Right).Shadow.Visible = false;
            // 
            // labelCalGraph
            // 
            this.labelCalGraph.AutoSize = true;
            this.labelCalGraph.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            this.labelCalGraph.Location = new Point(6, 423);
            this.labelCalGraph.Name = "labelCalGraph";
            this.labelCalGraph.Size = new Size(95, 16);
            this.labelCalGraph.TabIndex = 1;
            this.labelCalGraph.Text = "labelCalGraph";
            this.labelCalGraph.Visible = false;
            // 
            // progressCalibrate
            // 
            this.progressCalibrate.Anchor = ((AnchorStyles) (((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.progressCalibrate.Location = new Point(369, 19);
            this.progressCalibrate.Name = "progressCalibrate";
            this.progressCalibrate.Size = new Size(684, 23);
            this.progressCalibrate.TabIndex = 350;
            // 
            // btnCalCancel
            // 
            this.btnCalCancel.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnCalCancel.Enabled = false;
            this.btnCalCancel.Location = new Point(1059, 19);
            this.btnCalCancel.Name = "btnCalCancel";
            this.btnCalCancel.Size = new Size(75, 23);
            this.btnCalCancel.TabIndex = 17;
            this.btnCalCancel.Text = "Cancel";
            this.btnCalCancel.UseVisualStyleBackColor = true;
            this.btnCalCancel.Click += new System.EventHandler(this.btnCalCancel_Click);
            // 
            // btnNoiseCal
            // 
            this.btnNoiseCal.Enabled = false;
            this.btnNoiseCal.Location = new Point(210, 138);
            this.btnNoiseCal.Name = "btnNoiseCal";
            this.btnNoiseCal.Size = new Size(112, 23);
            this.btnNoiseCal.TabIndex = 314;
            this.btnNoiseCal.Text = "Noise calibration";
            this.btnNoiseCal.UseVisualStyleBackColor = true;
            this.btnNoiseCal.Click += new System.EventHandler(this.btnNoiseCal_Click);
            // 
            // btnVectorCal
            // 
            this.btnVectorCal.Enabled = false;
            this.btnVectorCal.Location = new Point(210, 109);
            this.btnVectorCal.Name = "btnVectorCal";
            this.btnVectorCal.Size = new Size(112, 23);
            this.btnVectorCal.TabIndex = 313;
            this.btnVectorCal.Text = "Vector calibration";
            this.btnVectorCal.UseVisualStyleBackColor = true;
            this.btnVectorCal.Click += new System.EventHandler(this.btnVectorCal_Click);
            // 
            // checkAppendFactors
            // 
            this.checkAppendFactors.AutoSize = true;
            this.checkAppendFactors.Location = new Point(210, 38);
            this.checkAppendFactors.Name = "checkAppendFactors";
            this.checkAppendFactors.Size = new Size(63, 17);
            this.checkAppendFactors.TabIndex = 310;
            this.checkAppendFactors.Text = "Append";
            this.checkAppendFactors.UseVisualStyleBackColor = true;
            // 
            // checkMeasureOnly
            // 
            this.checkMeasureOnly.AutoSize = true;
            this.checkMeasureOnly.Location = new Point(210, 19);
            this.checkMeasureOnly.Name = "checkMeasureOnly";
            this.checkMeasureOnly.Size = new Size(116, 17);
            this.checkMeasureOnly.TabIndex = 309;
            this.checkMeasureOnly.Text = "Only cal meas path";
            this.checkMeasureOnly.UseVisualStyleBackColor = true;
            this.checkMeasureOnly.CheckedChanged += new System.EventHandler(this.checkMeasureOnly_CheckedChanged);
            // 
            // btnScalarCal
            // 
            this.btnScalarCal.Enabled = false;
            this.btnScalarCal.Location = new Point(210, 80);
            this.btnScalarCal.Name = "btnScalarCal";
            this.btnScalarCal.Size = new Size(112, 23);
            this.btnScalarCal.TabIndex = 312;
            this.btnScalarCal.Text = "Scalar calibration";
            this.btnScalarCal.UseVisualStyleBackColor = true;
            this.btnScalarCal.Click += new System.EventHandler(this.btnScalarCal_Click);
            // 
            // btnNoCalFrequencies
            // 
            this.btnNoCalFrequencies.Anchor = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.btnNoCalFrequencies.Location = new Point(159, 589);
            this.btnNoCalFrequencies.Name = "btnNoCalFrequencies";
            this.btnNoCalFrequencies.Size = new Size(45, 23);
            this.btnNoCalFrequencies.TabIndex = 308;
            this.btnNoCalFrequencies.Text = "None";
            this.btnNoCalFrequencies.UseVisualStyleBackColor = true;
            this.btnNoCalFrequencies.Click += new System.EventHandler(this.btnNoCalFrequencies_Click);
            // 
            // btnAllCalFrequencies
            // 
            this.btnAllCalFrequencies.Anchor = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.btnAllCalFrequencies.Location = new Point(108, 589);
            this.btnAllCalFrequencies.Name = "btnAllCalFrequencies";
            this.btnAllCalFrequencies.Size = new Size(45, 23);
            this.btnAllCalFrequencies.TabIndex = 307;
            this.btnAllCalFrequencies.Text = "All";
            this.btnAllCalFrequencies.UseVisualStyleBackColor = true;
            this.btnAllCalFrequencies.Click += new System.EventHandler(this.btnAllCalFrequencies_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(108, 3);
            this.label3.Name = "label3";
            this.label3.Size = new Size(96, 13);
            this.label3.TabIndex = 305;
            this.label3.Text = "Frequencies (MHz)";
            // 
            // listCalFrequencies
            // 
            this.listCalFrequencies.Anchor = ((AnchorStyles) (((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)));
            this.listCalFrequencies.CheckOnClick = true;
            this.listCalFrequencies.FormattingEnabled = true;
            this.listCalFrequencies.Location = new Point(108, 19);
            this.listCalFrequencies.Name = "listCalFrequencies";
            this.listCalFrequencies.Size = new Size(96, 559);
            this.listCalFrequencies.Sorted = true;
            this.listCalFrequencies.TabIndex = 306;
            this.listCalFrequencies.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listCalFrequencies_ItemCheck);
            // 
            // btnNoCalChannels
            // 
            this.btnNoCalChannels.Anchor = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.btnNoCalChannels.Location = new Point(57, 589);
            this.btnNoCalChannels.Name = "btnNoCalChannels";
            this.btnNoCalChannels.Size = new Size(45, 23);
            this.btnNoCalChannels.TabIndex = 304;
            this.btnNoCalChannels.Text = "None";
            this.btnNoCalChannels.UseVisualStyleBackColor = true;
            this.btnNoCalChannels.Click += new System.EventHandler(this.btnNoCalChannels_Click);
            // 
            // btnAllCalChannels
            // 
            this.btnAllCalChannels.Anchor = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.btnAllCalChannels.Location = new Point(6, 589);
            this.btnAllCalChannels.Name = "btnAllCalChannels";
            this.btnAllCalChannels.Size = new Size(45, 23);
            this.btnAllCalChannels.TabIndex = 303;
            this.btnAllCalChannels.Text = "All";
            this.btnAllCalChannels.UseVisualStyleBackColor = true;
            this.btnAllCalChannels.Click += new System.EventHandler(this.btnAllCalChannels_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(6, 3);
            this.label2.Name = "label2";
            this.label2.Size = new Size(51, 13);
            this.label2.TabIndex = 301;
            this.label2.Text = "Channels";
            // 
            // listCalChannels
            // 
            this.listCalChannels.Anchor = ((AnchorStyles) (((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)));
            this.listCalChannels.CheckOnClick = true;
            this.listCalChannels.FormattingEnabled = true;
            this.listCalChannels.Location = new Point(6, 19);
            this.listCalChannels.Name = "listCalChannels";
            this.listCalChannels.Size = new Size(96, 559);
            this.listCalChannels.TabIndex = 302;
            this.listCalChannels.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listCalChannels_ItemCheck);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabControlMeasure);
            this.tabControl.Location = new Point(4, 22);
            this.tabControl.Name = "tabControl";
            this.tabControl.Padding = new Padding(3);
            this.tabControl.Size = new Size(1144, 618);
            this.tabControl.TabIndex = 0;
            this.tabControl.Text = "Measure";
            this.tabControl.UseVisualStyleBackColor = true;
            // 
            // tabControlMeasure
            // 
            this.tabControlMeasure.Anchor = ((AnchorStyles) (((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right))));
            this.tabControlMeasure.Controls.Add(this.tabPageMeasureScalar);
            this.tabControlMeasure.Controls.Add(this.tabPageMeasureSParam);
            this.tabControlMeasure.Controls.Add(this.tabPageMeasureReturnLoss);
            this.tabControlMeasure.Controls.Add(this.tabPageMeasureNoise);
            this.tabControlMeasure.Location = new Point(6, 6);
            this.tabControlMeasure.Name = "tabControlMeasure";
            this.tabControlMeasure.SelectedIndex = 0;
            this.tabControlMeasure.Size = new Size(1132, 606);
            this.tabControlMeasure.TabIndex = 400;
            this.tabControlMeasure.SelectedIndexChanged += new System.EventHandler(this.tabControlMeasure_SelectedIndexChanged);
            // 
            // tabPageMeasureScalar
            // 
            this.tabPageMeasureScalar.Controls.Add(this.groupScalarFastPower);
            this.tabPageMeasureScalar.Controls.Add(this.progressMeasureScalar);
            this.tabPageMeasureScalar.Controls.Add(this.buttonCancelMeasureScalar);
            this.tabPageMeasureScalar.Controls.Add(this.groupScalarLevels);
            this.tabPageMeasureScalar.Controls.Add(this.tabMeasureScalarResult);
            this.tabPageMeasureScalar.Controls.Add(this.groupScalarExecution);
            this.tabPageMeasureScalar.Controls.Add(this.groupScalarIQ);
            this.tabPageMeasureScalar.Controls.Add(this.groupScalarChannels);
            this.tabPageMeasureScalar.Controls.Add(this.groupScalarFrequencies);
            this.tabPageMeasureScalar.Location = new Point(4, 22);
            this.tabPageMeasureScalar.Name = "tabPageMeasureScalar";
            this.tabPageMeasureScalar.Padding = new Padding(3);
            this.tabPageMeasureScalar.Size = new Size(1124, 580);
            this.tabPageMeasureScalar.TabIndex = 0;
            this.tabPageMeasureScalar.Text = "Scalar";
            this.tabPageMeasureScalar.UseVisualStyleBackColor = true;
            // 
            // groupScalarFastPower
            // 
            this.groupScalarFastPower.Controls.Add(this.checkScalarFastPower);
            this.groupScalarFastPower.Controls.Add(this.numericScalarFastPowerFrequency);
            this.groupScalarFastPower.Controls.Add(this.labelScalarFastPowerFrequency);
            this.groupScalarFastPower.Location = new Point(6, 405);
            this.groupScalarFastPower.Name = "groupScalarFastPower";
            this.groupScalarFastPower.Size = new Size(279, 63);
            this.groupScalarFastPower.TabIndex = 438;
            this.groupScalarFastPower.TabStop = false;
            this.groupScalarFastPower.Text = "                                              ";
            // 
            // checkScalarFastPower
            // 
            this.checkScalarFastPower.AutoSize = true;
            this.checkScalarFastPower.Enabled = false;
            this.checkScalarFastPower.Location = new Point(9, 0);
            this.checkScalarFastPower.Name = "checkScalarFastPower";
            this.checkScalarFastPower.Size = new Size(144, 17);
            this.checkScalarFastPower.TabIndex = 439;
            this.checkScalarFastPower.Text = "Fast power measurement";
            this.checkScalarFastPower.UseVisualStyleBackColor = true;
            this.checkScalarFastPower.CheckedChanged += new System.EventHandler(this.checkFastPower_CheckedChanged);
            // 
            // numericScalarFastPowerFrequency
            // 
            this.numericScalarFastPowerFrequency.Enabled = false;
            this.numericScalarFastPowerFrequency.Location = new Point(7, 36);
            this.numericScalarFastPowerFrequency.Maximum = new decimal(new int[] {
                        250,
                        0,
                        0,
                        0});
            this.numericScalarFastPowerFrequency.Name = "numericScalarFastPowerFrequency";
            this.numericScalarFastPowerFrequency.Size = new Size(60, 20);
            this.numericScalarFastPowerFrequency.TabIndex = 441;
            this.numericScalarFastPowerFrequency.Value = new decimal(new int[] {
                        250,
                        0,
                        0,
                        0});
            // 
            // labelScalarFastPowerFrequency
            // 
            this.labelScalarFastPowerFrequency.AutoSize = true;
            this.labelScalarFastPowerFrequency.Enabled = false;
            this.labelScalarFastPowerFrequency.Location = new Point(3, 20);
            this.labelScalarFastPowerFrequency.Name = "labelScalarFastPowerFrequency";
            this.labelScalarFastPowerFrequency.Size = new Size(131, 13);
            this.labelScalarFastPowerFrequency.TabIndex = 440;
            this.labelScalarFastPowerFrequency.Text = "Sampling frequency (MHz)";
            // 
            // progressMeasureScalar
            // 
            this.progressMeasureScalar.Anchor = ((AnchorStyles) (((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.progressMeasureScalar.Location = new Point(291, 12);
            this.progressMeasureScalar.Name = "progressMeasureScalar";
            this.progressMeasureScalar.Size = new Size(745, 23);
            this.progressMeasureScalar.TabIndex = 451;
            // 
            // buttonCancelMeasureScalar
            // 
            this.buttonCancelMeasureScalar.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Right)));
            this.buttonCancelMeasureScalar.Enabled = false;
            this.buttonCancelMeasureScalar.Location = new Point(1042, 12);
            this.buttonCancelMeasureScalar.Name = "buttonCancelMeasureScalar";
            this.buttonCancelMeasureScalar.Size = new Size(75, 23);
            this.buttonCancelMeasureScalar.TabIndex = 452;
            this.buttonCancelMeasureScalar.Text = "Cancel";
            this.buttonCancelMeasureScalar.UseVisualStyleBackColor = true;
            this.buttonCancelMeasureScalar.Click += new System.EventHandler(this.buttonCancelMeasureScalar_Click);
            // 
            // groupScalarLevels
            // 
            this.groupScalarLevels.Controls.Add(this.label7);
            this.groupScalarLevels.Controls.Add(this.numericScalarMeasureLevel);
            this.groupScalarLevels.Controls.Add(this.numericScalarSource1Level);
            this.groupScalarLevels.Controls.Add(this.label4);
            this.groupScalarLevels.Controls.Add(this.numericScalarSource2Level);
            this.groupScalarLevels.Controls.Add(this.labelScalarSource2Level);
            this.groupScalarLevels.Enabled = false;
            this.groupScalarLevels.Location = new Point(6, 221);
            this.groupScalarLevels.Name = "groupScalarLevels";
            this.groupScalarLevels.Size = new Size(279, 60);
            this.groupScalarLevels.TabIndex = 421;
            this.groupScalarLevels.TabStop = false;
            this.groupScalarLevels.Text = "Level (dBm)";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(185, 16);
            this.label7.Name = "label7";
            this.label7.Size = new Size(48, 13);
            this.label7.TabIndex = 426;
            this.label7.Text = "Measure";
            // 
            // numericScalarMeasureLevel
            // 
            this.numericScalarMeasureLevel.DecimalPlaces = 2;
            this.numericScalarMeasureLevel.Location = new Point(188, 32);
            this.numericScalarMeasureLevel.Maximum = new decimal(new int[] {
                        20,
                        0,
                        0,
                        0});
            this.numericScalarMeasureLevel.Minimum = new decimal(new int[] {
                        120,
                        0,
                        0,
                        -2147483648});
            this.numericScalarMeasureLevel.Name = "numericScalarMeasureLevel";
            this.numericScalarMeasureLevel.Size = new Size(60, 20);
            this.numericScalarMeasureLevel.TabIndex = 427;
            // 
            // numericScalarSource1Level
            // 
            this.numericScalarSource1Level.DecimalPlaces = 2;
            this.numericScalarSource1Level.Location = new Point(6, 32);
            this.numericScalarSource1Level.Maximum = new decimal(new int[] {
                        15,
                        0,
                        0,
                        0});
            this.numericScalarSource1Level.Minimum = new decimal(new int[] {
                        120,
                        0,
                        0,
                        -2147483648});
            this.numericScalarSource1Level.Name = "numericScalarSource1Level";
            this.numericScalarSource1Level.Size = new Size(60, 20);
            this.numericScalarSource1Level.TabIndex = 423;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(4, 16);
            this.label4.Name = "label4";
            this.label4.Size = new Size(50, 13);
            this.label4.TabIndex = 422;
            this.label4.Text = "Source 1";
            // 
            // numericScalarSource2Level
            // 
            this.numericScalarSource2Level.DecimalPlaces = 2;
            this.numericScalarSource2Level.Location = new Point(97, 32);
            this.numericScalarSource2Level.Maximum = new decimal(new int[] {
                        15,
                        0,
                        0,
                        0});
            this.numericScalarSource2Level.Minimum = new decimal(new int[] {
                        120,
                        0,
                        0,
                        -2147483648});
            this.numericScalarSource2Level.Name = "numericScalarSource2Level";
            this.numericScalarSource2Level.Size = new Size(60, 20);
            this.numericScalarSource2Level.TabIndex = 425;
            // 
            // labelScalarSource2Level
            // 
            this.labelScalarSource2Level.AutoSize = true;
            this.labelScalarSource2Level.Location = new Point(94, 16);
            this.labelScalarSource2Level.Name = "labelScalarSource2Level";
            this.labelScalarSource2Level.Size = new Size(50, 13);
            this.labelScalarSource2Level.TabIndex = 424;
            this.labelScalarSource2Level.Text = "Source 2";
            // 
            // tabMeasureScalarResult
            // 
            this.tabMeasureScalarResult.Anchor = ((AnchorStyles) (((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right))));
            this.tabMeasureScalarResult.Controls.Add(this.tabMeasureScalarResultText);
            this.tabMeasureScalarResult.Controls.Add(this.tabMeasureScalarResultGraph);
            this.tabMeasureScalarResult.Location = new Point(291, 41);
            this.tabMeasureScalarResult.Name = "tabMeasureScalarResult";
            this.tabMeasureScalarResult.SelectedIndex = 0;
            this.tabMeasureScalarResult.Size = new Size(830, 533);
            this.tabMeasureScalarResult.TabIndex = 453;
            // 
            // tabMeasureScalarResultText
            // 
            this.tabMeasureScalarResultText.Controls.Add(this.gridMeasureScalarResult);
            this.tabMeasureScalarResultText.Controls.Add(this.textMeasureScalarResult);
            this.tabMeasureScalarResultText.Location = new Point(4, 22);
            this.tabMeasureScalarResultText.Name = "tabMeasureScalarResultText";
            this.tabMeasureScalarResultText.Padding = new Padding(3);
            this.tabMeasureScalarResultText.Size = new Size(822, 507);
            this.tabMeasureScalarResultText.TabIndex = 0;
            this.tabMeasureScalarResultText.Text = "Text";
            this.tabMeasureScalarResultText.UseVisualStyleBackColor = true;
            // 
            // gridMeasureScalarResult
            // 
            this.gridMeasureScalarResult.AllowUserToAddRows = false;
            this.gridMeasureScalarResult.AllowUserToDeleteRows = false;
            this.gridMeasureScalarResult.AllowUserToResizeColumns = false;
            this.gridMeasureScalarResult.AllowUserToResizeRows = false;
            this.gridMeasureScalarResult.Anchor = ((AnchorStyles) (((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)));
            this.gridMeasureScalarResult.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridMeasureScalarResult.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedHeaders;
            this.gridMeasureScalarResult.BackgroundColor = System.Drawing.SystemColors.Control;
            this.gridMeasureScalarResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridMeasureScalarResult.ColumnHeadersVisible = false;
            this.gridMeasureScalarResult.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                        this.measureScalarColumn});
            this.gridMeasureScalarResult.Location = new Point(6, 6);
            this.gridMeasureScalarResult.MultiSelect = false;
            this.gridMeasureScalarResult.Name = "gridMeasureScalarResult";
            this.gridMeasureScalarResult.ReadOnly = true;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridMeasureScalarResult.RowHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridMeasureScalarResult.RowHeadersWidth = 95;
            this.gridMeasureScalarResult.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            this.gridMeasureScalarResult.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.gridMeasureScalarResult.Size = new Size(199, 495);
            this.gridMeasureScalarResult.TabIndex = 454;
            // 
            // measureScalarColumn
            // 
            this.measureScalarColumn.HeaderText = "Result";
            this.measureScalarColumn.Name = "measureScalarColumn";
            this.measureScalarColumn.ReadOnly = true;
            this.measureScalarColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // textMeasureScalarResult
            // 
            this.textMeasureScalarResult.Anchor = ((AnchorStyles) (((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right))));
            this.textMeasureScalarResult.Location = new Point(211, 6);
            this.textMeasureScalarResult.Multiline = true;
            this.textMeasureScalarResult.Name = "textMeasureScalarResult";
            this.textMeasureScalarResult.ReadOnly = true;
            this.textMeasureScalarResult.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textMeasureScalarResult.Size = new Size(605, 495);
            this.textMeasureScalarResult.TabIndex = 455;
            // 
            // tabMeasureScalarResultGraph
            // 
            this.tabMeasureScalarResultGraph.Controls.Add(this.graphMeasureScalar);
            this.tabMeasureScalarResultGraph.Location = new Point(4, 22);
            this.tabMeasureScalarResultGraph.Name = "tabMeasureScalarResultGraph";
            this.tabMeasureScalarResultGraph.Size = new Size(822, 507);
            this.tabMeasureScalarResultGraph.TabIndex = 1;
            this.tabMeasureScalarResultGraph.Text = "Graph";
            this.tabMeasureScalarResultGraph.UseVisualStyleBackColor = true;
            // 
            // graphMeasureScalar
            // 
            this.graphMeasureScalar.Anchor = ((AnchorStyles) (((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right))));
            this.graphMeasureScalar.Aspect.ApplyZOrder = false;
            this.graphMeasureScalar.Aspect.Chart3DPercent = 0;
            this.graphMeasureScalar.Aspect.Elevation = 0;
            this.graphMeasureScalar.Aspect.ElevationFloat = 0D;
            this.graphMeasureScalar.Aspect.OrthoAngle = 0;
            this.graphMeasureScalar.Aspect.Orthogonal = false;
            this.graphMeasureScalar.Aspect.Perspective = 0;
            this.graphMeasureScalar.Aspect.Rotation = 0;
            this.graphMeasureScalar.Aspect.RotationFloat = 0D;
            this.graphMeasureScalar.Aspect.View3D = false;
            this.graphMeasureScalar.Axes.Bottom.Automatic = true;
            ((Steema.TeeChart.Drawing.ChartPen) this.graphMeasureScalar.Axes.Bottom.Grid).Style = System.Drawing.Drawing2D.DashStyle.Dash;
            this.graphMeasureScalar.Axes.Bottom.Grid.ZPosition = 0D;
            ((Steema.TeeChart.Drawing.TextShape) this.graphMeasureScalar.Axes.Bottom.Labels).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphMeasureScalar.Axes.Bottom.Labels).Font.Unit = GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape) this.graphMeasureScalar.Axes.Bottom.Labels).Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphMeasureScalar.Axes.Bottom.Title).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphMeasureScalar.Axes.Bottom.Title).Font.Unit = GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape) this.graphMeasureScalar.Axes.Bottom.Title).Shadow.Visible = false;
            this.graphMeasureScalar.Axes.Depth.Automatic = true;
            ((Steema.TeeChart.Drawing.ChartPen) this.graphMeasureScalar.Axes.Depth.Grid).Style = System.Drawing.Drawing2D.DashStyle.Dash;
            this.graphMeasureScalar.Axes.Depth.Grid.ZPosition = 0D;
            ((Steema.TeeChart.Drawing.TextShape) this.graphMeasureScalar.Axes.Depth.Labels).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphMeasureScalar.Axes.Depth.Labels).Font.Unit = GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape) this.graphMeasureScalar.Axes.Depth.Labels).Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphMeasureScalar.Axes.Depth.Title).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphMeasureScalar.Axes.Depth.Title).Font.Unit = GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape) this.graphMeasureScalar.Axes.Depth.Title).Shadow.Visible = false;
            this.graphMeasureScalar.Axes.DepthTop.Automatic = true;
            ((Steema.TeeChart.Drawing.ChartPen) this.graphMeasureScalar.Axes.DepthTop.Grid).Style = System.Drawing.Drawing2D.DashStyle.Dash;
            this.graphMeasureScalar.Axes.DepthTop.Grid.ZPosition = 0D;
            ((Steema.TeeChart.Drawing.TextShape) this.graphMeasureScalar.Axes.DepthTop.Labels).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphMeasureScalar.Axes.DepthTop.Labels).Font.Unit = GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape) this.graphMeasureScalar.Axes.DepthTop.Labels).Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphMeasureScalar.Axes.DepthTop.Title).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphMeasureScalar.Axes.DepthTop.Title).Font.Unit = GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape) this.graphMeasureScalar.Axes.DepthTop.Title).Shadow.Visible = false;
            this.graphMeasureScalar.Axes.Left.Automatic = true;
            ((Steema.TeeChart.Drawing.ChartPen) this.graphMeasureScalar.Axes.Left.Grid).Style = System.Drawing.Drawing2D.DashStyle.Dash;
            this.graphMeasureScalar.Axes.Left.Grid.ZPosition = 0D;
            ((Steema.TeeChart.Drawing.TextShape) this.graphMeasureScalar.Axes.Left.Labels).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphMeasureScalar.Axes.Left.Labels).Font.Unit = GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape) this.graphMeasureScalar.Axes.Left.Labels).Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphMeasureScalar.Axes.Left.Title).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphMeasureScalar.Axes.Left.Title).Font.Unit = GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape) this.graphMeasureScalar.Axes.Left.Title).Shadow.Visible = false;
            this.graphMeasureScalar.Axes.Right.Automatic = true;
            ((Steema.TeeChart.Drawing.ChartPen) this.graphMeasureScalar.Axes.Right.Grid).Style = System.Drawing.Drawing2D.DashStyle.Dash;
            this.graphMeasureScalar.Axes.Right.Grid.ZPosition = 0D;
            ((Steema.TeeChart.Drawing.TextShape) this.graphMeasureScalar.Axes.Right.Labels).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphMeasureScalar.Axes.Right.Labels).Font.Unit = GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape) this.graphMeasureScalar.Axes.Right.Labels).Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphMeasureScalar.Axes.Right.Title).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphMeasureScalar.Axes.Right.Title).Font.Unit = GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape) this.graphMeasureScalar.Axes.Right.Title).Shadow.Visible = false;
            this.graphMeasureScalar.Axes.Top.Automatic = true;
            ((Steema.TeeChart.Drawing.ChartPen) this.graphMeasureScalar.Axes.Top.Grid).Style = System.Drawing.Drawing2D.DashStyle.Dash;
            this.graphMeasureScalar.Axes.Top.Grid.ZPosition = 0D;
            ((Steema.TeeChart.Drawing.TextShape) this.graphMeasureScalar.Axes.Top.Labels).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphMeasureScalar.Axes.Top.Labels).Font.Unit = GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape) this.graphMeasureScalar.Axes.Top.Labels).Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphMeasureScalar.Axes.Top.Title).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphMeasureScalar.Axes.Top.Title).Font.Unit = GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape) this.graphMeasureScalar.Axes.Top.Title).Shadow.Visible = false;
            this.graphMeasureScalar.BackColor = System.Drawing.Color.Transparent;
            this.graphMeasureScalar.Cursor = Cursors.Default;
            ((Steema.TeeChart.Drawing.TextShape) this.graphMeasureScalar.Footer).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphMeasureScalar.Footer).Font.Unit = GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape) this.graphMeasureScalar.Footer).Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphMeasureScalar.Header).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphMeasureScalar.Header).Font.Unit = GraphicsUnit.World;
            this.graphMeasureScalar.Header.Lines = new string[] {
                "Frequency domain"};
            ((Steema.TeeChart.Drawing.Shape) this.graphMeasureScalar.Header).Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphMeasureScalar.Legend).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphMeasureScalar.Legend).Font.Unit = GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.TextShape) this.graphMeasureScalar.Legend.Title).Font.Bold = true;
            ((Steema.TeeChart.Drawing.TextShape) this.graphMeasureScalar.Legend.Title).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphMeasureScalar.Legend.Title).Font.Unit = GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape) this.graphMeasureScalar.Legend.Title).Pen.Visible = false;
            ((Steema.TeeChart.Drawing.Shape) this.graphMeasureScalar.Legend.Title).Shadow.Visible = false;
            this.graphMeasureScalar.Location = new Point(3, 3);
            this.graphMeasureScalar.Name = "graphMeasureScalar";
            ((Steema.TeeChart.Drawing.Shape) this.graphMeasureScalar.Panel).Brush.Color = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))));
            ((Steema.TeeChart.Drawing.Shape) this.graphMeasureScalar.Panel).Shadow.Visible = false;
            this.graphMeasureScalar.Size = new Size(816, 500);
            ((Steema.TeeChart.Drawing.TextShape) this.graphMeasureScalar.SubFooter).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphMeasureScalar.SubFooter).Font.Unit = GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape) this.graphMeasureScalar.SubFooter).Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphMeasureScalar.SubHeader).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphMeasureScalar.SubHeader).Font.Unit = GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape) this.graphMeasureScalar.SubHeader).Shadow.Visible = false;
            this.graphMeasureScalar.TabIndex = 456;
            this.toolTipGraph.SetToolTip(this.graphMeasureScalar, "Hold down the left mouse button and drag down/right to select an area to zoom in " +
                    "to. Drag up/left to zoom out.");
            ((Steema.TeeChart.Wall) this.graphMeasureScalar.Walls.Back).AutoHide = false;
            ((Steema.TeeChart.Drawing.Shape) this.graphMeasureScalar.Walls.Back).Shadow.Visible = false;
            ((Steema.TeeChart.Wall) this.graphMeasureScalar.Walls.Bottom).AutoHide = false;
            ((Steema.TeeChart.Drawing.Shape) this.graphMeasureScalar.Walls.Bottom).Shadow.Visible = false;
            ((Steema.TeeChart.Wall) this.graphMeasureScalar.Walls.Left).AutoHide = false;
            ((Steema.TeeChart.Drawing.Shape) this.graphMeasureScalar.Walls.Left).Shadow.Visible = false;
            ((Steema.TeeChart.Wall) this.graphMeasureScalar.Walls.Right).AutoHide = false;
            ((Steema.TeeChart.Drawing.Shape) this.graphMeasureScalar.Walls.Right).Shadow.Visible = false;
            // 
            // groupScalarExecution
            // 
            this.groupScalarExecution.Controls.Add(this.checkScalarDeEmbedding);
            this.groupScalarExecution.Controls.Add(this.labelScalarWait);
            this.groupScalarExecution.Controls.Add(this.numericScalarWait);
            this.groupScalarExecution.Controls.Add(this.buttonMeasureScalar);
            this.groupScalarExecution.Controls.Add(this.label15);
            this.groupScalarExecution.Controls.Add(this.checkScalarUseAcl);
            this.groupScalarExecution.Controls.Add(this.checkScalarAppend);
            this.groupScalarExecution.Controls.Add(this.numericScalarIterations);
            this.groupScalarExecution.Enabled = false;
            this.groupScalarExecution.Location = new Point(6, 474);
            this.groupScalarExecution.Name = "groupScalarExecution";
            this.groupScalarExecution.Size = new Size(279, 99);
            this.groupScalarExecution.TabIndex = 442;
            this.groupScalarExecution.TabStop = false;
            this.groupScalarExecution.Text = "Execution";
            // 
            // checkScalarDeEmbedding
            // 
            this.checkScalarDeEmbedding.AutoSize = true;
            this.checkScalarDeEmbedding.Location = new Point(6, 77);
            this.checkScalarDeEmbedding.Name = "checkScalarDeEmbedding";
            this.checkScalarDeEmbedding.Size = new Size(95, 17);
            this.checkScalarDeEmbedding.TabIndex = 449;
            this.checkScalarDeEmbedding.Text = "De-embedding";
            this.checkScalarDeEmbedding.UseVisualStyleBackColor = true;
            this.checkScalarDeEmbedding.CheckedChanged += new System.EventHandler(this.checkDeEmbedding_CheckedChanged);
            // 
            // labelScalarWait
            // 
            this.labelScalarWait.AutoSize = true;
            this.labelScalarWait.Location = new Point(94, 16);
            this.labelScalarWait.Name = "labelScalarWait";
            this.labelScalarWait.Size = new Size(86, 13);
            this.labelScalarWait.TabIndex = 445;
            this.labelScalarWait.Text = "Settling time (ms)";
            // 
            // numericScalarWait
            // 
            this.numericScalarWait.Location = new Point(97, 32);
            this.numericScalarWait.Maximum = new decimal(new int[] {
                        10000,
                        0,
                        0,
                        0});
            this.numericScalarWait.Name = "numericScalarWait";
            this.numericScalarWait.Size = new Size(60, 20);
            this.numericScalarWait.TabIndex = 446;
            this.numericScalarWait.Value = new decimal(new int[] {
                        1,
                        0,
                        0,
                        0});
            // 
            // buttonMeasureScalar
            // 
            this.buttonMeasureScalar.Enabled = false;
            this.buttonMeasureScalar.Location = new Point(188, 29);
            this.buttonMeasureScalar.Name = "buttonMeasureScalar";
            this.buttonMeasureScalar.Size = new Size(85, 23);
            this.buttonMeasureScalar.TabIndex = 450;
            this.buttonMeasureScalar.Text = "Measure";
            this.buttonMeasureScalar.UseVisualStyleBackColor = true;
            this.buttonMeasureScalar.Click += new System.EventHandler(this.buttonMeasureScalar_Click);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new Point(4, 16);
            this.label15.Name = "label15";
            this.label15.Size = new Size(50, 13);
            this.label15.TabIndex = 443;
            this.label15.Text = "Iterations";
            // 
            // checkScalarUseAcl
            // 
            this.checkScalarUseAcl.AutoSize = true;
            this.checkScalarUseAcl.Location = new Point(97, 58);
            this.checkScalarUseAcl.Name = "checkScalarUseAcl";
            this.checkScalarUseAcl.Size = new Size(117, 17);
            this.checkScalarUseAcl.TabIndex = 448;
            this.checkScalarUseAcl.Text = "AutoCal connected";
            this.checkScalarUseAcl.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.checkScalarUseAcl.UseVisualStyleBackColor = true;
            this.checkScalarUseAcl.CheckedChanged += new System.EventHandler(this.checkACL_CheckedChanged);
            // 
            // checkScalarAppend
            // 
            this.checkScalarAppend.AutoSize = true;
            this.checkScalarAppend.Location = new Point(6, 58);
            this.checkScalarAppend.Name = "checkScalarAppend";
            this.checkScalarAppend.Size = new Size(88, 17);
            this.checkScalarAppend.TabIndex = 447;
            this.checkScalarAppend.Text = "Append stats";
            this.checkScalarAppend.UseVisualStyleBackColor = true;
            // 
            // numericScalarIterations
            // 
            this.numericScalarIterations.Location = new Point(6, 32);
            this.numericScalarIterations.Maximum = new decimal(new int[] {
                        10000,
                        0,
                        0,
                        0});
            this.numericScalarIterations.Minimum = new decimal(new int[] {
                        1,
                        0,
                        0,
                        0});
            this.numericScalarIterations.Name = "numericScalarIterations";
            this.numericScalarIterations.Size = new Size(60, 20);
            this.numericScalarIterations.TabIndex = 444;
            this.numericScalarIterations.Value = new decimal(new int[] {
                        1,
                        0,
                        0,
                        0});
            this.numericScalarIterations.ValueChanged += new System.EventHandler(this.numericScalarIterations_ValueChanged);
            // 
            // groupScalarIQ
            // 
            this.groupScalarIQ.Controls.Add(this.textScalarIQPoints);
            this.groupScalarIQ.Controls.Add(this.labelScalarIQPoints);
            this.groupScalarIQ.Controls.Add(this.numericScalarIQRbw);
            this.groupScalarIQ.Controls.Add(this.labelScalarIQRbw);
            this.groupScalarIQ.Controls.Add(this.numericScalarIQSpan);
            this.groupScalarIQ.Controls.Add(this.labelScalarIQSpan);
            this.groupScalarIQ.Controls.Add(this.numericScalarIQFrequency);
            this.groupScalarIQ.Controls.Add(this.labelScalarIQFrequency);
            this.groupScalarIQ.Controls.Add(this.checkMeasureScalarIQ);
            this.groupScalarIQ.Enabled = false;
            this.groupScalarIQ.Location = new Point(6, 287);
            this.groupScalarIQ.Name = "groupScalarIQ";
            this.groupScalarIQ.Size = new Size(279, 112);
            this.groupScalarIQ.TabIndex = 428;
            this.groupScalarIQ.TabStop = false;
            this.groupScalarIQ.Text = "                                ";
            // 
            // textScalarIQPoints
            // 
            this.textScalarIQPoints.Enabled = false;
            this.textScalarIQPoints.Location = new Point(97, 84);
            this.textScalarIQPoints.Name = "textScalarIQPoints";
            this.textScalarIQPoints.ReadOnly = true;
            this.textScalarIQPoints.Size = new Size(60, 20);
            this.textScalarIQPoints.TabIndex = 437;
            // 
            // labelScalarIQPoints
            // 
            this.labelScalarIQPoints.AutoSize = true;
            this.labelScalarIQPoints.Enabled = false;
            this.labelScalarIQPoints.Location = new Point(94, 68);
            this.labelScalarIQPoints.Name = "labelScalarIQPoints";
            this.labelScalarIQPoints.Size = new Size(50, 13);
            this.labelScalarIQPoints.TabIndex = 436;
            this.labelScalarIQPoints.Text = "IQ Points";
            // 
            // numericScalarIQRbw
            // 
            this.numericScalarIQRbw.Enabled = false;
            this.numericScalarIQRbw.Location = new Point(6, 84);
            this.numericScalarIQRbw.Maximum = new decimal(new int[] {
                        10000,
                        0,
                        0,
                        0});
            this.numericScalarIQRbw.Name = "numericScalarIQRbw";
            this.numericScalarIQRbw.Size = new Size(60, 20);
            this.numericScalarIQRbw.TabIndex = 435;
            this.numericScalarIQRbw.Value = new decimal(new int[] {
                        100,
                        0,
                        0,
                        0});
            // 
            // labelScalarIQRbw
            // 
            this.labelScalarIQRbw.AutoSize = true;
            this.labelScalarIQRbw.Enabled = false;
            this.labelScalarIQRbw.Location = new Point(3, 68);
            this.labelScalarIQRbw.Name = "labelScalarIQRbw";
            this.labelScalarIQRbw.Size = new Size(61, 13);
            this.labelScalarIQRbw.TabIndex = 434;
            this.labelScalarIQRbw.Text = "RBW (kHz)";
            // 
            // numericScalarIQSpan
            // 
            this.numericScalarIQSpan.Enabled = false;
            this.numericScalarIQSpan.Location = new Point(6, 36);
            this.numericScalarIQSpan.Maximum = new decimal(new int[] {
                        90,
                        0,
                        0,
                        0});
            this.numericScalarIQSpan.Minimum = new decimal(new int[] {
                        1,
                        0,
                        0,
                        0});
            this.numericScalarIQSpan.Name = "numericScalarIQSpan";
            this.numericScalarIQSpan.Size = new Size(60, 20);
            this.numericScalarIQSpan.TabIndex = 431;
            this.numericScalarIQSpan.Value = new decimal(new int[] {
                        20,
                        0,
                        0,
                        0});
            // 
            // labelScalarIQSpan
            // 
            this.labelScalarIQSpan.AutoSize = true;
            this.labelScalarIQSpan.Enabled = false;
            this.labelScalarIQSpan.Location = new Point(3, 20);
            this.labelScalarIQSpan.Name = "labelScalarIQSpan";
            this.labelScalarIQSpan.Size = new Size(63, 13);
            this.labelScalarIQSpan.TabIndex = 430;
            this.labelScalarIQSpan.Text = "Span (MHz)";
            // 
            // numericScalarIQFrequency
            // 
            this.numericScalarIQFrequency.Enabled = false;
            this.numericScalarIQFrequency.Location = new Point(97, 36);
            this.numericScalarIQFrequency.Maximum = new decimal(new int[] {
                        250,
                        0,
                        0,
                        0});
            this.numericScalarIQFrequency.Name = "numericScalarIQFrequency";
            this.numericScalarIQFrequency.Size = new Size(60, 20);
            this.numericScalarIQFrequency.TabIndex = 433;
            this.numericScalarIQFrequency.Value = new decimal(new int[] {
                        250,
                        0,
                        0,
                        0});
            // 
            // labelScalarIQFrequency
            // 
            this.labelScalarIQFrequency.AutoSize = true;
            this.labelScalarIQFrequency.Enabled = false;
            this.labelScalarIQFrequency.Location = new Point(94, 20);
            this.labelScalarIQFrequency.Name = "labelScalarIQFrequency";
            this.labelScalarIQFrequency.Size = new Size(131, 13);
            this.labelScalarIQFrequency.TabIndex = 432;
            this.labelScalarIQFrequency.Text = "Sampling frequency (MHz)";
            // 
            // checkMeasureScalarIQ
            // 
            this.checkMeasureScalarIQ.AutoSize = true;
            this.checkMeasureScalarIQ.Location = new Point(9, 0);
            this.checkMeasureScalarIQ.Name = "checkMeasureScalarIQ";
            this.checkMeasureScalarIQ.Size = new Size(103, 17);
            this.checkMeasureScalarIQ.TabIndex = 429;
            this.checkMeasureScalarIQ.Text = "IQ measurement";
            this.checkMeasureScalarIQ.UseVisualStyleBackColor = true;
            this.checkMeasureScalarIQ.CheckedChanged += new System.EventHandler(this.checkMeasureScalarIQ_CheckedChanged);
            // 
            // groupScalarChannels
            // 
            this.groupScalarChannels.Controls.Add(this.checkScalarTwoTone);
            this.groupScalarChannels.Controls.Add(this.checkScalarTrackSource);
            this.groupScalarChannels.Controls.Add(this.comboScalarMeasure);
            this.groupScalarChannels.Controls.Add(this.label8);
            this.groupScalarChannels.Controls.Add(this.comboScalarSource);
            this.groupScalarChannels.Controls.Add(this.label1);
            this.groupScalarChannels.Enabled = false;
            this.groupScalarChannels.Location = new Point(6, 6);
            this.groupScalarChannels.Name = "groupScalarChannels";
            this.groupScalarChannels.Size = new Size(279, 81);
            this.groupScalarChannels.TabIndex = 401;
            this.groupScalarChannels.TabStop = false;
            this.groupScalarChannels.Text = "Channels";
            // 
            // checkScalarTwoTone
            // 
            this.checkScalarTwoTone.AutoSize = true;
            this.checkScalarTwoTone.Location = new Point(7, 59);
            this.checkScalarTwoTone.Name = "checkScalarTwoTone";
            this.checkScalarTwoTone.Size = new Size(71, 17);
            this.checkScalarTwoTone.TabIndex = 406;
            this.checkScalarTwoTone.Text = "Two-tone";
            this.checkScalarTwoTone.UseVisualStyleBackColor = true;
            this.checkScalarTwoTone.CheckedChanged += new System.EventHandler(this.checkScalarTwoTone_CheckedChanged);
            // 
            // checkScalarTrackSource
            // 
            this.checkScalarTrackSource.AutoSize = true;
            this.checkScalarTrackSource.Checked = true;
            this.checkScalarTrackSource.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkScalarTrackSource.Location = new Point(97, 59);
            this.checkScalarTrackSource.Name = "checkScalarTrackSource";
            this.checkScalarTrackSource.Size = new Size(54, 17);
            this.checkScalarTrackSource.TabIndex = 407;
            this.checkScalarTrackSource.Text = "Track";
            this.checkScalarTrackSource.UseVisualStyleBackColor = true;
            this.checkScalarTrackSource.CheckedChanged += new System.EventHandler(this.checkScalarTrackSource_CheckedChanged);
            // 
            // comboScalarMeasure
            // 
            this.comboScalarMeasure.FormattingEnabled = true;
            this.comboScalarMeasure.Location = new Point(97, 32);
            this.comboScalarMeasure.Name = "comboScalarMeasure";
            this.comboScalarMeasure.Size = new Size(85, 21);
            this.comboScalarMeasure.TabIndex = 405;
            this.comboScalarMeasure.SelectedIndexChanged += new System.EventHandler(this.comboScalarMeasure_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(97, 16);
            this.label8.Name = "label8";
            this.label8.Size = new Size(48, 13);
            this.label8.TabIndex = 404;
            this.label8.Text = "Measure";
            // 
            // comboScalarSource
            // 
            this.comboScalarSource.FormattingEnabled = true;
            this.comboScalarSource.Location = new Point(6, 32);
            this.comboScalarSource.Name = "comboScalarSource";
            this.comboScalarSource.Size = new Size(85, 21);
            this.comboScalarSource.TabIndex = 403;
            this.comboScalarSource.SelectedIndexChanged += new System.EventHandler(this.comboScalarSource_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(6, 16);
            this.label1.Name = "label1";
            this.label1.Size = new Size(41, 13);
            this.label1.TabIndex = 402;
            this.label1.Text = "Source";
            // 
            // groupScalarFrequencies
            // 
            this.groupScalarFrequencies.Controls.Add(this.numericScalarSweepStop);
            this.groupScalarFrequencies.Controls.Add(this.labelScalarSweepStop);
            this.groupScalarFrequencies.Controls.Add(this.numericScalarSweepStep);
            this.groupScalarFrequencies.Controls.Add(this.labelScalarSweepStep);
            this.groupScalarFrequencies.Controls.Add(this.checkScalarSweep);
            this.groupScalarFrequencies.Controls.Add(this.numericScalarMeasureFrequency);
            this.groupScalarFrequencies.Controls.Add(this.numericScalarSource2Frequency);
            this.groupScalarFrequencies.Controls.Add(this.labelScalarSource2Frequency);
            this.groupScalarFrequencies.Controls.Add(this.label6);
            this.groupScalarFrequencies.Controls.Add(this.label5);
            this.groupScalarFrequencies.Controls.Add(this.numericScalarSource1Frequency);
            this.groupScalarFrequencies.Enabled = false;
            this.groupScalarFrequencies.Location = new Point(6, 93);
            this.groupScalarFrequencies.Name = "groupScalarFrequencies";
            this.groupScalarFrequencies.Size = new Size(279, 122);
            this.groupScalarFrequencies.TabIndex = 408;
            this.groupScalarFrequencies.TabStop = false;
            this.groupScalarFrequencies.Text = "Frequency (MHz)";
            // 
            // numericScalarSweepStop
            // 
            this.numericScalarSweepStop.DecimalPlaces = 6;
            this.numericScalarSweepStop.Enabled = false;
            this.numericScalarSweepStop.Location = new Point(97, 94);
            this.numericScalarSweepStop.Maximum = new decimal(new int[] {
                        6000,
                        0,
                        0,
                        0});
            this.numericScalarSweepStop.Minimum = new decimal(new int[] {
                        50,
                        0,
                        0,
                        0});
            this.numericScalarSweepStop.Name = "numericScalarSweepStop";
            this.numericScalarSweepStop.Size = new Size(85, 20);
            this.numericScalarSweepStop.TabIndex = 420;
            this.numericScalarSweepStop.Value = new decimal(new int[] {
                        6000,
                        0,
                        0,
                        0});
            // 
            // labelScalarSweepStop
            // 
            this.labelScalarSweepStop.AutoSize = true;
            this.labelScalarSweepStop.Enabled = false;
            this.labelScalarSweepStop.Location = new Point(90, 78);
            this.labelScalarSweepStop.Name = "labelScalarSweepStop";
            this.labelScalarSweepStop.Size = new Size(73, 13);
            this.labelScalarSweepStop.TabIndex = 419;
            this.labelScalarSweepStop.Text = "Source 1 stop";
            // 
            // numericScalarSweepStep
            // 
            this.numericScalarSweepStep.DecimalPlaces = 6;
            this.numericScalarSweepStep.Enabled = false;
            this.numericScalarSweepStep.Location = new Point(6, 94);
            this.numericScalarSweepStep.Maximum = new decimal(new int[] {
                        5950,
                        0,
                        0,
                        0});
            this.numericScalarSweepStep.Minimum = new decimal(new int[] {
                        1,
                        0,
                        0,
                        196608});
            this.numericScalarSweepStep.Name = "numericScalarSweepStep";
            this.numericScalarSweepStep.Size = new Size(85, 20);
            this.numericScalarSweepStep.TabIndex = 418;
            this.numericScalarSweepStep.Value = new decimal(new int[] {
                        50,
                        0,
                        0,
                        0});
            // 
            // labelScalarSweepStep
            // 
            this.labelScalarSweepStep.AutoSize = true;
            this.labelScalarSweepStep.Enabled = false;
            this.labelScalarSweepStep.Location = new Point(3, 78);
            this.labelScalarSweepStep.Name = "labelScalarSweepStep";
            this.labelScalarSweepStep.Size = new Size(73, 13);
            this.labelScalarSweepStep.TabIndex = 417;
            this.labelScalarSweepStep.Text = "Source 1 step";
            // 
            // checkScalarSweep
            // 
            this.checkScalarSweep.AutoSize = true;
            this.checkScalarSweep.Location = new Point(6, 58);
            this.checkScalarSweep.Name = "checkScalarSweep";
            this.checkScalarSweep.Size = new Size(153, 17);
            this.checkScalarSweep.TabIndex = 416;
            this.checkScalarSweep.Text = "Source 1 frequency sweep";
            this.checkScalarSweep.UseVisualStyleBackColor = true;
            this.checkScalarSweep.CheckedChanged += new System.EventHandler(this.checkScalarSweep_CheckedChanged);
            // 
            // numericScalarMeasureFrequency
            // 
            this.numericScalarMeasureFrequency.DecimalPlaces = 6;
            this.numericScalarMeasureFrequency.Location = new Point(188, 32);
            this.numericScalarMeasureFrequency.Maximum = new decimal(new int[] {
                        6000,
                        0,
                        0,
                        0});
            this.numericScalarMeasureFrequency.Minimum = new decimal(new int[] {
                        50,
                        0,
                        0,
                        0});
            this.numericScalarMeasureFrequency.Name = "numericScalarMeasureFrequency";
            this.numericScalarMeasureFrequency.Size = new Size(85, 20);
            this.numericScalarMeasureFrequency.TabIndex = 414;
            this.numericScalarMeasureFrequency.Value = new decimal(new int[] {
                        50,
                        0,
                        0,
                        0});
            // 
            // numericScalarSource2Frequency
            // 
            this.numericScalarSource2Frequency.DecimalPlaces = 6;
            this.numericScalarSource2Frequency.Location = new Point(97, 32);
            this.numericScalarSource2Frequency.Maximum = new decimal(new int[] {
                        6000,
                        0,
                        0,
                        0});
            this.numericScalarSource2Frequency.Minimum = new decimal(new int[] {
                        50,
                        0,
                        0,
                        0});
            this.numericScalarSource2Frequency.Name = "numericScalarSource2Frequency";
            this.numericScalarSource2Frequency.Size = new Size(85, 20);
            this.numericScalarSource2Frequency.TabIndex = 412;
            this.numericScalarSource2Frequency.Value = new decimal(new int[] {
                        50,
                        0,
                        0,
                        0});
            // 
            // labelScalarSource2Frequency
            // 
            this.labelScalarSource2Frequency.AutoSize = true;
            this.labelScalarSource2Frequency.Location = new Point(90, 16);
            this.labelScalarSource2Frequency.Name = "labelScalarSource2Frequency";
            this.labelScalarSource2Frequency.Size = new Size(50, 13);
            this.labelScalarSource2Frequency.TabIndex = 411;
            this.labelScalarSource2Frequency.Text = "Source 2";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(185, 16);
            this.label6.Name = "label6";
            this.label6.Size = new Size(48, 13);
            this.label6.TabIndex = 413;
            this.label6.Text = "Measure";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(3, 16);
            this.label5.Name = "label5";
            this.label5.Size = new Size(73, 13);
            this.label5.TabIndex = 409;
            this.label5.Text = "Source 1 start";
            // 
            // numericScalarSource1Frequency
            // 
            this.numericScalarSource1Frequency.DecimalPlaces = 6;
            this.numericScalarSource1Frequency.Location = new Point(6, 32);
            this.numericScalarSource1Frequency.Maximum = new decimal(new int[] {
                        6000,
                        0,
                        0,
                        0});
        }
    }
}
