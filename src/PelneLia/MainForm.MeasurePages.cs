/*
 * Drives the measurement and calibration tabs of the main form. For each measurement tab (scalar,
 * S-parameter, return loss, noise), the handlers keep the sweep stop value at or above the start
 * frequency and switch controls on or off as settings change. On Measure, values are copied from
 * the controls into a measurement object, with MHz entries scaled to Hz. The start is then
 * checked, the progress bar and result keeper are reset, and the run starts; worker events append
 * text to the tab's result box. Calibration is set up once by SetupCalibration, and
 * HandleSystemBusyCalibration starts the queued calibration tasks one after another as the worker
 * goes idle. Shared state includes configuration, settings.Common.UseAcl and SystemWorker.Busy.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PelneLia.CustomGuiControl;

namespace PelneLia
{
	/// <summary>
	/// Main Windows form of AXRF control panel software.
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form
	{
		private void EnableDeEmbedding()
		{
			// The four de-embedding boxes sit on different tabs but mirror one configuration flag.
			// Each box is enabled only while no worker task runs and the configuration reports
			// de-embedding as available.
			CheckBox[] cbs = new CheckBox[] {checkScalarDeEmbedding, checkSParamDeEmbedding, checkReturnLossDeEmbedding, checkNoiseDeEmbedding};
			foreach (CheckBox cb in cbs)
			{
				cb.SuspendLayout();
				cb.Enabled = (!SystemWorker.Busy && configuration.DeEmbeddingAvailable);
				// Checked is written only when it differs, so boxes already in step raise no
				// CheckedChanged event.
				if (cb.Checked != configuration.DeEmbeddingEnabled)
				{
					cb.Checked = configuration.DeEmbeddingEnabled;
				}
				cb.ResumeLayout();
			}
		}

		private void checkDeEmbedding_CheckedChanged(object sender, System.EventArgs e)
		{
			if (sender != null)
			{
				CheckBox cb = sender as CheckBox;
				// This guard ends the echo. When EnableDeEmbedding updates the sibling boxes,
				// their handlers find the configuration already matching and return without
				// calling back.
				if (configuration.DeEmbeddingEnabled != cb.Checked)
				{
					configuration.DeEmbeddingEnabled = cb.Checked;
					EnableDeEmbedding();
				}
			}
		}

		private void checkACL_CheckedChanged(object sender, System.EventArgs e)
		{
			if (sender != null)
			{
				// One handler serves the scalar, S-parameter and return-loss ACL boxes, which all
				// share settings.Common.UseAcl.
				CheckBox cb = sender as CheckBox;
				bool isChecked = cb.Checked;
				// The shared setting is stored before the siblings are touched. Each sibling write
				// raises this handler again, but that nested call finds every box already equal to
				// isChecked, so it changes no further boxes and the chain stops after one round.
				settings.Common.UseAcl = isChecked;
				if (cb != checkScalarUseAcl && checkScalarUseAcl.Checked != isChecked)
				{
					checkScalarUseAcl.Checked = isChecked;
				}
				if (cb != checkSParamUseAcl && checkSParamUseAcl.Checked != isChecked)
				{
					checkSParamUseAcl.Checked = isChecked;
				}
				if (cb != checkReturnLossUseAcl && checkReturnLossUseAcl.Checked != isChecked)
				{
					checkReturnLossUseAcl.Checked = isChecked;
				}
				// The same flag is pushed to checker so it follows the boxes.
				checker.UseAcl = isChecked;
				// These calls re-evaluate the controls whose enabled state depends on ACL on all
				// three tabs.
				EnableScalarMeasureCombo();
				EnableSParamACLDependents();
				EnableReturnLossACLDependents();
				// Measure and calibrate buttons need a ready system and at least one checked
				// calibration frequency.
				bool enableMeasure = (SystemIsReady && (listCalFrequencies.CheckedIndices.Count > 0));
				EnableButtonsBasedOnChannelCount(enableMeasure);
			}
		}

		private void comboScalarSource_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The source channel affects the two-tone and sweep controls as well as the measure
			// combo and button, so all four are refreshed.
			EnableMeasureScalarTwoTone();
			EnableMeasureScalarSweep();
			EnableScalarMeasureCombo();
			EnableScalarMeasureButton();
		}

		private void numericScalarSource1Frequency_ValueChanged(object sender, System.EventArgs e)
		{
			// While tracking is on, the measure frequency follows the source frequency on every
			// change.
			if (checkScalarTrackSource.Checked)
			{
				numericScalarMeasureFrequency.Value = numericScalarSource1Frequency.Value;
			}
			// The sweep stop is pulled up to the new start and then bounded by it. For example,
			// with the sweep on, start 900 and stop 800, the stop becomes 900 and its minimum
			// becomes 900.
			if (numericScalarSweepStop.Value < numericScalarSource1Frequency.Value && checkScalarSweep.Checked)
			{
				numericScalarSweepStop.Value = numericScalarSource1Frequency.Value;
			}
			numericScalarSweepStop.Minimum = numericScalarSource1Frequency.Value;
		}

		private void checkScalarTwoTone_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableMeasureScalarTwoTone();
			EnableMeasureScalarSweep();
		}

		private void checkScalarSweep_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableMeasureScalarTwoTone();
			EnableMeasureScalarSweep();
		}

		private void comboScalarMeasure_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			EnableScalarMeasureButton();
		}

		private void checkScalarTrackSource_CheckedChanged(object sender, System.EventArgs e)
		{
			// With tracking on, the measure frequency is copied and locked. With tracking off, it
			// is editable only when the system is ready.
			if (checkScalarTrackSource.Checked)
			{
				numericScalarMeasureFrequency.Value = numericScalarSource1Frequency.Value;
				numericScalarMeasureFrequency.Enabled = false;
			}
			else
			{
				numericScalarMeasureFrequency.Enabled = SystemIsReady;
			}
		}

		private void checkMeasureScalarIQ_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableMeasureScalarIQ();
		}

		private void numericScalarIterations_ValueChanged(object sender, System.EventArgs e)
		{
			// Append only matters when a run produces more than one row: more than one iteration,
			// or a sweep. With 1 iteration and no sweep, the box is disabled.
			bool appendEnabled = (numericScalarIterations.Value > 1 || checkScalarSweep.Checked) && SystemIsReady;
			checkScalarAppend.Enabled = appendEnabled;
		}

		private void buttonCancelMeasureScalar_Click(object sender, System.EventArgs e)
		{
			// Cancel goes to whichever scalar object owns the running worker task. Other tasks are
			// left alone.
			if (SystemWorker.Busy)
			{
				if (SystemWorker.CurrentTask == SystemWorker.Task.MeasureScalar)
				{
					scalarMeasure.Cancel();
				}
				else if (SystemWorker.CurrentTask == SystemWorker.Task.MeasureScalarIQ)
				{
					scalarIQMeasure.Cancel();
				}
			}
		}

		private void buttonMeasureScalar_Click(object sender, System.EventArgs e)
		{
			// The IQ measurement is held in the same MeasureScalar variable, so the shared
			// settings below reach whichever measurement will run.
			MeasureScalar measurement = scalarMeasure;
			if (checkMeasureScalarIQ.Checked)
			{
				measurement = scalarIQMeasure;
				// Span and sampling frequency are entered in MHz and RBW in kHz, and all are
				// scaled to Hz. For example, a span of 2.5 becomes 2.5e6.
				scalarIQMeasure.IQSpan = 1.0e6 * (double)numericScalarIQSpan.Value;
				scalarIQMeasure.IQSamplingFrequency = 1.0e6 * (double)numericScalarIQFrequency.Value;
				scalarIQMeasure.IQRbw = 1.0e3 * (double)numericScalarIQRbw.Value;
			}
			measurement.SourceChannel = ComboChannelToIndex(comboScalarSource);
			measurement.SourceLevel = (double)numericScalarSource1Level.Value;
			// The same list goes to the measurement and to the result keeper, so both work on
			// identical points.
			List<double> frequencies = GetSweepFrequencies(checkScalarSweep.Checked, numericScalarSource1Frequency.Value, numericScalarSweepStep.Value, numericScalarSweepStop.Value);
			measurement.Frequencies = frequencies;
			measurement.FastPowerSampleFrequency = 1.0e6 * (double)numericScalarFastPowerFrequency.Value;
			measurement.UseSecondarySource = checkScalarTwoTone.Checked;
			// Secondary source values are written only in two-tone mode. Otherwise the object
			// keeps whatever it held before.
			if (checkScalarTwoTone.Checked)
			{
				measurement.SecondarySourceLevel = (double)numericScalarSource2Level.Value;
				measurement.SecondarySourceFrequency = 1.0e6 * (double)numericScalarSource2Frequency.Value;
			}
			measurement.MeasureChannel = ComboChannelToIndex(comboScalarMeasure);
			measurement.MeasureLevel = (double)numericScalarMeasureLevel.Value;
			measurement.MeasureFrequency = 1.0e6 * (double)numericScalarMeasureFrequency.Value;
			measurement.UseAcl = settings.Common.UseAcl;
			measurement.Iterations = (uint)numericScalarIterations.Value;
			measurement.Pause = (uint)numericScalarWait.Value;
			measurement.FastPower = configuration.FastPower;
			// The start is validated before any UI state changes. If the check fails, progress and
			// results stay untouched and the status goes straight to ReportStartFailure.
			AxrfDllInterface.AxrfDllStatus status = measurement.CheckStartStatus();
			if (status.Success)
			{
				progressMeasureScalar.Value = 0;
				// Progress counts one step per frequency per iteration. For example, 10 iterations
				// over 5 frequencies gives a maximum of 50; the product is computed as long, then
				// cast to int.
				progressMeasureScalar.Maximum = (int)((long)measurement.Iterations * frequencies.Count);
				ResultKeeper.Mode mode = ResultKeeper.GetMode((uint)frequencies.Count, measurement.Iterations);
				// The result keeper is prepared before Start, so worker results land in a fresh or
				// an appended table depending on the Append box.
				measureScalarResult.PrepareForResults(mode, checkScalarAppend.Checked, frequencies);
				status = measurement.Start();
			}
			// This runs on every path and receives the last status, whether it came from the check
			// or from Start.
			ReportStartFailure(measurement.InstanceTask, status);
		}

		private void scalar_OnSystemActivityUpdate(object source, SystemWorker.SystemActivityUpdateEvent e)
		{
			// Scalar and IQ runs share one text box, so both task kinds are accepted here. Events
			// from any other task are ignored.
			if (e.Task == SystemWorker.Task.MeasureScalar || e.Task == SystemWorker.Task.MeasureScalarIQ)
			{
				textMeasureScalarResult.AppendText(e.Message);
				textMeasureScalarResult.AppendText(kLineBreak);
			}
		}

		private void scalar_OnSystemWorkingChange(object source, SystemWorker.SystemWorkingUpdateEvent e)
		{
			if (e.Task == SystemWorker.Task.MeasureScalar || e.Task == SystemWorker.Task.MeasureScalarIQ)
			{
				// Only a cancellation writes a line here; other busy changes are left to other
				// handlers.
				if (e.Cancelled)
				{
					textMeasureScalarResult.AppendText(kCancelledByUser);
					textMeasureScalarResult.AppendText(kLineBreak);
				}
			}
		}

		private bool EnableMeasureSParamSweep()
		{
			// Returns whether the sweep step and stop controls are enabled. The Append box is
			// refreshed in the same pass.
			bool enable = SystemIsReady && checkSParamSweep.Checked;

			labelSParamSweepStep.Enabled = enable;
			numericSParamSweepStep.Enabled = enable;
			labelSParamSweepStop.Enabled = enable;
			numericSParamSweepStop.Enabled = enable;

			if (enable)
			{
				// As on the scalar tab, the stop is raised to the start before the minimum is set,
				// so a sweep never runs downward.
				if (numericSParamSweepStop.Value < numericSParamFrequency.Value)
				{
					numericSParamSweepStop.Value = numericSParamFrequency.Value;
				}
				numericSParamSweepStop.Minimum = numericSParamFrequency.Value;
			}
			bool appendEnabled = (numericSParamIterations.Value > 1 || checkSParamSweep.Checked) && SystemIsReady;
			checkSParamAppend.Enabled = appendEnabled;
			return enable;
		}

		private void EnableSParamACLDependents()
		{
			// The ACL standard picker is usable only while ACL is on and the system is ready.
			labelMeasureSParamACLStandard.Enabled = settings.Common.UseAcl && SystemIsReady;
			comboMeasureSParamACLStandard.Enabled = settings.Common.UseAcl && SystemIsReady;
			EnableSParamMeasureButton();
		}

		private void EnableSParamMeasureButton()
		{
			// Measure needs an idle worker and a chosen source. When ACL is on, a chosen standard
			// is also required. For example, with UseAcl true and no standard selected, the button
			// stays off.
			buttonMeasureSParam.Enabled = ((!SystemWorker.Busy && comboSParamSource.SelectedIndex != -1) && ((settings.Common.UseAcl && comboMeasureSParamACLStandard.SelectedIndex != -1) || !settings.Common.UseAcl));
		}

		private void comboSParamSource_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			EnableSParamMeasureButton();
			// The partner port shown is looked up from the selected source channel index.
			textSParamChannelPartner.Text = GetPartnerPort(ComboChannelToIndex(comboSParamSource));
		}

		private void comboMeasureSParamACLStandard_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			EnableSParamMeasureButton();
		}

		private void checkSParamSweep_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableMeasureSParamSweep();
		}

		private void numericSParamFrequency_ValueChanged(object sender, System.EventArgs e)
		{
			if (numericSParamSweepStop.Value < numericSParamFrequency.Value && checkSParamSweep.Checked)
			{
				numericSParamSweepStop.Value = numericSParamFrequency.Value;
			}
			numericSParamSweepStop.Minimum = numericSParamFrequency.Value;
		}

		private void numericSParamIterations_ValueChanged(object sender, System.EventArgs e)
		{
			bool appendEnabled = (numericSParamIterations.Value > 1 || checkSParamSweep.Checked) && SystemIsReady;
			checkSParamAppend.Enabled = appendEnabled;
		}

		private void buttonCancelMeasureSParam_Click(object sender, System.EventArgs e)
		{
			if (SystemWorker.Busy)
			{
				if (SystemWorker.CurrentTask == SystemWorker.Task.MeasureSParam)
				{
					sParamMeasure.Cancel();
				}
			}
		}

		private void buttonMeasureSParam_Click(object sender, System.EventArgs e)
		{
			sParamMeasure.SourceChannel = ComboChannelToIndex(comboSParamSource);
			sParamMeasure.SourceLevel = (double)numericSParamSourceLevel.Value;
			List<double> frequencies = GetSweepFrequencies(checkSParamSweep.Checked, numericSParamFrequency.Value, numericSParamSweepStep.Value, numericSParamSweepStop.Value);
			sParamMeasure.Frequencies = frequencies;
			sParamMeasure.MeasureLevel = (double)numericSParamMeasureLevel.Value;
			// The combo index is cast straight to AclStandardType, so the combo's item order must
			// match the enum's order.
			sParamMeasure.AclStandard = (AxrfDllInterface.AclStandardType)comboMeasureSParamACLStandard.SelectedIndex;
			sParamMeasure.Iterations = (uint)numericSParamIterations.Value;
			sParamMeasure.UseAcl = settings.Common.UseAcl;
			sParamMeasure.Pause = (uint)numericSParamWait.Value;
			AxrfDllInterface.AxrfDllStatus status = sParamMeasure.CheckStartStatus();
			if (status.Success)
			{
				progressMeasureSParam.Value = 0;
				// Same sizing as the scalar tab: iterations times frequency count.
				progressMeasureSParam.Maximum = (int)((long)sParamMeasure.Iterations * frequencies.Count);
				ResultKeeper.Mode mode = ResultKeeper.GetMode((uint)frequencies.Count, sParamMeasure.Iterations);
				measureSParamResult.PrepareForResults(mode, checkSParamAppend.Checked, frequencies);
				status = sParamMeasure.Start();
			}
			ReportStartFailure(sParamMeasure.InstanceTask, status);
		}
	
		private void gridMeasureSParamResult_CurrentCellChanged(object sender, System.EventArgs e)
		{
			// Cell changes are handed to the result keeper, which decides what to show for the new
			// cell.
			measureSParamResult.GridCellChanged();
		}

		private void comboSParamHistogram_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int index = comboSParamHistogram.SelectedIndex;
			// An index of -1 means no selection and is skipped. Any other index is cast to
			// DataItems, so the combo order must match that enum.
			if (index > -1) measureSParamResult.HistogramDataItem = (MeasureSParamResult.DataItems)index;
		}

		private void checkSParamSweepGraph_CheckedChanged(object sender, System.EventArgs e)
		{
			// ShowSweepLine with one argument reads a line's state, and with two it sets it. Each
			// of the four lines is updated only when it differs, so one handler can serve all four
			// boxes.
			bool show = checkSParamSweepGraphS11.Checked;
			if (show != measureSParamResult.ShowSweepLine(MeasureSParamResult.DataItems.S11))
			{
				measureSParamResult.ShowSweepLine(MeasureSParamResult.DataItems.S11, show);
			}
			show = checkSParamSweepGraphS12.Checked;
			if (show != measureSParamResult.ShowSweepLine(MeasureSParamResult.DataItems.S12))
			{
				measureSParamResult.ShowSweepLine(MeasureSParamResult.DataItems.S12, show);
			}
			show = checkSParamSweepGraphS21.Checked;
			if (show != measureSParamResult.ShowSweepLine(MeasureSParamResult.DataItems.S21))
			{
				measureSParamResult.ShowSweepLine(MeasureSParamResult.DataItems.S21, show);
			}
			show = checkSParamSweepGraphS22.Checked;
			if (show != measureSParamResult.ShowSweepLine(MeasureSParamResult.DataItems.S22))
			{
				measureSParamResult.ShowSweepLine(MeasureSParamResult.DataItems.S22, show);
			}
		}

		private void sparam_OnSystemActivityUpdate(object source, SystemWorker.SystemActivityUpdateEvent e)
		{
			if (e.Task == SystemWorker.Task.MeasureSParam)
			{
				textMeasureSParamResult.AppendText(e.Message);
				textMeasureSParamResult.AppendText(kLineBreak);
			}
		}

		private void sparam_OnSystemWorkingChange(object source, SystemWorker.SystemWorkingUpdateEvent e)
		{
			// Only cancellation of the S-parameter task is reported in this tab's text box.
			if (e.Task == SystemWorker.Task.MeasureSParam && e.Cancelled)
			{
				textMeasureSParamResult.AppendText(kCancelledByUser);
				textMeasureSParamResult.AppendText(kLineBreak);
			}
		}

		private bool EnableMeasureReturnLossSweep()
		{
			// Mirrors the S-parameter sweep logic for the return-loss controls and returns the
			// enabled state.
			bool enable = SystemIsReady && checkReturnLossSweep.Checked;

			labelReturnLossSweepStep.Enabled = enable;
			numericReturnLossSweepStep.Enabled = enable;
			labelReturnLossSweepStop.Enabled = enable;
			numericReturnLossSweepStop.Enabled = enable;

			if (enable)
			{
				if (numericReturnLossSweepStop.Value < numericReturnLossFrequency.Value)
				{
					numericReturnLossSweepStop.Value = numericReturnLossFrequency.Value;
				}
				numericReturnLossSweepStop.Minimum = numericReturnLossFrequency.Value;
			}
			bool appendEnabled = (numericReturnLossIterations.Value > 1 || checkReturnLossSweep.Checked) && SystemIsReady;
			checkReturnLossAppend.Enabled = appendEnabled;
			return enable;
		}	
	
		private void EnableReturnLossACLDependents()
		{
			labelMeasureReturnLossACLStandard.Enabled = settings.Common.UseAcl && SystemIsReady;
			comboMeasureReturnLossACLStandard.Enabled = settings.Common.UseAcl && SystemIsReady;
			// Here the Measure button rule is computed inline, so both return-loss combo handlers
			// route through this method. The rule is the same as on the S-parameter tab.
			buttonMeasureReturnLoss.Enabled = ((!SystemWorker.Busy && comboReturnLossSource.SelectedIndex != -1) && ((settings.Common.UseAcl && comboMeasureReturnLossACLStandard.SelectedIndex != -1) || !settings.Common.UseAcl));
		}

		private void comboReturnLossSource_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			EnableReturnLossACLDependents();
		}

		private void numericReturnLossFrequency_ValueChanged(object sender, System.EventArgs e)
		{
			if (numericReturnLossSweepStop.Value < numericReturnLossFrequency.Value && checkReturnLossSweep.Checked)
			{
				numericReturnLossSweepStop.Value = numericReturnLossFrequency.Value;
			}
			numericReturnLossSweepStop.Minimum = numericReturnLossFrequency.Value;
		}

		private void checkReturnLossSweep_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableMeasureReturnLossSweep();
		}

		private void comboMeasureReturnLossACLStandard_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			EnableReturnLossACLDependents();
		}

		private void numericReturnLossIterations_ValueChanged(object sender, System.EventArgs e)
		{
			bool appendEnabled = (numericReturnLossIterations.Value > 1 || checkReturnLossSweep.Checked) && SystemIsReady;
			checkReturnLossAppend.Enabled = appendEnabled;
		}

		private void buttonCancelMeasureReturnLoss_Click(object sender, System.EventArgs e)
		{
			if (SystemWorker.Busy)
			{
				if (SystemWorker.CurrentTask == SystemWorker.Task.MeasureReturnLoss)
				{
					returnLossMeasure.Cancel();
				}
			}
		}

		private void buttonMeasureReturnLoss_Click(object sender, System.EventArgs e)
		{
			returnLossMeasure.SourceChannel = ComboChannelToIndex(comboReturnLossSource);
			returnLossMeasure.SourceLevel = (double)numericReturnLossSourceLevel.Value;
			List<double> frequencies = GetSweepFrequencies(checkReturnLossSweep.Checked, numericReturnLossFrequency.Value, numericReturnLossSweepStep.Value, numericReturnLossSweepStop.Value);
			returnLossMeasure.Frequencies = frequencies;
			// As on the S-parameter tab, the combo index maps directly onto AclStandardType.
			returnLossMeasure.AclStandard = (AxrfDllInterface.AclStandardType)comboMeasureReturnLossACLStandard.SelectedIndex;
			returnLossMeasure.Iterations = (uint)numericReturnLossIterations.Value;
			returnLossMeasure.UseAcl = settings.Common.UseAcl;
			returnLossMeasure.Pause = (uint)numericReturnLossWait.Value;
			AxrfDllInterface.AxrfDllStatus status = returnLossMeasure.CheckStartStatus();
			if (status.Success)
			{
				progressMeasureReturnLoss.Value = 0;
				// Progress is sized to iterations times frequency count, as on the other tabs.
				progressMeasureReturnLoss.Maximum = (int)((long)returnLossMeasure.Iterations * frequencies.Count);
				ResultKeeper.Mode mode = ResultKeeper.GetMode((uint)frequencies.Count, returnLossMeasure.Iterations);
				measureReturnLossResult.PrepareForResults(mode, checkReturnLossAppend.Checked, frequencies);
				status = returnLossMeasure.Start();
			}
			ReportStartFailure(returnLossMeasure.InstanceTask, status);
		}

		private void returnLoss_OnSystemActivityUpdate(object source, SystemWorker.SystemActivityUpdateEvent e)
		{
			if (e.Task == SystemWorker.Task.MeasureReturnLoss)
			{
				textMeasureReturnLossResult.AppendText(e.Message);
				textMeasureReturnLossResult.AppendText(kLineBreak);
			}
		}

		private void returnLoss_OnSystemWorkingChange(object source, SystemWorker.SystemWorkingUpdateEvent e)
		{
			// Only a cancelled return-loss task adds a line here.
			if (e.Task == SystemWorker.Task.MeasureReturnLoss && e.Cancelled)
			{
				textMeasureReturnLossResult.AppendText(kCancelledByUser);
				textMeasureReturnLossResult.AppendText(kLineBreak);
			}
		}

		private bool EnableMeasureNoiseSweep()
		{
			// Same sweep enabling as the other tabs, applied to the noise controls.
			bool enable = SystemIsReady && checkNoiseSweep.Checked;

			labelNoiseSweepStep.Enabled = enable;
			numericNoiseSweepStep.Enabled = enable;
			labelNoiseSweepStop.Enabled = enable;
			numericNoiseSweepStop.Enabled = enable;

			if (enable)
			{
				if (numericNoiseSweepStop.Value < numericNoiseFrequency.Value)
				{
					numericNoiseSweepStop.Value = numericNoiseFrequency.Value;
				}
				numericNoiseSweepStop.Minimum = numericNoiseFrequency.Value;
			}
			bool appendEnabled = (numericNoiseIterations.Value > 1 || checkNoiseSweep.Checked) && SystemIsReady;
			checkNoiseAppend.Enabled = appendEnabled;
			return enable;
		}	
	
		private void comboNoiseSource_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Noise needs two different channels: both combos selected and not the same index. For
			// example, source 2 and measure 2 leave the button off. The same expression is
			// repeated in the measure-combo handler.
			buttonMeasureNoise.Enabled = ((!SystemWorker.Busy && 
				comboNoiseSource.SelectedIndex != -1) && comboNoiseMeasure.SelectedIndex != -1 && 
				comboNoiseSource.SelectedIndex != comboNoiseMeasure.SelectedIndex);
		}

		private void comboNoiseMeasure_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			buttonMeasureNoise.Enabled = ((!SystemWorker.Busy && 
				comboNoiseSource.SelectedIndex != -1) && comboNoiseMeasure.SelectedIndex != -1 && 
				comboNoiseSource.SelectedIndex != comboNoiseMeasure.SelectedIndex);
		}

		private void numericNoiseSourceFrequency_ValueChanged(object sender, System.EventArgs e)
		{
			// The stop value and its minimum follow numericNoiseFrequency, as on the other tabs.
			if (numericNoiseSweepStop.Value < numericNoiseFrequency.Value && checkNoiseSweep.Checked)
			{
				numericNoiseSweepStop.Value = numericNoiseFrequency.Value;
			}
			numericNoiseSweepStop.Minimum = numericNoiseFrequency.Value;
		}

		private void checkNoiseSweep_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableMeasureNoiseSweep();
		}

		private void numericNoiseIterations_ValueChanged(object sender, System.EventArgs e)
		{
			bool appendEnabled = (numericNoiseIterations.Value > 1 || checkNoiseSweep.Checked) && SystemIsReady;
			checkNoiseAppend.Enabled = appendEnabled;
		}

		private void buttonCancelMeasureNoise_Click(object sender, System.EventArgs e)
		{
			if (SystemWorker.Busy)
			{
				if (SystemWorker.CurrentTask == SystemWorker.Task.MeasureNoise)
				{
					noiseMeasure.Cancel();
				}
			}
		}

		private void buttonMeasureNoise_Click(object sender, System.EventArgs e)
		{
			noiseMeasure.SourceChannel = ComboChannelToIndex(comboNoiseSource);
			noiseMeasure.MeasureChannel = ComboChannelToIndex(comboNoiseMeasure);
			List<double> frequencies = GetSweepFrequencies(checkNoiseSweep.Checked, numericNoiseFrequency.Value, numericNoiseSweepStep.Value, numericNoiseSweepStop.Value);
			noiseMeasure.Frequencies = frequencies;
			// The point count is taken straight from its box; unlike the other tabs, no source
			// level or ACL settings are passed.
			noiseMeasure.NumberPoints = (uint)numericNoisePoints.Value;
			noiseMeasure.Iterations = (uint)numericNoiseIterations.Value;
			noiseMeasure.Pause = (uint)numericNoiseWait.Value;
			// The sample frequency comes from the noise tab's fast-power field, in MHz.
			noiseMeasure.FastPowerSampleFrequency = 1.0e6 * (double)numericNoiseFastPowerFrequency.Value;
			AxrfDllInterface.AxrfDllStatus status = noiseMeasure.CheckStartStatus();
			if (status.Success)
			{
				progressMeasureNoise.Value = 0;
				// Progress is sized to iterations times frequency count.
				progressMeasureNoise.Maximum = (int)((long)noiseMeasure.Iterations * frequencies.Count);
				ResultKeeper.Mode mode = ResultKeeper.GetMode((uint)frequencies.Count, noiseMeasure.Iterations);
				measureNoiseResult.PrepareForResults(mode, checkNoiseAppend.Checked, frequencies);
				status = noiseMeasure.Start();
			}
			ReportStartFailure(noiseMeasure.InstanceTask, status);
		}

		private void noise_OnSystemActivityUpdate(object source, SystemWorker.SystemActivityUpdateEvent e)
		{
			if (e.Task == SystemWorker.Task.MeasureNoise)
			{
				textMeasureNoiseResult.AppendText(e.Message);
				textMeasureNoiseResult.AppendText(kLineBreak);
			}
		}

		private void noise_OnSystemWorkingChange(object source, SystemWorker.SystemWorkingUpdateEvent e)
		{
			if (e.Task == SystemWorker.Task.MeasureNoise && e.Cancelled)
			{
				textMeasureNoiseResult.AppendText(kCancelledByUser);
				textMeasureNoiseResult.AppendText(kLineBreak);
			}
		}

		private void comboNoiseHistogram_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int index = comboNoiseHistogram.SelectedIndex;
			// Only indices 0 and 1 map to DataItems; any other selection is ignored.
			if (index >= 0 && index <= 1) measureNoiseResult.HistogramDataItem = (MeasureNoiseResult.DataItems)index;
		}

		private void checkNoiseSweepGraphFigure_CheckedChanged(object sender, System.EventArgs e)
		{
			// Each noise graph box controls only its own line: Figure here, Gain below.
			measureNoiseResult.ShowSweepLine(MeasureNoiseResult.DataItems.Figure, checkNoiseSweepGraphFigure.Checked);
		}

		private void checkNoiseSweepGraphGain_CheckedChanged(object sender, System.EventArgs e)
		{
			measureNoiseResult.ShowSweepLine(MeasureNoiseResult.DataItems.Gain, checkNoiseSweepGraphGain.Checked);
		}
	
		private void SetupCalibration()
		{
			// The null check on calibrateScalar makes this body run once; later calls do nothing.
			// All three calibrators share the working-change, activity and file-write handlers and
			// differ only in their result handler.
			if (calibrateScalar == null)
			{
				// The delegate is kept in a field. DialogCallback reuses this same field when it
				// marshals to the UI thread.
				this.dialogCallback = new AxrfDllInterface.DllTypes.DialogResponseCallbackFunction(DialogCallback);
				Calibrate.DialogCallbackFunction = this.dialogCallback;

				calibrateScalar = new CalibrateScalar(configuration);
				calibrateScalar.OnSystemWorkingChange += new SystemWorker.SystemWorkingChangeHandler(system_OnSystemWorkingChange);
				calibrateScalar.OnCalibrationResult += new Calibrate.CalibrationResultHandler(calibrateScalar_OnCalibrationResult);
				calibrateScalar.OnSystemActivityUpdate += new SystemWorker.SystemActivityUpdateHandler(system_OnSystemActivityUpdate);
				calibrateScalar.OnCalibrationFileWrite += new Calibrate.CalibrationFileWriteHandler(calibrate_OnCalibrationFileWrite);

				calibrateVector = new CalibrateVector(configuration);
				calibrateVector.OnSystemWorkingChange += new SystemWorker.SystemWorkingChangeHandler(system_OnSystemWorkingChange);
				calibrateVector.OnCalibrationResult += new Calibrate.CalibrationResultHandler(calibrateVector_OnCalibrationResult);
				calibrateVector.OnSystemActivityUpdate += new SystemWorker.SystemActivityUpdateHandler(system_OnSystemActivityUpdate);
				calibrateVector.OnCalibrationFileWrite += new Calibrate.CalibrationFileWriteHandler(calibrate_OnCalibrationFileWrite);

				calibrateNoise = new CalibrateNoise(configuration);
				calibrateNoise.OnSystemWorkingChange += new SystemWorker.SystemWorkingChangeHandler(system_OnSystemWorkingChange);
				calibrateNoise.OnCalibrationResult += new Calibrate.CalibrationResultHandler(calibrateNoise_OnCalibrationResult);
				calibrateNoise.OnSystemActivityUpdate += new SystemWorker.SystemActivityUpdateHandler(system_OnSystemActivityUpdate);
				calibrateNoise.OnCalibrationFileWrite += new Calibrate.CalibrationFileWriteHandler(calibrate_OnCalibrationFileWrite);

				listCalChannels.Items.Clear();
				foreach (string name in ChannelNames)
				{
					listCalChannels.Items.Add(name);
				}
				// Saved channel indices at or past the current list length are skipped.
				foreach (ushort index in settings.Calibrate.SelectedChannels)
				{
					if (index < listCalChannels.Items.Count)
					{
						listCalChannels.SetItemChecked(index, true);
					}
				}
				// Frequencies are added with their saved selection state, so checked items are
				// restored as they were.
				foreach (string frequency in settings.Calibrate.Frequencies.FrequencyStrings)
				{
					listCalFrequencies.Items.Add(frequency, settings.Calibrate.Frequencies.IsSelected(frequency));
				}

				rtfHelp = new RichTextEditHelper(textCalibrateResult);
				// Tab stops, in pixels, line up the columns of the calibration report.
				textCalibrateResult.SelectionTabs = new int[] {120, 410, 460, 490, 560, 590, 640, 680, 720};
				checkAppendFactors.Checked = settings.Calibrate.AppendData;
				checkMeasureOnly.Checked = settings.Calibrate.MeasureOnly;
				// The ACL calibration box is visible only in engineering mode, but it always
				// starts checked.
				checkCalibrateACL.Visible = engineeringMode;
				checkCalibrateACL.Checked = true;
				graphCalibration.Axes.Bottom.SetMinMax(50, 6000);
				// The keeper draws on graphCalibration and writes text through rtfHelp; its CSV
				// file name comes from the saved settings.
				calibrationResultKeeper = new MainForm.CalibrationResultKeeper(graphCalibration, rtfHelp);
				calibrationResultKeeper.CsvFileName = settings.Calibrate.CsvFileName;
				calibrationStatusLight.Picture = pictureCalibrateStatus;
				calibrationStatusLight.State = StatusLight.Status.Off;
			}
		}

		private void HandleSystemBusyCalibration(SystemWorker.SystemWorkingUpdateEvent e)
		{
			Calibrate calibration = null;
			// Tasks other than the three calibrations leave calibration null and skip straight to
			// the enable section at the end.
			switch (e.Task)
			{
				case SystemWorker.Task.CalibrateScalar:
					calibration = calibrateScalar;
					break;
				case SystemWorker.Task.CalibrateVector:
					calibration = calibrateVector;
					break;
				case SystemWorker.Task.CalibrateNoise:
					calibration = calibrateNoise;
					break;
			}
			// stillBusy starts from SystemIsReady; the branches below overwrite it whenever a
			// queued task is started or fails to start.
			bool stillBusy = !SystemIsReady;
			if (calibration != null)
			{
				if (e.Busy)
				{
					// While a calibration runs, focus moves to the result text.
					textCalibrateResult.Focus();
				}
				else
				{
					if (e.HasError)
					{
						progressCalibrate.Value = e.Success ? progressCalibrate.Maximum : 0;
						labelCalGraph.Visible = false;
						// On an error, the light turns red and the error text is written to the
						// CSV.
						calibrationStatusLight.State = StatusLight.Status.Red;
						calibrationResultKeeper.AddCsvLine(e.Status.Error);
					}
					else if (e.Cancelled)
					{
						string msg = "Cancelled";
						// A currentTaskIndex of -1 means no queue position is known, so the
						// generic message is used.
						if (currentTaskIndex != -1)
						{
							msg = string.Format("{0} cancelled", calibrationTasks[currentTaskIndex].Name);
						}
						rtfHelp.AppendLine(msg);
						calibrationResultKeeper.AddCsvLine(msg);
					}
					else
					{
						// On success, the queue advances. The loop keeps starting tasks until one
						// leaves the worker busy, one fails to start, or the list runs out. For
						// example, with 3 tasks, after task 0 finishes, task 1 is started; if the
						// worker is then busy, the loop exits with stillBusy true, and the next
						// idle event resumes at task 2.
						currentTaskIndex++;
						while (!SystemWorker.Busy && calibrationTasks != null && currentTaskIndex >= 0 && calibrationTasks.Count > currentTaskIndex)
						{
							AxrfDllInterface.AxrfDllStatus status = StartCurrentCalibrationTask();
							ReportCalibrationStartError(calibrationTasks[currentTaskIndex].Task, status);
							if (status.Success)
							{
								stillBusy = SystemWorker.Busy;
								// A task that finishes during Start leaves the worker idle, so the
								// index moves on and the loop tries the next task.
								if (!stillBusy)
								{
									currentTaskIndex++;
								}
							}
							else
							{
								// A start failure ends the chain and falls through to the cleanup
								// below.
								stillBusy = false;
								break;
							}
						}
					}
					// Cleanup runs once the chain has ended. It resets Calibrate and the progress
					// bar, then clears the queue and sets the index back to -1.
					if (!stillBusy)
					{
						Calibrate.Reset();
						progressCalibrate.Value = 0;
						if (resultCounter > progressCalibrate.Maximum)
						{
							resultCounter = 0;
						}
						labelCalGraph.Visible = false;
						// Green replaces only Off, so a Red set by an error earlier in this run is
						// kept.
						if (e.Success && calibrationStatusLight.State == StatusLight.Status.Off)
						{
							calibrationStatusLight.State = StatusLight.Status.Green;
						}
						currentTaskIndex = -1;
						calibrationTasks = null;
					}
				}
			}

			// Cancel is available only while the chain runs, and the calibration options are
			// locked until it ends.
			btnCalCancel.Enabled = stillBusy;
			checkAppendFactors.Enabled = !stillBusy;
			checkMeasureOnly.Enabled = !stillBusy;
			checkCalibrateACL.Enabled = !stillBusy;
			// Some fixed enables
			bool enableCal = (listCalFrequencies.CheckedIndices.Count > 0) && !stillBusy;
			EnableButtonsBasedOnChannelCount(enableCal);
		}

		private void HandleSystemTypeChangeCalibration()
		{
			// Checked channels are saved by position before the list is rebuilt from ChannelNames.
			List<int> checks = new List<int>();
			foreach (int n in listCalChannels.CheckedIndices)
			{
				checks.Add(n);
			}
			listCalChannels.Items.Clear();
			foreach (string name in ChannelNames)
			{
				listCalChannels.Items.Add(name);
			}
			foreach (int n in checks)
			{
				// Restored checks past the new end are dropped. For example, if items 0 and 5 were
				// checked and the new list has 4 names, only item 0 is checked again.
				if (n < listCalChannels.Items.Count)
				{
					listCalChannels.SetItemChecked(n, true);
				}
			}
			bool enableCal = SystemIsReady && (listCalFrequencies.CheckedIndices.Count > 0);
			EnableButtonsBasedOnChannelCount(enableCal);
		}

		// Shows a message box on behalf of the DLL's dialog callback; returns 0 for OK, -1 otherwise.
		// The DLL calls from the calibration worker thread, so the box is shown on the UI thread.
		private int DialogCallback(string title, string message)
		{
			if (InvokeRequired)
			{
				// Invoke runs the stored delegate on the UI thread. That call re-enters this
				// method with InvokeRequired false and shows the box, and its boxed int result is
				// returned.
				return (int)Invoke(dialogCallback, title, message);
			}
			// Cancel, or closing the box, gives any result other than OK, which maps to -1.
			if (System.Windows.Forms.MessageBox.Show(message, title, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
			{
				return -1;
			}
			return 0;
		}
	}
}
