/*
 * Sets up and maintains the Measure tab for four kinds of measurement: scalar (plain and IQ),
 * S-parameter, return loss and noise. SetupMeasure runs its body once, guarded by scalarMeasure
 * being null. It creates the measurement workers and their result displays, subscribes the form's
 * handlers to their events, and loads saved settings into the controls. On each busy-state change,
 * HandleSystemBusyControl locks or unlocks input groups and buttons, and while the system is ready
 * it copies the controls back into settings through StoreMeasureSettings. Channel combos hold
 * names ending in a space and a one-based number, converted to zero-based indices with
 * ushort.MaxValue meaning none.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace PelneLia
{
   public partial class MainForm : Form
   {
      #region Helper Functions
      /// <summary>
      /// Builds the workers and displays and loads the controls from settings; because the whole
      /// body sits behind the scalarMeasure null check, a repeat call does nothing, so no handler
      /// is subscribed twice.
      /// </summary>
      private void SetupMeasure()
      {
         //
         // Measure tab
         //
         if ( scalarMeasure == null )
         {
            // Each worker gets two busy-change handlers: the shared system_OnSystemWorkingChange
            // and one for its own tab. The IQ worker below reuses the scalar tab's handlers,
            // because both kinds of run report to the same scalar controls.
            scalarMeasure = new MeasureScalar( configuration );
            scalarMeasure.OnSystemWorkingChange += new SystemWorker.SystemWorkingChangeHandler( system_OnSystemWorkingChange );
            scalarMeasure.OnSystemWorkingChange += new SystemWorker.SystemWorkingChangeHandler( scalar_OnSystemWorkingChange );
            scalarMeasure.OnMeasurementResult += new Measure.MeasurementResultHandler( system_OnMeasurementResult );
            scalarMeasure.OnSystemActivityUpdate += new SystemWorker.SystemActivityUpdateHandler( scalar_OnSystemActivityUpdate );

            scalarIQMeasure = new MeasureScalarIQ( configuration );
            scalarIQMeasure.OnSystemWorkingChange += new SystemWorker.SystemWorkingChangeHandler( system_OnSystemWorkingChange );
            scalarIQMeasure.OnSystemWorkingChange += new SystemWorker.SystemWorkingChangeHandler( scalar_OnSystemWorkingChange );
            scalarIQMeasure.OnMeasurementResult += new Measure.MeasurementResultHandler( system_OnMeasurementResult );
            scalarIQMeasure.OnSystemActivityUpdate += new SystemWorker.SystemActivityUpdateHandler( scalar_OnSystemActivityUpdate );

            // The S-parameter, return loss and noise workers follow the same pattern: their own
            // busy and activity handlers, and the shared result handler, which tells the tasks
            // apart by the task carried in the event.
            sParamMeasure = new MeasureSParameter( configuration );
            sParamMeasure.OnSystemWorkingChange += new SystemWorker.SystemWorkingChangeHandler( system_OnSystemWorkingChange );
            sParamMeasure.OnSystemWorkingChange += new SystemWorker.SystemWorkingChangeHandler( sparam_OnSystemWorkingChange );
            sParamMeasure.OnMeasurementResult += new Measure.MeasurementResultHandler( system_OnMeasurementResult );
            sParamMeasure.OnSystemActivityUpdate += new SystemWorker.SystemActivityUpdateHandler( sparam_OnSystemActivityUpdate );

            returnLossMeasure = new MeasureReturnLoss( configuration );
            returnLossMeasure.OnSystemWorkingChange += new SystemWorker.SystemWorkingChangeHandler( system_OnSystemWorkingChange );
            returnLossMeasure.OnSystemWorkingChange += new SystemWorker.SystemWorkingChangeHandler( returnLoss_OnSystemWorkingChange );
            returnLossMeasure.OnMeasurementResult += new Measure.MeasurementResultHandler( system_OnMeasurementResult );
            returnLossMeasure.OnSystemActivityUpdate += new SystemWorker.SystemActivityUpdateHandler( returnLoss_OnSystemActivityUpdate );

            noiseMeasure = new MeasureNoise( configuration );
            noiseMeasure.OnSystemWorkingChange += new SystemWorker.SystemWorkingChangeHandler( system_OnSystemWorkingChange );
            noiseMeasure.OnSystemWorkingChange += new SystemWorker.SystemWorkingChangeHandler( noise_OnSystemWorkingChange );
            noiseMeasure.OnMeasurementResult += new Measure.MeasurementResultHandler( system_OnMeasurementResult );
            noiseMeasure.OnSystemActivityUpdate += new SystemWorker.SystemActivityUpdateHandler( noise_OnSystemActivityUpdate );

            // Each display is given the grid, text box and graph of its tab; the scalar display is
            // shared by the plain and IQ workers, so both kinds of result land in one place.
            measureScalarResult = new MeasureScalarResult( gridMeasureScalarResult, textMeasureScalarResult, graphMeasureScalar );
            measureSParamResult = new MeasureSParamResult( gridMeasureSParamResult, textMeasureSParamResult, graphMeasureSParam );
            measureReturnLossResult = new MeasureReturnLossResult( gridMeasureReturnLossResult, textMeasureReturnLossResult, graphMeasureReturnLoss );
            measureNoiseResult = new MeasureNoiseResult( gridMeasureNoiseResult, textMeasureNoiseResult, graphMeasureNoise );

            // scalar
            checkMeasureScalarIQ.Checked = settings.Measure.Scalar.UseIQ;
            // Settings hold frequencies in hertz but the controls show megahertz (the IQ bandwidth
            // in kilohertz), so values are divided here and multiplied back in
            // StoreMeasureSettings; e.g. 2.4e9 Hz shows as 2400. A NumericUpDown throws
            // ArgumentOutOfRangeException if Value is set outside its Minimum and Maximum.
            numericScalarIQSpan.Value = (decimal)( settings.Measure.Scalar.IQSpan / 1e6 );
            numericScalarIQFrequency.Value = (decimal)( settings.Measure.Scalar.IQSamplingFrequency / 1e6 );
            numericScalarIQRbw.Value = (decimal)( settings.Measure.Scalar.IQRbw / 1e3 );

            numericScalarSource1Level.Value = (decimal)settings.Measure.Scalar.SourceLevel;
            numericScalarSource1Frequency.Value = (decimal)( settings.Measure.Scalar.SourceFrequency / 1e6 );
            checkScalarTwoTone.Checked = settings.Measure.Scalar.UseSecondarySource;
            numericScalarSource2Level.Value = (decimal)settings.Measure.Scalar.SecondarySourceLevel;
            numericScalarSource2Frequency.Value = (decimal)( settings.Measure.Scalar.SecondarySourceFrequency / 1e6 );

            numericScalarMeasureLevel.Value = (decimal)settings.Measure.Scalar.MeasureLevel;
            numericScalarMeasureFrequency.Value = (decimal)( settings.Measure.Scalar.MeasureFrequency / 1e6 );

            // UseAcl is a common setting, so the scalar, S-parameter and return loss check boxes
            // all start from the same value.
            checkScalarUseAcl.Checked = settings.Common.UseAcl;
            numericScalarIterations.Value = settings.Measure.Scalar.Iterations;
            numericScalarWait.Value = settings.Measure.Scalar.Pause;
            checkScalarAppend.Checked = settings.Measure.Scalar.Append;

            checkScalarSweep.Checked = settings.Measure.Scalar.DoSweep;
            numericScalarSweepStep.Value = (decimal)( settings.Measure.Scalar.SweepStep / 1e6 );
            numericScalarSweepStop.Value = (decimal)( settings.Measure.Scalar.SweepStop / 1e6 );

            // Fast power shows as on only when the saved preference is on and the configuration
            // supports it.
            checkScalarFastPower.Checked = settings.Common.UseFastPower && configuration.FastPowerSupported;

            // The enable helpers run after every value is loaded because they read the check boxes
            // just set and may clear them. If both two-tone and sweep were saved as checked, the
            // two-tone helper unchecks two-tone first, so sweep survives the sweep helper.
            EnableMeasureScalarTwoTone();
            EnableMeasureScalarSweep();
            EnableMeasureScalarIQ();
            EnableScalarMeasureCombo();

            // sparam
            numericSParamSourceLevel.Value = (decimal)settings.Measure.SParameter.SourceLevel;
            numericSParamFrequency.Value = (decimal)( settings.Measure.SParameter.Frequency / 1e6 );
            numericSParamMeasureLevel.Value = (decimal)settings.Measure.SParameter.MeasureLevel;

            // The saved enum value is used directly as the combo index, so the combo's item order
            // must match the enum order; StoreMeasureSettings casts the index back using the same
            // mapping.
            comboMeasureSParamACLStandard.SelectedIndex = (int)settings.Measure.SParameter.AclStandard;
            numericSParamIterations.Value = settings.Measure.SParameter.Iterations;
            checkSParamUseAcl.Checked = settings.Common.UseAcl;
            numericSParamWait.Value = settings.Measure.SParameter.Pause;
            checkSParamAppend.Checked = settings.Measure.SParameter.Append;

            checkSParamSweep.Checked = settings.Measure.SParameter.DoSweep;
            numericSParamSweepStep.Value = (decimal)( settings.Measure.SParameter.SweepStep / 1e6 );
            numericSParamSweepStop.Value = (decimal)( settings.Measure.SParameter.SweepStop / 1e6 );

            comboSParamHistogram.SelectedIndex = (int)( settings.Measure.SParameter.HistogramDataItem );
            // The histogram and sweep-graph choices are also pushed into the result display,
            // because StoreMeasureSettings reads them back from the display and not from these
            // controls.
            measureSParamResult.HistogramDataItem = settings.Measure.SParameter.HistogramDataItem;
            measureSParamResult.SweepGraphDataItems = settings.Measure.SParameter.SweepGraphDataItems;

            // The saved sweep-graph items are copied into a list only to test membership; each
            // S-parameter box is ticked when its item is present.
            List<MeasureSParamResult.DataItems> dataItems = new List<MeasureSParamResult.DataItems>( settings.Measure.SParameter.SweepGraphDataItems );
            checkSParamSweepGraphS11.Checked = dataItems.Contains( MeasureSParamResult.DataItems.S11 );
            checkSParamSweepGraphS12.Checked = dataItems.Contains( MeasureSParamResult.DataItems.S12 );
            checkSParamSweepGraphS21.Checked = dataItems.Contains( MeasureSParamResult.DataItems.S21 );
            checkSParamSweepGraphS22.Checked = dataItems.Contains( MeasureSParamResult.DataItems.S22 );

            EnableMeasureSParamSweep();

            // return loss
            numericReturnLossSourceLevel.Value = (decimal)settings.Measure.ReturnLoss.SourceLevel;
            numericReturnLossFrequency.Value = (decimal)( settings.Measure.ReturnLoss.Frequency / 1e6 );

            comboMeasureReturnLossACLStandard.SelectedIndex = (int)settings.Measure.ReturnLoss.AclStandard;
            numericReturnLossIterations.Value = settings.Measure.ReturnLoss.Iterations;
            checkReturnLossUseAcl.Checked = settings.Common.UseAcl;
            numericReturnLossWait.Value = settings.Measure.ReturnLoss.Pause;
            checkReturnLossAppend.Checked = settings.Measure.ReturnLoss.Append;

            checkReturnLossSweep.Checked = settings.Measure.ReturnLoss.DoSweep;
            numericReturnLossSweepStep.Value = (decimal)( settings.Measure.ReturnLoss.SweepStep / 1e6 );
            numericReturnLossSweepStop.Value = (decimal)( settings.Measure.ReturnLoss.SweepStop / 1e6 );

            EnableMeasureReturnLossSweep();

            // noise
            numericNoiseFrequency.Value = (decimal)( settings.Measure.Noise.Frequency / 1e6 );
            numericNoisePoints.Value = settings.Measure.Noise.NumberPoints;
            numericNoiseIterations.Value = settings.Measure.Noise.Iterations;
            numericNoiseWait.Value = settings.Measure.Noise.Pause;
            checkNoiseAppend.Checked = settings.Measure.Noise.Append;

            checkNoiseSweep.Checked = settings.Measure.Noise.DoSweep;
            numericNoiseSweepStep.Value = (decimal)( settings.Measure.Noise.SweepStep / 1e6 );
            numericNoiseSweepStop.Value = (decimal)( settings.Measure.Noise.SweepStop / 1e6 );

            checkNoiseFastPower.Checked = settings.Common.UseFastPower && configuration.FastPowerSupported;

            comboNoiseHistogram.SelectedIndex = (int)( settings.Measure.Noise.HistogramDataItem );
            measureNoiseResult.HistogramDataItem = settings.Measure.Noise.HistogramDataItem;
            measureNoiseResult.SweepGraphDataItems = settings.Measure.Noise.SweepGraphDataItems;
            // For noise, the boxes are ticked from the display's ShowSweepLine answer. This is
            // only valid after SweepGraphDataItems has been assigned above.
            checkNoiseSweepGraphFigure.Checked = measureNoiseResult.ShowSweepLine( MeasureNoiseResult.DataItems.Figure );
            checkNoiseSweepGraphGain.Checked = measureNoiseResult.ShowSweepLine( MeasureNoiseResult.DataItems.Gain );

            // callback
            gridMeasureSParamResult.CurrentCellChanged += new System.EventHandler( gridMeasureSParamResult_CurrentCellChanged );
            // Configuration carries the live de-embedding flag; it is loaded from settings here
            // and written back in StoreMeasureSettings.
            configuration.DeEmbeddingEnabled = settings.Common.ApplyDeEmbedding;
            EnableDeEmbedding();
         }
      }

      //
      // HandleSystemBusy
      //
      private void HandleSystemBusyControl( SystemWorker.SystemWorkingUpdateEvent e )
      {
         // measure scalar
         bool inputsEnabled = SystemIsReady || ( e.Busy && ( e.Task != SystemWorker.Task.MeasureScalar ) && ( e.Task != SystemWorker.Task.MeasureScalarIQ ) );
         // Scalar inputs stay editable when the system is ready or busy with another task. They
         // lock only during a scalar or scalar IQ run, and only such a run enables the scalar
         // cancel button.
         groupScalarChannels.Enabled = inputsEnabled;
         groupScalarFrequencies.Enabled = inputsEnabled;
         groupScalarLevels.Enabled = inputsEnabled;
         groupScalarIQ.Enabled = inputsEnabled;
         groupScalarFastPower.Enabled = inputsEnabled;
         groupScalarExecution.Enabled = inputsEnabled;
         buttonCancelMeasureScalar.Enabled = e.Busy && ( ( e.Task == SystemWorker.Task.MeasureScalar ) || ( e.Task == SystemWorker.Task.MeasureScalarIQ ) );

         // The fast power box needs both open inputs and hardware support.
         checkScalarFastPower.Enabled = ( inputsEnabled && configuration.FastPowerSupported );

         // measure sparam
         inputsEnabled = SystemIsReady || ( e.Busy && ( e.Task != SystemWorker.Task.MeasureSParam ) );
         // The same rule holds for each tab: its inputs lock only while its own task runs, and its
         // cancel button is enabled only then.
         groupSParamChannel.Enabled = inputsEnabled;
         groupSParamFrequencies.Enabled = inputsEnabled;
         groupSParamLevels.Enabled = inputsEnabled;
         groupSParamExecution.Enabled = inputsEnabled;
         buttonCancelMeasureSParam.Enabled = e.Busy && ( e.Task == SystemWorker.Task.MeasureSParam );

         // These controls follow the display's current graph mode, not the busy state. Only the
         // histogram controls are enabled in Histogram mode, only the sweep-graph group in Sweep
         // mode, and none of them in any other mode.
         labelSParamHistogram.Enabled = ( measureSParamResult.CurrentGraph == MeasureResultDisplay.GraphMode.Histogram );
         comboSParamHistogram.Enabled = ( measureSParamResult.CurrentGraph == MeasureResultDisplay.GraphMode.Histogram );
         groupSParamSweepGraph.Enabled = ( measureSParamResult.CurrentGraph == MeasureResultDisplay.GraphMode.Sweep );

         // measure return loss
         inputsEnabled = SystemIsReady || ( e.Busy && ( e.Task != SystemWorker.Task.MeasureReturnLoss ) );
         groupReturnLossChannel.Enabled = inputsEnabled;
         groupReturnLossFrequencies.Enabled = inputsEnabled;
         groupReturnLossLevels.Enabled = inputsEnabled;
         groupReturnLossExecution.Enabled = inputsEnabled;
         buttonCancelMeasureReturnLoss.Enabled = e.Busy && ( e.Task == SystemWorker.Task.MeasureReturnLoss );

         // measure noise
         inputsEnabled = SystemIsReady || ( e.Busy && ( e.Task != SystemWorker.Task.MeasureNoise ) );
         groupNoiseChannels.Enabled = inputsEnabled;
         groupNoiseFrequencies.Enabled = inputsEnabled;
         groupNoiseSetup.Enabled = inputsEnabled;
         groupNoiseFastPower.Enabled = inputsEnabled;
         groupNoiseExecution.Enabled = inputsEnabled;
         buttonCancelMeasureNoise.Enabled = e.Busy && ( e.Task == SystemWorker.Task.MeasureNoise );

         // inputsEnabled now holds the noise-tab value, and later steps in this method reuse it.
         checkNoiseFastPower.Enabled = ( inputsEnabled && configuration.FastPowerSupported );

         labelNoiseHistogram.Enabled = ( measureNoiseResult.CurrentGraph == MeasureResultDisplay.GraphMode.Histogram );
         comboNoiseHistogram.Enabled = ( measureNoiseResult.CurrentGraph == MeasureResultDisplay.GraphMode.Histogram );
         groupNoiseSweepGraph.Enabled = ( measureNoiseResult.CurrentGraph == MeasureResultDisplay.GraphMode.Sweep );

         //
         // HandleSystemBusyMeasureButtons
         //
         if (e.Task == SystemWorker.Task.ConfigurationInitialise && SystemIsReady)
         {
            // Inside this branch SystemIsReady is true, so the reused inputsEnabled is also true;
            // after initialisation both fast power boxes therefore follow only the saved
            // preference and hardware support.
            checkScalarFastPower.Checked = settings.Common.UseFastPower && inputsEnabled && configuration.FastPowerSupported;
            checkNoiseFastPower.Checked = settings.Common.UseFastPower && inputsEnabled && configuration.FastPowerSupported;

            // Frequency minimums come from the configuration once initialisation reaches ready.
            // Raising a NumericUpDown's Minimum above its current Value lifts the Value to the new
            // minimum.
            numericScalarSource1Frequency.Minimum = configuration.MinimumFrequency;
            numericScalarSource2Frequency.Minimum = configuration.MinimumFrequency;
            numericScalarMeasureFrequency.Minimum = configuration.MinimumFrequency;
            numericSParamFrequency.Minimum = configuration.MinimumFrequency;
            numericReturnLossFrequency.Minimum = configuration.MinimumFrequency;
            numericNoiseFrequency.Minimum = configuration.MinimumFrequency;
         }

         if (SystemIsReady)
         {
            // Each busy update that finds the system ready saves the controls into settings first,
            // so settings match what is on screen before the helpers below adjust anything.
            StoreMeasureSettings();

            // Append is offered only when results can accumulate, that is with more than one
            // iteration or a sweep; e.g. 1 iteration without sweep disables it. The progress bars
            // reset to 0 for the next run.
            bool enabled = ( numericScalarIterations.Value > 1 ) || checkScalarSweep.Checked;
            checkScalarAppend.Enabled = enabled;
            progressMeasureScalar.Value = 0;

            EnableMeasureScalarTwoTone();
            EnableMeasureScalarSweep();
            EnableMeasureScalarIQ();
            EnableScalarMeasureCombo();

            enabled = ( numericSParamIterations.Value > 1 ) || checkSParamSweep.Checked;
            checkSParamAppend.Enabled = enabled;
            progressMeasureSParam.Value = 0;
            EnableSParamACLDependents();
            EnableMeasureSParamSweep();

            enabled = ( numericReturnLossIterations.Value > 1 ) || checkReturnLossSweep.Checked;
            checkReturnLossAppend.Enabled = enabled;
            progressMeasureReturnLoss.Value = 0;
            EnableReturnLossACLDependents();
            EnableMeasureReturnLossSweep();

            enabled = ( numericNoiseIterations.Value > 1 ) || checkNoiseSweep.Checked;
            checkNoiseAppend.Enabled = enabled;
            progressMeasureNoise.Value = 0;
            EnableMeasureNoiseSweep();

            // Measure buttons need valid channel selections. Return loss needs a selected source.
            // Noise needs a source and a measure channel at different combo positions, so index 2
            // in both combos keeps the button off.
            EnableScalarMeasureButton();
            EnableSParamMeasureButton();
            buttonMeasureReturnLoss.Enabled = ( comboReturnLossSource.SelectedIndex != -1 );
            buttonMeasureNoise.Enabled = ( ( comboNoiseSource.SelectedIndex != -1 ) && ( comboNoiseMeasure.SelectedIndex != -1 ) && ( comboNoiseSource.SelectedIndex != comboNoiseMeasure.SelectedIndex ) );

            EnableDeEmbedding();
         }
         else
         {
            // While the system is not ready, all four measure buttons are off; the cancel buttons
            // were already set above from the running task.
            buttonMeasureScalar.Enabled = false;
            buttonMeasureSParam.Enabled = false;
            buttonMeasureReturnLoss.Enabled = false;
            buttonMeasureNoise.Enabled = false;
         }

         // After a successful IQ run finishes, the point count is read once more from the IQ
         // worker. The per-result update in system_OnMeasurementResult also sets it during the
         // run.
         if (!( e.Busy ) && e.Success && ( e.Task == SystemWorker.Task.MeasureScalarIQ ))
         {
            textScalarIQPoints.Text = scalarIQMeasure.IqPoints.ToString();
         }
      }

      //
      // HandleSystemTypeChangeMeasure
      //
      private void HandleSystemTypeChangeMeasure()
      {
         // Rebuilds every channel combo from ChannelNames and then reruns the enable helpers that
         // depend on those selections. Clearing Items also clears the selection, which is why each
         // combo is reselected from its saved channel after it is refilled.
         List<string> channels = ChannelNames;

         comboScalarSource.Items.Clear();
         comboScalarSource.Items.AddRange( channels.ToArray() );
         comboScalarMeasure.Items.Clear();
         comboScalarMeasure.Items.AddRange( channels.ToArray() );

         SelectChannelIndexInCombo( comboScalarSource, settings.Measure.Scalar.SourceChannel );
         SelectChannelIndexInCombo( comboScalarMeasure, settings.Measure.Scalar.MeasureChannel );
         EnableMeasureScalarTwoTone();
         EnableMeasureScalarSweep();
         EnableMeasureScalarIQ();
         EnableScalarMeasureCombo();

         comboSParamSource.Items.Clear();
         comboSParamSource.Items.AddRange( channels.ToArray() );
         SelectChannelIndexInCombo( comboSParamSource, settings.Measure.SParameter.SourceChannel );
         // The S-parameter partner is derived from the source selection. GetPartnerPort returns an
         // empty string when there is no source or no partner, which leaves the text box blank.
         textSParamChannelPartner.Text = GetPartnerPort( ComboChannelToIndex( comboSParamSource ) );
         EnableMeasureSParamSweep();

         comboReturnLossSource.Items.Clear();
         comboReturnLossSource.Items.AddRange( channels.ToArray() );
         SelectChannelIndexInCombo( comboReturnLossSource, settings.Measure.ReturnLoss.SourceChannel );
         EnableMeasureReturnLossSweep();

         comboNoiseSource.Items.Clear();
         comboNoiseSource.Items.AddRange( channels.ToArray() );
         comboNoiseMeasure.Items.Clear();
         comboNoiseMeasure.Items.AddRange( channels.ToArray() );
         SelectChannelIndexInCombo( comboNoiseSource, settings.Measure.Noise.SourceChannel );
         SelectChannelIndexInCombo( comboNoiseMeasure, settings.Measure.Noise.MeasureChannel );
         EnableMeasureNoiseSweep();
      }

      //
      // StoreMeasureSettings
      //
      private void StoreMeasureSettings()
      {
         // scalar
         settings.Measure.Scalar.UseIQ = checkMeasureScalarIQ.Checked;
         // This reverses the loading in SetupMeasure: megahertz controls are multiplied by 1e6 and
         // the IQ bandwidth by 1e3; e.g. 2400 is stored as 2.4e9 Hz.
         settings.Measure.Scalar.IQSpan = (double)numericScalarIQSpan.Value * 1e6;
         settings.Measure.Scalar.IQSamplingFrequency = (double)numericScalarIQFrequency.Value * 1e6;
         settings.Measure.Scalar.IQRbw = (double)numericScalarIQRbw.Value * 1e3;

         // An empty combo stores ushort.MaxValue as the channel, and SelectChannelIndexInCombo
         // treats that as no selection when the combos are reloaded.
         settings.Measure.Scalar.SourceChannel = ComboChannelToIndex( comboScalarSource );
         settings.Measure.Scalar.SourceLevel = (double)numericScalarSource1Level.Value;
         settings.Measure.Scalar.SourceFrequency = (double)numericScalarSource1Frequency.Value * 1e6;
         settings.Measure.Scalar.UseSecondarySource = checkScalarTwoTone.Checked;
         settings.Measure.Scalar.SecondarySourceLevel = (double)numericScalarSource2Level.Value;
         settings.Measure.Scalar.SecondarySourceFrequency = (double)numericScalarSource2Frequency.Value * 1e6;


         settings.Measure.Scalar.MeasureChannel = ComboChannelToIndex( comboScalarMeasure );
         settings.Measure.Scalar.MeasureLevel = (double)numericScalarMeasureLevel.Value;
         settings.Measure.Scalar.MeasureFrequency = (double)numericScalarMeasureFrequency.Value * 1e6;

         // NumericUpDown values are decimals; the cast to uint drops any fractional part.
         settings.Measure.Scalar.Iterations = (uint)numericScalarIterations.Value;
         settings.Measure.Scalar.Pause = (uint)numericScalarWait.Value;
         settings.Measure.Scalar.Append = checkScalarAppend.Checked;

         settings.Measure.Scalar.DoSweep = checkScalarSweep.Checked;
         settings.Measure.Scalar.SweepStep = (double)numericScalarSweepStep.Value * 1e6;
         settings.Measure.Scalar.SweepStop = (double)numericScalarSweepStop.Value * 1e6;


         // sparam
         settings.Measure.SParameter.SourceChannel = ComboChannelToIndex( comboSParamSource );
         settings.Measure.SParameter.SourceLevel = (double)numericSParamSourceLevel.Value;
         settings.Measure.SParameter.Frequency = (double)numericSParamFrequency.Value * 1e6;
         settings.Measure.SParameter.MeasureLevel = (double)numericSParamMeasureLevel.Value;

         // The combo index is cast back into the enum, relying on the same order as the loading
         // code; an empty combo's -1 is cast unchanged.
         settings.Measure.SParameter.AclStandard = (AxrfDllInterface.AclStandardType)comboMeasureSParamACLStandard.SelectedIndex;
         settings.Measure.SParameter.Iterations = (uint)numericSParamIterations.Value;
         settings.Measure.SParameter.Pause = (uint)numericSParamWait.Value;
         settings.Measure.SParameter.Append = checkSParamAppend.Checked;

         settings.Measure.SParameter.DoSweep = checkSParamSweep.Checked;
         settings.Measure.SParameter.SweepStep = (double)numericSParamSweepStep.Value * 1e6;
         settings.Measure.SParameter.SweepStop = (double)numericSParamSweepStop.Value * 1e6;

         // The graph choices come from the result display, which holds the current selection.
         settings.Measure.SParameter.HistogramDataItem = measureSParamResult.HistogramDataItem;
         settings.Measure.SParameter.SweepGraphDataItems = measureSParamResult.SweepGraphDataItems;

         // return loss
         settings.Measure.ReturnLoss.SourceChannel = ComboChannelToIndex( comboReturnLossSource );
         settings.Measure.ReturnLoss.SourceLevel = (double)numericReturnLossSourceLevel.Value;
         settings.Measure.ReturnLoss.Frequency = (double)numericReturnLossFrequency.Value * 1e6;

         settings.Measure.ReturnLoss.AclStandard = (AxrfDllInterface.AclStandardType)comboMeasureReturnLossACLStandard.SelectedIndex;
         settings.Measure.ReturnLoss.Iterations = (uint)numericReturnLossIterations.Value;
         settings.Measure.ReturnLoss.Pause = (uint)numericReturnLossWait.Value;
         settings.Measure.ReturnLoss.Append = checkReturnLossAppend.Checked;

         settings.Measure.ReturnLoss.DoSweep = checkReturnLossSweep.Checked;
         settings.Measure.ReturnLoss.SweepStep = (double)numericReturnLossSweepStep.Value * 1e6;
         settings.Measure.ReturnLoss.SweepStop = (double)numericReturnLossSweepStop.Value * 1e6;

         // noise measurement
         settings.Measure.Noise.SourceChannel = ComboChannelToIndex( comboNoiseSource );
         settings.Measure.Noise.MeasureChannel = ComboChannelToIndex( comboNoiseMeasure );
         settings.Measure.Noise.Frequency = (double)numericNoiseFrequency.Value * 1e6;
         settings.Measure.Noise.NumberPoints = (uint)numericNoisePoints.Value;
         settings.Measure.Noise.Iterations = (uint)numericNoiseIterations.Value;
         settings.Measure.Noise.Pause = (uint)numericNoiseWait.Value;
         settings.Measure.Noise.Append = checkNoiseAppend.Checked;

         settings.Measure.Noise.DoSweep = checkNoiseSweep.Checked;
         settings.Measure.Noise.SweepStep = (double)numericNoiseSweepStep.Value * 1e6;
         settings.Measure.Noise.SweepStop = (double)numericNoiseSweepStop.Value * 1e6;

         settings.Measure.Noise.HistogramDataItem = measureNoiseResult.HistogramDataItem;
         settings.Measure.Noise.SweepGraphDataItems = measureNoiseResult.SweepGraphDataItems;

         // The de-embedding flag goes back from the configuration into settings to complete the
         // round trip begun in SetupMeasure.
         settings.Common.ApplyDeEmbedding = configuration.DeEmbeddingEnabled;
      }
      #endregion

      #region Helper Functions
      //
      // get partner port
      //
      string
      GetPartnerPort( ushort channelIndex )
      {
         // Returns an empty string, never null, when the channel is on no configured chassis or
         // that chassis reports no partner; both lookups signal "not found" with ushort.MaxValue.
         // An unselected combo's ushort.MaxValue index flows straight into the first lookup.
         string partnerChannelName = "";
         ushort chassisIndex = configuration.GetChassisIndexConfiguredWithChannel( channelIndex );
         if (chassisIndex != ushort.MaxValue)
         {
            ushort partnerChannelIndex = configuration.GetConfiguredChassis( chassisIndex ).GetPartnerPort( channelIndex );
            if (partnerChannelIndex != ushort.MaxValue)
            {
               partnerChannelName = FormatChannelName( partnerChannelIndex );
            }
         }
         return partnerChannelName;
      }

      //
      // convert to channel index
      //
      ushort
      ComboChannelToIndex( ComboBox combo )
      {
         // Reads the text after the last space as a one-based channel number and returns it minus
         // one; e.g. an item ending in " 3" yields 2. Substring keeps the leading space, which
         // ushort.TryParse accepts as whitespace. No selection, no space, or a tail that does not
         // parse gives ushort.MaxValue. A tail of 0 wraps to ushort.MaxValue in the default
         // unchecked context.
         ushort channel = ushort.MaxValue;
         if (combo.SelectedIndex != -1)
         {
            string name = combo.SelectedItem.ToString();
            int lastSpace = name.LastIndexOf( ' ' );
            if( lastSpace >= 0 )
            {
               ushort channelNumber = ushort.MaxValue;
               if (ushort.TryParse( name.Substring( lastSpace ), out channelNumber ))
               {
                  channel = --channelNumber;
               }
            }
         }
         return channel;
      }

      //
      // select channel index in combo
      //
      ushort
      SelectChannelIndexInCombo( ComboBox combo, ushort channel )
      {
         // An index equal to ushort.MaxValue, or one not below the item count, clears the combo
         // without searching; e.g. index 5 with five items clears it.
         if ((channel == ushort.MaxValue) || ( channel >= combo.Items.Count ) )
         {
            combo.SelectedIndex = -1;
            combo.Text = "";
         }
         else
         {
            // Otherwise the items are scanned for one whose trailing number minus one equals the
            // channel, and the first match is selected.
            for (int i = 0; i < combo.Items.Count; i++)
            {
               string name = combo.Items [ i ].ToString();
               int lastSpace = name.LastIndexOf( ' ' );
               if (lastSpace >= 0)
               {
                  ushort channelNumber = ushort.MaxValue;
                  if (ushort.TryParse( name.Substring( lastSpace ), out channelNumber ))
                  {
                     channelNumber--;
                  }
                  if (channelNumber == channel)
                  {
                     combo.SelectedIndex = i;
                     return channel;
                  }
               }
            }
         }
         // Returns ushort.MaxValue both for a cleared combo and when no item matched; with no
         // match the earlier selection is left as it was.
         return ushort.MaxValue;
      }

      //
      // get sweep frequencies
      //
      List<double>
      GetSweepFrequencies( bool sweep, decimal start, decimal step, decimal stop )
      {
         // Takes megahertz inputs and returns hertz. Without a sweep the list holds only start.
         // With a sweep it holds start, start+step and so on while the value does not exceed stop;
         // e.g. 100, 10, 130 gives 1.0e8, 1.1e8, 1.2e8 and 1.3e8. A start above stop gives an
         // empty list, and step must be positive for the loop to end.
         List<double> frequencies = new List<double>();
         double freq = (double)start;
         if (sweep)
         {
            double sweepStep = (double)step;
            double sweepStop = (double)stop;
            while (freq <= sweepStop)
            {
               frequencies.Add( freq * 1e6 );
               freq += sweepStep;
            }
         }
         else
         {
            frequencies.Add( freq * 1e6 );
         }
         return frequencies;
      }
      #endregion

      #region EventHandlers
      private void
      system_OnMeasurementResult( object source, Measure.MeasureResultEvent e )
      {
         // Each result advances the matching progress bar by one and passes the event to that
         // tab's display. IQ results share the scalar bar and display and also refresh the IQ
         // point count. Any other task leaves the form unchanged.
         switch (e.Task)
         {
            case SystemWorker.Task.MeasureScalar:
            {
               progressMeasureScalar.Increment( 1 );
               measureScalarResult.SetResult( e );
            }
            break;

            case SystemWorker.Task.MeasureScalarIQ:
            {
               textScalarIQPoints.Text = scalarIQMeasure.IqPoints.ToString();
               progressMeasureScalar.Increment( 1 );
               measureScalarResult.SetResult( e );
            }
            break;

            case SystemWorker.Task.MeasureSParam:
            {
               progressMeasureSParam.Increment( 1 );
               measureSParamResult.SetResult( e );
            }
            break;

            case SystemWorker.Task.MeasureReturnLoss:
            {
               progressMeasureReturnLoss.Increment( 1 );
               measureReturnLossResult.SetResult( e );
            }
            break;

            case SystemWorker.Task.MeasureNoise:
            {
               progressMeasureNoise.Increment( 1 );
               measureNoiseResult.SetResult( e );
            }
            break;
         }
      }

      //
      // fast power CheckChanged
      //
      private void
      checkFastPower_CheckedChanged( object sender, System.EventArgs e )
      {
         // This one handler serves both fast power boxes. The requested state, limited by hardware
         // support, is written to the configuration and read back. Settings and both boxes then
         // follow what the configuration actually holds.
         if (sender != null)
         {
            CheckBox check = sender as CheckBox;
            bool fastPowerState = check.Checked && configuration.FastPowerSupported;
            configuration.FastPower = fastPowerState;
            fastPowerState = configuration.FastPower;
            settings.Common.UseFastPower = fastPowerState;

            // Setting the other box raises this handler again for that box. On that second call
            // both boxes already match, so the inequality checks stop any further changes.
            if ((check != checkScalarFastPower) && ( checkScalarFastPower.Checked != fastPowerState ))
            {
               checkScalarFastPower.Checked = fastPowerState;
            }

            if ((check != checkNoiseFastPower) && ( checkNoiseFastPower.Checked != fastPowerState ))
            {
               checkNoiseFastPower.Checked = fastPowerState;
            }

            // The noise fast power frequency is enabled only when the system is ready and fast
            // power is on.
            bool enableState = SystemIsReady && fastPowerState;
            labelNoiseFastPowerFrequency.Enabled = enableState;
            numericNoiseFastPowerFrequency.Enabled = enableState;

            // With IQ selected, the whole scalar fast power group stays disabled, which matches
            // EnableMeasureScalarIQ. Without IQ, only its frequency label and box follow the
            // state.
            if (checkMeasureScalarIQ.Checked)
            {
               groupScalarFastPower.Enabled = false;
            }
            else
            {
               labelScalarFastPowerFrequency.Enabled = enableState;
               numericScalarFastPowerFrequency.Enabled = enableState;
            }
         }
      }
      #endregion

      #region Control Enabling
      //
      // EnableMeasureScalarTwoTone
      //
      private bool 
      EnableMeasureScalarTwoTone()
      {
         // Two-tone is applicable only with a valid configuration whose first chassis has a
         // secondary source, and not while sweeping. The && stops chassis 0 from being looked up
         // without a valid configuration. A box that is not applicable is unchecked. The second
         // source's controls also need the system to be ready, and the method returns whether
         // two-tone is applicable.
         bool applicable = configuration.HasValidConfiguration && configuration.GetConfiguredChassis( 0 ).SecondarySourceConfigured;
         bool enabled = SystemIsReady;

         applicable = applicable && !( checkScalarSweep.Checked );

         if (!( applicable ) && ( checkScalarTwoTone.Checked ))
         {
            checkScalarTwoTone.Checked = false;
         }

         enabled = enabled && applicable && checkScalarTwoTone.Checked;

         checkScalarTwoTone.Enabled = applicable;
         labelScalarSource2Level.Enabled = enabled;
         numericScalarSource2Level.Enabled = enabled;
         labelScalarSource2Frequency.Enabled = enabled;
         numericScalarSource2Frequency.Enabled = enabled;

         return applicable;
      }

      //
      // EnableMeasureScalarSweep
      //
      private void 
      EnableMeasureScalarSweep()
      {
         // Sweep and two-tone exclude each other: sweep is forced off while two-tone is checked,
         // and also whenever the system is not ready.
         bool enabled = SystemIsReady;
         enabled = enabled && !( checkScalarTwoTone.Checked );

         if (!( enabled ) && ( checkScalarSweep.Checked ))
         {
            checkScalarSweep.Checked = false;
         }

         bool controlsEnabled = enabled && checkScalarSweep.Checked;

         labelScalarSweepStep.Enabled     = controlsEnabled;
         numericScalarSweepStep.Enabled   = controlsEnabled;
         labelScalarSweepStop.Enabled     = controlsEnabled;
         numericScalarSweepStop.Enabled   = controlsEnabled;
         // While sweeping, track source is forced on, and the measure frequency is set to source
         // 1. Stop is raised to at least source 1's frequency and then limited to it as Minimum;
         // e.g. a start of 900 with a stop of 800 moves the stop to 900. Track source is left
         // editable only when not sweeping and the system is ready.
         if (controlsEnabled)
         {
            checkScalarTrackSource.Checked = true;
            numericScalarMeasureFrequency.Value = numericScalarSource1Frequency.Value;
            if (numericScalarSweepStop.Value < numericScalarSource1Frequency.Value)
            {
               numericScalarSweepStop.Value = numericScalarSource1Frequency.Value;
            }
            numericScalarSweepStop.Minimum = numericScalarSource1Frequency.Value;
         }
         checkScalarTrackSource.Enabled = !controlsEnabled && SystemIsReady;

         // Append follows the same rule as in the busy handler: more than one iteration or an
         // active sweep, and a ready system.
         bool appendEnabled = ( ( numericScalarIterations.Value > 1 ) || controlsEnabled ) && SystemIsReady;
         checkScalarAppend.Enabled = appendEnabled;
      }

      //
      // EnableMeasureScalarIQ
      //
      private void 
      EnableMeasureScalarIQ()
      {
         // The IQ parameter controls need both the IQ box checked and a ready system, and the fast
         // power group is off whenever IQ is checked.
         bool enableState = checkMeasureScalarIQ.Checked && SystemIsReady;

         labelScalarIQSpan.Enabled = enableState;
         numericScalarIQSpan.Enabled = enableState;
         labelScalarIQFrequency.Enabled = enableState;
         numericScalarIQFrequency.Enabled = enableState;
         labelScalarIQRbw.Enabled = enableState;
         numericScalarIQRbw.Enabled = enableState;
         labelScalarIQPoints.Enabled = enableState;
         textScalarIQPoints.Enabled = enableState;

         groupScalarFastPower.Enabled = !checkMeasureScalarIQ.Checked && SystemIsReady;
      }

      //
      // EnableScalarMeasureCombo
      //
      private void 
      EnableScalarMeasureCombo()
      {
         // With ACL in use, the measure channel is locked and set to the source's partner port,
         // matched by name against the combo items; if there is no partner, the selection is
         // cleared. Without ACL, the measure combo simply copies the source combo's Enabled state.
         if (checkScalarUseAcl.Checked)
         {
            comboScalarMeasure.Enabled = false;

            string partner = GetPartnerPort( ComboChannelToIndex( comboScalarSource ) );
            if (string.IsNullOrEmpty( partner ))
            {
               comboScalarMeasure.SelectedIndex = -1;
               comboScalarMeasure.Text = "";
            }
            else
            {
               comboScalarMeasure.SelectedItem = partner;
               comboScalarMeasure.Text = partner;
            }
         }
         else
         {
            comboScalarMeasure.Enabled = comboScalarSource.Enabled;
         }
      }

      //
      // EnableScalarMeasureButton
      //
      private void 
      EnableScalarMeasureButton()
      {
         // The scalar button needs a ready system and two distinct selected channels. An empty
         // combo converts to ushort.MaxValue and fails the check, and so does picking the same
         // channel for source and measure.
         ushort source =  ComboChannelToIndex( comboScalarSource );
         ushort measure = ComboChannelToIndex( comboScalarMeasure );
         bool buttonEnabled = SystemIsReady && ( source != ushort.MaxValue ) && ( measure != ushort.MaxValue ) && ( source != measure );
         buttonMeasureScalar.Enabled = buttonEnabled;
      }
      #endregion
   }
}
