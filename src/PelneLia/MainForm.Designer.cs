namespace PelneLia {
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using PelneLia.CustomGuiControl;

    public partial class MainForm : Form {
        /// <summary>
        /// Creates every control, sets up the menu, the main tabs and the Configuration, Checker
        /// and Calibrate pages, and starts graphCalibration's setup; Parts 2 to 5 continue it in
        /// that order and close every BeginInit/SuspendLayout started here.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.mainMenuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.calibrationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readCalFactorsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.writeCalFactorsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearCalFactorsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.readCalFrequenciesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.writeCalFrequenciesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editCalFrequenciesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutPelneLiaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainTabControl = new System.Windows.Forms.TabControl();
            this.tabControl = new System.Windows.Forms.TabPage();
            this.tabCalibrate = new System.Windows.Forms.TabPage();
            this.tabConfiguration = new System.Windows.Forms.TabPage();
            this.tabChecker = new System.Windows.Forms.TabPage();
            this.initialiseConfigBtn = new System.Windows.Forms.Button();
            this.comboSystemType = new System.Windows.Forms.ComboBox();
            this.labelSystemType = new System.Windows.Forms.Label();
            this.configTabControl = new System.Windows.Forms.TabControl();
            this.btnChecker = new System.Windows.Forms.Button();
            this.comboSubsystem1 = new System.Windows.Forms.ComboBox();
            this.labelSubsystem1 = new System.Windows.Forms.Label();
            this.comboSubsystem2 = new System.Windows.Forms.ComboBox();
            this.labelSubsystem2 = new System.Windows.Forms.Label();
            this.comboSubsystem3 = new System.Windows.Forms.ComboBox();
            this.labelSubsystem3 = new System.Windows.Forms.Label();
            this.progressConfig = new System.Windows.Forms.ProgressBar();
            this.btnNoCalChannels = new System.Windows.Forms.Button();
            this.btnAllCalChannels = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.listCalChannels = new System.Windows.Forms.CheckedListBox();
            this.btnNoCalFrequencies = new System.Windows.Forms.Button();
            this.btnAllCalFrequencies = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.listCalFrequencies = new System.Windows.Forms.CheckedListBox();
            this.btnNoiseCal = new System.Windows.Forms.Button();
            this.btnVectorCal = new System.Windows.Forms.Button();
            this.checkAppendFactors = new System.Windows.Forms.CheckBox();
            this.checkMeasureOnly = new System.Windows.Forms.CheckBox();
            this.btnScalarCal = new System.Windows.Forms.Button();
            this.writeSelectedCalFrequenciesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.progressCalibrate = new System.Windows.Forms.ProgressBar();
            this.btnCalCancel = new System.Windows.Forms.Button();
            this.tabCtrlCalibrate = new System.Windows.Forms.TabControl();
            this.tabPageCalibrationText = new System.Windows.Forms.TabPage();
            this.chassisChecker = new ChassisCheckerControl();
            this.textChecker = new System.Windows.Forms.RichTextBox();
            this.labelCheckerChassis = new System.Windows.Forms.Label();
            this.btnCheckerCancel = new System.Windows.Forms.Button();
            this.tabControlMeasure = new System.Windows.Forms.TabControl();
            this.tabPageMeasureScalar = new System.Windows.Forms.TabPage();
            this.tabPageMeasureSParam = new System.Windows.Forms.TabPage();
            this.tabPageMeasureReturnLoss = new System.Windows.Forms.TabPage();
            this.tabPageMeasureNoise = new System.Windows.Forms.TabPage();
            this.numericScalarSource1Level = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.comboScalarSource = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.numericScalarMeasureLevel = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.comboScalarMeasure = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.numericScalarSource1Frequency = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.groupScalarFrequencies = new System.Windows.Forms.GroupBox();
            this.checkScalarTwoTone = new System.Windows.Forms.CheckBox();
            this.numericScalarSource2Frequency = new System.Windows.Forms.NumericUpDown();
            this.labelScalarSource2Frequency = new System.Windows.Forms.Label();
            this.numericScalarSource2Level = new System.Windows.Forms.NumericUpDown();
            this.labelScalarSource2Level = new System.Windows.Forms.Label();
            this.groupScalarIQ = new System.Windows.Forms.GroupBox();
            this.textScalarIQPoints = new System.Windows.Forms.TextBox();
            this.labelScalarIQPoints = new System.Windows.Forms.Label();
            this.numericScalarIQRbw = new System.Windows.Forms.NumericUpDown();
            this.labelScalarIQRbw = new System.Windows.Forms.Label();
            this.numericScalarIQSpan = new System.Windows.Forms.NumericUpDown();
            this.labelScalarIQSpan = new System.Windows.Forms.Label();
            this.numericScalarIQFrequency = new System.Windows.Forms.NumericUpDown();
            this.labelScalarIQFrequency = new System.Windows.Forms.Label();
            this.checkMeasureScalarIQ = new System.Windows.Forms.CheckBox();
            this.groupScalarChannels = new System.Windows.Forms.GroupBox();
            this.checkScalarTrackSource = new System.Windows.Forms.CheckBox();
            this.groupScalarExecution = new System.Windows.Forms.GroupBox();
            this.buttonMeasureScalar = new System.Windows.Forms.Button();
            this.label15 = new System.Windows.Forms.Label();
            this.numericScalarIterations = new System.Windows.Forms.NumericUpDown();
            this.checkScalarUseAcl = new System.Windows.Forms.CheckBox();
            this.checkScalarAppend = new System.Windows.Forms.CheckBox();
            this.labelScalarWait = new System.Windows.Forms.Label();
            this.numericScalarWait = new System.Windows.Forms.NumericUpDown();
            this.groupSParamExecution = new System.Windows.Forms.GroupBox();
            this.labelSParamWait = new System.Windows.Forms.Label();
            this.numericSParamWait = new System.Windows.Forms.NumericUpDown();
            this.buttonMeasureSParam = new System.Windows.Forms.Button();
            this.label18 = new System.Windows.Forms.Label();
            this.checkSParamUseAcl = new System.Windows.Forms.CheckBox();
            this.checkSParamAppend = new System.Windows.Forms.CheckBox();
            this.numericSParamIterations = new System.Windows.Forms.NumericUpDown();
            this.numericSParamMeasureLevel = new System.Windows.Forms.NumericUpDown();
            this.label24 = new System.Windows.Forms.Label();
            this.groupSParamChannel = new System.Windows.Forms.GroupBox();
            this.comboSParamSource = new System.Windows.Forms.ComboBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.numericSParamSourceLevel = new System.Windows.Forms.NumericUpDown();
            this.label30 = new System.Windows.Forms.Label();
            this.numericSParamFrequency = new System.Windows.Forms.NumericUpDown();
            this.groupNoiseExecution = new System.Windows.Forms.GroupBox();
            this.labelNoiseWait = new System.Windows.Forms.Label();
            this.numericNoiseWait = new System.Windows.Forms.NumericUpDown();
            this.buttonMeasureNoise = new System.Windows.Forms.Button();
            this.label32 = new System.Windows.Forms.Label();
            this.checkNoiseAppend = new System.Windows.Forms.CheckBox();
            this.numericNoiseIterations = new System.Windows.Forms.NumericUpDown();
            this.comboNoiseMeasure = new System.Windows.Forms.ComboBox();
            this.label39 = new System.Windows.Forms.Label();
            this.groupNoiseSetup = new System.Windows.Forms.GroupBox();
            this.comboNoiseSource = new System.Windows.Forms.ComboBox();
            this.label42 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.numericNoisePoints = new System.Windows.Forms.NumericUpDown();
            this.numericNoiseFrequency = new System.Windows.Forms.NumericUpDown();
            this.numericScalarMeasureFrequency = new System.Windows.Forms.NumericUpDown();
            this.groupReturnLossExecution = new System.Windows.Forms.GroupBox();
            this.labelReturnLossWait = new System.Windows.Forms.Label();
            this.numericReturnLossWait = new System.Windows.Forms.NumericUpDown();
            this.buttonMeasureReturnLoss = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.checkReturnLossUseAcl = new System.Windows.Forms.CheckBox();
            this.checkReturnLossAppend = new System.Windows.Forms.CheckBox();
            this.numericReturnLossIterations = new System.Windows.Forms.NumericUpDown();
            this.comboReturnLossSource = new System.Windows.Forms.ComboBox();
            this.numericReturnLossSourceLevel = new System.Windows.Forms.NumericUpDown();
            this.numericReturnLossFrequency = new System.Windows.Forms.NumericUpDown();
            this.labelMeasureSParamACLStandard = new System.Windows.Forms.Label();
            this.comboMeasureSParamACLStandard = new System.Windows.Forms.ComboBox();
            this.comboMeasureReturnLossACLStandard = new System.Windows.Forms.ComboBox();
            this.tabMeasureScalarResult = new System.Windows.Forms.TabControl();
            this.tabMeasureScalarResultText = new System.Windows.Forms.TabPage();
            this.textMeasureScalarResult = new System.Windows.Forms.TextBox();
            this.gridMeasureScalarResult = new System.Windows.Forms.DataGridView();
            this.tabMeasureScalarResultGraph = new System.Windows.Forms.TabPage();
            this.graphMeasureScalar = new Steema.TeeChart.TChart();
            this.tabMeasureSParamResult = new System.Windows.Forms.TabControl();
            this.tabMeasureSParamResultText = new System.Windows.Forms.TabPage();
            this.textMeasureSParamResult = new System.Windows.Forms.TextBox();
            this.tabMeasureSParamResultGraph = new System.Windows.Forms.TabPage();
            this.graphMeasureSParam = new Steema.TeeChart.TChart();
            this.tabMeasureReturnLossResult = new System.Windows.Forms.TabControl();
            this.tabMeasureReturnLossResultText = new System.Windows.Forms.TabPage();
            this.gridMeasureReturnLossResult = new System.Windows.Forms.DataGridView();
            this.textMeasureReturnLossResult = new System.Windows.Forms.TextBox();
            this.tabMeasureReturnLossResultGraph = new System.Windows.Forms.TabPage();
            this.graphMeasureReturnLoss = new Steema.TeeChart.TChart();
            this.tabMeasureNoiseResult = new System.Windows.Forms.TabControl();
            this.tabMeasureNoiseResultText = new System.Windows.Forms.TabPage();
            this.gridMeasureNoiseResult = new System.Windows.Forms.DataGridView();
            this.textMeasureNoiseResult = new System.Windows.Forms.TextBox();
            this.tabMeasureNoiseResultGraph = new System.Windows.Forms.TabPage();
            this.graphMeasureNoise = new Steema.TeeChart.TChart();
            this.measureScalarColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridMeasureSParamResult = new System.Windows.Forms.DataGridView();
            this.textCalibrateResult = new System.Windows.Forms.RichTextBox();
            this.tabPageCalibrationGraph = new System.Windows.Forms.TabPage();
            this.labelCalGraph = new System.Windows.Forms.Label();
            this.graphCalibration = new Steema.TeeChart.TChart();
            this.saveAsCSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsS2PToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyGraphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.tabDiagnostics = new System.Windows.Forms.TabPage();
            this.button1 = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.toolTipGraph = new System.Windows.Forms.ToolTip(this.components);
            this.checkCalibrateACL = new System.Windows.Forms.CheckBox();
            this.groupScalarLevels = new System.Windows.Forms.GroupBox();
            this.checkScalarSweep = new System.Windows.Forms.CheckBox();
            this.numericScalarSweepStop = new System.Windows.Forms.NumericUpDown();
            this.labelScalarSweepStop = new System.Windows.Forms.Label();
            this.numericScalarSweepStep = new System.Windows.Forms.NumericUpDown();
            this.labelScalarSweepStep = new System.Windows.Forms.Label();
            this.groupSParamLevels = new System.Windows.Forms.GroupBox();
            this.groupSParamFrequencies = new System.Windows.Forms.GroupBox();
            this.textSParamChannelPartner = new System.Windows.Forms.TextBox();
            this.checkSParamSweep = new System.Windows.Forms.CheckBox();
            this.numericSParamSweepStop = new System.Windows.Forms.NumericUpDown();
            this.labelSParamSweepStop = new System.Windows.Forms.Label();
            this.numericSParamSweepStep = new System.Windows.Forms.NumericUpDown();
            this.labelSParamSweepStep = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.groupReturnLossLevels = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.groupReturnLossFrequencies = new System.Windows.Forms.GroupBox();
            this.numericReturnLossSweepStop = new System.Windows.Forms.NumericUpDown();
            this.checkReturnLossSweep = new System.Windows.Forms.CheckBox();
            this.labelReturnLossSweepStop = new System.Windows.Forms.Label();
            this.numericReturnLossSweepStep = new System.Windows.Forms.NumericUpDown();
            this.labelReturnLossSweepStep = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.groupReturnLossChannel = new System.Windows.Forms.GroupBox();
            this.labelMeasureReturnLossACLStandard = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.groupNoiseFrequencies = new System.Windows.Forms.GroupBox();
            this.numericNoiseSweepStop = new System.Windows.Forms.NumericUpDown();
            this.checkNoiseSweep = new System.Windows.Forms.CheckBox();
            this.labelNoiseSweepStop = new System.Windows.Forms.Label();
            this.numericNoiseSweepStep = new System.Windows.Forms.NumericUpDown();
            this.labelNoiseSweepStep = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.groupNoiseChannels = new System.Windows.Forms.GroupBox();
            this.gridColumnMeasureSParamMagnitude = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColumnMeasureSParamPhase = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColumnMeasureReturnLossMagnitude = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColumnMeasureReturnLossPhase = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColumnMeasureNoiseFigure = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColumnMeasureNoiseGain = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pictureConfigurationStatus = new System.Windows.Forms.PictureBox();
            this.progressMeasureScalar = new System.Windows.Forms.ProgressBar();
            this.buttonCancelMeasureScalar = new System.Windows.Forms.Button();
            this.progressMeasureSParam = new System.Windows.Forms.ProgressBar();
            this.buttonCancelMeasureSParam = new System.Windows.Forms.Button();
            this.progressMeasureReturnLoss = new System.Windows.Forms.ProgressBar();
            this.buttonCancelMeasureReturnLoss = new System.Windows.Forms.Button();
            this.progressMeasureNoise = new System.Windows.Forms.ProgressBar();
            this.buttonCancelMeasureNoise = new System.Windows.Forms.Button();
            this.checkScalarFastPower = new System.Windows.Forms.CheckBox();
            this.checkNoiseFastPower = new System.Windows.Forms.CheckBox();
            this.btnAllCal = new System.Windows.Forms.Button();
            this.pictureCalibrateStatus = new System.Windows.Forms.PictureBox();
            this.comboNoiseHistogram = new System.Windows.Forms.ComboBox();
            this.labelNoiseHistogram = new System.Windows.Forms.Label();
            this.groupNoiseSweepGraph = new System.Windows.Forms.GroupBox();
            this.checkNoiseSweepGraphGain = new System.Windows.Forms.CheckBox();
            this.checkNoiseSweepGraphFigure = new System.Windows.Forms.CheckBox();
            this.groupSParamSweepGraph = new System.Windows.Forms.GroupBox();
            this.checkSParamSweepGraphS22 = new System.Windows.Forms.CheckBox();
            this.checkSParamSweepGraphS21 = new System.Windows.Forms.CheckBox();
            this.checkSParamSweepGraphS12 = new System.Windows.Forms.CheckBox();
            this.checkSParamSweepGraphS11 = new System.Windows.Forms.CheckBox();
            this.comboSParamHistogram = new System.Windows.Forms.ComboBox();
            this.labelSParamHistogram = new System.Windows.Forms.Label();
            this.numericScalarFastPowerFrequency = new System.Windows.Forms.NumericUpDown();
            this.labelScalarFastPowerFrequency = new System.Windows.Forms.Label();
            this.numericNoiseFastPowerFrequency = new System.Windows.Forms.NumericUpDown();
            this.labelNoiseFastPowerFrequency = new System.Windows.Forms.Label();
            this.groupScalarFastPower = new System.Windows.Forms.GroupBox();
            this.groupNoiseFastPower = new System.Windows.Forms.GroupBox();
            this.deEmbeddingGrid = new System.Windows.Forms.DataGridView();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.referencePlaneExtensionFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.labelDeEmbedding = new System.Windows.Forms.Label();
            this.checkScalarDeEmbedding = new System.Windows.Forms.CheckBox();
            this.checkNoiseDeEmbedding = new System.Windows.Forms.CheckBox();
            this.checkSParamDeEmbedding = new System.Windows.Forms.CheckBox();
            this.checkReturnLossDeEmbedding = new System.Windows.Forms.CheckBox();
            this.deEmbedGridChannelCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.deEmbedGridCheckCol = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.deEmbedGridFileCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.deEmbedGridGridButtonCol = new System.Windows.Forms.DataGridViewButtonColumn();
            ((System.ComponentModel.ISupportInitialize)(this.numericScalarMeasureFrequency)).BeginInit();
            this.mainMenuStrip.SuspendLayout();
            this.mainTabControl.SuspendLayout();
            this.tabConfiguration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deEmbeddingGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureConfigurationStatus)).BeginInit();
            this.tabChecker.SuspendLayout();
            this.tabCalibrate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCalibrateStatus)).BeginInit();
            this.tabCtrlCalibrate.SuspendLayout();
            this.tabPageCalibrationText.SuspendLayout();
            this.tabPageCalibrationGraph.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabControlMeasure.SuspendLayout();
            this.tabPageMeasureScalar.SuspendLayout();
            this.groupScalarFastPower.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericScalarFastPowerFrequency)).BeginInit();
            this.groupScalarLevels.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericScalarMeasureLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericScalarSource1Level)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericScalarSource2Level)).BeginInit();
            this.tabMeasureScalarResult.SuspendLayout();
            this.tabMeasureScalarResultText.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridMeasureScalarResult)).BeginInit();
            this.tabMeasureScalarResultGraph.SuspendLayout();
            this.groupScalarExecution.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericScalarWait)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericScalarIterations)).BeginInit();
            this.groupScalarIQ.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericScalarIQRbw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericScalarIQSpan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericScalarIQFrequency)).BeginInit();
            this.groupScalarChannels.SuspendLayout();
            this.groupScalarFrequencies.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericScalarSweepStop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericScalarSweepStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericScalarSource2Frequency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericScalarSource1Frequency)).BeginInit();
            this.tabPageMeasureSParam.SuspendLayout();
            this.groupSParamLevels.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericSParamSourceLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSParamMeasureLevel)).BeginInit();
            this.groupSParamFrequencies.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericSParamSweepStop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSParamSweepStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSParamFrequency)).BeginInit();
            this.tabMeasureSParamResult.SuspendLayout();
            this.tabMeasureSParamResultText.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridMeasureSParamResult)).BeginInit();
            this.tabMeasureSParamResultGraph.SuspendLayout();
            this.groupSParamSweepGraph.SuspendLayout();
            this.groupSParamExecution.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericSParamWait)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSParamIterations)).BeginInit();
            this.groupSParamChannel.SuspendLayout();
            this.tabPageMeasureReturnLoss.SuspendLayout();
            this.groupReturnLossLevels.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericReturnLossSourceLevel)).BeginInit();
            this.groupReturnLossFrequencies.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericReturnLossFrequency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericReturnLossSweepStop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericReturnLossSweepStep)).BeginInit();
            this.groupReturnLossChannel.SuspendLayout();
            this.tabMeasureReturnLossResult.SuspendLayout();
            this.tabMeasureReturnLossResultText.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridMeasureReturnLossResult)).BeginInit();
            this.tabMeasureReturnLossResultGraph.SuspendLayout();
            this.groupReturnLossExecution.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericReturnLossWait)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericReturnLossIterations)).BeginInit();
            this.tabPageMeasureNoise.SuspendLayout();
            this.groupNoiseFastPower.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericNoiseFastPowerFrequency)).BeginInit();
            this.groupNoiseFrequencies.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericNoiseSweepStop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericNoiseFrequency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericNoiseSweepStep)).BeginInit();
            this.groupNoiseChannels.SuspendLayout();
            this.tabMeasureNoiseResult.SuspendLayout();
            this.tabMeasureNoiseResultText.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridMeasureNoiseResult)).BeginInit();
            this.tabMeasureNoiseResultGraph.SuspendLayout();
            this.groupNoiseSweepGraph.SuspendLayout();
            this.groupNoiseExecution.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericNoiseWait)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericNoiseIterations)).BeginInit();
            this.groupNoiseSetup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericNoisePoints)).BeginInit();
            this.tabDiagnostics.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.SuspendLayout();
            // 
            // mainMenuStrip
            // 
            this.mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.calibrationToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.mainMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.mainMenuStrip.Name = "mainMenuStrip";
            this.mainMenuStrip.Size = new System.Drawing.Size(1164, 24);
            this.mainMenuStrip.TabIndex = 0;
            this.mainMenuStrip.Text = "mainMenuStrip";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveAsCSVToolStripMenuItem,
            this.saveAsS2PToolStripMenuItem,
            this.toolStripMenuItem4,
            this.referencePlaneExtensionFilesToolStripMenuItem,
            this.toolStripMenuItem1,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            this.fileToolStripMenuItem.DropDownOpening += new System.EventHandler(this.fileToolStripMenuItem_DropDownOpening);
            // 
            // saveAsCSVToolStripMenuItem
            // 
            this.saveAsCSVToolStripMenuItem.Enabled = false;
            this.saveAsCSVToolStripMenuItem.Name = "saveAsCSVToolStripMenuItem";
            this.saveAsCSVToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.saveAsCSVToolStripMenuItem.Text = "Save as &CSV...";
            this.saveAsCSVToolStripMenuItem.Click += new System.EventHandler(this.saveAsCSVToolStripMenuItem_Click);
            // 
            // saveAsS2PToolStripMenuItem
            // 
            this.saveAsS2PToolStripMenuItem.Enabled = false;
            this.saveAsS2PToolStripMenuItem.Name = "saveAsS2PToolStripMenuItem";
            this.saveAsS2PToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.saveAsS2PToolStripMenuItem.Text = "Save as &S2P...";
            this.saveAsS2PToolStripMenuItem.Click += new System.EventHandler(this.saveAsS2PToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(247, 6);
            // 
            // referencePlaneExtensionFilesToolStripMenuItem
            // 
            this.referencePlaneExtensionFilesToolStripMenuItem.Name = "referencePlaneExtensionFilesToolStripMenuItem";
            this.referencePlaneExtensionFilesToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.referencePlaneExtensionFilesToolStripMenuItem.Text = "&Reference plane extension files...";
            this.referencePlaneExtensionFilesToolStripMenuItem.Click += new System.EventHandler(this.deEmbeddingFilesToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(247, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyGraphToolStripMenuItem,
            this.clearTextToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.editToolStripMenuItem.Text = "&Edit";
            this.editToolStripMenuItem.DropDownOpening += new System.EventHandler(this.editToolStripMenuItem_DropDownOpening);
            // 
            // copyGraphToolStripMenuItem
            // 
            this.copyGraphToolStripMenuItem.Enabled = false;
            this.copyGraphToolStripMenuItem.Name = "copyGraphToolStripMenuItem";
            this.copyGraphToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.copyGraphToolStripMenuItem.Text = "&Copy graph";
            this.copyGraphToolStripMenuItem.Click += new System.EventHandler(this.copyGraphToolStripMenuItem_Click);
            // 
            // clearTextToolStripMenuItem
            // 
            this.clearTextToolStripMenuItem.Enabled = false;
            this.clearTextToolStripMenuItem.Name = "clearTextToolStripMenuItem";
            this.clearTextToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.clearTextToolStripMenuItem.Text = "C&lear text";
            this.clearTextToolStripMenuItem.Click += new System.EventHandler(this.cleartextToolStripMenuItem_Click);
            // 
            // calibrationToolStripMenuItem
            // 
            this.calibrationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.readCalFactorsToolStripMenuItem,
            this.writeCalFactorsToolStripMenuItem,
            this.clearCalFactorsToolStripMenuItem,
            this.toolStripMenuItem2,
            this.readCalFrequenciesToolStripMenuItem,
            this.writeCalFrequenciesToolStripMenuItem,
            this.writeSelectedCalFrequenciesToolStripMenuItem,
            this.editCalFrequenciesToolStripMenuItem});
            this.calibrationToolStripMenuItem.Name = "calibrationToolStripMenuItem";
            this.calibrationToolStripMenuItem.Size = new System.Drawing.Size(77, 20);
            this.calibrationToolStripMenuItem.Text = "&Calibration";
            // 
            // readCalFactorsToolStripMenuItem
            // 
            this.readCalFactorsToolStripMenuItem.Name = "readCalFactorsToolStripMenuItem";
            this.readCalFactorsToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.readCalFactorsToolStripMenuItem.Text = "&Read cal factors...";
            this.readCalFactorsToolStripMenuItem.Click += new System.EventHandler(this.readCalFactorsToolStripMenuItem_Click);
            // 
            // writeCalFactorsToolStripMenuItem
            // 
            this.writeCalFactorsToolStripMenuItem.Name = "writeCalFactorsToolStripMenuItem";
            this.writeCalFactorsToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.writeCalFactorsToolStripMenuItem.Text = "&Write cal factors...";
            this.writeCalFactorsToolStripMenuItem.Click += new System.EventHandler(this.writeCalFactorsToolStripMenuItem_Click);
            // 
            // clearCalFactorsToolStripMenuItem
            // 
            this.clearCalFactorsToolStripMenuItem.Name = "clearCalFactorsToolStripMenuItem";
            this.clearCalFactorsToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.clearCalFactorsToolStripMenuItem.Text = "&Clear cal factors";
            this.clearCalFactorsToolStripMenuItem.Click += new System.EventHandler(this.clearCalFactorsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(247, 6);
            // 
            // readCalFrequenciesToolStripMenuItem
            // 
            this.readCalFrequenciesToolStripMenuItem.Name = "readCalFrequenciesToolStripMenuItem";
            this.readCalFrequenciesToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.readCalFrequenciesToolStripMenuItem.Text = "Read cal &frequencies...";
            this.readCalFrequenciesToolStripMenuItem.Click += new System.EventHandler(this.readCalFrequenciesToolStripMenuItem_Click);
            // 
            // writeCalFrequenciesToolStripMenuItem
            // 
            this.writeCalFrequenciesToolStripMenuItem.Name = "writeCalFrequenciesToolStripMenuItem";
            this.writeCalFrequenciesToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.writeCalFrequenciesToolStripMenuItem.Text = "Write cal fre&quencies...";
            this.writeCalFrequenciesToolStripMenuItem.Click += new System.EventHandler(this.writeCalFrequenciesToolStripMenuItem_Click);
            // 
            // writeSelectedCalFrequenciesToolStripMenuItem
            // 
            this.writeSelectedCalFrequenciesToolStripMenuItem.Name = "writeSelectedCalFrequenciesToolStripMenuItem";
            this.writeSelectedCalFrequenciesToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.writeSelectedCalFrequenciesToolStripMenuItem.Text = "Write &selected cal frequencies...";
            this.writeSelectedCalFrequenciesToolStripMenuItem.Click += new System.EventHandler(this.writeSelectedCalFrequenciesToolStripMenuItem_Click);
            // 
            // editCalFrequenciesToolStripMenuItem
            // 
            this.editCalFrequenciesToolStripMenuItem.Name = "editCalFrequenciesToolStripMenuItem";
            this.editCalFrequenciesToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.editCalFrequenciesToolStripMenuItem.Text = "&Edit cal frequencies...";
            this.editCalFrequenciesToolStripMenuItem.Click += new System.EventHandler(this.editCalFrequenciesToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutPelneLiaToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // aboutPelneLiaToolStripMenuItem
            // 
            this.aboutPelneLiaToolStripMenuItem.Name = "aboutPelneLiaToolStripMenuItem";
            this.aboutPelneLiaToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.aboutPelneLiaToolStripMenuItem.Text = "&About";
            this.aboutPelneLiaToolStripMenuItem.Click += new System.EventHandler(this.aboutPelneLiaToolStripMenuItem_Click);
            // 
            // mainTabControl
            // 
            this.mainTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mainTabControl.Controls.Add(this.tabConfiguration);
            this.mainTabControl.Controls.Add(this.tabChecker);
            this.mainTabControl.Controls.Add(this.tabCalibrate);
            this.mainTabControl.Controls.Add(this.tabControl);
            this.mainTabControl.Location = new System.Drawing.Point(6, 27);
            this.mainTabControl.Name = "mainTabControl";
            this.mainTabControl.SelectedIndex = 0;
            this.mainTabControl.Size = new System.Drawing.Size(1152, 644);
            this.mainTabControl.TabIndex = 1;
            this.mainTabControl.SelectedIndexChanged += new System.EventHandler(this.mainTabControl_SelectedIndexChanged);
            // 
            // tabConfiguration
            // 
            this.tabConfiguration.Controls.Add(this.labelSystemType);
            this.tabConfiguration.Controls.Add(this.comboSystemType);
            this.tabConfiguration.Controls.Add(this.labelSubsystem1);
            this.tabConfiguration.Controls.Add(this.comboSubsystem1);
            this.tabConfiguration.Controls.Add(this.labelSubsystem2);
            this.tabConfiguration.Controls.Add(this.comboSubsystem2);
            this.tabConfiguration.Controls.Add(this.labelSubsystem3);
            this.tabConfiguration.Controls.Add(this.comboSubsystem3);
            this.tabConfiguration.Controls.Add(this.initialiseConfigBtn);
            this.tabConfiguration.Controls.Add(this.pictureConfigurationStatus);
            this.tabConfiguration.Controls.Add(this.progressConfig);
            this.tabConfiguration.Controls.Add(this.configTabControl);
            this.tabConfiguration.Controls.Add(this.labelDeEmbedding);
            this.tabConfiguration.Controls.Add(this.deEmbeddingGrid);
            this.tabConfiguration.Location = new System.Drawing.Point(4, 22);
            this.tabConfiguration.Name = "tabConfiguration";
            this.tabConfiguration.Padding = new System.Windows.Forms.Padding(3);
            this.tabConfiguration.Size = new System.Drawing.Size(1144, 618);
            this.tabConfiguration.TabIndex = 0;
            this.tabConfiguration.Text = "Configuration";
            this.tabConfiguration.UseVisualStyleBackColor = true;
            // 
            // labelSystemType
            // 
            this.labelSystemType.AutoSize = true;
            this.labelSystemType.Location = new System.Drawing.Point(3, 6);
            this.labelSystemType.Name = "labelSystemType";
            this.labelSystemType.Size = new System.Drawing.Size(66, 13);
            this.labelSystemType.TabIndex = 100;
            this.labelSystemType.Text = "System type";
            // 
            // comboSystemType
            // 
            this.comboSystemType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSystemType.FormattingEnabled = true;
            this.comboSystemType.Location = new System.Drawing.Point(6, 22);
            this.comboSystemType.Name = "comboSystemType";
            this.comboSystemType.Size = new System.Drawing.Size(160, 21);
            this.comboSystemType.TabIndex = 101;
            this.comboSystemType.SelectedIndexChanged += new System.EventHandler(this.systemTypeCombo_SelectedIndexChanged);
            // 
            // labelSubsystem1
            // 
            this.labelSubsystem1.AutoSize = true;
            this.labelSubsystem1.Enabled = false;
            this.labelSubsystem1.Location = new System.Drawing.Point(3, 52);
            this.labelSubsystem1.Name = "labelSubsystem1";
            this.labelSubsystem1.Size = new System.Drawing.Size(64, 13);
            this.labelSubsystem1.TabIndex = 102;
            this.labelSubsystem1.Text = "Subsystem 1";
            // 
            // comboSubsystem1
            // 
            this.comboSubsystem1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSubsystem1.Enabled = false;
            this.comboSubsystem1.FormattingEnabled = true;
            this.comboSubsystem1.Location = new System.Drawing.Point(6, 68);
            this.comboSubsystem1.Name = "comboSubsystem1";
            this.comboSubsystem1.Size = new System.Drawing.Size(160, 21);
            this.comboSubsystem1.TabIndex = 103;
            this.comboSubsystem1.SelectedIndexChanged += new System.EventHandler(this.comboSubsystem_SelectedIndexChanged);
            // 
            // labelSubsystem2
            // 
            this.labelSubsystem2.AutoSize = true;
            this.labelSubsystem2.Enabled = false;
            this.labelSubsystem2.Location = new System.Drawing.Point(3, 98);
            this.labelSubsystem2.Name = "labelSubsystem2";
            this.labelSubsystem2.Size = new System.Drawing.Size(64, 13);
            this.labelSubsystem2.TabIndex = 104;
            this.labelSubsystem2.Text = "Subsystem 2";
            // 
            // comboSubsystem2
            // 
            this.comboSubsystem2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSubsystem2.Enabled = false;
            this.comboSubsystem2.FormattingEnabled = true;
            this.comboSubsystem2.Location = new System.Drawing.Point(6, 114);
            this.comboSubsystem2.Name = "comboSubsystem2";
            this.comboSubsystem2.Size = new System.Drawing.Size(160, 21);
            this.comboSubsystem2.TabIndex = 105;
            this.comboSubsystem2.SelectedIndexChanged += new System.EventHandler(this.comboSubsystem_SelectedIndexChanged);
            // 
            // labelSubsystem3
            // 
            this.labelSubsystem3.AutoSize = true;
            this.labelSubsystem3.Enabled = false;
            this.labelSubsystem3.Location = new System.Drawing.Point(3, 144);
            this.labelSubsystem3.Name = "labelSubsystem3";
            this.labelSubsystem3.Size = new System.Drawing.Size(64, 13);
            this.labelSubsystem3.TabIndex = 106;
            this.labelSubsystem3.Text = "Subsystem 3";
            // 
            // comboSubsystem3
            // 
            this.comboSubsystem3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSubsystem3.Enabled = false;
            this.comboSubsystem3.FormattingEnabled = true;
            this.comboSubsystem3.Location = new System.Drawing.Point(6, 160);
            this.comboSubsystem3.Name = "comboSubsystem3";
            this.comboSubsystem3.Size = new System.Drawing.Size(160, 21);
            this.comboSubsystem3.TabIndex = 107;
            this.comboSubsystem3.SelectedIndexChanged += new System.EventHandler(this.comboSubsystem_SelectedIndexChanged);
            // 
            // initialiseConfigBtn
            // 
            this.initialiseConfigBtn.Enabled = false;
            this.initialiseConfigBtn.Location = new System.Drawing.Point(6, 196);
            this.initialiseConfigBtn.Name = "initialiseConfigBtn";
            this.initialiseConfigBtn.Size = new System.Drawing.Size(131, 23);
            this.initialiseConfigBtn.TabIndex = 108;
            this.initialiseConfigBtn.Text = "Initialise";
            this.initialiseConfigBtn.UseVisualStyleBackColor = true;
            this.initialiseConfigBtn.Click += new System.EventHandler(this.initialiseConfigBtn_Click);
            // 
            // pictureConfigurationStatus
            // 
            this.pictureConfigurationStatus.Location = new System.Drawing.Point(143, 196);
            this.pictureConfigurationStatus.Name = "pictureConfigurationStatus";
            this.pictureConfigurationStatus.Size = new System.Drawing.Size(23, 23);
            this.pictureConfigurationStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureConfigurationStatus.TabIndex = 109;
            this.pictureConfigurationStatus.TabStop = false;
            // 
            // progressConfig
            // 
            this.progressConfig.Location = new System.Drawing.Point(6, 225);
            this.progressConfig.Name = "progressConfig";
            this.progressConfig.Size = new System.Drawing.Size(160, 23);
            this.progressConfig.TabIndex = 110;
            // 
            // configTabControl
            // 
            this.configTabControl.Location = new System.Drawing.Point(177, 6);
            this.configTabControl.Name = "configTabControl";
            this.configTabControl.SelectedIndex = 0;
            this.configTabControl.Size = new System.Drawing.Size(961, 469);
            this.configTabControl.TabIndex = 111;
            // 
            // labelDeEmbedding
            // 
            this.labelDeEmbedding.AutoSize = true;
            this.labelDeEmbedding.Location = new System.Drawing.Point(174, 482);
            this.labelDeEmbedding.Name = "labelDeEmbedding";
            this.labelDeEmbedding.Size = new System.Drawing.Size(158, 13);
            this.labelDeEmbedding.TabIndex = 112;
            this.labelDeEmbedding.Text = "Reference plane extension files";
            // 
            // deEmbeddingGrid
            // 
            this.deEmbeddingGrid.AllowUserToAddRows = false;
            this.deEmbeddingGrid.AllowUserToDeleteRows = false;
            this.deEmbeddingGrid.AllowUserToResizeRows = false;
            this.deEmbeddingGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.deEmbeddingGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.deEmbeddingGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.deEmbedGridChannelCol,
            this.deEmbedGridCheckCol,
            this.deEmbedGridFileCol,
            this.deEmbedGridGridButtonCol});
            this.deEmbeddingGrid.Location = new System.Drawing.Point(177, 498);
            this.deEmbeddingGrid.Name = "deEmbeddingGrid";
            this.deEmbeddingGrid.RowHeadersVisible = false;
            this.deEmbeddingGrid.Size = new System.Drawing.Size(961, 114);
            this.deEmbeddingGrid.TabIndex = 113;
            this.deEmbeddingGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.deEmbeddingGrid_CellContentClick);
            this.deEmbeddingGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.deEmbeddingGrid_CellDoubleClick);
            this.deEmbeddingGrid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.deEmbeddingGrid_RowValidated);
            // 
            // deEmbedGridChannelCol
            // 
            this.deEmbedGridChannelCol.HeaderText = "Channel";
            this.deEmbedGridChannelCol.Name = "deEmbedGridChannelCol";
            this.deEmbedGridChannelCol.ReadOnly = true;
            this.deEmbedGridChannelCol.Width = 60;
            // 
            // deEmbedGridCheckCol
            // 
            this.deEmbedGridCheckCol.HeaderText = "Use";
            this.deEmbedGridCheckCol.Name = "deEmbedGridCheckCol";
            this.deEmbedGridCheckCol.Width = 40;
            // 
            // deEmbedGridFileCol
            // 
            this.deEmbedGridFileCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.deEmbedGridFileCol.HeaderText = "Characteristics file";
            this.deEmbedGridFileCol.Name = "deEmbedGridFileCol";
            // 
            // deEmbedGridGridButtonCol
            // 
            this.deEmbedGridGridButtonCol.HeaderText = "";
            this.deEmbedGridGridButtonCol.Name = "deEmbedGridGridButtonCol";
            this.deEmbedGridGridButtonCol.Width = 30;
            // 
            // tabChecker
            // 
            this.tabChecker.Controls.Add(this.btnChecker);
            this.tabChecker.Controls.Add(this.btnCheckerCancel);
            this.tabChecker.Controls.Add(this.labelCheckerChassis);
            this.tabChecker.Controls.Add(this.chassisChecker);
            this.tabChecker.Controls.Add(this.textChecker);
            this.tabChecker.Location = new System.Drawing.Point(4, 22);
            this.tabChecker.Name = "tabChecker";
            this.tabChecker.Padding = new System.Windows.Forms.Padding(3);
            this.tabChecker.Size = new System.Drawing.Size(1144, 618);
            this.tabChecker.TabIndex = 1;
            this.tabChecker.Text = "Checker";
            this.tabChecker.UseVisualStyleBackColor = true;
            // 
            // btnChecker
            // 
            this.btnChecker.Enabled = false;
            this.btnChecker.Location = new System.Drawing.Point(6, 6);
            this.btnChecker.Name = "btnChecker";
            this.btnChecker.Size = new System.Drawing.Size(75, 23);
            this.btnChecker.TabIndex = 200;
            this.btnChecker.Text = "Check";
            this.btnChecker.UseVisualStyleBackColor = true;
            this.btnChecker.Click += new System.EventHandler(this.btnChecker_Click);
            // 
            // btnCheckerCancel
            // 
            this.btnCheckerCancel.Enabled = false;
            this.btnCheckerCancel.Location = new System.Drawing.Point(87, 6);
            this.btnCheckerCancel.Name = "btnCheckerCancel";
            this.btnCheckerCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCheckerCancel.TabIndex = 201;
            this.btnCheckerCancel.Text = "Cancel";
            this.btnCheckerCancel.UseVisualStyleBackColor = true;
            this.btnCheckerCancel.Click += new System.EventHandler(this.btnCheckerCancel_Click);
            // 
            // labelCheckerChassis
            // 
            this.labelCheckerChassis.AutoSize = true;
            this.labelCheckerChassis.Location = new System.Drawing.Point(168, 11);
            this.labelCheckerChassis.Name = "labelCheckerChassis";
            this.labelCheckerChassis.Size = new System.Drawing.Size(0, 13);
            this.labelCheckerChassis.TabIndex = 202;
            // 
            // chassisChecker
            // 
            this.chassisChecker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.chassisChecker.Location = new System.Drawing.Point(6, 35);
            this.chassisChecker.Name = "chassisChecker";
            this.chassisChecker.Size = new System.Drawing.Size(560, 577);
            this.chassisChecker.TabIndex = 203;
            // 
            // textChecker
            // 
            this.textChecker.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textChecker.BackColor = System.Drawing.SystemColors.Window;
            this.textChecker.Location = new System.Drawing.Point(572, 35);
            this.textChecker.Name = "textChecker";
            this.textChecker.ReadOnly = true;
            this.textChecker.Size = new System.Drawing.Size(566, 577);
            this.textChecker.TabIndex = 204;
            this.textChecker.Text = "";
            this.textChecker.WordWrap = false;
            // 
            // tabCalibrate
            // 
            this.tabCalibrate.Controls.Add(this.checkCalibrateACL);
            this.tabCalibrate.Controls.Add(this.btnAllCal);
            this.tabCalibrate.Controls.Add(this.pictureCalibrateStatus);
            this.tabCalibrate.Controls.Add(this.tabCtrlCalibrate);
            this.tabCalibrate.Controls.Add(this.progressCalibrate);
            this.tabCalibrate.Controls.Add(this.btnCalCancel);
            this.tabCalibrate.Controls.Add(this.btnNoiseCal);
            this.tabCalibrate.Controls.Add(this.btnVectorCal);
            this.tabCalibrate.Controls.Add(this.checkAppendFactors);
            this.tabCalibrate.Controls.Add(this.checkMeasureOnly);
            this.tabCalibrate.Controls.Add(this.btnScalarCal);
            this.tabCalibrate.Controls.Add(this.btnNoCalFrequencies);
            this.tabCalibrate.Controls.Add(this.btnAllCalFrequencies);
            this.tabCalibrate.Controls.Add(this.label3);
            this.tabCalibrate.Controls.Add(this.listCalFrequencies);
            this.tabCalibrate.Controls.Add(this.btnNoCalChannels);
            this.tabCalibrate.Controls.Add(this.btnAllCalChannels);
            this.tabCalibrate.Controls.Add(this.label2);
            this.tabCalibrate.Controls.Add(this.listCalChannels);
            this.tabCalibrate.Location = new System.Drawing.Point(4, 22);
            this.tabCalibrate.Name = "tabCalibrate";
            this.tabCalibrate.Padding = new System.Windows.Forms.Padding(3);
            this.tabCalibrate.Size = new System.Drawing.Size(1144, 618);
            this.tabCalibrate.TabIndex = 2;
            this.tabCalibrate.Text = "Calibrate";
            this.tabCalibrate.UseVisualStyleBackColor = true;
            // 
            // checkCalibrateACL
            // 
            this.checkCalibrateACL.AutoSize = true;
            this.checkCalibrateACL.Checked = true;
            this.checkCalibrateACL.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkCalibrateACL.Location = new System.Drawing.Point(210, 57);
            this.checkCalibrateACL.Name = "checkCalibrateACL";
            this.checkCalibrateACL.Size = new System.Drawing.Size(66, 17);
            this.checkCalibrateACL.TabIndex = 311;
            this.checkCalibrateACL.Text = "Use ACL";
            this.checkCalibrateACL.UseVisualStyleBackColor = true;
            this.checkCalibrateACL.CheckedChanged += new System.EventHandler(this.checkCalibrateACL_CheckedChanged);
            // 
            // btnAllCal
            // 
            this.btnAllCal.Enabled = false;
            this.btnAllCal.Location = new System.Drawing.Point(210, 167);
            this.btnAllCal.Name = "btnAllCal";
            this.btnAllCal.Size = new System.Drawing.Size(112, 23);
            this.btnAllCal.TabIndex = 315;
            this.btnAllCal.Text = "All calibrations";
            this.btnAllCal.UseVisualStyleBackColor = true;
            this.btnAllCal.Click += new System.EventHandler(this.btnAllCal_Click);
            // 
            // pictureCalibrateStatus
            // 
            this.pictureCalibrateStatus.Location = new System.Drawing.Point(340, 19);
            this.pictureCalibrateStatus.Name = "pictureCalibrateStatus";
            this.pictureCalibrateStatus.Size = new System.Drawing.Size(23, 23);
            this.pictureCalibrateStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureCalibrateStatus.TabIndex = 349;
            this.pictureCalibrateStatus.TabStop = false;
            // 
            // tabCtrlCalibrate
            // 
            this.tabCtrlCalibrate.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabCtrlCalibrate.Controls.Add(this.tabPageCalibrationText);
            this.tabCtrlCalibrate.Controls.Add(this.tabPageCalibrationGraph);
            this.tabCtrlCalibrate.Location = new System.Drawing.Point(332, 48);
            this.tabCtrlCalibrate.Name = "tabCtrlCalibrate";
            this.tabCtrlCalibrate.SelectedIndex = 0;
            this.tabCtrlCalibrate.Size = new System.Drawing.Size(806, 564);
            this.tabCtrlCalibrate.TabIndex = 351;
            // 
            // tabPageCalibrationText
            // 
            this.tabPageCalibrationText.Controls.Add(this.textCalibrateResult);
            this.tabPageCalibrationText.Location = new System.Drawing.Point(4, 22);
            this.tabPageCalibrationText.Name = "tabPageCalibrationText";
            this.tabPageCalibrationText.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCalibrationText.Size = new System.Drawing.Size(798, 538);
            this.tabPageCalibrationText.TabIndex = 0;
            this.tabPageCalibrationText.Text = "Text";
            this.tabPageCalibrationText.UseVisualStyleBackColor = true;
            // 
            // textCalibrateResult
            // 
            this.textCalibrateResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCalibrateResult.BackColor = System.Drawing.SystemColors.Window;
            this.textCalibrateResult.Location = new System.Drawing.Point(6, 6);
            this.textCalibrateResult.Name = "textCalibrateResult";
            this.textCalibrateResult.ReadOnly = true;
            this.textCalibrateResult.Size = new System.Drawing.Size(786, 526);
            this.textCalibrateResult.TabIndex = 352;
            this.textCalibrateResult.Text = "";
            this.textCalibrateResult.WordWrap = false;
            // 
            // tabPageCalibrationGraph
            // 
            this.tabPageCalibrationGraph.Controls.Add(this.labelCalGraph);
            this.tabPageCalibrationGraph.Controls.Add(this.graphCalibration);
            this.tabPageCalibrationGraph.Location = new System.Drawing.Point(4, 22);
            this.tabPageCalibrationGraph.Name = "tabPageCalibrationGraph";
            this.tabPageCalibrationGraph.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCalibrationGraph.Size = new System.Drawing.Size(798, 538);
            this.tabPageCalibrationGraph.TabIndex = 1;
            this.tabPageCalibrationGraph.Text = "Graph";
            this.tabPageCalibrationGraph.UseVisualStyleBackColor = true;
            // 
            // graphCalibration
            // 
            this.graphCalibration.Anchor = ((AnchorStyles) (((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right))));
            this.graphCalibration.Aspect.ApplyZOrder = false;
            this.graphCalibration.Aspect.Chart3DPercent = 0;
            this.graphCalibration.Aspect.Elevation = 0;
            this.graphCalibration.Aspect.ElevationFloat = 0D;
            this.graphCalibration.Aspect.OrthoAngle = 0;
            this.graphCalibration.Aspect.Orthogonal = false;
            this.graphCalibration.Aspect.Perspective = 0;
            this.graphCalibration.Aspect.Rotation = 0;
            this.graphCalibration.Aspect.RotationFloat = 0D;
            this.graphCalibration.Aspect.View3D = false;
            this.graphCalibration.Axes.Bottom.Automatic = true;
            ((Steema.TeeChart.Drawing.ChartPen) this.graphCalibration.Axes.Bottom.Grid).Style = System.Drawing.Drawing2D.DashStyle.Dash;
            this.graphCalibration.Axes.Bottom.Grid.ZPosition = 0D;
            ((Steema.TeeChart.Drawing.TextShape) this.graphCalibration.Axes.Bottom.Labels).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphCalibration.Axes.Bottom.Labels).Font.Unit = GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape) this.graphCalibration.Axes.Bottom.Labels).Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphCalibration.Axes.Bottom.Title).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphCalibration.Axes.Bottom.Title).Font.Unit = GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape) this.graphCalibration.Axes.Bottom.Title).Shadow.Visible = false;
            this.graphCalibration.Axes.Depth.Automatic = true;
            ((Steema.TeeChart.Drawing.ChartPen) this.graphCalibration.Axes.Depth.Grid).Style = System.Drawing.Drawing2D.DashStyle.Dash;
            this.graphCalibration.Axes.Depth.Grid.ZPosition = 0D;
            ((Steema.TeeChart.Drawing.TextShape) this.graphCalibration.Axes.Depth.Labels).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphCalibration.Axes.Depth.Labels).Font.Unit = GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape) this.graphCalibration.Axes.Depth.Labels).Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphCalibration.Axes.Depth.Title).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphCalibration.Axes.Depth.Title).Font.Unit = GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape) this.graphCalibration.Axes.Depth.Title).Shadow.Visible = false;
            this.graphCalibration.Axes.DepthTop.Automatic = true;
            ((Steema.TeeChart.Drawing.ChartPen) this.graphCalibration.Axes.DepthTop.Grid).Style = System.Drawing.Drawing2D.DashStyle.Dash;
            this.graphCalibration.Axes.DepthTop.Grid.ZPosition = 0D;
            ((Steema.TeeChart.Drawing.TextShape) this.graphCalibration.Axes.DepthTop.Labels).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphCalibration.Axes.DepthTop.Labels).Font.Unit = GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape) this.graphCalibration.Axes.DepthTop.Labels).Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphCalibration.Axes.DepthTop.Title).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphCalibration.Axes.DepthTop.Title).Font.Unit = GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape) this.graphCalibration.Axes.DepthTop.Title).Shadow.Visible = false;
            this.graphCalibration.Axes.Left.Automatic = true;
            ((Steema.TeeChart.Drawing.ChartPen) this.graphCalibration.Axes.Left.Grid).Style = System.Drawing.Drawing2D.DashStyle.Dash;
            this.graphCalibration.Axes.Left.Grid.ZPosition = 0D;
            ((Steema.TeeChart.Drawing.TextShape) this.graphCalibration.Axes.Left.Labels).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphCalibration.Axes.Left.Labels).Font.Unit = GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape) this.graphCalibration.Axes.Left.Labels).Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphCalibration.Axes.Left.Title).Font.Shadow.Visible = false;
            ((Steema.TeeChart.Drawing.TextShape) this.graphCalibration.Axes.Left.Title).Font.Unit = GraphicsUnit.World;
            ((Steema.TeeChart.Drawing.Shape) this.graphCalibration.Axes.Left.Title).Shadow.Visible = false;
            this.graphCalibration.Axes.Right.Automatic = true;
            ((Steema.TeeChart.Drawing.ChartPen) this.graphCalibration.Axes.Right.Grid).Style = System.Drawing.Drawing2D.DashStyle.Dash;
            this.graphCalibration.Axes.Right.Grid.ZPosition = 0D;
            ((Steema.TeeChart.Drawing.TextShape) this.graphCalibration.Axes.Right.Labels).Font.Shadow.Visible = false;
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
        }
    }
}
