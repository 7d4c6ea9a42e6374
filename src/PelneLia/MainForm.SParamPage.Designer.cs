namespace PelneLia {
public partial class MainForm {
    private void InitializeComponentPart3() {
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
        this.numericScalarSource1Frequency.Minimum = new decimal(new int[] {
        50, 0, 0, 0});
        this.numericScalarSource1Frequency.Name = "numericScalarSource1Frequency";
        this.numericScalarSource1Frequency.Size = new System.Drawing.Size(85, 20);
        this.numericScalarSource1Frequency.TabIndex = 410;
        this.numericScalarSource1Frequency.Value = new decimal(new int[] {
        50, 0, 0, 0});
        this.numericScalarSource1Frequency.ValueChanged += new System.EventHandler(this.numericScalarSource1Frequency_ValueChanged);
        //
        // tabPageMeasureSParam
        //
        this.tabPageMeasureSParam.Controls.Add(this.progressMeasureSParam);
        this.tabPageMeasureSParam.Controls.Add(this.buttonCancelMeasureSParam);
        this.tabPageMeasureSParam.Controls.Add(this.groupSParamLevels);
        this.tabPageMeasureSParam.Controls.Add(this.groupSParamFrequencies);
        this.tabPageMeasureSParam.Controls.Add(this.tabMeasureSParamResult);
        this.tabPageMeasureSParam.Controls.Add(this.groupSParamExecution);
        this.tabPageMeasureSParam.Controls.Add(this.groupSParamChannel);
        this.tabPageMeasureSParam.Location = new System.Drawing.Point(4, 22);
        this.tabPageMeasureSParam.Name = "tabPageMeasureSParam";
        this.tabPageMeasureSParam.Size = new System.Drawing.Size(1124, 580);
        this.tabPageMeasureSParam.TabIndex = 2;
        this.tabPageMeasureSParam.Text = "S-Parameters";
        this.tabPageMeasureSParam.UseVisualStyleBackColor = true;
        //
        // progressMeasureSParam
        //
        this.progressMeasureSParam.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.progressMeasureSParam.Location = new System.Drawing.Point(291, 12);
        this.progressMeasureSParam.Name = "progressMeasureSParam";
        this.progressMeasureSParam.Size = new System.Drawing.Size(745, 23);
        this.progressMeasureSParam.TabIndex = 531;
        //
        // buttonCancelMeasureSParam
        //
        this.buttonCancelMeasureSParam.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.buttonCancelMeasureSParam.Enabled = false;
        this.buttonCancelMeasureSParam.Location = new System.Drawing.Point(1042, 12);
        this.buttonCancelMeasureSParam.Name = "buttonCancelMeasureSParam";
        this.buttonCancelMeasureSParam.Size = new System.Drawing.Size(75, 23);
        this.buttonCancelMeasureSParam.TabIndex = 532;
        this.buttonCancelMeasureSParam.Text = "Cancel";
        this.buttonCancelMeasureSParam.UseVisualStyleBackColor = true;
        this.buttonCancelMeasureSParam.Click += new System.EventHandler(this.buttonCancelMeasureSParam_Click);
        //
        // groupSParamLevels
        //
        this.groupSParamLevels.Controls.Add(this.numericSParamSourceLevel);
        this.groupSParamLevels.Controls.Add(this.label29);
        this.groupSParamLevels.Controls.Add(this.numericSParamMeasureLevel);
        this.groupSParamLevels.Controls.Add(this.label24);
        this.groupSParamLevels.Enabled = false;
        this.groupSParamLevels.Location = new System.Drawing.Point(6, 158);
        this.groupSParamLevels.Name = "groupSParamLevels";
        this.groupSParamLevels.Size = new System.Drawing.Size(279, 60);
        this.groupSParamLevels.TabIndex = 516;
        this.groupSParamLevels.TabStop = false;
        this.groupSParamLevels.Text = "Level (dBm)";
        //
        // numericSParamSourceLevel
        //
        this.numericSParamSourceLevel.DecimalPlaces = 2;
        this.numericSParamSourceLevel.Location = new System.Drawing.Point(6, 32);
        this.numericSParamSourceLevel.Maximum = new decimal(new int[] {
        5, 0, 0, 0});
        this.numericSParamSourceLevel.Minimum = new decimal(new int[] {
        35, 0, 0, -2147483648});
        this.numericSParamSourceLevel.Name = "numericSParamSourceLevel";
        this.numericSParamSourceLevel.Size = new System.Drawing.Size(60, 20);
        this.numericSParamSourceLevel.TabIndex = 518;
        //
        // label29
        //
        this.label29.AutoSize = true;
        this.label29.Location = new System.Drawing.Point(6, 16);
        this.label29.Name = "label29";
        this.label29.Size = new System.Drawing.Size(41, 13);
        this.label29.TabIndex = 517;
        this.label29.Text = "Source";
        //
        // numericSParamMeasureLevel
        //
        this.numericSParamMeasureLevel.DecimalPlaces = 2;
        this.numericSParamMeasureLevel.Location = new System.Drawing.Point(97, 32);
        this.numericSParamMeasureLevel.Maximum = new decimal(new int[] {
        12, 0, 0, 0});
        this.numericSParamMeasureLevel.Minimum = new decimal(new int[] {
        120, 0, 0, -2147483648});
        this.numericSParamMeasureLevel.Name = "numericSParamMeasureLevel";
        this.numericSParamMeasureLevel.Size = new System.Drawing.Size(60, 20);
        this.numericSParamMeasureLevel.TabIndex = 520;
        //
        // label24
        //
        this.label24.AutoSize = true;
        this.label24.Location = new System.Drawing.Point(94, 16);
        this.label24.Name = "label24";
        this.label24.Size = new System.Drawing.Size(48, 13);
        this.label24.TabIndex = 519;
        this.label24.Text = "Measure";
        //
        // groupSParamFrequencies
        //
        this.groupSParamFrequencies.Controls.Add(this.numericSParamSweepStop);
        this.groupSParamFrequencies.Controls.Add(this.checkSParamSweep);
        this.groupSParamFrequencies.Controls.Add(this.labelSParamSweepStop);
        this.groupSParamFrequencies.Controls.Add(this.numericSParamSweepStep);
        this.groupSParamFrequencies.Controls.Add(this.labelSParamSweepStep);
        this.groupSParamFrequencies.Controls.Add(this.numericSParamFrequency);
        this.groupSParamFrequencies.Controls.Add(this.label30);
        this.groupSParamFrequencies.Enabled = false;
        this.groupSParamFrequencies.Location = new System.Drawing.Point(6, 72);
        this.groupSParamFrequencies.Name = "groupSParamFrequencies";
        this.groupSParamFrequencies.Size = new System.Drawing.Size(279, 80);
        this.groupSParamFrequencies.TabIndex = 508;
        this.groupSParamFrequencies.TabStop = false;
        this.groupSParamFrequencies.Text = "Frequency (MHz)";
        //
        // numericSParamSweepStop
        //
        this.numericSParamSweepStop.DecimalPlaces = 6;
        this.numericSParamSweepStop.Enabled = false;
        this.numericSParamSweepStop.Location = new System.Drawing.Point(188, 32);
        this.numericSParamSweepStop.Maximum = new decimal(new int[] {
        6000, 0, 0, 0});
        this.numericSParamSweepStop.Minimum = new decimal(new int[] {
        50, 0, 0, 0});
        this.numericSParamSweepStop.Name = "numericSParamSweepStop";
        this.numericSParamSweepStop.Size = new System.Drawing.Size(85, 20);
        this.numericSParamSweepStop.TabIndex = 514;
        this.numericSParamSweepStop.Value = new decimal(new int[] {
        6000, 0, 0, 0});
        //
        // checkSParamSweep
        //
        this.checkSParamSweep.AutoSize = true;
        this.checkSParamSweep.Location = new System.Drawing.Point(6, 58);
        this.checkSParamSweep.Name = "checkSParamSweep";
        this.checkSParamSweep.Size = new System.Drawing.Size(110, 17);
        this.checkSParamSweep.TabIndex = 515;
        this.checkSParamSweep.Text = "Frequency sweep";
        this.checkSParamSweep.UseVisualStyleBackColor = true;
        this.checkSParamSweep.CheckedChanged += new System.EventHandler(this.checkSParamSweep_CheckedChanged);
        //
        // labelSParamSweepStop
        //
        this.labelSParamSweepStop.AutoSize = true;
        this.labelSParamSweepStop.Enabled = false;
        this.labelSParamSweepStop.Location = new System.Drawing.Point(185, 16);
        this.labelSParamSweepStop.Name = "labelSParamSweepStop";
        this.labelSParamSweepStop.Size = new System.Drawing.Size(29, 13);
        this.labelSParamSweepStop.TabIndex = 513;
        this.labelSParamSweepStop.Text = "Stop";
        //
        // numericSParamSweepStep
        //
        this.numericSParamSweepStep.DecimalPlaces = 6;
        this.numericSParamSweepStep.Enabled = false;
        this.numericSParamSweepStep.Location = new System.Drawing.Point(97, 32);
        this.numericSParamSweepStep.Maximum = new decimal(new int[] {
        5950, 0, 0, 0});
        this.numericSParamSweepStep.Minimum = new decimal(new int[] {
        1, 0, 0, 196608});
        this.numericSParamSweepStep.Name = "numericSParamSweepStep";
        this.numericSParamSweepStep.Size = new System.Drawing.Size(85, 20);
        this.numericSParamSweepStep.TabIndex = 512;
        this.numericSParamSweepStep.Value = new decimal(new int[] {
        50, 0, 0, 0});
        //
        // labelSParamSweepStep
        //
        this.labelSParamSweepStep.AutoSize = true;
        this.labelSParamSweepStep.Enabled = false;
        this.labelSParamSweepStep.Location = new System.Drawing.Point(94, 16);
        this.labelSParamSweepStep.Name = "labelSParamSweepStep";
        this.labelSParamSweepStep.Size = new System.Drawing.Size(29, 13);
        this.labelSParamSweepStep.TabIndex = 511;
        this.labelSParamSweepStep.Text = "Step";
        //
        // numericSParamFrequency
        //
        this.numericSParamFrequency.DecimalPlaces = 6;
        this.numericSParamFrequency.Location = new System.Drawing.Point(6, 32);
        this.numericSParamFrequency.Maximum = new decimal(new int[] {
        6000, 0, 0, 0});
        this.numericSParamFrequency.Minimum = new decimal(new int[] {
        50, 0, 0, 0});
        this.numericSParamFrequency.Name = "numericSParamFrequency";
        this.numericSParamFrequency.Size = new System.Drawing.Size(85, 20);
        this.numericSParamFrequency.TabIndex = 510;
        this.numericSParamFrequency.Value = new decimal(new int[] {
        1000, 0, 0, 0});
        this.numericSParamFrequency.ValueChanged += new System.EventHandler(this.numericSParamFrequency_ValueChanged);
        //
        // label30
        //
        this.label30.AutoSize = true;
        this.label30.Location = new System.Drawing.Point(4, 16);
        this.label30.Name = "label30";
        this.label30.Size = new System.Drawing.Size(29, 13);
        this.label30.TabIndex = 509;
        this.label30.Text = "Start";
        //
        // tabMeasureSParamResult
        //
        this.tabMeasureSParamResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                    | System.Windows.Forms.AnchorStyles.Left) 
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.tabMeasureSParamResult.Controls.Add(this.tabMeasureSParamResultText);
        this.tabMeasureSParamResult.Controls.Add(this.tabMeasureSParamResultGraph);
        this.tabMeasureSParamResult.Location = new System.Drawing.Point(291, 41);
        this.tabMeasureSParamResult.Name = "tabMeasureSParamResult";
        this.tabMeasureSParamResult.SelectedIndex = 0;
        this.tabMeasureSParamResult.Size = new System.Drawing.Size(830, 533);
        this.tabMeasureSParamResult.TabIndex = 533;
        //
        // tabMeasureSParamResultText
        //
        this.tabMeasureSParamResultText.Controls.Add(this.gridMeasureSParamResult);
        this.tabMeasureSParamResultText.Controls.Add(this.textMeasureSParamResult);
        this.tabMeasureSParamResultText.Location = new System.Drawing.Point(4, 22);
        this.tabMeasureSParamResultText.Name = "tabMeasureSParamResultText";
        this.tabMeasureSParamResultText.Padding = new System.Windows.Forms.Padding(3);
        this.tabMeasureSParamResultText.Size = new System.Drawing.Size(822, 507);
        this.tabMeasureSParamResultText.TabIndex = 0;
        this.tabMeasureSParamResultText.Text = "Text";
        this.tabMeasureSParamResultText.UseVisualStyleBackColor = true;
        //
        // gridMeasureSParamResult
        //
        this.gridMeasureSParamResult.AllowUserToAddRows = false;
        this.gridMeasureSParamResult.AllowUserToDeleteRows = false;
        this.gridMeasureSParamResult.AllowUserToResizeColumns = false;
        this.gridMeasureSParamResult.AllowUserToResizeRows = false;
        this.gridMeasureSParamResult.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                    | System.Windows.Forms.AnchorStyles.Left)));
        this.gridMeasureSParamResult.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
        this.gridMeasureSParamResult.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedHeaders;
        this.gridMeasureSParamResult.BackgroundColor = System.Drawing.SystemColors.Control;
        this.gridMeasureSParamResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.gridMeasureSParamResult.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
        this.gridColumnMeasureSParamMagnitude,
        this.gridColumnMeasureSParamPhase});
        this.gridMeasureSParamResult.Location = new System.Drawing.Point(6, 6);
        this.gridMeasureSParamResult.MultiSelect = false;
        this.gridMeasureSParamResult.Name = "gridMeasureSParamResult";
        this.gridMeasureSParamResult.ReadOnly = true;
        dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.gridMeasureSParamResult.RowHeadersDefaultCellStyle = dataGridViewCellStyle1;
        this.gridMeasureSParamResult.RowHeadersWidth = 95;
        this.gridMeasureSParamResult.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
        dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.gridMeasureSParamResult.RowsDefaultCellStyle = dataGridViewCellStyle2;
        this.gridMeasureSParamResult.Size = new System.Drawing.Size(318, 495);
        this.gridMeasureSParamResult.TabIndex = 534;
        //
        // gridColumnMeasureSParamMagnitude
        //
        this.gridColumnMeasureSParamMagnitude.HeaderText = "Magnitude";
        this.gridColumnMeasureSParamMagnitude.Name = "gridColumnMeasureSParamMagnitude";
        this.gridColumnMeasureSParamMagnitude.ReadOnly = true;
        this.gridColumnMeasureSParamMagnitude.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        //
        // gridColumnMeasureSParamPhase
        //
        this.gridColumnMeasureSParamPhase.HeaderText = "Phase";
        this.gridColumnMeasureSParamPhase.Name = "gridColumnMeasureSParamPhase";
        this.gridColumnMeasureSParamPhase.ReadOnly = true;
        //
        // textMeasureSParamResult
        //
        this.textMeasureSParamResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                    | System.Windows.Forms.AnchorStyles.Left) 
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.textMeasureSParamResult.Location = new System.Drawing.Point(330, 6);
        this.textMeasureSParamResult.Multiline = true;
        this.textMeasureSParamResult.Name = "textMeasureSParamResult";
        this.textMeasureSParamResult.ReadOnly = true;
        this.textMeasureSParamResult.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.textMeasureSParamResult.Size = new System.Drawing.Size(486, 495);
        this.textMeasureSParamResult.TabIndex = 535;
        //
        // tabMeasureSParamResultGraph
        //
        this.tabMeasureSParamResultGraph.Controls.Add(this.groupSParamSweepGraph);
        this.tabMeasureSParamResultGraph.Controls.Add(this.comboSParamHistogram);
        this.tabMeasureSParamResultGraph.Controls.Add(this.labelSParamHistogram);
        this.tabMeasureSParamResultGraph.Controls.Add(this.graphMeasureSParam);
        this.tabMeasureSParamResultGraph.Location = new System.Drawing.Point(4, 22);
        this.tabMeasureSParamResultGraph.Name = "tabMeasureSParamResultGraph";
        this.tabMeasureSParamResultGraph.Size = new System.Drawing.Size(822, 507);
        this.tabMeasureSParamResultGraph.TabIndex = 1;
        this.tabMeasureSParamResultGraph.Text = "Graph";
        this.tabMeasureSParamResultGraph.UseVisualStyleBackColor = true;
        //
        // groupSParamSweepGraph
        //
        this.groupSParamSweepGraph.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.groupSParamSweepGraph.Controls.Add(this.checkSParamSweepGraphS22);
        this.groupSParamSweepGraph.Controls.Add(this.checkSParamSweepGraphS21);
        this.groupSParamSweepGraph.Controls.Add(this.checkSParamSweepGraphS12);
        this.groupSParamSweepGraph.Controls.Add(this.checkSParamSweepGraphS11);
        this.groupSParamSweepGraph.Enabled = false;
        this.groupSParamSweepGraph.Location = new System.Drawing.Point(711, 52);
        this.groupSParamSweepGraph.Name = "groupSParamSweepGraph";
        this.groupSParamSweepGraph.Size = new System.Drawing.Size(105, 109);
        this.groupSParamSweepGraph.TabIndex = 539;
        this.groupSParamSweepGraph.TabStop = false;
        this.groupSParamSweepGraph.Text = "Frequency sweep";
        //
        // checkSParamSweepGraphS22
        //
        this.checkSParamSweepGraphS22.AutoSize = true;
        this.checkSParamSweepGraphS22.Location = new System.Drawing.Point(6, 88);
        this.checkSParamSweepGraphS22.Name = "checkSParamSweepGraphS22";
        this.checkSParamSweepGraphS22.Size = new System.Drawing.Size(45, 17);
        this.checkSParamSweepGraphS22.TabIndex = 543;
        this.checkSParamSweepGraphS22.Text = "S22";
        this.checkSParamSweepGraphS22.UseVisualStyleBackColor = true;
        this.checkSParamSweepGraphS22.CheckedChanged += new System.EventHandler(this.checkSParamSweepGraph_CheckedChanged);
        //
        // checkSParamSweepGraphS21
        //
        this.checkSParamSweepGraphS21.AutoSize = true;
        this.checkSParamSweepGraphS21.Location = new System.Drawing.Point(6, 65);
        this.checkSParamSweepGraphS21.Name = "checkSParamSweepGraphS21";
        this.checkSParamSweepGraphS21.Size = new System.Drawing.Size(45, 17);
        this.checkSParamSweepGraphS21.TabIndex = 542;
        this.checkSParamSweepGraphS21.Text = "S21";
        this.checkSParamSweepGraphS21.UseVisualStyleBackColor = true;
        this.checkSParamSweepGraphS21.CheckedChanged += new System.EventHandler(this.checkSParamSweepGraph_CheckedChanged);
        //
        // checkSParamSweepGraphS12
        //
        this.checkSParamSweepGraphS12.AutoSize = true;
        this.checkSParamSweepGraphS12.Location = new System.Drawing.Point(6, 42);
        this.checkSParamSweepGraphS12.Name = "checkSParamSweepGraphS12";
        this.checkSParamSweepGraphS12.Size = new System.Drawing.Size(45, 17);
        this.checkSParamSweepGraphS12.TabIndex = 541;
        this.checkSParamSweepGraphS12.Text = "S12";
        this.checkSParamSweepGraphS12.UseVisualStyleBackColor = true;
        this.checkSParamSweepGraphS12.CheckedChanged += new System.EventHandler(this.checkSParamSweepGraph_CheckedChanged);
        //
        // checkSParamSweepGraphS11
        //
        this.checkSParamSweepGraphS11.AutoSize = true;
        this.checkSParamSweepGraphS11.Location = new System.Drawing.Point(6, 19);
        this.checkSParamSweepGraphS11.Name = "checkSParamSweepGraphS11";
        this.checkSParamSweepGraphS11.Size = new System.Drawing.Size(45, 17);
        this.checkSParamSweepGraphS11.TabIndex = 540;
        this.checkSParamSweepGraphS11.Text = "S11";
        this.checkSParamSweepGraphS11.UseVisualStyleBackColor = true;
        this.checkSParamSweepGraphS11.CheckedChanged += new System.EventHandler(this.checkSParamSweepGraph_CheckedChanged);
        //
        // comboSParamHistogram
        //
        this.comboSParamHistogram.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.comboSParamHistogram.Enabled = false;
        this.comboSParamHistogram.FormattingEnabled = true;
        this.comboSParamHistogram.Items.AddRange(new object[] {
        "S11",
        "S12",
        "S21",
        "S22"});
        this.comboSParamHistogram.Location = new System.Drawing.Point(711, 25);
        this.comboSParamHistogram.Name = "comboSParamHistogram";
        this.comboSParamHistogram.Size = new System.Drawing.Size(105, 21);
        this.comboSParamHistogram.TabIndex = 538;
        this.comboSParamHistogram.SelectedIndexChanged += new System.EventHandler(this.comboSParamHistogram_SelectedIndexChanged);
        //
        // labelSParamHistogram
        //
        this.labelSParamHistogram.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.labelSParamHistogram.AutoSize = true;
        this.labelSParamHistogram.Enabled = false;
        this.labelSParamHistogram.Location = new System.Drawing.Point(708, 9);
        this.labelSParamHistogram.Name = "labelSParamHistogram";
        this.labelSParamHistogram.Size = new System.Drawing.Size(79, 13);
        this.labelSParamHistogram.TabIndex = 537;
        this.labelSParamHistogram.Text = "Histogram view";
        //
        // graphMeasureSParam
        //
        this.graphMeasureSParam.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                    | System.Windows.Forms.AnchorStyles.Left) 
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.graphMeasureSParam.Aspect.ApplyZOrder = false;
        this.graphMeasureSParam.Aspect.Chart3DPercent = 0;
        this.graphMeasureSParam.Aspect.Elevation = 0;
        this.graphMeasureSParam.Aspect.ElevationFloat = 0;
        this.graphMeasureSParam.Aspect.OrthoAngle = 0;
        this.graphMeasureSParam.Aspect.Orthogonal = false;
        this.graphMeasureSParam.Aspect.Perspective = 0;
        this.graphMeasureSParam.Aspect.Rotation = 0;
        this.graphMeasureSParam.Aspect.RotationFloat = 0;
        this.graphMeasureSParam.Aspect.View3D = false;
        this.graphMeasureSParam.Axes.Bottom.Automatic = true;
        this.graphMeasureSParam.Axes.Bottom.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dash;
        this.graphMeasureSParam.Axes.Bottom.Grid.ZPosition = 0;
        this.graphMeasureSParam.Axes.Bottom.Labels.Font.Shadow.Visible = false;
        this.graphMeasureSParam.Axes.Bottom.Labels.Font.Unit = System.Drawing.GraphicsUnit.World;
        this.graphMeasureSParam.Axes.Bottom.Labels.Shadow.Visible = false;
        this.graphMeasureSParam.Axes.Bottom.Title.Font.Shadow.Visible = false;
        this.graphMeasureSParam.Axes.Bottom.Title.Font.Unit = System.Drawing.GraphicsUnit.World;
        this.graphMeasureSParam.Axes.Bottom.Title.Shadow.Visible = false;
        this.graphMeasureSParam.Axes.Depth.Automatic = true;
        this.graphMeasureSParam.Axes.Depth.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dash;
        this.graphMeasureSParam.Axes.Depth.Grid.ZPosition = 0;
        this.graphMeasureSParam.Axes.Depth.Labels.Font.Shadow.Visible = false;
        this.graphMeasureSParam.Axes.Depth.Labels.Font.Unit = System.Drawing.GraphicsUnit.World;
        this.graphMeasureSParam.Axes.Depth.Labels.Shadow.Visible = false;
        this.graphMeasureSParam.Axes.Depth.Title.Font.Shadow.Visible = false;
        this.graphMeasureSParam.Axes.Depth.Title.Font.Unit = System.Drawing.GraphicsUnit.World;
        this.graphMeasureSParam.Axes.Depth.Title.Shadow.Visible = false;
        this.graphMeasureSParam.Axes.DepthTop.Automatic = true;
        this.graphMeasureSParam.Axes.DepthTop.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dash;
        this.graphMeasureSParam.Axes.DepthTop.Grid.ZPosition = 0;
        this.graphMeasureSParam.Axes.DepthTop.Labels.Font.Shadow.Visible = false;
        this.graphMeasureSParam.Axes.DepthTop.Labels.Font.Unit = System.Drawing.GraphicsUnit.World;
        this.graphMeasureSParam.Axes.DepthTop.Labels.Shadow.Visible = false;
        this.graphMeasureSParam.Axes.DepthTop.Title.Font.Shadow.Visible = false;
        this.graphMeasureSParam.Axes.DepthTop.Title.Font.Unit = System.Drawing.GraphicsUnit.World;
        this.graphMeasureSParam.Axes.DepthTop.Title.Shadow.Visible = false;
        this.graphMeasureSParam.Axes.Left.Automatic = true;
        this.graphMeasureSParam.Axes.Left.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dash;
        this.graphMeasureSParam.Axes.Left.Grid.ZPosition = 0;
        this.graphMeasureSParam.Axes.Left.Labels.Font.Shadow.Visible = false;
        this.graphMeasureSParam.Axes.Left.Labels.Font.Unit = System.Drawing.GraphicsUnit.World;
        this.graphMeasureSParam.Axes.Left.Labels.Shadow.Visible = false;
        this.graphMeasureSParam.Axes.Left.Title.Font.Shadow.Visible = false;
        this.graphMeasureSParam.Axes.Left.Title.Font.Unit = System.Drawing.GraphicsUnit.World;
        this.graphMeasureSParam.Axes.Left.Title.Shadow.Visible = false;
        this.graphMeasureSParam.Axes.Right.Automatic = true;
        this.graphMeasureSParam.Axes.Right.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dash;
        this.graphMeasureSParam.Axes.Right.Grid.ZPosition = 0;
        this.graphMeasureSParam.Axes.Right.Labels.Font.Shadow.Visible = false;
        this.graphMeasureSParam.Axes.Right.Labels.Font.Unit = System.Drawing.GraphicsUnit.World;
        this.graphMeasureSParam.Axes.Right.Labels.Shadow.Visible = false;
        this.graphMeasureSParam.Axes.Right.Title.Font.Shadow.Visible = false;
        this.graphMeasureSParam.Axes.Right.Title.Font.Unit = System.Drawing.GraphicsUnit.World;
        this.graphMeasureSParam.Axes.Right.Title.Shadow.Visible = false;
        this.graphMeasureSParam.Axes.Top.Automatic = true;
        this.graphMeasureSParam.Axes.Top.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dash;
        this.graphMeasureSParam.Axes.Top.Grid.ZPosition = 0;
        this.graphMeasureSParam.Axes.Top.Labels.Font.Shadow.Visible = false;
        this.graphMeasureSParam.Axes.Top.Labels.Font.Unit = System.Drawing.GraphicsUnit.World;
        this.graphMeasureSParam.Axes.Top.Labels.Shadow.Visible = false;
        this.graphMeasureSParam.Axes.Top.Title.Font.Shadow.Visible = false;
        this.graphMeasureSParam.Axes.Top.Title.Font.Unit = System.Drawing.GraphicsUnit.World;
        this.graphMeasureSParam.Axes.Top.Title.Shadow.Visible = false;
        this.graphMeasureSParam.BackColor = System.Drawing.Color.Transparent;
        this.graphMeasureSParam.Cursor = System.Windows.Forms.Cursors.Default;
        this.graphMeasureSParam.Footer.Font.Shadow.Visible = false;
        this.graphMeasureSParam.Footer.Font.Unit = System.Drawing.GraphicsUnit.World;
        this.graphMeasureSParam.Footer.Shadow.Visible = false;
        this.graphMeasureSParam.Header.Font.Shadow.Visible = false;
        this.graphMeasureSParam.Header.Font.Unit = System.Drawing.GraphicsUnit.World;
        this.graphMeasureSParam.Header.Lines = new string[] {
        ""};
        this.graphMeasureSParam.Header.Shadow.Visible = false;
        this.graphMeasureSParam.Legend.Font.Shadow.Visible = false;
        this.graphMeasureSParam.Legend.Font.Unit = System.Drawing.GraphicsUnit.World;
        this.graphMeasureSParam.Legend.Title.Font.Bold = true;
        this.graphMeasureSParam.Legend.Title.Font.Shadow.Visible = false;
        this.graphMeasureSParam.Legend.Title.Font.Unit = System.Drawing.GraphicsUnit.World;
        this.graphMeasureSParam.Legend.Title.Pen.Visible = false;
        this.graphMeasureSParam.Legend.Title.Shadow.Visible = false;
        this.graphMeasureSParam.Location = new System.Drawing.Point(3, 3);
        this.graphMeasureSParam.Name = "graphMeasureSParam";
        this.graphMeasureSParam.Panel.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
        this.graphMeasureSParam.Panel.Shadow.Visible = false;
        this.graphMeasureSParam.Size = new System.Drawing.Size(699, 500);
        this.graphMeasureSParam.SubFooter.Font.Shadow.Visible = false;
        this.graphMeasureSParam.SubFooter.Font.Unit = System.Drawing.GraphicsUnit.World;
        this.graphMeasureSParam.SubFooter.Shadow.Visible = false;
        this.graphMeasureSParam.SubHeader.Font.Shadow.Visible = false;
        this.graphMeasureSParam.SubHeader.Font.Unit = System.Drawing.GraphicsUnit.World;
        this.graphMeasureSParam.SubHeader.Shadow.Visible = false;
        this.graphMeasureSParam.TabIndex = 536;
        this.toolTipGraph.SetToolTip(this.graphMeasureSParam, "Hold down the left mouse button and drag down/right to select an area to zoom in " +
                "to. Drag up/left to zoom out.");
        this.graphMeasureSParam.Walls.Back.AutoHide = false;
        this.graphMeasureSParam.Walls.Back.Shadow.Visible = false;
        this.graphMeasureSParam.Walls.Bottom.AutoHide = false;
        this.graphMeasureSParam.Walls.Bottom.Shadow.Visible = false;
        this.graphMeasureSParam.Walls.Left.AutoHide = false;
        this.graphMeasureSParam.Walls.Left.Shadow.Visible = false;
        this.graphMeasureSParam.Walls.Right.AutoHide = false;
        this.graphMeasureSParam.Walls.Right.Shadow.Visible = false;
        //
        // groupSParamExecution
        //
        this.groupSParamExecution.Controls.Add(this.checkSParamDeEmbedding);
        this.groupSParamExecution.Controls.Add(this.labelSParamWait);
        this.groupSParamExecution.Controls.Add(this.numericSParamWait);
        this.groupSParamExecution.Controls.Add(this.buttonMeasureSParam);
        this.groupSParamExecution.Controls.Add(this.label18);
        this.groupSParamExecution.Controls.Add(this.checkSParamUseAcl);
        this.groupSParamExecution.Controls.Add(this.checkSParamAppend);
        this.groupSParamExecution.Controls.Add(this.numericSParamIterations);
        this.groupSParamExecution.Enabled = false;
        this.groupSParamExecution.Location = new System.Drawing.Point(6, 224);
        this.groupSParamExecution.Name = "groupSParamExecution";
        this.groupSParamExecution.Size = new System.Drawing.Size(279, 99);
        this.groupSParamExecution.TabIndex = 521;
        this.groupSParamExecution.TabStop = false;
        this.groupSParamExecution.Text = "Execution";
        //
        // checkSParamDeEmbedding
        //
        this.checkSParamDeEmbedding.AutoSize = true;
        this.checkSParamDeEmbedding.Location = new System.Drawing.Point(5, 77);
        this.checkSParamDeEmbedding.Name = "checkSParamDeEmbedding";
        this.checkSParamDeEmbedding.Size = new System.Drawing.Size(95, 17);
        this.checkSParamDeEmbedding.TabIndex = 528;
        this.checkSParamDeEmbedding.Text = "De-embedding";
        this.checkSParamDeEmbedding.UseVisualStyleBackColor = true;
        this.checkSParamDeEmbedding.CheckedChanged += new System.EventHandler(this.checkDeEmbedding_CheckedChanged);
        //
        // labelSParamWait
        //
        this.labelSParamWait.AutoSize = true;
        this.labelSParamWait.Location = new System.Drawing.Point(94, 16);
        this.labelSParamWait.Name = "labelSParamWait";
        this.labelSParamWait.Size = new System.Drawing.Size(86, 13);
        this.labelSParamWait.TabIndex = 524;
        this.labelSParamWait.Text = "Settling time (ms)";
        //
        // numericSParamWait
        //
        this.numericSParamWait.Location = new System.Drawing.Point(97, 32);
        this.numericSParamWait.Maximum = new decimal(new int[] {
        10000, 0, 0, 0});
        this.numericSParamWait.Name = "numericSParamWait";
        this.numericSParamWait.Size = new System.Drawing.Size(60, 20);
        this.numericSParamWait.TabIndex = 525;
        this.numericSParamWait.Value = new decimal(new int[] {
        1, 0, 0, 0});
        //
        // buttonMeasureSParam
        //
        this.buttonMeasureSParam.Enabled = false;
        this.buttonMeasureSParam.Location = new System.Drawing.Point(188, 29);
        this.buttonMeasureSParam.Name = "buttonMeasureSParam";
        this.buttonMeasureSParam.Size = new System.Drawing.Size(85, 23);
        this.buttonMeasureSParam.TabIndex = 530;
        this.buttonMeasureSParam.Text = "Measure";
        this.buttonMeasureSParam.UseVisualStyleBackColor = true;
        this.buttonMeasureSParam.Click += new System.EventHandler(this.buttonMeasureSParam_Click);
        //
        // label18
        //
        this.label18.AutoSize = true;
        this.label18.Location = new System.Drawing.Point(6, 16);
        this.label18.Name = "label18";
        this.label18.Size = new System.Drawing.Size(50, 13);
        this.label18.TabIndex = 522;
        this.label18.Text = "Iterations";
        //
        // checkSParamUseAcl
        //
        this.checkSParamUseAcl.AutoSize = true;
        this.checkSParamUseAcl.Location = new System.Drawing.Point(97, 58);
        this.checkSParamUseAcl.Name = "checkSParamUseAcl";
        this.checkSParamUseAcl.Size = new System.Drawing.Size(117, 17);
        this.checkSParamUseAcl.TabIndex = 527;
        this.checkSParamUseAcl.Text = "AutoCal connected";
        this.checkSParamUseAcl.UseVisualStyleBackColor = true;
        this.checkSParamUseAcl.CheckedChanged += new System.EventHandler(this.checkACL_CheckedChanged);
        //
        // checkSParamAppend
        //
        this.checkSParamAppend.AutoSize = true;
        this.checkSParamAppend.Location = new System.Drawing.Point(6, 58);
        this.checkSParamAppend.Name = "checkSParamAppend";
        this.checkSParamAppend.Size = new System.Drawing.Size(88, 17);
        this.checkSParamAppend.TabIndex = 526;
        this.checkSParamAppend.Text = "Append stats";
        this.checkSParamAppend.UseVisualStyleBackColor = true;
        //
        // numericSParamIterations
        //
        this.numericSParamIterations.Location = new System.Drawing.Point(6, 32);
        this.numericSParamIterations.Maximum = new decimal(new int[] {
        10000, 0, 0, 0});
        this.numericSParamIterations.Minimum = new decimal(new int[] {
        1, 0, 0, 0});
        this.numericSParamIterations.Name = "numericSParamIterations";
        this.numericSParamIterations.Size = new System.Drawing.Size(60, 20);
        this.numericSParamIterations.TabIndex = 523;
        this.numericSParamIterations.Value = new decimal(new int[] {
        1, 0, 0, 0});
        this.numericSParamIterations.ValueChanged += new System.EventHandler(this.numericSParamIterations_ValueChanged);
        //
        // groupSParamChannel
        //
        this.groupSParamChannel.Controls.Add(this.label14);
        this.groupSParamChannel.Controls.Add(this.textSParamChannelPartner);
        this.groupSParamChannel.Controls.Add(this.labelMeasureSParamACLStandard);
        this.groupSParamChannel.Controls.Add(this.comboMeasureSParamACLStandard);
        this.groupSParamChannel.Controls.Add(this.comboSParamSource);
        this.groupSParamChannel.Controls.Add(this.label28);
        this.groupSParamChannel.Enabled = false;
        this.groupSParamChannel.Location = new System.Drawing.Point(6, 6);
        this.groupSParamChannel.Name = "groupSParamChannel";
        this.groupSParamChannel.Size = new System.Drawing.Size(279, 60);
        this.groupSParamChannel.TabIndex = 501;
        this.groupSParamChannel.TabStop = false;
        this.groupSParamChannel.Text = "Channel";
        //
        // label14
        //
        this.label14.AutoSize = true;
        this.label14.Location = new System.Drawing.Point(94, 16);
        this.label14.Name = "label14";
        this.label14.Size = new System.Drawing.Size(65, 13);
        this.label14.TabIndex = 504;
        this.label14.Text = "DUT Output";
        //
        // textSParamChannelPartner
        //
        this.textSParamChannelPartner.Location = new System.Drawing.Point(97, 32);
        this.textSParamChannelPartner.Multiline = true;
        this.textSParamChannelPartner.Name = "textSParamChannelPartner";
        this.textSParamChannelPartner.ReadOnly = true;
        this.textSParamChannelPartner.Size = new System.Drawing.Size(85, 21);
        this.textSParamChannelPartner.TabIndex = 505;
        //
        // labelMeasureSParamACLStandard
        //
        this.labelMeasureSParamACLStandard.AutoSize = true;
        this.labelMeasureSParamACLStandard.Location = new System.Drawing.Point(185, 16);
        this.labelMeasureSParamACLStandard.Name = "labelMeasureSParamACLStandard";
        this.labelMeasureSParamACLStandard.Size = new System.Drawing.Size(73, 13);
        this.labelMeasureSParamACLStandard.TabIndex = 506;
        this.labelMeasureSParamACLStandard.Text = "ACL Standard";
        //
        // comboMeasureSParamACLStandard
        //
        this.comboMeasureSParamACLStandard.FormattingEnabled = true;
        this.comboMeasureSParamACLStandard.Items.AddRange(new object[] {
        "Short",
        "Open",
        "Load",
        "Through"});
        this.comboMeasureSParamACLStandard.Location = new System.Drawing.Point(188, 32);
        this.comboMeasureSParamACLStandard.Name = "comboMeasureSParamACLStandard";
        this.comboMeasureSParamACLStandard.Size = new System.Drawing.Size(85, 21);
        this.comboMeasureSParamACLStandard.TabIndex = 507;
        this.comboMeasureSParamACLStandard.SelectedIndexChanged += new System.EventHandler(this.comboMeasureSParamACLStandard_SelectedIndexChanged);
        //
        // comboSParamSource
        //
        this.comboSParamSource.FormattingEnabled = true;
        this.comboSParamSource.Location = new System.Drawing.Point(6, 32);
        this.comboSParamSource.Name = "comboSParamSource";
        this.comboSParamSource.Size = new System.Drawing.Size(85, 21);
        this.comboSParamSource.TabIndex = 503;
        this.comboSParamSource.SelectedIndexChanged += new System.EventHandler(this.comboSParamSource_SelectedIndexChanged);
        //
        // label28
        //
        this.label28.AutoSize = true;
        this.label28.Location = new System.Drawing.Point(6, 16);
        this.label28.Name = "label28";
        this.label28.Size = new System.Drawing.Size(57, 13);
        this.label28.TabIndex = 502;
        this.label28.Text = "DUT Input";
        //
        // tabPageMeasureReturnLoss
        //
        this.tabPageMeasureReturnLoss.Controls.Add(this.progressMeasureReturnLoss);
        this.tabPageMeasureReturnLoss.Controls.Add(this.buttonCancelMeasureReturnLoss);
        this.tabPageMeasureReturnLoss.Controls.Add(this.groupReturnLossLevels);
        this.tabPageMeasureReturnLoss.Controls.Add(this.groupReturnLossFrequencies);
        this.tabPageMeasureReturnLoss.Controls.Add(this.groupReturnLossChannel);
        this.tabPageMeasureReturnLoss.Controls.Add(this.tabMeasureReturnLossResult);
        this.tabPageMeasureReturnLoss.Controls.Add(this.groupReturnLossExecution);
        this.tabPageMeasureReturnLoss.Location = new System.Drawing.Point(4, 22);
        this.tabPageMeasureReturnLoss.Name = "tabPageMeasureReturnLoss";
        this.tabPageMeasureReturnLoss.Size = new System.Drawing.Size(1124, 580);
        this.tabPageMeasureReturnLoss.TabIndex = 3;
        this.tabPageMeasureReturnLoss.Text = "Return loss";
        this.tabPageMeasureReturnLoss.UseVisualStyleBackColor = true;
        //
        // progressMeasureReturnLoss
        //
        this.progressMeasureReturnLoss.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.progressMeasureReturnLoss.Location = new System.Drawing.Point(291, 12);
        this.progressMeasureReturnLoss.Name = "progressMeasureReturnLoss";
        this.progressMeasureReturnLoss.Size = new System.Drawing.Size(745, 23);
        this.progressMeasureReturnLoss.TabIndex = 626;
        //
        // buttonCancelMeasureReturnLoss
        //
        this.buttonCancelMeasureReturnLoss.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.buttonCancelMeasureReturnLoss.Enabled = false;
        this.buttonCancelMeasureReturnLoss.Location = new System.Drawing.Point(1042, 12);
        this.buttonCancelMeasureReturnLoss.Name = "buttonCancelMeasureReturnLoss";
        this.buttonCancelMeasureReturnLoss.Size = new System.Drawing.Size(75, 23);
        this.buttonCancelMeasureReturnLoss.TabIndex = 627;
        this.buttonCancelMeasureReturnLoss.Text = "Cancel";
        this.buttonCancelMeasureReturnLoss.UseVisualStyleBackColor = true;
        this.buttonCancelMeasureReturnLoss.Click += new System.EventHandler(this.buttonCancelMeasureReturnLoss_Click);
        //
        // groupReturnLossLevels
        //
        this.groupReturnLossLevels.Controls.Add(this.label12);
        this.groupReturnLossLevels.Controls.Add(this.numericReturnLossSourceLevel);
        this.groupReturnLossLevels.Enabled = false;
        this.groupReturnLossLevels.Location = new System.Drawing.Point(6, 158);
        this.groupReturnLossLevels.Name = "groupReturnLossLevels";
        this.groupReturnLossLevels.Size = new System.Drawing.Size(279, 60);
        this.groupReturnLossLevels.TabIndex = 614;
        this.groupReturnLossLevels.TabStop = false;
        this.groupReturnLossLevels.Text = "Level (dBm)";
        //
        // label12
        //
        this.label12.AutoSize = true;
        this.label12.Location = new System.Drawing.Point(3, 16);
        this.label12.Name = "label12";
        this.label12.Size = new System.Drawing.Size(41, 13);
        this.label12.TabIndex = 615;
        this.label12.Text = "Source";
        //
        // numericReturnLossSourceLevel
        //
        this.numericReturnLossSourceLevel.DecimalPlaces = 2;
        this.numericReturnLossSourceLevel.Location = new System.Drawing.Point(6, 32);
        this.numericReturnLossSourceLevel.Maximum = new decimal(new int[] {
        5, 0, 0, 0});
        this.numericReturnLossSourceLevel.Minimum = new decimal(new int[] {
        35, 0, 0, -2147483648});
        this.numericReturnLossSourceLevel.Name = "numericReturnLossSourceLevel";
        this.numericReturnLossSourceLevel.Size = new System.Drawing.Size(60, 20);
        this.numericReturnLossSourceLevel.TabIndex = 616;
        //
        // groupReturnLossFrequencies
        //
        this.groupReturnLossFrequencies.Controls.Add(this.numericReturnLossFrequency);
        this.groupReturnLossFrequencies.Controls.Add(this.numericReturnLossSweepStop);
        this.groupReturnLossFrequencies.Controls.Add(this.checkReturnLossSweep);
        this.groupReturnLossFrequencies.Controls.Add(this.labelReturnLossSweepStop);
        this.groupReturnLossFrequencies.Controls.Add(this.numericReturnLossSweepStep);
        this.groupReturnLossFrequencies.Controls.Add(this.labelReturnLossSweepStep);
        this.groupReturnLossFrequencies.Controls.Add(this.label19);
        this.groupReturnLossFrequencies.Enabled = false;
        this.groupReturnLossFrequencies.Location = new System.Drawing.Point(6, 72);
        this.groupReturnLossFrequencies.Name = "groupReturnLossFrequencies";
        this.groupReturnLossFrequencies.Size = new System.Drawing.Size(279, 80);
        this.groupReturnLossFrequencies.TabIndex = 606;
        this.groupReturnLossFrequencies.TabStop = false;
        this.groupReturnLossFrequencies.Text = "Frequency (MHz)";
        //
        // numericReturnLossFrequency
        //
        this.numericReturnLossFrequency.DecimalPlaces = 6;
        this.numericReturnLossFrequency.Location = new System.Drawing.Point(6, 32);
        this.numericReturnLossFrequency.Maximum = new decimal(new int[] {
        6000, 0, 0, 0});
        this.numericReturnLossFrequency.Minimum = new decimal(new int[] {
        50, 0, 0, 0});
        this.numericReturnLossFrequency.Name = "numericReturnLossFrequency";
        this.numericReturnLossFrequency.Size = new System.Drawing.Size(85, 20);
        this.numericReturnLossFrequency.TabIndex = 608;
        this.numericReturnLossFrequency.Value = new decimal(new int[] {
        1000, 0, 0, 0});
        this.numericReturnLossFrequency.ValueChanged += new System.EventHandler(this.numericReturnLossFrequency_ValueChanged);
        //
        // numericReturnLossSweepStop
        //
        this.numericReturnLossSweepStop.DecimalPlaces = 6;
        this.numericReturnLossSweepStop.Enabled = false;
        this.numericReturnLossSweepStop.Location = new System.Drawing.Point(188, 32);
        this.numericReturnLossSweepStop.Maximum = new decimal(new int[] {
        6000, 0, 0, 0});
        this.numericReturnLossSweepStop.Minimum = new decimal(new int[] {
        50, 0, 0, 0});
        this.numericReturnLossSweepStop.Name = "numericReturnLossSweepStop";
        this.numericReturnLossSweepStop.Size = new System.Drawing.Size(85, 20);
        this.numericReturnLossSweepStop.TabIndex = 612;
        this.numericReturnLossSweepStop.Value = new decimal(new int[] {
        6000, 0, 0, 0});
        //
        // checkReturnLossSweep
        //
        this.checkReturnLossSweep.AutoSize = true;
        this.checkReturnLossSweep.Location = new System.Drawing.Point(6, 58);
        this.checkReturnLossSweep.Name = "checkReturnLossSweep";
        this.checkReturnLossSweep.Size = new System.Drawing.Size(110, 17);
        this.checkReturnLossSweep.TabIndex = 613;
        this.checkReturnLossSweep.Text = "Frequency sweep";
        this.checkReturnLossSweep.UseVisualStyleBackColor = true;
        this.checkReturnLossSweep.CheckedChanged += new System.EventHandler(this.checkReturnLossSweep_CheckedChanged);
        //
        // labelReturnLossSweepStop
        //
        this.labelReturnLossSweepStop.AutoSize = true;
        this.labelReturnLossSweepStop.Enabled = false;
        this.labelReturnLossSweepStop.Location = new System.Drawing.Point(185, 16);
        this.labelReturnLossSweepStop.Name = "labelReturnLossSweepStop";
        this.labelReturnLossSweepStop.Size = new System.Drawing.Size(29, 13);
        this.labelReturnLossSweepStop.TabIndex = 611;
        this.labelReturnLossSweepStop.Text = "Stop";
        //
        // numericReturnLossSweepStep
        //
        this.numericReturnLossSweepStep.DecimalPlaces = 6;
        this.numericReturnLossSweepStep.Enabled = false;
        this.numericReturnLossSweepStep.Location = new System.Drawing.Point(97, 32);
        this.numericReturnLossSweepStep.Maximum = new decimal(new int[] {
        5950, 0, 0, 0});
        this.numericReturnLossSweepStep.Minimum = new decimal(new int[] {
        1, 0, 0, 196608});
        this.numericReturnLossSweepStep.Name = "numericReturnLossSweepStep";
        this.numericReturnLossSweepStep.Size = new System.Drawing.Size(85, 20);
        this.numericReturnLossSweepStep.TabIndex = 610;
        this.numericReturnLossSweepStep.Value = new decimal(new int[] {
        50, 0, 0, 0});
        //
        // labelReturnLossSweepStep
        //
        this.labelReturnLossSweepStep.AutoSize = true;
        this.labelReturnLossSweepStep.Enabled = false;
        this.labelReturnLossSweepStep.Location = new System.Drawing.Point(94, 16);
        this.labelReturnLossSweepStep.Name = "labelReturnLossSweepStep";
        this.labelReturnLossSweepStep.Size = new System.Drawing.Size(29, 13);
        this.labelReturnLossSweepStep.TabIndex = 609;
        this.labelReturnLossSweepStep.Text = "Step";
        //
        // label19
        //
        this.label19.AutoSize = true;
        this.label19.Location = new System.Drawing.Point(4, 16);
        this.label19.Name = "label19";
        this.label19.Size = new System.Drawing.Size(29, 13);
        this.label19.TabIndex = 4607;
        this.label19.Text = "Start";
        //
        // groupReturnLossChannel
        //
        this.groupReturnLossChannel.Controls.Add(this.comboReturnLossSource);
        this.groupReturnLossChannel.Controls.Add(this.comboMeasureReturnLossACLStandard);
        this.groupReturnLossChannel.Controls.Add(this.labelMeasureReturnLossACLStandard);
        this.groupReturnLossChannel.Controls.Add(this.label26);
        this.groupReturnLossChannel.Enabled = false;
        this.groupReturnLossChannel.Location = new System.Drawing.Point(6, 6);
        this.groupReturnLossChannel.Name = "groupReturnLossChannel";
        this.groupReturnLossChannel.Size = new System.Drawing.Size(279, 60);
        this.groupReturnLossChannel.TabIndex = 601;
        this.groupReturnLossChannel.TabStop = false;
        this.groupReturnLossChannel.Text = "Channel";
        //
        // comboReturnLossSource
        //
        this.comboReturnLossSource.FormattingEnabled = true;
        this.comboReturnLossSource.Location = new System.Drawing.Point(6, 32);
        this.comboReturnLossSource.Name = "comboReturnLossSource";
        this.comboReturnLossSource.Size = new System.Drawing.Size(85, 21);
        this.comboReturnLossSource.TabIndex = 603;
        this.comboReturnLossSource.SelectedIndexChanged += new System.EventHandler(this.comboReturnLossSource_SelectedIndexChanged);
        //
        // comboMeasureReturnLossACLStandard
        //
        this.comboMeasureReturnLossACLStandard.FormattingEnabled = true;
        this.comboMeasureReturnLossACLStandard.Items.AddRange(new object[] {
        "Short",
        "Open",
        "Load",
        "Through\t\t"});
        this.comboMeasureReturnLossACLStandard.Location = new System.Drawing.Point(188, 32);
        this.comboMeasureReturnLossACLStandard.Name = "comboMeasureReturnLossACLStandard";
        this.comboMeasureReturnLossACLStandard.Size = new System.Drawing.Size(85, 21);
        this.comboMeasureReturnLossACLStandard.TabIndex = 605;
        this.comboMeasureReturnLossACLStandard.SelectedIndexChanged += new System.EventHandler(this.comboMeasureReturnLossACLStandard_SelectedIndexChanged);
        //
        // labelMeasureReturnLossACLStandard
        //
        this.labelMeasureReturnLossACLStandard.AutoSize = true;
        this.labelMeasureReturnLossACLStandard.Location = new System.Drawing.Point(185, 16);
        this.labelMeasureReturnLossACLStandard.Name = "labelMeasureReturnLossACLStandard";
        this.labelMeasureReturnLossACLStandard.Size = new System.Drawing.Size(73, 13);
        this.labelMeasureReturnLossACLStandard.TabIndex = 604;
        this.labelMeasureReturnLossACLStandard.Text = "ACL Standard";
        //
        // label26
        //
        this.label26.AutoSize = true;
        this.label26.Location = new System.Drawing.Point(6, 16);
        this.label26.Name = "label26";
        this.label26.Size = new System.Drawing.Size(30, 13);
        this.label26.TabIndex = 602;
        this.label26.Text = "Main";
        //
        // tabMeasureReturnLossResult
        //
        this.tabMeasureReturnLossResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                    | System.Windows.Forms.AnchorStyles.Left) 
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.tabMeasureReturnLossResult.Controls.Add(this.tabMeasureReturnLossResultText);
        this.tabMeasureReturnLossResult.Controls.Add(this.tabMeasureReturnLossResultGraph);
        this.tabMeasureReturnLossResult.Location = new System.Drawing.Point(291, 41);
        this.tabMeasureReturnLossResult.Name = "tabMeasureReturnLossResult";
        this.tabMeasureReturnLossResult.SelectedIndex = 0;
        this.tabMeasureReturnLossResult.Size = new System.Drawing.Size(830, 533);
        this.tabMeasureReturnLossResult.TabIndex = 628;
        //
        // tabMeasureReturnLossResultText
        //
        this.tabMeasureReturnLossResultText.Controls.Add(this.gridMeasureReturnLossResult);
        this.tabMeasureReturnLossResultText.Controls.Add(this.textMeasureReturnLossResult);
        this.tabMeasureReturnLossResultText.Location = new System.Drawing.Point(4, 22);
        this.tabMeasureReturnLossResultText.Name = "tabMeasureReturnLossResultText";
        this.tabMeasureReturnLossResultText.Padding = new System.Windows.Forms.Padding(3);
        this.tabMeasureReturnLossResultText.Size = new System.Drawing.Size(822, 507);
        this.tabMeasureReturnLossResultText.TabIndex = 0;
        this.tabMeasureReturnLossResultText.Text = "Text";
        this.tabMeasureReturnLossResultText.UseVisualStyleBackColor = true;
        //
        // gridMeasureReturnLossResult
        //
        this.gridMeasureReturnLossResult.AllowUserToAddRows = false;
        this.gridMeasureReturnLossResult.AllowUserToDeleteRows = false;
        this.gridMeasureReturnLossResult.AllowUserToResizeColumns = false;
        this.gridMeasureReturnLossResult.AllowUserToResizeRows = false;
        this.gridMeasureReturnLossResult.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                    | System.Windows.Forms.AnchorStyles.Left)));
        this.gridMeasureReturnLossResult.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
        this.gridMeasureReturnLossResult.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedHeaders;
        this.gridMeasureReturnLossResult.BackgroundColor = System.Drawing.SystemColors.Control;
        this.gridMeasureReturnLossResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.gridMeasureReturnLossResult.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
        this.gridColumnMeasureReturnLossMagnitude,
        this.gridColumnMeasureReturnLossPhase});
        this.gridMeasureReturnLossResult.Location = new System.Drawing.Point(6, 6);
        this.gridMeasureReturnLossResult.MultiSelect = false;
        this.gridMeasureReturnLossResult.Name = "gridMeasureReturnLossResult";
        dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.gridMeasureReturnLossResult.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
        this.gridMeasureReturnLossResult.RowHeadersWidth = 95;
        this.gridMeasureReturnLossResult.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
        dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.gridMeasureReturnLossResult.RowsDefaultCellStyle = dataGridViewCellStyle4;
        this.gridMeasureReturnLossResult.Size = new System.Drawing.Size(318, 495);
        this.gridMeasureReturnLossResult.TabIndex = 629;
        //
        // gridColumnMeasureReturnLossMagnitude
        //
        this.gridColumnMeasureReturnLossMagnitude.HeaderText = "Magnitude";
        this.gridColumnMeasureReturnLossMagnitude.Name = "gridColumnMeasureReturnLossMagnitude";
        this.gridColumnMeasureReturnLossMagnitude.ReadOnly = true;
        this.gridColumnMeasureReturnLossMagnitude.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        //
        // gridColumnMeasureReturnLossPhase
        //
        this.gridColumnMeasureReturnLossPhase.HeaderText = "Phase";
        this.gridColumnMeasureReturnLossPhase.Name = "gridColumnMeasureReturnLossPhase";
        this.gridColumnMeasureReturnLossPhase.ReadOnly = true;
        //
        // textMeasureReturnLossResult
        //
        this.textMeasureReturnLossResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                    | System.Windows.Forms.AnchorStyles.Left) 
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.textMeasureReturnLossResult.Location = new System.Drawing.Point(330, 6);
        this.textMeasureReturnLossResult.Multiline = true;
        this.textMeasureReturnLossResult.Name = "textMeasureReturnLossResult";
        this.textMeasureReturnLossResult.ReadOnly = true;
        this.textMeasureReturnLossResult.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.textMeasureReturnLossResult.Size = new System.Drawing.Size(486, 495);
        this.textMeasureReturnLossResult.TabIndex = 630;
        //
        // tabMeasureReturnLossResultGraph
        //
        this.tabMeasureReturnLossResultGraph.Controls.Add(this.graphMeasureReturnLoss);
        this.tabMeasureReturnLossResultGraph.Location = new System.Drawing.Point(4, 22);
        this.tabMeasureReturnLossResultGraph.Name = "tabMeasureReturnLossResultGraph";
        this.tabMeasureReturnLossResultGraph.Size = new System.Drawing.Size(822, 507);
        this.tabMeasureReturnLossResultGraph.TabIndex = 1;
        this.tabMeasureReturnLossResultGraph.Text = "Graph";
        this.tabMeasureReturnLossResultGraph.UseVisualStyleBackColor = true;
        //
        // graphMeasureReturnLoss
        //
        this.graphMeasureReturnLoss.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                    | System.Windows.Forms.AnchorStyles.Left) 
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.graphMeasureReturnLoss.Aspect.ApplyZOrder = false;
        this.graphMeasureReturnLoss.Aspect.Chart3DPercent = 0;
        this.graphMeasureReturnLoss.Aspect.Elevation = 0;
        this.graphMeasureReturnLoss.Aspect.ElevationFloat = 0;
        this.graphMeasureReturnLoss.Aspect.OrthoAngle = 0;
        this.graphMeasureReturnLoss.Aspect.Orthogonal = false;
        this.graphMeasureReturnLoss.Aspect.Perspective = 0;
        this.graphMeasureReturnLoss.Aspect.Rotation = 0;
        this.graphMeasureReturnLoss.Aspect.RotationFloat = 0;
        this.graphMeasureReturnLoss.Aspect.View3D = false;
        this.graphMeasureReturnLoss.Axes.Bottom.Automatic = true;
        this.graphMeasureReturnLoss.Axes.Bottom.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dash;
        this.graphMeasureReturnLoss.Axes.Bottom.Grid.ZPosition = 0;
        this.graphMeasureReturnLoss.Axes.Bottom.Labels.Font.Shadow.Visible = false;
        this.graphMeasureReturnLoss.Axes.Bottom.Labels.Font.Unit = System.Drawing.GraphicsUnit.World;
        this.graphMeasureReturnLoss.Axes.Bottom.Labels.Shadow.Visible = false;
        this.graphMeasureReturnLoss.Axes.Bottom.Title.Font.Shadow.Visible = false;
        this.graphMeasureReturnLoss.Axes.Bottom.Title.Font.Unit = System.Drawing.GraphicsUnit.World;
        this.graphMeasureReturnLoss.Axes.Bottom.Title.Shadow.Visible = false;
    }
}}
