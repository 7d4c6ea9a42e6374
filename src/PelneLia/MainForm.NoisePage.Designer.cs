using System;
using System.Drawing;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Windows.Forms;
using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;

namespace PelneLia
{
    public partial class MainForm : System.Windows.Forms.Form
    {

        /// <summary>
        /// Both de-embedding checkboxes share one handler, and the fast-power group's blank caption
        /// leaves room for its border checkbox.
        /// </summary>
        private void InitializeComponentPart4()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();


            this.graphMeasureReturnLoss.Axes.Depth.Automatic = true;
            ((Steema.TeeChart.Drawing.ChartPen)(this.graphMeasureReturnLoss.Axes.Depth.Grid)).Style = System.Drawing.Drawing2D.DashStyle.Dash;
            this.graphMeasureReturnLoss.Axes.Depth.Grid.ZPosition = 0D;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureReturnLoss.Axes.Depth.Labels)).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureReturnLoss.Axes.Depth.Labels)).Font.Unit = System.Drawing.GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape)(this.graphMeasureReturnLoss.Axes.Depth.Labels)).Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureReturnLoss.Axes.Depth.Title)).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureReturnLoss.Axes.Depth.Title)).Font.Unit = System.Drawing.GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape)(this.graphMeasureReturnLoss.Axes.Depth.Title)).Shadow.Visible = false;
            this.graphMeasureReturnLoss.Axes.DepthTop.Automatic = true;
            ((Steema.TeeChart.Drawing.ChartPen)(this.graphMeasureReturnLoss.Axes.DepthTop.Grid)).Style = System.Drawing.Drawing2D.DashStyle.Dash;
            this.graphMeasureReturnLoss.Axes.DepthTop.Grid.ZPosition = 0D;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureReturnLoss.Axes.DepthTop.Labels)).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureReturnLoss.Axes.DepthTop.Labels)).Font.Unit = System.Drawing.GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape)(this.graphMeasureReturnLoss.Axes.DepthTop.Labels)).Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureReturnLoss.Axes.DepthTop.Title)).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureReturnLoss.Axes.DepthTop.Title)).Font.Unit = System.Drawing.GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape)(this.graphMeasureReturnLoss.Axes.DepthTop.Title)).Shadow.Visible = false;
            this.graphMeasureReturnLoss.Axes.Left.Automatic = true;
            ((Steema.TeeChart.Drawing.ChartPen)(this.graphMeasureReturnLoss.Axes.Left.Grid)).Style = System.Drawing.Drawing2D.DashStyle.Dash;
            this.graphMeasureReturnLoss.Axes.Left.Grid.ZPosition = 0D;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureReturnLoss.Axes.Left.Labels)).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureReturnLoss.Axes.Left.Labels)).Font.Unit = System.Drawing.GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape)(this.graphMeasureReturnLoss.Axes.Left.Labels)).Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureReturnLoss.Axes.Left.Title)).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureReturnLoss.Axes.Left.Title)).Font.Unit = System.Drawing.GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape)(this.graphMeasureReturnLoss.Axes.Left.Title)).Shadow.Visible = false;
            this.graphMeasureReturnLoss.Axes.Right.Automatic = true;
            ((Steema.TeeChart.Drawing.ChartPen)(this.graphMeasureReturnLoss.Axes.Right.Grid)).Style = System.Drawing.Drawing2D.DashStyle.Dash;
            this.graphMeasureReturnLoss.Axes.Right.Grid.ZPosition = 0D;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureReturnLoss.Axes.Right.Labels)).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureReturnLoss.Axes.Right.Labels)).Font.Unit = System.Drawing.GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape)(this.graphMeasureReturnLoss.Axes.Right.Labels)).Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureReturnLoss.Axes.Right.Title)).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureReturnLoss.Axes.Right.Title)).Font.Unit = System.Drawing.GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape)(this.graphMeasureReturnLoss.Axes.Right.Title)).Shadow.Visible = false;
            this.graphMeasureReturnLoss.Axes.Top.Automatic = true;
            ((Steema.TeeChart.Drawing.ChartPen)(this.graphMeasureReturnLoss.Axes.Top.Grid)).Style = System.Drawing.Drawing2D.DashStyle.Dash;
            this.graphMeasureReturnLoss.Axes.Top.Grid.ZPosition = 0D;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureReturnLoss.Axes.Top.Labels)).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureReturnLoss.Axes.Top.Labels)).Font.Unit = System.Drawing.GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape)(this.graphMeasureReturnLoss.Axes.Top.Labels)).Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureReturnLoss.Axes.Top.Title)).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureReturnLoss.Axes.Top.Title)).Font.Unit = System.Drawing.GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape)(this.graphMeasureReturnLoss.Axes.Top.Title)).Shadow.Visible = false;
            this.graphMeasureReturnLoss.BackColor = System.Drawing.Color.Transparent;
            this.graphMeasureReturnLoss.Cursor = System.Windows.Forms.Cursors.Default;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureReturnLoss.Footer)).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureReturnLoss.Footer)).Font.Unit = System.Drawing.GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape)(this.graphMeasureReturnLoss.Footer)).Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureReturnLoss.Header)).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureReturnLoss.Header)).Font.Unit = System.Drawing.GraphicsUnit.World;
            this.graphMeasureReturnLoss.Header.Lines = new string[] {
        ""};
            ((Steema.TeeChart.Drawing.Shape)(this.graphMeasureReturnLoss.Header)).Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureReturnLoss.Legend)).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureReturnLoss.Legend)).Font.Unit = System.Drawing.GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureReturnLoss.Legend.Title)).Font.Bold = true;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureReturnLoss.Legend.Title)).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureReturnLoss.Legend.Title)).Font.Unit = System.Drawing.GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape)(this.graphMeasureReturnLoss.Legend.Title)).Pen.Visible = false;
            ((Steema.TeeChart.Drawing.Shape)(this.graphMeasureReturnLoss.Legend.Title)).Shadow.Visible = false;
            this.graphMeasureReturnLoss.Legend.Visible = false;
            this.graphMeasureReturnLoss.Location = new System.Drawing.Point(3, 3);
            this.graphMeasureReturnLoss.Name = "graphMeasureReturnLoss";
            ((Steema.TeeChart.Drawing.Shape)(this.graphMeasureReturnLoss.Panel)).Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            ((Steema.TeeChart.Drawing.Shape)(this.graphMeasureReturnLoss.Panel)).Shadow.Visible = false;
            this.graphMeasureReturnLoss.Size = new System.Drawing.Size(816, 499);
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureReturnLoss.SubFooter)).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureReturnLoss.SubFooter)).Font.Unit = System.Drawing.GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape)(this.graphMeasureReturnLoss.SubFooter)).Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureReturnLoss.SubHeader)).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureReturnLoss.SubHeader)).Font.Unit = System.Drawing.GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape)(this.graphMeasureReturnLoss.SubHeader)).Shadow.Visible = false;
            this.graphMeasureReturnLoss.TabIndex = 631;
            this.toolTipGraph.SetToolTip(this.graphMeasureReturnLoss, "Hold down the left mouse button and drag down/right to select an area to zoom in " +
                    "to. Drag up/left to zoom out.");
            ((Steema.TeeChart.Wall)(this.graphMeasureReturnLoss.Walls.Back)).AutoHide = false;
            ((Steema.TeeChart.Drawing.Shape)(this.graphMeasureReturnLoss.Walls.Back)).Shadow.Visible = false;
            ((Steema.TeeChart.Wall)(this.graphMeasureReturnLoss.Walls.Bottom)).AutoHide = false;
            ((Steema.TeeChart.Drawing.Shape)(this.graphMeasureReturnLoss.Walls.Bottom)).Shadow.Visible = false;
            ((Steema.TeeChart.Wall)(this.graphMeasureReturnLoss.Walls.Left)).AutoHide = false;
            ((Steema.TeeChart.Drawing.Shape)(this.graphMeasureReturnLoss.Walls.Left)).Shadow.Visible = false;
            ((Steema.TeeChart.Wall)(this.graphMeasureReturnLoss.Walls.Right)).AutoHide = false;
            ((Steema.TeeChart.Drawing.Shape)(this.graphMeasureReturnLoss.Walls.Right)).Shadow.Visible = false;
            this.groupReturnLossExecution.Controls.Add(this.checkReturnLossDeEmbedding);
            this.groupReturnLossExecution.Controls.Add(this.labelReturnLossWait);
            this.groupReturnLossExecution.Controls.Add(this.numericReturnLossWait);
            this.groupReturnLossExecution.Controls.Add(this.buttonMeasureReturnLoss);
            this.groupReturnLossExecution.Controls.Add(this.label10);
            this.groupReturnLossExecution.Controls.Add(this.checkReturnLossUseAcl);
            this.groupReturnLossExecution.Controls.Add(this.checkReturnLossAppend);
            this.groupReturnLossExecution.Controls.Add(this.numericReturnLossIterations);
            this.groupReturnLossExecution.Enabled = false;
            this.groupReturnLossExecution.Location = new System.Drawing.Point(6, 224);
            this.groupReturnLossExecution.Name = "groupReturnLossExecution";
            this.groupReturnLossExecution.Size = new System.Drawing.Size(279, 99);
            this.groupReturnLossExecution.TabIndex = 617;
            this.groupReturnLossExecution.TabStop = false;
            this.groupReturnLossExecution.Text = "Execution";
            // 
            // checkReturnLossDeEmbedding
            // 
            this.checkReturnLossDeEmbedding.AutoSize = true;
            this.checkReturnLossDeEmbedding.Location = new System.Drawing.Point(7, 77);
            this.checkReturnLossDeEmbedding.Name = "checkReturnLossDeEmbedding";
            this.checkReturnLossDeEmbedding.Size = new System.Drawing.Size(95, 17);
            this.checkReturnLossDeEmbedding.TabIndex = 624;
            this.checkReturnLossDeEmbedding.Text = "De-embedding";
            this.checkReturnLossDeEmbedding.UseVisualStyleBackColor = true;
            this.checkReturnLossDeEmbedding.CheckedChanged += new System.EventHandler(this.checkDeEmbedding_CheckedChanged);
            // 
            // labelReturnLossWait
            // 
            this.labelReturnLossWait.AutoSize = true;
            this.labelReturnLossWait.Location = new System.Drawing.Point(94, 16);
            this.labelReturnLossWait.Name = "labelReturnLossWait";
            this.labelReturnLossWait.Size = new System.Drawing.Size(86, 13);
            this.labelReturnLossWait.TabIndex = 620;
            this.labelReturnLossWait.Text = "Settling time (ms)";
            // 
            // numericReturnLossWait
            // 
            this.numericReturnLossWait.Location = new System.Drawing.Point(97, 32);
            this.numericReturnLossWait.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericReturnLossWait.Name = "numericReturnLossWait";
            this.numericReturnLossWait.Size = new System.Drawing.Size(60, 20);
            this.numericReturnLossWait.TabIndex = 621;
            this.numericReturnLossWait.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // buttonMeasureReturnLoss
            // 
            this.buttonMeasureReturnLoss.Enabled = false;
            this.buttonMeasureReturnLoss.Location = new System.Drawing.Point(188, 29);
            this.buttonMeasureReturnLoss.Name = "buttonMeasureReturnLoss";
            this.buttonMeasureReturnLoss.Size = new System.Drawing.Size(85, 23);
            this.buttonMeasureReturnLoss.TabIndex = 625;
            this.buttonMeasureReturnLoss.Text = "Measure";
            this.buttonMeasureReturnLoss.UseVisualStyleBackColor = true;
            this.buttonMeasureReturnLoss.Click += new System.EventHandler(this.buttonMeasureReturnLoss_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 16);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(50, 13);
            this.label10.TabIndex = 618;
            this.label10.Text = "Iterations";
            // 
            // checkReturnLossUseAcl
            // 
            this.checkReturnLossUseAcl.AutoSize = true;
            this.checkReturnLossUseAcl.Location = new System.Drawing.Point(97, 58);
            this.checkReturnLossUseAcl.Name = "checkReturnLossUseAcl";
            this.checkReturnLossUseAcl.Size = new System.Drawing.Size(117, 17);
            this.checkReturnLossUseAcl.TabIndex = 623;
            this.checkReturnLossUseAcl.Text = "AutoCal connected";
            this.checkReturnLossUseAcl.UseVisualStyleBackColor = true;
            this.checkReturnLossUseAcl.CheckedChanged += new System.EventHandler(this.checkACL_CheckedChanged);
            // 
            // checkReturnLossAppend
            // 
            this.checkReturnLossAppend.AutoSize = true;
            this.checkReturnLossAppend.Location = new System.Drawing.Point(7, 58);
            this.checkReturnLossAppend.Name = "checkReturnLossAppend";
            this.checkReturnLossAppend.Size = new System.Drawing.Size(88, 17);
            this.checkReturnLossAppend.TabIndex = 622;
            this.checkReturnLossAppend.Text = "Append stats";
            this.checkReturnLossAppend.UseVisualStyleBackColor = true;
            // 
            // numericReturnLossIterations
            // 
            this.numericReturnLossIterations.Location = new System.Drawing.Point(6, 32);
            this.numericReturnLossIterations.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericReturnLossIterations.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericReturnLossIterations.Name = "numericReturnLossIterations";
            this.numericReturnLossIterations.Size = new System.Drawing.Size(60, 20);
            this.numericReturnLossIterations.TabIndex = 619;
            this.numericReturnLossIterations.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericReturnLossIterations.ValueChanged += new System.EventHandler(this.numericReturnLossIterations_ValueChanged);
            // 
            // tabPageMeasureNoise
            // 
            this.tabPageMeasureNoise.Controls.Add(this.groupNoiseFastPower);
            this.tabPageMeasureNoise.Controls.Add(this.progressMeasureNoise);
            this.tabPageMeasureNoise.Controls.Add(this.buttonCancelMeasureNoise);
            this.tabPageMeasureNoise.Controls.Add(this.groupNoiseFrequencies);
            this.tabPageMeasureNoise.Controls.Add(this.groupNoiseChannels);
            this.tabPageMeasureNoise.Controls.Add(this.tabMeasureNoiseResult);
            this.tabPageMeasureNoise.Controls.Add(this.groupNoiseExecution);
            this.tabPageMeasureNoise.Controls.Add(this.groupNoiseSetup);
            this.tabPageMeasureNoise.Location = new System.Drawing.Point(4, 22);
            this.tabPageMeasureNoise.Name = "tabPageMeasureNoise";
            this.tabPageMeasureNoise.Size = new System.Drawing.Size(1124, 580);
            this.tabPageMeasureNoise.TabIndex = 4;
            this.tabPageMeasureNoise.Text = "Noise";
            this.tabPageMeasureNoise.UseVisualStyleBackColor = true;
            // 
            // groupNoiseFastPower
            // 
            this.groupNoiseFastPower.Controls.Add(this.numericNoiseFastPowerFrequency);
            this.groupNoiseFastPower.Controls.Add(this.checkNoiseFastPower);
            this.groupNoiseFastPower.Controls.Add(this.labelNoiseFastPowerFrequency);
            this.groupNoiseFastPower.Location = new System.Drawing.Point(6, 224);
            this.groupNoiseFastPower.Name = "groupNoiseFastPower";
            this.groupNoiseFastPower.Size = new System.Drawing.Size(279, 63);
            this.groupNoiseFastPower.TabIndex = 717;
            this.groupNoiseFastPower.TabStop = false;
            this.groupNoiseFastPower.Text = "                                              ";
            // 
            // numericNoiseFastPowerFrequency
            // 
            this.numericNoiseFastPowerFrequency.Enabled = false;
            this.numericNoiseFastPowerFrequency.Location = new System.Drawing.Point(6, 36);
            this.numericNoiseFastPowerFrequency.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.numericNoiseFastPowerFrequency.Name = "numericNoiseFastPowerFrequency";
            this.numericNoiseFastPowerFrequency.Size = new System.Drawing.Size(60, 20);
            this.numericNoiseFastPowerFrequency.TabIndex = 720;
            this.numericNoiseFastPowerFrequency.Value = new decimal(new int[] {
            250,
            0,
            0,
            0});
            // 
            // checkNoiseFastPower
            // 
            this.checkNoiseFastPower.AutoSize = true;
            this.checkNoiseFastPower.Enabled = false;
            this.checkNoiseFastPower.Location = new System.Drawing.Point(9, 0);
            this.checkNoiseFastPower.Name = "checkNoiseFastPower";
            this.checkNoiseFastPower.Size = new System.Drawing.Size(144, 17);
            this.checkNoiseFastPower.TabIndex = 718;
            this.checkNoiseFastPower.Text = "Fast power measurement";
            this.checkNoiseFastPower.UseVisualStyleBackColor = true;
            this.checkNoiseFastPower.CheckedChanged += new System.EventHandler(this.checkFastPower_CheckedChanged);
            // 
            // labelNoiseFastPowerFrequency
            // 
            this.labelNoiseFastPowerFrequency.AutoSize = true;
            this.labelNoiseFastPowerFrequency.Enabled = false;
            this.labelNoiseFastPowerFrequency.Location = new System.Drawing.Point(3, 20);
            this.labelNoiseFastPowerFrequency.Name = "labelNoiseFastPowerFrequency";
            this.labelNoiseFastPowerFrequency.Size = new System.Drawing.Size(131, 13);
            this.labelNoiseFastPowerFrequency.TabIndex = 719;
            this.labelNoiseFastPowerFrequency.Text = "Sampling frequency (MHz)";
            // 
            // progressMeasureNoise
            // 
            this.progressMeasureNoise.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressMeasureNoise.Location = new System.Drawing.Point(291, 12);
            this.progressMeasureNoise.Name = "progressMeasureNoise";
            this.progressMeasureNoise.Size = new System.Drawing.Size(745, 23);
            this.progressMeasureNoise.TabIndex = 729;
            // 
            // buttonCancelMeasureNoise
            // 
            this.buttonCancelMeasureNoise.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancelMeasureNoise.Enabled = false;
            this.buttonCancelMeasureNoise.Location = new System.Drawing.Point(1042, 12);
            this.buttonCancelMeasureNoise.Name = "buttonCancelMeasureNoise";
            this.buttonCancelMeasureNoise.Size = new System.Drawing.Size(75, 23);
            this.buttonCancelMeasureNoise.TabIndex = 730;
            this.buttonCancelMeasureNoise.Text = "Cancel";
            this.buttonCancelMeasureNoise.UseVisualStyleBackColor = true;
            this.buttonCancelMeasureNoise.Click += new System.EventHandler(this.buttonCancelMeasureNoise_Click);
            // 
            // groupNoiseFrequencies
            // 
            this.groupNoiseFrequencies.Controls.Add(this.numericNoiseSweepStop);
            this.groupNoiseFrequencies.Controls.Add(this.checkNoiseSweep);
            this.groupNoiseFrequencies.Controls.Add(this.labelNoiseSweepStop);
            this.groupNoiseFrequencies.Controls.Add(this.numericNoiseFrequency);
            this.groupNoiseFrequencies.Controls.Add(this.numericNoiseSweepStep);
            this.groupNoiseFrequencies.Controls.Add(this.labelNoiseSweepStep);
            this.groupNoiseFrequencies.Controls.Add(this.label17);
            this.groupNoiseFrequencies.Enabled = false;
            this.groupNoiseFrequencies.Location = new System.Drawing.Point(6, 72);
            this.groupNoiseFrequencies.Name = "groupNoiseFrequencies";
            this.groupNoiseFrequencies.Size = new System.Drawing.Size(279, 80);
            this.groupNoiseFrequencies.TabIndex = 706;
            this.groupNoiseFrequencies.TabStop = false;
            this.groupNoiseFrequencies.Text = "Frequency (MHz)";
            // 
            // numericNoiseSweepStop
            // 
            this.numericNoiseSweepStop.DecimalPlaces = 6;
            this.numericNoiseSweepStop.Enabled = false;
            this.numericNoiseSweepStop.Location = new System.Drawing.Point(188, 32);
            this.numericNoiseSweepStop.Maximum = new decimal(new int[] {
            6000,
            0,
            0,
            0});
            this.numericNoiseSweepStop.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericNoiseSweepStop.Name = "numericNoiseSweepStop";
            this.numericNoiseSweepStop.Size = new System.Drawing.Size(85, 20);
            this.numericNoiseSweepStop.TabIndex = 712;
            this.numericNoiseSweepStop.Value = new decimal(new int[] {
            6000,
            0,
            0,
            0});
            // 
            // checkNoiseSweep
            // 
            this.checkNoiseSweep.AutoSize = true;
            this.checkNoiseSweep.Location = new System.Drawing.Point(6, 58);
            this.checkNoiseSweep.Name = "checkNoiseSweep";
            this.checkNoiseSweep.Size = new System.Drawing.Size(110, 17);
            this.checkNoiseSweep.TabIndex = 713;
            this.checkNoiseSweep.Text = "Frequency sweep";
            this.checkNoiseSweep.UseVisualStyleBackColor = true;
            this.checkNoiseSweep.CheckedChanged += new System.EventHandler(this.checkNoiseSweep_CheckedChanged);
            // 
            // labelNoiseSweepStop
            // 
            this.labelNoiseSweepStop.AutoSize = true;
            this.labelNoiseSweepStop.Enabled = false;
            this.labelNoiseSweepStop.Location = new System.Drawing.Point(185, 16);
            this.labelNoiseSweepStop.Name = "labelNoiseSweepStop";
            this.labelNoiseSweepStop.Size = new System.Drawing.Size(29, 13);
            this.labelNoiseSweepStop.TabIndex = 711;
            this.labelNoiseSweepStop.Text = "Stop";
            // 
            // numericNoiseFrequency
            // 
            this.numericNoiseFrequency.DecimalPlaces = 6;
            this.numericNoiseFrequency.Location = new System.Drawing.Point(6, 32);
            this.numericNoiseFrequency.Maximum = new decimal(new int[] {
            6000,
            0,
            0,
            0});
            this.numericNoiseFrequency.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericNoiseFrequency.Name = "numericNoiseFrequency";
            this.numericNoiseFrequency.Size = new System.Drawing.Size(85, 20);
            this.numericNoiseFrequency.TabIndex = 708;
            this.numericNoiseFrequency.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericNoiseFrequency.ValueChanged += new System.EventHandler(this.numericNoiseSourceFrequency_ValueChanged);
            // 
            // numericNoiseSweepStep
            // 
            this.numericNoiseSweepStep.DecimalPlaces = 6;
            this.numericNoiseSweepStep.Enabled = false;
            this.numericNoiseSweepStep.Location = new System.Drawing.Point(97, 32);
            this.numericNoiseSweepStep.Maximum = new decimal(new int[] {
            5950,
            0,
            0,
            0});
            this.numericNoiseSweepStep.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.numericNoiseSweepStep.Name = "numericNoiseSweepStep";
            this.numericNoiseSweepStep.Size = new System.Drawing.Size(85, 20);
            this.numericNoiseSweepStep.TabIndex = 710;
            this.numericNoiseSweepStep.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // labelNoiseSweepStep
            // 
            this.labelNoiseSweepStep.AutoSize = true;
            this.labelNoiseSweepStep.Enabled = false;
            this.labelNoiseSweepStep.Location = new System.Drawing.Point(94, 16);
            this.labelNoiseSweepStep.Name = "labelNoiseSweepStep";
            this.labelNoiseSweepStep.Size = new System.Drawing.Size(29, 13);
            this.labelNoiseSweepStep.TabIndex = 709;
            this.labelNoiseSweepStep.Text = "Step";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(3, 16);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(29, 13);
            this.label17.TabIndex = 707;
            this.label17.Text = "Start";
            // 
            // groupNoiseChannels
            // 
            this.groupNoiseChannels.Controls.Add(this.comboNoiseSource);
            this.groupNoiseChannels.Controls.Add(this.label42);
            this.groupNoiseChannels.Controls.Add(this.comboNoiseMeasure);
            this.groupNoiseChannels.Controls.Add(this.label39);
            this.groupNoiseChannels.Enabled = false;
            this.groupNoiseChannels.Location = new System.Drawing.Point(6, 6);
            this.groupNoiseChannels.Name = "groupNoiseChannels";
            this.groupNoiseChannels.Size = new System.Drawing.Size(279, 60);
            this.groupNoiseChannels.TabIndex = 701;
            this.groupNoiseChannels.TabStop = false;
            this.groupNoiseChannels.Text = "Channels";
            // 
            // comboNoiseSource
            // 
            this.comboNoiseSource.FormattingEnabled = true;
            this.comboNoiseSource.Location = new System.Drawing.Point(6, 32);
            this.comboNoiseSource.Name = "comboNoiseSource";
            this.comboNoiseSource.Size = new System.Drawing.Size(85, 21);
            this.comboNoiseSource.TabIndex = 703;
            this.comboNoiseSource.SelectedIndexChanged += new System.EventHandler(this.comboNoiseSource_SelectedIndexChanged);
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(3, 16);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(41, 13);
            this.label42.TabIndex = 702;
            this.label42.Text = "Source";
            // 
            // comboNoiseMeasure
            // 
            this.comboNoiseMeasure.FormattingEnabled = true;
            this.comboNoiseMeasure.Location = new System.Drawing.Point(97, 32);
            this.comboNoiseMeasure.Name = "comboNoiseMeasure";
            this.comboNoiseMeasure.Size = new System.Drawing.Size(85, 21);
            this.comboNoiseMeasure.TabIndex = 705;
            this.comboNoiseMeasure.SelectedIndexChanged += new System.EventHandler(this.comboNoiseMeasure_SelectedIndexChanged);
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(94, 16);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(48, 13);
            this.label39.TabIndex = 704;
            this.label39.Text = "Measure";
            // 
            // tabMeasureNoiseResult
            // 
            this.tabMeasureNoiseResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabMeasureNoiseResult.Controls.Add(this.tabMeasureNoiseResultText);
            this.tabMeasureNoiseResult.Controls.Add(this.tabMeasureNoiseResultGraph);
            this.tabMeasureNoiseResult.Location = new System.Drawing.Point(291, 41);
            this.tabMeasureNoiseResult.Name = "tabMeasureNoiseResult";
            this.tabMeasureNoiseResult.SelectedIndex = 0;
            this.tabMeasureNoiseResult.Size = new System.Drawing.Size(830, 533);
            this.tabMeasureNoiseResult.TabIndex = 731;
            // 
            // tabMeasureNoiseResultText
            // 
            this.tabMeasureNoiseResultText.Controls.Add(this.gridMeasureNoiseResult);
            this.tabMeasureNoiseResultText.Controls.Add(this.textMeasureNoiseResult);
            this.tabMeasureNoiseResultText.Location = new System.Drawing.Point(4, 22);
            this.tabMeasureNoiseResultText.Name = "tabMeasureNoiseResultText";
            this.tabMeasureNoiseResultText.Padding = new System.Windows.Forms.Padding(3);
            this.tabMeasureNoiseResultText.Size = new System.Drawing.Size(822, 507);
            this.tabMeasureNoiseResultText.TabIndex = 0;
            this.tabMeasureNoiseResultText.Text = "Text";
            this.tabMeasureNoiseResultText.UseVisualStyleBackColor = true;
            // 
            // gridMeasureNoiseResult
            // 
            this.gridMeasureNoiseResult.AllowUserToAddRows = false;
            this.gridMeasureNoiseResult.AllowUserToDeleteRows = false;
            this.gridMeasureNoiseResult.AllowUserToResizeColumns = false;
            this.gridMeasureNoiseResult.AllowUserToResizeRows = false;
            this.gridMeasureNoiseResult.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.gridMeasureNoiseResult.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridMeasureNoiseResult.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedHeaders;
            this.gridMeasureNoiseResult.BackgroundColor = System.Drawing.SystemColors.Control;
            this.gridMeasureNoiseResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridMeasureNoiseResult.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.gridColumnMeasureNoiseFigure,
            this.gridColumnMeasureNoiseGain});
            this.gridMeasureNoiseResult.Location = new System.Drawing.Point(6, 6);
            this.gridMeasureNoiseResult.MultiSelect = false;
            this.gridMeasureNoiseResult.Name = "gridMeasureNoiseResult";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridMeasureNoiseResult.RowHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridMeasureNoiseResult.RowHeadersWidth = 95;
            this.gridMeasureNoiseResult.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridMeasureNoiseResult.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.gridMeasureNoiseResult.Size = new System.Drawing.Size(318, 495);
            this.gridMeasureNoiseResult.TabIndex = 732;
            // 
            // gridColumnMeasureNoiseFigure
            // 
            this.gridColumnMeasureNoiseFigure.HeaderText = "Noise figure";
            this.gridColumnMeasureNoiseFigure.Name = "gridColumnMeasureNoiseFigure";
            this.gridColumnMeasureNoiseFigure.ReadOnly = true;
            this.gridColumnMeasureNoiseFigure.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // gridColumnMeasureNoiseGain
            // 
            this.gridColumnMeasureNoiseGain.HeaderText = "Gain";
            this.gridColumnMeasureNoiseGain.Name = "gridColumnMeasureNoiseGain";
            this.gridColumnMeasureNoiseGain.ReadOnly = true;
            // 
            // textMeasureNoiseResult
            // 
            this.textMeasureNoiseResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textMeasureNoiseResult.Location = new System.Drawing.Point(330, 6);
            this.textMeasureNoiseResult.Multiline = true;
            this.textMeasureNoiseResult.Name = "textMeasureNoiseResult";
            this.textMeasureNoiseResult.ReadOnly = true;
            this.textMeasureNoiseResult.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textMeasureNoiseResult.Size = new System.Drawing.Size(486, 495);
            this.textMeasureNoiseResult.TabIndex = 733;
            // 
            // tabMeasureNoiseResultGraph
            // 
            this.tabMeasureNoiseResultGraph.Controls.Add(this.groupNoiseSweepGraph);
            this.tabMeasureNoiseResultGraph.Controls.Add(this.comboNoiseHistogram);
            this.tabMeasureNoiseResultGraph.Controls.Add(this.labelNoiseHistogram);
            this.tabMeasureNoiseResultGraph.Controls.Add(this.graphMeasureNoise);
            this.tabMeasureNoiseResultGraph.Location = new System.Drawing.Point(4, 22);
            this.tabMeasureNoiseResultGraph.Name = "tabMeasureNoiseResultGraph";
            this.tabMeasureNoiseResultGraph.Size = new System.Drawing.Size(822, 507);
            this.tabMeasureNoiseResultGraph.TabIndex = 1;
            this.tabMeasureNoiseResultGraph.Text = "Graph";
            this.tabMeasureNoiseResultGraph.UseVisualStyleBackColor = true;
            // 
            // groupNoiseSweepGraph
            // 
            this.groupNoiseSweepGraph.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupNoiseSweepGraph.Controls.Add(this.checkNoiseSweepGraphGain);
            this.groupNoiseSweepGraph.Controls.Add(this.checkNoiseSweepGraphFigure);
            this.groupNoiseSweepGraph.Enabled = false;
            this.groupNoiseSweepGraph.Location = new System.Drawing.Point(711, 52);
            this.groupNoiseSweepGraph.Name = "groupNoiseSweepGraph";
            this.groupNoiseSweepGraph.Size = new System.Drawing.Size(105, 63);
            this.groupNoiseSweepGraph.TabIndex = 737;
            this.groupNoiseSweepGraph.TabStop = false;
            this.groupNoiseSweepGraph.Text = "Frequency sweep";
            // 
            // checkNoiseSweepGraphGain
            // 
            this.checkNoiseSweepGraphGain.AutoSize = true;
            this.checkNoiseSweepGraphGain.Location = new System.Drawing.Point(6, 42);
            this.checkNoiseSweepGraphGain.Name = "checkNoiseSweepGraphGain";
            this.checkNoiseSweepGraphGain.Size = new System.Drawing.Size(48, 17);
            this.checkNoiseSweepGraphGain.TabIndex = 739;
            this.checkNoiseSweepGraphGain.Text = "Gain";
            this.checkNoiseSweepGraphGain.UseVisualStyleBackColor = true;
            this.checkNoiseSweepGraphGain.CheckedChanged += new System.EventHandler(this.checkNoiseSweepGraphGain_CheckedChanged);
            // 
            // checkNoiseSweepGraphFigure
            // 
            this.checkNoiseSweepGraphFigure.AutoSize = true;
            this.checkNoiseSweepGraphFigure.Location = new System.Drawing.Point(6, 19);
            this.checkNoiseSweepGraphFigure.Name = "checkNoiseSweepGraphFigure";
            this.checkNoiseSweepGraphFigure.Size = new System.Drawing.Size(82, 17);
            this.checkNoiseSweepGraphFigure.TabIndex = 738;
            this.checkNoiseSweepGraphFigure.Text = "Noise figure";
            this.checkNoiseSweepGraphFigure.UseVisualStyleBackColor = true;
            this.checkNoiseSweepGraphFigure.CheckedChanged += new System.EventHandler(this.checkNoiseSweepGraphFigure_CheckedChanged);
            // 
            // comboNoiseHistogram
            // 
            this.comboNoiseHistogram.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboNoiseHistogram.Enabled = false;
            this.comboNoiseHistogram.FormattingEnabled = true;
            this.comboNoiseHistogram.Items.AddRange(new object[] {
            "Noise figure",
            "Gain"});
            this.comboNoiseHistogram.Location = new System.Drawing.Point(711, 25);
            this.comboNoiseHistogram.Name = "comboNoiseHistogram";
            this.comboNoiseHistogram.Size = new System.Drawing.Size(105, 21);
            this.comboNoiseHistogram.TabIndex = 736;
            this.comboNoiseHistogram.SelectedIndexChanged += new System.EventHandler(this.comboNoiseHistogram_SelectedIndexChanged);
            // 
            // labelNoiseHistogram
            // 
            this.labelNoiseHistogram.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelNoiseHistogram.AutoSize = true;
            this.labelNoiseHistogram.Enabled = false;
            this.labelNoiseHistogram.Location = new System.Drawing.Point(708, 9);
            this.labelNoiseHistogram.Name = "labelNoiseHistogram";
            this.labelNoiseHistogram.Size = new System.Drawing.Size(79, 13);
            this.labelNoiseHistogram.TabIndex = 735;
            this.labelNoiseHistogram.Text = "Histogram view";
            // 
            // graphMeasureNoise
            // 
            this.graphMeasureNoise.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.graphMeasureNoise.Aspect.ApplyZOrder = false;
            this.graphMeasureNoise.Aspect.Chart3DPercent = 0;
            this.graphMeasureNoise.Aspect.Elevation = 0;
            this.graphMeasureNoise.Aspect.ElevationFloat = 0;
            this.graphMeasureNoise.Aspect.OrthoAngle = 0;
            this.graphMeasureNoise.Aspect.Orthogonal = false;
            this.graphMeasureNoise.Aspect.Perspective = 0;
            this.graphMeasureNoise.Aspect.Rotation = 0;
            this.graphMeasureNoise.Aspect.RotationFloat = 0;
            this.graphMeasureNoise.Aspect.View3D = false;
            this.graphMeasureNoise.Axes.Bottom.Automatic = true;
            ((Steema.TeeChart.Drawing.ChartPen)(this.graphMeasureNoise.Axes.Bottom.Grid)).Style = System.Drawing.Drawing2D.DashStyle.Dash;
            this.graphMeasureNoise.Axes.Bottom.Grid.ZPosition = 0D;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureNoise.Axes.Bottom.Labels)).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureNoise.Axes.Bottom.Labels)).Font.Unit = System.Drawing.GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape)(this.graphMeasureNoise.Axes.Bottom.Labels)).Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureNoise.Axes.Bottom.Title)).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureNoise.Axes.Bottom.Title)).Font.Unit = System.Drawing.GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape)(this.graphMeasureNoise.Axes.Bottom.Title)).Shadow.Visible = false;
            this.graphMeasureNoise.Axes.Depth.Automatic = true;
            ((Steema.TeeChart.Drawing.ChartPen)(this.graphMeasureNoise.Axes.Depth.Grid)).Style = System.Drawing.Drawing2D.DashStyle.Dash;
            this.graphMeasureNoise.Axes.Depth.Grid.ZPosition = 0D;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureNoise.Axes.Depth.Labels)).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureNoise.Axes.Depth.Labels)).Font.Unit = System.Drawing.GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape)(this.graphMeasureNoise.Axes.Depth.Labels)).Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureNoise.Axes.Depth.Title)).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureNoise.Axes.Depth.Title)).Font.Unit = System.Drawing.GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape)(this.graphMeasureNoise.Axes.Depth.Title)).Shadow.Visible = false;
            this.graphMeasureNoise.Axes.DepthTop.Automatic = true;
            ((Steema.TeeChart.Drawing.ChartPen)(this.graphMeasureNoise.Axes.DepthTop.Grid)).Style = System.Drawing.Drawing2D.DashStyle.Dash;
            this.graphMeasureNoise.Axes.DepthTop.Grid.ZPosition = 0D;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureNoise.Axes.DepthTop.Labels)).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureNoise.Axes.DepthTop.Labels)).Font.Unit = System.Drawing.GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape)(this.graphMeasureNoise.Axes.DepthTop.Labels)).Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureNoise.Axes.DepthTop.Title)).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureNoise.Axes.DepthTop.Title)).Font.Unit = System.Drawing.GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape)(this.graphMeasureNoise.Axes.DepthTop.Title)).Shadow.Visible = false;
            this.graphMeasureNoise.Axes.Left.Automatic = true;
            ((Steema.TeeChart.Drawing.ChartPen)(this.graphMeasureNoise.Axes.Left.Grid)).Style = System.Drawing.Drawing2D.DashStyle.Dash;
            this.graphMeasureNoise.Axes.Left.Grid.ZPosition = 0D;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureNoise.Axes.Left.Labels)).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureNoise.Axes.Left.Labels)).Font.Unit = System.Drawing.GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape)(this.graphMeasureNoise.Axes.Left.Labels)).Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureNoise.Axes.Left.Title)).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureNoise.Axes.Left.Title)).Font.Unit = System.Drawing.GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape)(this.graphMeasureNoise.Axes.Left.Title)).Shadow.Visible = false;
            this.graphMeasureNoise.Axes.Right.Automatic = true;
            ((Steema.TeeChart.Drawing.ChartPen)(this.graphMeasureNoise.Axes.Right.Grid)).Style = System.Drawing.Drawing2D.DashStyle.Dash;
            this.graphMeasureNoise.Axes.Right.Grid.ZPosition = 0D;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureNoise.Axes.Right.Labels)).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureNoise.Axes.Right.Labels)).Font.Unit = System.Drawing.GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape)(this.graphMeasureNoise.Axes.Right.Labels)).Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureNoise.Axes.Right.Title)).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureNoise.Axes.Right.Title)).Font.Unit = System.Drawing.GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape)(this.graphMeasureNoise.Axes.Right.Title)).Shadow.Visible = false;
            this.graphMeasureNoise.Axes.Top.Automatic = true;
            ((Steema.TeeChart.Drawing.ChartPen)(this.graphMeasureNoise.Axes.Top.Grid)).Style = System.Drawing.Drawing2D.DashStyle.Dash;
            this.graphMeasureNoise.Axes.Top.Grid.ZPosition = 0D;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureNoise.Axes.Top.Labels)).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureNoise.Axes.Top.Labels)).Font.Unit = System.Drawing.GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape)(this.graphMeasureNoise.Axes.Top.Labels)).Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureNoise.Axes.Top.Title)).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureNoise.Axes.Top.Title)).Font.Unit = System.Drawing.GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape)(this.graphMeasureNoise.Axes.Top.Title)).Shadow.Visible = false;
            this.graphMeasureNoise.BackColor = System.Drawing.Color.Transparent;
            this.graphMeasureNoise.Cursor = System.Windows.Forms.Cursors.Default;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureNoise.Footer)).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureNoise.Footer)).Font.Unit = System.Drawing.GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape)(this.graphMeasureNoise.Footer)).Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureNoise.Header)).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureNoise.Header)).Font.Unit = System.Drawing.GraphicsUnit.World;
            this.graphMeasureNoise.Header.Lines = new string[] {
        ""};
            ((Steema.TeeChart.Drawing.Shape)(this.graphMeasureNoise.Header)).Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureNoise.Legend)).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureNoise.Legend)).Font.Unit = System.Drawing.GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureNoise.Legend.Title)).Font.Bold = true;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureNoise.Legend.Title)).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureNoise.Legend.Title)).Font.Unit = System.Drawing.GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape)(this.graphMeasureNoise.Legend.Title)).Pen.Visible = false;
            ((Steema.TeeChart.Drawing.Shape)(this.graphMeasureNoise.Legend.Title)).Shadow.Visible = false;
            this.graphMeasureNoise.Location = new System.Drawing.Point(3, 3);
            this.graphMeasureNoise.Name = "graphMeasureNoise";
            ((Steema.TeeChart.Drawing.Shape)(this.graphMeasureNoise.Panel)).Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            ((Steema.TeeChart.Drawing.Shape)(this.graphMeasureNoise.Panel)).Shadow.Visible = false;
            this.graphMeasureNoise.Size = new System.Drawing.Size(699, 499);
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureNoise.SubFooter)).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureNoise.SubFooter)).Font.Unit = System.Drawing.GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape)(this.graphMeasureNoise.SubFooter)).Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureNoise.SubHeader)).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.graphMeasureNoise.SubHeader)).Font.Unit = System.Drawing.GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape)(this.graphMeasureNoise.SubHeader)).Shadow.Visible = false;
            this.graphMeasureNoise.TabIndex = 734;
            this.toolTipGraph.SetToolTip(this.graphMeasureNoise, "Hold down the left mouse button and drag down/right to select an area to zoom in " +
                    "to. Drag up/left to zoom out.");
            ((Steema.TeeChart.Wall)(this.graphMeasureNoise.Walls.Back)).AutoHide = false;
            ((Steema.TeeChart.Drawing.Shape)(this.graphMeasureNoise.Walls.Back)).Shadow.Visible = false;
            ((Steema.TeeChart.Wall)(this.graphMeasureNoise.Walls.Bottom)).AutoHide = false;
            ((Steema.TeeChart.Drawing.Shape)(this.graphMeasureNoise.Walls.Bottom)).Shadow.Visible = false;
            ((Steema.TeeChart.Wall)(this.graphMeasureNoise.Walls.Left)).AutoHide = false;
            ((Steema.TeeChart.Drawing.Shape)(this.graphMeasureNoise.Walls.Left)).Shadow.Visible = false;
            ((Steema.TeeChart.Wall)(this.graphMeasureNoise.Walls.Right)).AutoHide = false;
            ((Steema.TeeChart.Drawing.Shape)(this.graphMeasureNoise.Walls.Right)).Shadow.Visible = false;
            this.groupNoiseExecution.Controls.Add(this.checkNoiseDeEmbedding);
            this.groupNoiseExecution.Controls.Add(this.labelNoiseWait);
            this.groupNoiseExecution.Controls.Add(this.numericNoiseWait);
            this.groupNoiseExecution.Controls.Add(this.buttonMeasureNoise);
            this.groupNoiseExecution.Controls.Add(this.label32);
            this.groupNoiseExecution.Controls.Add(this.checkNoiseAppend);
            this.groupNoiseExecution.Controls.Add(this.numericNoiseIterations);
            this.groupNoiseExecution.Enabled = false;
            this.groupNoiseExecution.Location = new System.Drawing.Point(6, 293);
            this.groupNoiseExecution.Name = "groupNoiseExecution";
            this.groupNoiseExecution.Size = new System.Drawing.Size(279, 99);
            this.groupNoiseExecution.TabIndex = 721;
            this.groupNoiseExecution.TabStop = false;
            this.groupNoiseExecution.Text = "Execution";
            // 
            // checkNoiseDeEmbedding
            // 
            this.checkNoiseDeEmbedding.AutoSize = true;
            this.checkNoiseDeEmbedding.Location = new System.Drawing.Point(6, 77);
            this.checkNoiseDeEmbedding.Name = "checkNoiseDeEmbedding";
            this.checkNoiseDeEmbedding.Size = new System.Drawing.Size(95, 17);
            this.checkNoiseDeEmbedding.TabIndex = 727;
            this.checkNoiseDeEmbedding.Text = "De-embedding";
            this.checkNoiseDeEmbedding.UseVisualStyleBackColor = true;
            this.checkNoiseDeEmbedding.CheckedChanged += new System.EventHandler(this.checkDeEmbedding_CheckedChanged);
            // 
            // labelNoiseWait
            // 
            this.labelNoiseWait.AutoSize = true;
        }
    }
}
