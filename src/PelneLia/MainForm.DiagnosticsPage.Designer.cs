namespace PelneLia {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO.Ports;
    using System.Windows.Forms;

    public partial class MainForm : System.Windows.Forms.Form {
        /// <summary>
        /// Ends all control init and layout; decimal {-1,0,0,0} sets max 4294967295.
        /// </summary>
        private void InitializeComponentPart5() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            // labelNoiseWait
            this.labelNoiseWait.Location = new System.Drawing.Point(94, 16);
            this.labelNoiseWait.Name = "labelNoiseWait";
            this.labelNoiseWait.Size = new System.Drawing.Size(86, 13);
            this.labelNoiseWait.TabIndex = 724;
            this.labelNoiseWait.Text = "Settling time (ms)";
            // numericNoiseWait
            this.numericNoiseWait.Location = new System.Drawing.Point(97, 32);
            this.numericNoiseWait.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericNoiseWait.Name = "numericNoiseWait";
            this.numericNoiseWait.Size = new System.Drawing.Size(60, 20);
            this.numericNoiseWait.TabIndex = 725;
            this.numericNoiseWait.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // buttonMeasureNoise
            this.buttonMeasureNoise.Enabled = false;
            this.buttonMeasureNoise.Location = new System.Drawing.Point(188, 29);
            this.buttonMeasureNoise.Name = "buttonMeasureNoise";
            this.buttonMeasureNoise.Size = new System.Drawing.Size(85, 23);
            this.buttonMeasureNoise.TabIndex = 728;
            this.buttonMeasureNoise.Text = "Measure";
            this.buttonMeasureNoise.UseVisualStyleBackColor = true;
            this.buttonMeasureNoise.Click += new System.EventHandler(this.buttonMeasureNoise_Click);
            // label32
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(3, 16);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(50, 13);
            this.label32.TabIndex = 722;
            this.label32.Text = "Iterations";
            // checkNoiseAppend
            this.checkNoiseAppend.AutoSize = true;
            this.checkNoiseAppend.Location = new System.Drawing.Point(6, 58);
            this.checkNoiseAppend.Name = "checkNoiseAppend";
            this.checkNoiseAppend.Size = new System.Drawing.Size(88, 17);
            this.checkNoiseAppend.TabIndex = 726;
            this.checkNoiseAppend.Text = "Append stats";
            this.checkNoiseAppend.UseVisualStyleBackColor = true;
            // numericNoiseIterations
            this.numericNoiseIterations.Location = new System.Drawing.Point(6, 32);
            this.numericNoiseIterations.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericNoiseIterations.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericNoiseIterations.Name = "numericNoiseIterations";
            this.numericNoiseIterations.Size = new System.Drawing.Size(60, 20);
            this.numericNoiseIterations.TabIndex = 723;
            this.numericNoiseIterations.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericNoiseIterations.ValueChanged += new System.EventHandler(this.numericNoiseIterations_ValueChanged);
            // groupNoiseSetup
            this.groupNoiseSetup.Controls.Add(this.label43);
            this.groupNoiseSetup.Controls.Add(this.numericNoisePoints);
            this.groupNoiseSetup.Enabled = false;
            this.groupNoiseSetup.Location = new System.Drawing.Point(6, 158);
            this.groupNoiseSetup.Name = "groupNoiseSetup";
            this.groupNoiseSetup.Size = new System.Drawing.Size(279, 60);
            this.groupNoiseSetup.TabIndex = 714;
            this.groupNoiseSetup.TabStop = false;
            this.groupNoiseSetup.Text = "Setup";
            // label43
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(3, 16);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(36, 13);
            this.label43.TabIndex = 715;
            this.label43.Text = "Points";
            // numericNoisePoints
            this.numericNoisePoints.Location = new System.Drawing.Point(6, 32);
            this.numericNoisePoints.Maximum = new decimal(new int[] {
            -1,
            0,
            0,
            0});
            this.numericNoisePoints.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericNoisePoints.Name = "numericNoisePoints";
            this.numericNoisePoints.Size = new System.Drawing.Size(60, 20);
            this.numericNoisePoints.TabIndex = 716;
            this.numericNoisePoints.Value = new decimal(new int[] {
            16384,
            0,
            0,
            0});
            // tabDiagnostics
            this.tabDiagnostics.Controls.Add(this.button1);
            this.tabDiagnostics.Controls.Add(this.label11);
            this.tabDiagnostics.Controls.Add(this.numericUpDown1);
            this.tabDiagnostics.Location = new System.Drawing.Point(4, 22);
            this.tabDiagnostics.Name = "tabDiagnostics";
            this.tabDiagnostics.Size = new System.Drawing.Size(1078, 525);
            this.tabDiagnostics.TabIndex = 4;
            this.tabDiagnostics.Text = "Diagnostics";
            this.tabDiagnostics.UseVisualStyleBackColor = true;
            // button1
            this.button1.Enabled = false;
            this.button1.Location = new System.Drawing.Point(62, 26);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(99, 23);
            this.button1.TabIndex = 25;
            this.button1.Text = "Scalar validation";
            this.button1.UseVisualStyleBackColor = true;
            // label11
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(3, 10);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(100, 13);
            this.label11.TabIndex = 24;
            this.label11.Text = "Validate level (dBm)";
            // numericUpDown1
            this.numericUpDown1.Location = new System.Drawing.Point(6, 27);
            this.numericUpDown1.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.numericUpDown1.Minimum = new decimal(new int[] {
            80,
            0,
            0,
            -2147483648});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(50, 20);
            this.numericUpDown1.TabIndex = 23;
            // toolTipGraph
            this.toolTipGraph.AutoPopDelay = 10000;
            this.toolTipGraph.InitialDelay = 500;
            this.toolTipGraph.ReshowDelay = 100;
            this.toolTipGraph.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTipGraph.ToolTipTitle = "Graph scaling";
            // MainForm
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1164, 676);
            this.Controls.Add(this.mainTabControl);
            this.Controls.Add(this.mainMenuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mainMenuStrip;
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(1024, 714);
            this.Name = "MainForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "AXRF Control";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.mainForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.numericScalarMeasureFrequency)).EndInit();
            this.mainMenuStrip.ResumeLayout(false);
            this.mainMenuStrip.PerformLayout();
            this.mainTabControl.ResumeLayout(false);
            this.tabConfiguration.ResumeLayout(false);
            this.tabConfiguration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deEmbeddingGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureConfigurationStatus)).EndInit();
            this.tabChecker.ResumeLayout(false);
            this.tabChecker.PerformLayout();
            this.tabCalibrate.ResumeLayout(false);
            this.tabCalibrate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCalibrateStatus)).EndInit();
            this.tabCtrlCalibrate.ResumeLayout(false);
            this.tabPageCalibrationText.ResumeLayout(false);
            this.tabPageCalibrationGraph.ResumeLayout(false);
            this.tabPageCalibrationGraph.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tabControlMeasure.ResumeLayout(false);
            this.tabPageMeasureScalar.ResumeLayout(false);
            this.groupScalarFastPower.ResumeLayout(false);
            this.groupScalarFastPower.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericScalarFastPowerFrequency)).EndInit();
            this.groupScalarLevels.ResumeLayout(false);
            this.groupScalarLevels.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericScalarMeasureLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericScalarSource1Level)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericScalarSource2Level)).EndInit();
            this.tabMeasureScalarResult.ResumeLayout(false);
            this.tabMeasureScalarResultText.ResumeLayout(false);
            this.tabMeasureScalarResultText.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridMeasureScalarResult)).EndInit();
            this.tabMeasureScalarResultGraph.ResumeLayout(false);
            this.groupScalarExecution.ResumeLayout(false);
            this.groupScalarExecution.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericScalarWait)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericScalarIterations)).EndInit();
            this.groupScalarIQ.ResumeLayout(false);
            this.groupScalarIQ.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericScalarIQRbw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericScalarIQSpan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericScalarIQFrequency)).EndInit();
            this.groupScalarChannels.ResumeLayout(false);
            this.groupScalarChannels.PerformLayout();
            this.groupScalarFrequencies.ResumeLayout(false);
            this.groupScalarFrequencies.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericScalarSweepStop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericScalarSweepStep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericScalarSource2Frequency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericScalarSource1Frequency)).EndInit();
            this.tabPageMeasureSParam.ResumeLayout(false);
            this.groupSParamLevels.ResumeLayout(false);
            this.groupSParamLevels.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericSParamSourceLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSParamMeasureLevel)).EndInit();
            this.groupSParamFrequencies.ResumeLayout(false);
            this.groupSParamFrequencies.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericSParamSweepStop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSParamSweepStep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSParamFrequency)).EndInit();
            this.tabMeasureSParamResult.ResumeLayout(false);
            this.tabMeasureSParamResultText.ResumeLayout(false);
            this.tabMeasureSParamResultText.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridMeasureSParamResult)).EndInit();
            this.tabMeasureSParamResultGraph.ResumeLayout(false);
            this.tabMeasureSParamResultGraph.PerformLayout();
            this.groupSParamSweepGraph.ResumeLayout(false);
            this.groupSParamSweepGraph.PerformLayout();
            this.groupSParamExecution.ResumeLayout(false);
            this.groupSParamExecution.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericSParamWait)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSParamIterations)).EndInit();
            this.groupSParamChannel.ResumeLayout(false);
            this.groupSParamChannel.PerformLayout();
            this.tabPageMeasureReturnLoss.ResumeLayout(false);
            this.groupReturnLossLevels.ResumeLayout(false);
            this.groupReturnLossLevels.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericReturnLossSourceLevel)).EndInit();
            this.groupReturnLossFrequencies.ResumeLayout(false);
            this.groupReturnLossFrequencies.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericReturnLossFrequency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericReturnLossSweepStop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericReturnLossSweepStep)).EndInit();
            this.groupReturnLossChannel.ResumeLayout(false);
            this.groupReturnLossChannel.PerformLayout();
            this.tabMeasureReturnLossResult.ResumeLayout(false);
            this.tabMeasureReturnLossResultText.ResumeLayout(false);
            this.tabMeasureReturnLossResultText.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridMeasureReturnLossResult)).EndInit();
            this.tabMeasureReturnLossResultGraph.ResumeLayout(false);
            this.groupReturnLossExecution.ResumeLayout(false);
            this.groupReturnLossExecution.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericReturnLossWait)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericReturnLossIterations)).EndInit();
            this.tabPageMeasureNoise.ResumeLayout(false);
            this.groupNoiseFastPower.ResumeLayout(false);
            this.groupNoiseFastPower.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericNoiseFastPowerFrequency)).EndInit();
            this.groupNoiseFrequencies.ResumeLayout(false);
            this.groupNoiseFrequencies.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericNoiseSweepStop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericNoiseFrequency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericNoiseSweepStep)).EndInit();
            this.groupNoiseChannels.ResumeLayout(false);
            this.groupNoiseChannels.PerformLayout();
            this.tabMeasureNoiseResult.ResumeLayout(false);
            this.tabMeasureNoiseResultText.ResumeLayout(false);
            this.tabMeasureNoiseResultText.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridMeasureNoiseResult)).EndInit();
            this.tabMeasureNoiseResultGraph.ResumeLayout(false);
            this.tabMeasureNoiseResultGraph.PerformLayout();
            this.groupNoiseSweepGraph.ResumeLayout(false);
            this.groupNoiseSweepGraph.PerformLayout();
            this.groupNoiseExecution.ResumeLayout(false);
            this.groupNoiseExecution.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericNoiseWait)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericNoiseIterations)).EndInit();
            this.groupNoiseSetup.ResumeLayout(false);
            this.groupNoiseSetup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericNoisePoints)).EndInit();
            this.tabDiagnostics.ResumeLayout(false);
            this.tabDiagnostics.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
