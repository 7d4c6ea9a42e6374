/*
 * Runs the connection check over the configured chassis and writes its results into the checker
 * tab. SetupChecker builds one Checker from the current configuration and subscribes both this
 * form and the chassis control to its update events. It also creates the rich-text helper and the
 * CSV result keeper that the later handlers use, so it must run before btnChecker_Click or any
 * checker event. btnChecker_Click confirms the checker can start, then clears the report and
 * resets the current subsystem before starting. Each update event then opens a subsystem section
 * that lists component slots, closes it with a pass/fail line, or adds one routine result,
 * labelled by ConnectionLabel and also recorded as a CSV row. HandleSystemBusyChecker and
 * HandleSystemTypeChangeChecker keep the start and cancel buttons and the chassis label in step
 * with the worker's busy state and the configuration.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using Microsoft.Win32;

using AxrfDllInterface;
using PelneLia.CustomGuiControl;

namespace PelneLia
{
   public partial class MainForm : Form
   {
      private const string noChassisSelectedName = "Chassis --";
      private const string kLineBreak = "\r\n";
      private const string kCancelledByUser = "Cancelled by user";
      private const string frequencyFileFilter = "Frequency list file (*.frq)|*.frq|All Files (*.*)|*.*";
      private const string calFactorFileFilter = "Calibration frequency file (*.cal)|*.cal|All Files (*.*)|*.*";
      /// <summary>
      /// Columns are separated by tabs, so the text lines up only with tab stops set on the target
      /// text box.
      /// </summary>
      private const string tableHeadings = "Test\tParameters\tMin\t\tResult\t\tMax\t\tPass/Fail";

      /// <summary>
      /// Holds the CSV rows of routine check results. It is created in SetupChecker and fed by the
      /// default case of checker_OnCheckerUpdate, so it stays null until SetupChecker has run.
      /// </summary>
      private CheckerResultKeeper checkerResultKeeper;

      /// <summary>
      /// Built once in SetupChecker from the configuration current at that moment. Later calls
      /// don't rebuild it, because construction happens only while the field is null.
      /// </summary>
      private Checker checker;
      /// <summary>
      /// Writes plain, bold, red and green text into textChecker; every line of the check report
      /// goes through this helper.
      /// </summary>
      private RichTextEditHelper checkerRtfHelper;
      private ResultKeeper currentResultKeeper;
      private bool engineeringMode = false;

      private ChassisConfigurationControl[] chassisConfiguration;
      private System.Windows.Forms.TabPage[] subSystemPage;
      /// <summary>
      /// Maps integer indices to system types, and the next field maps them back, so a lookup works
      /// in either direction without searching.
      /// </summary>
      private Dictionary<int, Configuration.SystemType> systemTypeIndices;
      private Dictionary<Configuration.SystemType, int> systemTypeIndicesReverse;
      /// <summary>
      /// Looks up a configured chassis by its string name.
      /// </summary>
      private Dictionary<string, ConfiguredChassis> chassisNames;
      private Configuration configuration;
      private Configuration.SystemType selectedType;

      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.MenuStrip mainMenuStrip;
      private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
      private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
      private System.Windows.Forms.ToolStripMenuItem calibrationToolStripMenuItem;
      private System.Windows.Forms.ToolStripMenuItem readCalFactorsToolStripMenuItem;
      private System.Windows.Forms.ToolStripMenuItem writeCalFactorsToolStripMenuItem;
      private System.Windows.Forms.ToolStripMenuItem clearCalFactorsToolStripMenuItem;
      private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
      private System.Windows.Forms.ToolStripMenuItem readCalFrequenciesToolStripMenuItem;
      private System.Windows.Forms.ToolStripMenuItem writeCalFrequenciesToolStripMenuItem;
      private System.Windows.Forms.ToolStripMenuItem editCalFrequenciesToolStripMenuItem;
      private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
      private System.Windows.Forms.ToolStripMenuItem aboutPelneLiaToolStripMenuItem;
      private System.Windows.Forms.TabControl mainTabControl;
      private System.Windows.Forms.TabPage tabControl;
      private System.Windows.Forms.TabPage tabCalibrate;
      private System.Windows.Forms.TabPage tabConfiguration;
      private System.Windows.Forms.TabPage tabChecker;
      private System.Windows.Forms.Button initialiseConfigBtn;
      private System.Windows.Forms.ComboBox comboSystemType;
      private System.Windows.Forms.Label labelSystemType;
      private System.Windows.Forms.TabControl configTabControl;
      private System.Windows.Forms.Button btnChecker;
      private System.Windows.Forms.ComboBox comboSubsystem1;
      private System.Windows.Forms.Label labelSubsystem1;
      private System.Windows.Forms.ComboBox comboSubsystem2;
      private System.Windows.Forms.Label labelSubsystem2;
      private System.Windows.Forms.ComboBox comboSubsystem3;
      private System.Windows.Forms.Label labelSubsystem3;
      private System.Windows.Forms.ProgressBar progressConfig;
      private System.Windows.Forms.Button btnNoCalChannels;
      private System.Windows.Forms.Button btnAllCalChannels;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.CheckedListBox listCalChannels;
      private System.Windows.Forms.Button btnNoCalFrequencies;
      private System.Windows.Forms.Button btnAllCalFrequencies;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.CheckedListBox listCalFrequencies;
      private System.Windows.Forms.Button btnNoiseCal;
      private System.Windows.Forms.Button btnVectorCal;
      private System.Windows.Forms.CheckBox checkAppendFactors;
      private System.Windows.Forms.CheckBox checkMeasureOnly;
      private System.Windows.Forms.Button btnScalarCal;
      private System.Windows.Forms.ToolStripMenuItem writeSelectedCalFrequenciesToolStripMenuItem;
      private System.Windows.Forms.ProgressBar progressCalibrate;
      private System.Windows.Forms.Button btnCalCancel;
      private System.Windows.Forms.TabControl tabCtrlCalibrate;
      private System.Windows.Forms.TabPage tabPageCalibrationText;
      private ChassisCheckerControl chassisChecker;
      private System.Windows.Forms.RichTextBox textChecker;
      private System.Windows.Forms.Label labelCheckerChassis;
      private System.Windows.Forms.Button btnCheckerCancel;
      private System.Windows.Forms.TabControl tabControlMeasure;
      private System.Windows.Forms.TabPage tabPageMeasureScalar;
      private System.Windows.Forms.TabPage tabPageMeasureSParam;
      private System.Windows.Forms.TabPage tabPageMeasureReturnLoss;
      private System.Windows.Forms.TabPage tabPageMeasureNoise;
      private System.Windows.Forms.NumericUpDown numericScalarSource1Level;
      private System.Windows.Forms.Label label4;
      private System.Windows.Forms.ComboBox comboScalarSource;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.Label label6;
      private System.Windows.Forms.NumericUpDown numericScalarMeasureLevel;
      private System.Windows.Forms.Label label7;
      private System.Windows.Forms.ComboBox comboScalarMeasure;
      private System.Windows.Forms.Label label8;
      private System.Windows.Forms.NumericUpDown numericScalarSource1Frequency;
      private System.Windows.Forms.Label label5;
      private System.Windows.Forms.GroupBox groupScalarFrequencies;
      private System.Windows.Forms.CheckBox checkScalarTwoTone;
      private System.Windows.Forms.NumericUpDown numericScalarSource2Frequency;
      private System.Windows.Forms.Label labelScalarSource2Frequency;
      private System.Windows.Forms.NumericUpDown numericScalarSource2Level;
      private System.Windows.Forms.Label labelScalarSource2Level;
      private System.Windows.Forms.GroupBox groupScalarIQ;
      private System.Windows.Forms.TextBox textScalarIQPoints;
      private System.Windows.Forms.Label labelScalarIQPoints;
      private System.Windows.Forms.NumericUpDown numericScalarIQRbw;
      private System.Windows.Forms.Label labelScalarIQRbw;
      private System.Windows.Forms.NumericUpDown numericScalarIQSpan;
      private System.Windows.Forms.Label labelScalarIQSpan;
      private System.Windows.Forms.NumericUpDown numericScalarIQFrequency;
      private System.Windows.Forms.Label labelScalarIQFrequency;
      private System.Windows.Forms.CheckBox checkMeasureScalarIQ;
      private System.Windows.Forms.GroupBox groupScalarChannels;
      private System.Windows.Forms.CheckBox checkScalarTrackSource;
      private System.Windows.Forms.GroupBox groupScalarExecution;
      private System.Windows.Forms.Button buttonMeasureScalar;
      private System.Windows.Forms.Label label15;
      private System.Windows.Forms.NumericUpDown numericScalarIterations;
      private System.Windows.Forms.CheckBox checkScalarUseAcl;
      private System.Windows.Forms.CheckBox checkScalarAppend;
      private System.Windows.Forms.Label labelScalarWait;
      private System.Windows.Forms.NumericUpDown numericScalarWait;
      private System.Windows.Forms.GroupBox groupSParamExecution;
      private System.Windows.Forms.Label labelSParamWait;
      private System.Windows.Forms.NumericUpDown numericSParamWait;
      private System.Windows.Forms.Button buttonMeasureSParam;
      private System.Windows.Forms.Label label18;
      private System.Windows.Forms.CheckBox checkSParamUseAcl;
      private System.Windows.Forms.CheckBox checkSParamAppend;
      private System.Windows.Forms.NumericUpDown numericSParamIterations;
      private System.Windows.Forms.NumericUpDown numericSParamMeasureLevel;
      private System.Windows.Forms.Label label24;
      private System.Windows.Forms.GroupBox groupSParamChannel;
      private System.Windows.Forms.ComboBox comboSParamSource;
      private System.Windows.Forms.Label label28;
      private System.Windows.Forms.Label label29;
      private System.Windows.Forms.NumericUpDown numericSParamSourceLevel;
      private System.Windows.Forms.Label label30;
      private System.Windows.Forms.NumericUpDown numericSParamFrequency;
      private System.Windows.Forms.GroupBox groupNoiseExecution;
      private System.Windows.Forms.Label labelNoiseWait;
      private System.Windows.Forms.NumericUpDown numericNoiseWait;
      private System.Windows.Forms.Button buttonMeasureNoise;
      private System.Windows.Forms.Label label32;
      private System.Windows.Forms.CheckBox checkNoiseAppend;
      private System.Windows.Forms.NumericUpDown numericNoiseIterations;
      private System.Windows.Forms.ComboBox comboNoiseMeasure;
      private System.Windows.Forms.Label label39;
      private System.Windows.Forms.GroupBox groupNoiseSetup;
      private System.Windows.Forms.ComboBox comboNoiseSource;
      private System.Windows.Forms.Label label42;
      private System.Windows.Forms.Label label43;
      private System.Windows.Forms.NumericUpDown numericNoisePoints;
      private System.Windows.Forms.NumericUpDown numericNoiseFrequency;
      private System.Windows.Forms.NumericUpDown numericScalarMeasureFrequency;
      private System.Windows.Forms.GroupBox groupReturnLossExecution;
      private System.Windows.Forms.Label labelReturnLossWait;
      private System.Windows.Forms.NumericUpDown numericReturnLossWait;
      private System.Windows.Forms.Button buttonMeasureReturnLoss;
      private System.Windows.Forms.Label label10;
      private System.Windows.Forms.CheckBox checkReturnLossUseAcl;
      private System.Windows.Forms.CheckBox checkReturnLossAppend;
      private System.Windows.Forms.NumericUpDown numericReturnLossIterations;
      private System.Windows.Forms.ComboBox comboReturnLossSource;
      private System.Windows.Forms.NumericUpDown numericReturnLossSourceLevel;
      private System.Windows.Forms.NumericUpDown numericReturnLossFrequency;
      private System.Windows.Forms.Label labelMeasureSParamACLStandard;
      private System.Windows.Forms.ComboBox comboMeasureSParamACLStandard;
      private System.Windows.Forms.ComboBox comboMeasureReturnLossACLStandard;
      private System.Windows.Forms.TabControl tabMeasureScalarResult;
      private System.Windows.Forms.TabPage tabMeasureScalarResultText;
      private System.Windows.Forms.TextBox textMeasureScalarResult;
      private System.Windows.Forms.DataGridView gridMeasureScalarResult;
      private System.Windows.Forms.TabPage tabMeasureScalarResultGraph;
      private Steema.TeeChart.TChart graphMeasureScalar;
      private System.Windows.Forms.TabControl tabMeasureSParamResult;
      private System.Windows.Forms.TabPage tabMeasureSParamResultText;
      private System.Windows.Forms.TextBox textMeasureSParamResult;
      private System.Windows.Forms.TabPage tabMeasureSParamResultGraph;
      private Steema.TeeChart.TChart graphMeasureSParam;
      private System.Windows.Forms.TabControl tabMeasureReturnLossResult;
      private System.Windows.Forms.TabPage tabMeasureReturnLossResultText;
      private System.Windows.Forms.DataGridView gridMeasureReturnLossResult;
      private System.Windows.Forms.TextBox textMeasureReturnLossResult;
      private System.Windows.Forms.TabPage tabMeasureReturnLossResultGraph;
      private Steema.TeeChart.TChart graphMeasureReturnLoss;
      private System.Windows.Forms.TabControl tabMeasureNoiseResult;
      private System.Windows.Forms.TabPage tabMeasureNoiseResultText;
      private System.Windows.Forms.DataGridView gridMeasureNoiseResult;
      private System.Windows.Forms.TextBox textMeasureNoiseResult;
      private System.Windows.Forms.TabPage tabMeasureNoiseResultGraph;
      private Steema.TeeChart.TChart graphMeasureNoise;
      private System.Windows.Forms.DataGridViewTextBoxColumn measureScalarColumn;
      private System.Windows.Forms.DataGridView gridMeasureSParamResult;
      private System.Windows.Forms.RichTextBox textCalibrateResult;
      private System.Windows.Forms.TabPage tabPageCalibrationGraph;
      private System.Windows.Forms.Label labelCalGraph;
      private Steema.TeeChart.TChart graphCalibration;
      private System.Windows.Forms.ToolStripMenuItem saveAsCSVToolStripMenuItem;
      private System.Windows.Forms.ToolStripMenuItem saveAsS2PToolStripMenuItem;
      private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
      private System.Windows.Forms.ToolStripMenuItem copyGraphToolStripMenuItem;
      private System.Windows.Forms.ToolStripMenuItem clearTextToolStripMenuItem;
      private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
      private System.Windows.Forms.TabPage tabDiagnostics;
      private System.Windows.Forms.Button button1;
      private System.Windows.Forms.Label label11;
      private System.Windows.Forms.NumericUpDown numericUpDown1;
      private System.Windows.Forms.ToolTip toolTipGraph;
      private System.Windows.Forms.CheckBox checkCalibrateACL;
      private System.Windows.Forms.GroupBox groupScalarLevels;
      private System.Windows.Forms.CheckBox checkScalarSweep;
      private System.Windows.Forms.NumericUpDown numericScalarSweepStop;
      private System.Windows.Forms.Label labelScalarSweepStop;
      private System.Windows.Forms.NumericUpDown numericScalarSweepStep;
      private System.Windows.Forms.Label labelScalarSweepStep;
      private System.Windows.Forms.GroupBox groupSParamLevels;
      private System.Windows.Forms.GroupBox groupSParamFrequencies;
      private System.Windows.Forms.TextBox textSParamChannelPartner;
      private System.Windows.Forms.CheckBox checkSParamSweep;
      private System.Windows.Forms.NumericUpDown numericSParamSweepStop;
      private System.Windows.Forms.Label labelSParamSweepStop;
      private System.Windows.Forms.NumericUpDown numericSParamSweepStep;
      private System.Windows.Forms.Label labelSParamSweepStep;
      private System.Windows.Forms.Label label14;
      private System.Windows.Forms.GroupBox groupReturnLossLevels;
      private System.Windows.Forms.Label label12;
      private System.Windows.Forms.GroupBox groupReturnLossFrequencies;
      private System.Windows.Forms.NumericUpDown numericReturnLossSweepStop;
      private System.Windows.Forms.CheckBox checkReturnLossSweep;
      private System.Windows.Forms.Label labelReturnLossSweepStop;
      private System.Windows.Forms.NumericUpDown numericReturnLossSweepStep;
      private System.Windows.Forms.Label labelReturnLossSweepStep;
      private System.Windows.Forms.Label label19;
      private System.Windows.Forms.GroupBox groupReturnLossChannel;
      private System.Windows.Forms.Label labelMeasureReturnLossACLStandard;
      private System.Windows.Forms.Label label26;
      private System.Windows.Forms.GroupBox groupNoiseFrequencies;
      private System.Windows.Forms.NumericUpDown numericNoiseSweepStop;
      private System.Windows.Forms.CheckBox checkNoiseSweep;
      private System.Windows.Forms.Label labelNoiseSweepStop;
      private System.Windows.Forms.NumericUpDown numericNoiseSweepStep;
      private System.Windows.Forms.Label labelNoiseSweepStep;
      private System.Windows.Forms.Label label17;
      private System.Windows.Forms.GroupBox groupNoiseChannels;
      private System.Windows.Forms.DataGridViewTextBoxColumn gridColumnMeasureSParamMagnitude;
      private System.Windows.Forms.DataGridViewTextBoxColumn gridColumnMeasureSParamPhase;
      private System.Windows.Forms.DataGridViewTextBoxColumn gridColumnMeasureReturnLossMagnitude;
      private System.Windows.Forms.DataGridViewTextBoxColumn gridColumnMeasureReturnLossPhase;
      private System.Windows.Forms.DataGridViewTextBoxColumn gridColumnMeasureNoiseFigure;
      private System.Windows.Forms.DataGridViewTextBoxColumn gridColumnMeasureNoiseGain;
      private System.Windows.Forms.PictureBox pictureConfigurationStatus;
      private System.Windows.Forms.ProgressBar progressMeasureScalar;
      private System.Windows.Forms.Button buttonCancelMeasureScalar;
      private System.Windows.Forms.ProgressBar progressMeasureSParam;
      private System.Windows.Forms.Button buttonCancelMeasureSParam;
      private System.Windows.Forms.ProgressBar progressMeasureReturnLoss;
      private System.Windows.Forms.Button buttonCancelMeasureReturnLoss;
      private System.Windows.Forms.ProgressBar progressMeasureNoise;
      private System.Windows.Forms.Button buttonCancelMeasureNoise;
      private System.Windows.Forms.CheckBox checkScalarFastPower;
      private System.Windows.Forms.CheckBox checkNoiseFastPower;
      private System.Windows.Forms.Button btnAllCal;
      private System.Windows.Forms.PictureBox pictureCalibrateStatus;
      private System.Windows.Forms.ComboBox comboNoiseHistogram;
      private System.Windows.Forms.Label labelNoiseHistogram;
      private System.Windows.Forms.GroupBox groupNoiseSweepGraph;
      private System.Windows.Forms.CheckBox checkNoiseSweepGraphGain;
      private System.Windows.Forms.CheckBox checkNoiseSweepGraphFigure;
      private System.Windows.Forms.GroupBox groupSParamSweepGraph;
      private System.Windows.Forms.CheckBox checkSParamSweepGraphS22;
      private System.Windows.Forms.CheckBox checkSParamSweepGraphS21;
      private System.Windows.Forms.CheckBox checkSParamSweepGraphS12;
      private System.Windows.Forms.CheckBox checkSParamSweepGraphS11;
      private System.Windows.Forms.ComboBox comboSParamHistogram;
      private System.Windows.Forms.Label labelSParamHistogram;
      private System.Windows.Forms.NumericUpDown numericScalarFastPowerFrequency;
      private System.Windows.Forms.Label labelScalarFastPowerFrequency;
      private System.Windows.Forms.NumericUpDown numericNoiseFastPowerFrequency;
      private System.Windows.Forms.Label labelNoiseFastPowerFrequency;
      private System.Windows.Forms.GroupBox groupScalarFastPower;
      private System.Windows.Forms.GroupBox groupNoiseFastPower;
      private System.Windows.Forms.DataGridView deEmbeddingGrid;
      private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
      private System.Windows.Forms.ToolStripMenuItem referencePlaneExtensionFilesToolStripMenuItem;
      private System.Windows.Forms.Label labelDeEmbedding;
      private System.Windows.Forms.CheckBox checkScalarDeEmbedding;
      private System.Windows.Forms.CheckBox checkNoiseDeEmbedding;
      private System.Windows.Forms.CheckBox checkSParamDeEmbedding;
      private System.Windows.Forms.CheckBox checkReturnLossDeEmbedding;
      private System.Windows.Forms.DataGridViewTextBoxColumn deEmbedGridChannelCol;
      private System.Windows.Forms.DataGridViewCheckBoxColumn deEmbedGridCheckCol;
      private System.Windows.Forms.DataGridViewTextBoxColumn deEmbedGridFileCol;
      private System.Windows.Forms.DataGridViewButtonColumn deEmbedGridGridButtonCol;

      // measure tabs
      private MeasureScalar scalarMeasure;
      private MeasureScalarIQ scalarIQMeasure;
      private MeasureSParameter sParamMeasure;
      private MeasureReturnLoss returnLossMeasure;
      private MeasureNoise noiseMeasure;
      private MeasureScalarResult measureScalarResult;
      private MeasureSParamResult measureSParamResult;
      private MeasureReturnLossResult measureReturnLossResult;
      private MeasureNoiseResult measureNoiseResult;

      private CalibrationResultKeeper calibrationResultKeeper;

      private AxrfDllInterface.DllTypes.DialogResponseCallbackFunction dialogCallback;
      private CalibrateScalar calibrateScalar;
      private CalibrateVector calibrateVector;
      private CalibrateNoise calibrateNoise;
      private RichTextEditHelper rtfHelp;

      // for plotting calibration factors
      Steema.TeeChart.Styles.Line currentCalibrationGraphLine = null;

      /// <summary>
      /// Holds CalibrationTask items; the list is not touched by the code shown here.
      /// </summary>
      private List<CalibrationTask> calibrationTasks;
      private int resultCounter = 0;

      /// <summary>
      /// Returns the tab-terminated label for one routine check result. Through its ref parameters
      /// it also sets the result word to print and whether a failure is shown in red. The defaults
      /// are "Pass"/"Fail" with red failures, and only the attenuator branch changes them. The
      /// trailing tabs line the result up with the tab stops set in SetupChecker.
      /// </summary>
      private string ConnectionLabel(Checker.CheckerUpdateEvent result, ref string resultText, ref bool redFailure)
      {
         resultText = (result.Passed ? "Pass" : "Fail");
         // Red is the default for failures; only attenuation results clear this flag below.
         redFailure = true;

         // Every named case returns directly. Only the default branch can reach the generic label
         // at the end of the method, and only when the connection is not an attenuator.
         switch(result.Connection)
         {
            case Checker.Connections.RefSourceLo1:
               return string.Format("Reference signal, {0} - {1}:\t", "LO", "Source 1");
            case Checker.Connections.RefSource1Measure1:
               return string.Format("Reference signal, {0} - {1}:\t", "Source 1", "Digitizer 1");
            case Checker.Connections.RefMeasureLo1:
               return string.Format("Reference signal, {0} - {1}:\t", "Digitizer 1", "LO");
            case Checker.Connections.RefSourceLo1Source2:
               return string.Format("Reference signal, {0} - {1}:\t", "Source 1 LO", "Source 2");
            case Checker.Connections.RefSourceLo2:
               return string.Format("Reference signal, {0} - {1}:\t", "Source 2", "LO");
            case Checker.Connections.RefMeasureLo1Measure2:
               return string.Format("Reference signal, {0} - {1}:\t", "Digitizer 1 LO", "Digitizer 2");
            case Checker.Connections.RefMeasureLo2:
               return string.Format("Reference signal, {0} - {1}:\t", "Digitizer 2", "LO");
            case Checker.Connections.RefSource1Source2:
               return string.Format("Reference signal, {0} - {1}:\t", "Source 1", "Source 2");
            case Checker.Connections.RefMeasure1Measure2:
               return string.Format("Reference signal, {0} - {1}:\t", "Digitizer 1", "Digitizer 2");
            case Checker.Connections.LoSource1:
               return string.Format("LO connection, {0}:\t", "Source 1");
            case Checker.Connections.LoSource2:
               return string.Format("LO connection, {0}:\t", "Source 2");
            case Checker.Connections.LoMeasure1:
               return string.Format("LO connection, {0}:\t", "Digitizer 1");
            case Checker.Connections.LoMeasure2:
               return string.Format("LO connection, {0}:\t", "Digitizer 2");
            case Checker.Connections.RfSource1:
               return string.Format("{0} to Mux:\t\t", "Source 1");
            case Checker.Connections.RfSource2:
               return string.Format("{0} to Mux:\t\t", "Source 2");
            case Checker.Connections.RfMeasure1:
               return string.Format("Mux to {0}:\t\t", "Digitizer 1");
            case Checker.Connections.RfMeasure2:
               return string.Format("Mux to {0}:\t\t", "Digitizer 2");
            case Checker.Connections.RfSource1Port1NoMux:
               return "Source 1 to port module:\t";
            case Checker.Connections.RfMeasure1Port1NoMux:
               return "Port module to Digitizer 1:\t";
            case Checker.Connections.Port1:
            case Checker.Connections.Port2:
            case Checker.Connections.Port3:
            case Checker.Connections.Port4:
            {
               // Connections Port1..Port4 are consecutive enum values, so the offset
               // from Port1 plus one gives the module number 1 to 4. Reordering or inserting
               // values in that enum range would change these numbers.
               int portModule = result.Connection - Checker.Connections.Port1 + 1;
               // Example: Port3 is two values past Port1, so portModule is 3 and the label reads
               // "Port module #3:".
               return string.Format("Port module #{0}:\t\t", portModule);
            }
            default:
               // Attenuator results occupy sixteen consecutive values starting at
               // Attenuator1_1: four port modules times four attenuator ports. Any connection
               // outside that range, or any value not handled above, falls through to the generic
               // "Connection N" text.
               if (result.Connection >= Checker.Connections.Attenuator1_1 && result.Connection <= Checker.Connections.Attenuator1_1 + 15)
               {
                  // An attenuation miss is a soft result. It prints "No pass" in normal colour
                  // instead of a red "Fail", and the same word goes into the CSV row.
                  resultText = (result.Passed ? "Pass" : "No pass");
                  redFailure = false;

                  // Example: Attenuator1_1 + 9 gives moduleAtten 9, so module = 9 / 4 = 2 and
                  // atten = 9 % 4 = 1. That prints as "port module #3, port #2", since both values
                  // are shown one-based.
                  int moduleAtten = result.Connection - Checker.Connections.Attenuator1_1;
                  int module = moduleAtten / 4;
                  int atten = moduleAtten % 4;
                  string moduleAttenMarker = "Attenuation, port module #{0}, port #{1}:\t";

                  return string.Format(moduleAttenMarker, module + 1, atten + 1);
               }
               // Leaves the switch so the connection gets the generic label below.
               break;
         }
         // Uses the enum member name, such as "Connection SystemStart:". A value with no named
         // member prints as its number.
         return string.Format("Connection {0}:\t\t", result.Connection.ToString());
      }

      /// <summary>
      /// The null check makes repeated calls harmless and subscribes the handlers only once.
      /// Subscribing twice would write every result line, and every CSV row, twice.
      /// </summary>
      private void SetupChecker()
      {
         if (null == checker)
         {
            checker = new Checker(configuration);
            // Busy and idle changes of the checker's work reach system_OnSystemWorkingChange,
            // which is the path the button and label updates below depend on.
            checker.OnSystemWorkingChange += new SystemWorker.SystemWorkingChangeHandler(system_OnSystemWorkingChange);
            checker.OnCheckerUpdate += new Checker.CheckerUpdateHandler(checker_OnCheckerUpdate);
            // Two handlers share each update event. This form's handler was added first, so it
            // writes the text before the chassis control handles the same event.
            checker.OnCheckerUpdate += new Checker.CheckerUpdateHandler(chassisChecker.OnCheckerUpdate);
            // The check cannot start until the configuration reports itself as initialised.
            btnChecker.Enabled = configuration.IsInitialised;

            // better formatting of text
            textChecker.SelectionTabs = new int[] { 100, 210 };
            checkerRtfHelper = new RichTextEditHelper(textChecker);

            // how many chassis are there, and what are their names?
            SetCheckerChassis();
            // The result keeper receives both the chassis control and the text box it reports on.
            checkerResultKeeper = new CheckerResultKeeper(chassisChecker, textChecker);
         }
      }

      /// <summary>
      /// Handles worker busy-state updates. Only ConfigurationCheck events touch the cancel button
      /// and write errors. The start button and the chassis label are refreshed for updates from
      /// any task.
      /// </summary>
      private void HandleSystemBusyChecker(SystemWorker.SystemWorkingUpdateEvent e)
      {
         // update checker variables
         if (SystemWorker.Task.ConfigurationCheck == e.Task)
         {
            // Cancel is available only while the check itself is busy.
            btnCheckerCancel.Enabled = e.Busy;

            // The error text is chosen by precedence. A failed status gives the exception message,
            // or the numeric error code when there is no exception. Cancellation is assigned last,
            // so a cancelled run always reports "Check cancelled", even if its status also failed.
            string error = null;
            if (!e.Status.Success)
            {
               if (e.HasError)
               {
                  error = e.Error.Message;
               }
               else
               {
                  error = string.Format("Error {0}", e.Status.Error);
               }
            }
            if (e.Cancelled)
            {
               error = "Check cancelled";
            }
            // Nothing is written for a successful, uncancelled check; the pass/fail lines come
            // from the update events instead.
            if (!String.IsNullOrEmpty(error))
            {
               checkerRtfHelper.AppendLineRed(error);
            }
         }

         // The start button returns only when no task is busy and the configuration is
         // initialised. This means another task's work also blocks a new check.
         btnChecker.Enabled = !e.Busy && configuration.IsInitialised;

         if (configuration.HasValidConfiguration)
         {
            // ushort.MaxValue marks "no subsystem yet", the value set by btnChecker_Click before
            // the first SystemStart event. In that case the label falls back to subsystem 0.
            ushort index = (chassisChecker.SubsystemIndex != ushort.MaxValue ? chassisChecker.SubsystemIndex : (ushort)0);
            // isChecking is false, so only the label changes and nothing is added to the report.
            SetSubsystemName(index, false);
         }
         else
         {
            labelCheckerChassis.Text = "";
         }
      }

      /// <summary>
      /// No event data is available here, so the static SystemWorker.Busy flag is read directly to
      /// decide whether the button may be enabled.
      /// </summary>
      private void HandleSystemTypeChangeChecker()
      {
         btnChecker.Enabled = !SystemWorker.Busy && configuration.IsInitialised;
      }

      /// <summary>
      /// Configures the label and the chassis control for the first chassis only, or clears both
      /// when the configuration is not valid. The other subsystems are shown later as SystemStart
      /// events arrive.
      /// </summary>
      private void SetCheckerChassis()
      {
         // how many chassis are there, and what are their names?
         if (configuration.HasValidConfiguration)
         {
            SetSubsystemName(0, false);
            // configure for single chassis
            chassisChecker.SetConfiguration(configuration.GetConfiguredChassis(0), 0);
         }
         else
         {
            labelCheckerChassis.Text = "";
            // A null chassis with index 0 is how the control is cleared.
            chassisChecker.SetConfiguration(null, 0);
         }
      }

      /// <summary>
      /// Prints the main slot of a source or digitizer. When the component is Supported, it adds a
      /// second line with the slot of its LO module, labelled "&lt;label&gt; LO". A null component
      /// prints nothing.
      /// </summary>
      private void ReportSignalComponentSlots(ConfiguredChassis.SignalComponent component, string label)
      {
         if (null != component)
         {
            checkerRtfHelper.AppendLine(string.Format("{0}\t[Slot {1}]", label, component.Component.Main.Slot));
            if (component.Component.Supported)
            {
               // optional LO module
               checkerRtfHelper.AppendLine(string.Format("{0} LO\t[Slot {1}]", label, component.Component.Supporting.Slot));
            }
         }
      }

      /// <summary>
      /// The index is zero-based and displayed one-based. Example: index 1 on a chassis described
      /// as "A" gives "Subsystem #2 (A), Channels ..." in the label. When isChecking is true, the
      /// same heading is also written in bold into the report.
      /// </summary>
      private void SetSubsystemName(ushort index, bool isChecking)
      {
         ConfiguredChassis chassis = configuration.GetConfiguredChassis(index);
         string subsystemName = (isChecking ? "Checking subsystem #" : "Subsystem #");
         // The combined text is kept in name so the same words go to both the label and the report
         // heading.
         string name = string.Format("{0}{1} ({2})", subsystemName, index + 1, chassis.Description);
         string channelNames = string.Format("Channels {0}", chassis.GetChannelNumbers());
         labelCheckerChassis.Text = name + ", " + channelNames;
         if (isChecking)
         {
            // A line break separates this heading from earlier output. The first heading after the
            // report is cleared starts at the very top instead.
            if (textChecker.TextLength > 0)
            {
               checkerRtfHelper.AppendLineBreak();
            }
            checkerRtfHelper.AppendTextBold(name);
            checkerRtfHelper.AppendLineBreak();
            checkerRtfHelper.AppendTextBold(channelNames);
         }
      }

      /// <summary>
      /// Called for every event raised by the Checker. Start and end events frame a subsystem
      /// section, and all other connections are routine results that go to both the report and the
      /// CSV keeper.
      /// </summary>
      private void checker_OnCheckerUpdate(object source, Checker.CheckerUpdateEvent e)
      {
         // give the gui a chance to update
         System.Windows.Forms.Application.DoEvents();

         switch (e.Connection)
         {
            // A new subsystem section. It records the index, points the chassis control at that
            // chassis, writes the bold heading, then lists the configured slots. The order is
            // sources, mux, port modules, the mux's supporting module, then digitizers.
            case Checker.Connections.SystemStart:
               // Remembered as the subsystem now being checked, replacing the ushort.MaxValue
               // marker set when the check was started.
               currentCheckerSystem = e.SubSystemIndex;
               ConfiguredChassis chassis = configuration.GetConfiguredChassis(e.SubSystemIndex);
               chassisChecker.SetConfiguration(chassis, currentCheckerSystem);
               SetSubsystemName(currentCheckerSystem, true);
               checkerRtfHelper.AppendLineBreak();
               if (chassis.PrimarySourceConfigured)
               {
                  ReportSignalComponentSlots(chassis.PrimarySource, "Source 1");
               }
               if (chassis.SecondarySourceConfigured)
               {
                  ReportSignalComponentSlots(chassis.SecondarySource, "Source 2");
               }
               if (null != chassis.Mux)
               {
                  // A Supported mux is listed as "RFSM". The matching "RFM" line for its
                  // supporting module comes after the port modules.
                  if (chassis.Mux.Component.Supported)
                  {
                     checkerRtfHelper.AppendLine(string.Format("RFSM\t[Slot {0}]", chassis.Mux.Component.Main.Slot));
                  }
                  else
                  {
                     checkerRtfHelper.AppendLine(string.Format("Mux\t[Slot {0}]", chassis.Mux.Component.Main.Slot));
                  }
               }
               // Port modules are numbered from 1 by their position, up to RequiredPortModules.
               for (ushort i = 0; i < chassis.RequiredPortModules; ++i)
               {
                  checkerRtfHelper.AppendLine(string.Format("Port module #{0}\t[Slot {1}]", i + 1, chassis.GetPortModule(i).Component.Main.Slot));
               }
               // Only a Supported mux has a supporting module to list, so a plain mux adds nothing
               // here.
               if (null != chassis.Mux)
               {
                  if (chassis.Mux.Component.Supported)
                  {
                     checkerRtfHelper.AppendLine(string.Format("RFM\t[Slot {0}]", chassis.Mux.Component.Supporting.Slot));
                  }
               }
               if (chassis.PrimaryDigitizerConfigured)
               {
                  ReportSignalComponentSlots(chassis.PrimaryDigitizer, "Digitizer 1");
               }
               if (chassis.SecondaryDigitizerConfigured)
               {
                  ReportSignalComponentSlots(chassis.SecondaryDigitizer, "Digitizer 2");
               }
               checkerRtfHelper.AppendLineBreak();
               break;
            // The two halt events write only their red message. They add no pass/fail summary and
            // no CSV row.
            case Checker.Connections.SystemEndReferenceFail:
               checkerRtfHelper.AppendLineRed("Reference signal missing. Check halted.");
               break;
            case Checker.Connections.SystemEndNoThroughLine:
               checkerRtfHelper.AppendLineRed("No through connection. Check halted.");
               break;
            // The per-subsystem summary is coloured green or red from e.Passed. It is not added to
            // the CSV, so the CSV holds only routine results.
            case Checker.Connections.SystemEnd:
               string subSystemEndText = string.Format("Subsystem #{0} check:\t", e.SubSystemIndex + 1);
               checkerRtfHelper.AppendText(subSystemEndText);
               if (e.Passed)
               {
                  checkerRtfHelper.AppendLineGreen("Pass");
               }
               else
               {
                  checkerRtfHelper.AppendLineRed("Fail");
               }
               break;
            default:
               // routine results
               string resultText = null;
               // Both values are overwritten by ConnectionLabel before they are used; the initial
               // values only satisfy definite assignment.
               bool redFailure = true;
               string connectionLabel = ConnectionLabel(e, ref resultText, ref redFailure);
               checkerRtfHelper.AppendText(connectionLabel);
               if (e.Passed)
               {
                  checkerRtfHelper.AppendLineGreen(resultText);
               }
               else if (redFailure)
               {
                  checkerRtfHelper.AppendLineRed(resultText);
               }
               else
               {
                  checkerRtfHelper.AppendLine(resultText);
               }
               // Each CSV row holds the one-based subsystem, the connection's enum name and the
               // printed result word, for example "1,Port2,Pass" or "2,RfSource1,Fail".
               checkerResultKeeper.AddCsvLine(String.Format("{0},{1},{2}", e.SubSystemIndex + 1, e.Connection.ToString(), resultText));
               break;
         }
      }

      /// <summary>
      /// Relies on SetupChecker having created checker. The report is cleared only when the checker
      /// says it can start, so a refused start keeps the previous report on screen.
      /// </summary>
      private void btnChecker_Click(object sender, EventArgs e)
      {
         AxrfDllStatus status = checker.CheckStartStatus();
         if (status.Success)
         {
            textChecker.Clear();
            // Marks that no subsystem is under check until the first SystemStart event sets the
            // real index.
            currentCheckerSystem = ushort.MaxValue;
            status = checker.Start();
         }
         // Disabled whether or not the start succeeded. HandleSystemBusyChecker is where the
         // button is enabled again, based on busy state and initialisation.
         btnChecker.Enabled = false;
         // Receives the status from whichever call ran last: CheckStartStatus when it refused,
         // otherwise Start.
         ReportStartFailure(checker.InstanceTask, status);
      }
   }
}
