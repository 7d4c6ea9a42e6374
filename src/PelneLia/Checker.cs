/*
 * Runs a hardware configuration check on a background thread and reports each tested connection as
 * a pass or fail event. Start validates the configuration and the calibration library, then passes
 * the Checker itself to the BackgroundWorker. DoWork collects every configured chassis and
 * initializes each system in the library. For each chassis it reports LO flags, then checks
 * reference links, RF through cables, port modules and attenuators, in that order. Each result
 * travels as a CheckerUpdateEvent through ReportProgress to worker_ProgressChanged, which forwards
 * it to OnCheckerUpdate subscribers; when DoWork ends, the completion handler closes the library's
 * checker and reports cancel, error or finish through the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AxrfDllInterface;
using System.ComponentModel;
using System.Threading;

namespace PelneLia
{
    /// <summary>
    /// This class is used to implement the configuration checking process
    /// </summary>
    public class Checker : SystemWorker
    {
        #region Public Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="configuration">The configuration to check</param>
        public Checker(Configuration configuration)
            : base(Task.ConfigurationCheck)
        {
            // The configuration may be null here; CheckStartStatus rejects a null or invalid
            // configuration before any work starts, and DoWork skips collecting chassis when it is
            // null.
            this.configuration = configuration;

            // One worker is created per Checker and reused by every Start;
            // BackgroundWorker.RunWorkerAsync throws InvalidOperationException if it is called
            // while the worker is still busy.
            worker = new BackgroundWorker();
            // Required because ReportProgress throws InvalidOperationException unless
            // WorkerReportsProgress is true, and every check result is delivered through it.
            worker.WorkerReportsProgress = true;
            // Without this, CancelAsync throws InvalidOperationException; Cancel also tests this
            // flag before requesting a cancel.
            worker.WorkerSupportsCancellation = true;

            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);
            // DoWork runs on a pool thread, while ProgressChanged and RunWorkerCompleted are
            // raised through the synchronization context captured when RunWorkerAsync is called,
            // such as a UI thread.
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
        }
        #endregion

        #region Public Events
        /// <summary>
        /// Event raised as the checking process progresses
        /// </summary>
        public event CheckerUpdateHandler OnCheckerUpdate;
        #endregion

        #region Public Properties
        /// <summary>
        /// The check to see if the AxrfCalibrate DLL is called with the "acl" option.
        /// </summary>
        public bool UseAcl
        {
            // Read by DoWork when it calls Initialize for each system, so it must be set before
            // Start to apply to the whole run.
            get { return useAcl; }
            set { useAcl = value; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Check whether the checking process can be started
        /// </summary>
        /// <returns>The status of the start check</returns>
        public override AxrfDllInterface.AxrfDllStatus CheckStartStatus()
        {
            // Base-class checks run first, and the configuration and library are only examined if
            // they pass, so the first failing stage decides the returned status.
            AxrfDllInterface.AxrfDllStatus status = CheckStartBasics();
            if (status.Success)
            {
                // A null configuration and one without a valid configuration give the same
                // invalid-configuration error code.
                if (configuration == null || !configuration.HasValidConfiguration)
                    status = new AxrfDllInterface.AxrfDllStatus(AxrfDllInterface.AxrfDllStatus.ErrorCode.afAXRF_eInvalidConfiguration);
                else
                    status = AxrfCalibrateDll.CheckLibraryLoaded();
            }
            return status;
        }

        /// <summary>
        /// Start the checking process in the worker thread
        /// </summary>
        /// <returns>The status of the start check</returns>
        public override AxrfDllInterface.AxrfDllStatus Start()
        {
            // Start repeats the full start check, so callers need not call CheckStartStatus first;
            // a failing status is returned without notifying anyone or starting the worker.
            AxrfDllInterface.AxrfDllStatus status = CheckStartStatus();
            if (status.Success)
            {
                // NotifyStart is raised before the worker is queued, so listeners see the start
                // before any progress or completion event.
                NotifyStart();
                // The Checker itself is the work argument; worker_DoWork reads its configuration
                // and UseAcl back from workArgs.Argument.
                worker.RunWorkerAsync(this);
            }
            return status;
        }

        /// <summary>
        /// Request cancellation of the checking process
        /// </summary>
        /// <returns>True if the cancellation was requested</returns>
        public override bool Cancel()
        {
            // A cancel is only requested while the shared current task is the configuration check,
            // so a call during any other task returns false and leaves the worker alone.
            if (worker.WorkerSupportsCancellation && SystemWorker.CurrentTask == Task.ConfigurationCheck)
            {
                // CancelAsync only sets CancellationPending; DoWork polls it at three points per
                // chassis, so a library call that is already running finishes first and the cancel
                // takes effect at the next poll.
                worker.CancelAsync();
                return true;
            }
            return false;
        }
        #endregion

        #region Public Event Handler Types
        /// <summary>
        /// Event handler type for processing progress from checking process
        /// </summary>
        /// <param name="source">The source of the event, our Checker object</param>
        /// <param name="e">The arguments to the event</param>
        public delegate void CheckerUpdateHandler(object source, CheckerUpdateEvent e);
        #endregion

        #region Public Event Arguments Type
        /// <summary>
        /// Object sent to just the checking update handler
        /// </summary>
        public class CheckerUpdateEvent : EventArgs
        {
            #region Constructor
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="subSystemIndex">The zero-based subsystem or chassis index number</param>
            /// <param name="connection">The connection that was tested</param>
            /// <param name="passed">Whether the test has passed</param>
            public CheckerUpdateEvent(UInt16 subSystemIndex, Connections connection, bool passed)
            {
                this.subSystemIndex = subSystemIndex;
                this.connection = connection;
                this.passed = passed;
                // Each construction blocks the calling thread for 100 ms; since every event is
                // built inside worker_DoWork, each reported result delays the worker by that much,
                // so 20 reports add about two seconds.
                Thread.Sleep(100);
            }
            #endregion

            #region Properties
            /// <summary>
            /// The zero-based index of the current subsystem (chassis)
            /// </summary>
            public UInt16 SubSystemIndex { get { return subSystemIndex; } }
            /// <summary>
            /// The current test that has passed or failed
            /// </summary>
            public Connections Connection { get { return connection; } }
            /// <summary>
            /// Whether the test has passed or failed
            /// </summary>
            public bool Passed { get { return passed; } }
            #endregion

            private UInt16 subSystemIndex;
            private Connections connection;
            private bool passed;
        }
        #endregion

        // Implementation parts

        #region Private Implementation
        public enum Connections
        {
            /// <summary>
            /// SystemStart and the SystemEnd variants bracket the events for one chassis;
            /// SystemEndReferenceFail and SystemEndNoThroughLine also end the whole run.
            /// </summary>
            SystemStart,
            SystemEnd, SystemEndReferenceFail, SystemEndNoThroughLine,

            // Reference clock connections
            RefSourceLo1, RefSource1Measure1, RefMeasureLo1, RefSourceLo1Source2,
            RefSourceLo2, RefMeasureLo1Measure2, RefMeasureLo2,

            RefSource1Source2, RefMeasure1Measure2,

            // LO connections
            LoSource1, LoSource2, LoMeasure1, LoMeasure2,

            // RF through connections
            RfSource1, RfSource2, RfMeasure1, RfMeasure2,
            RfSource1Port1NoMux, RfMeasure1Port1NoMux, // used only when a MUX is not present

            // Port modules and attenuators
            Port1, Port2, Port3, Port4,
            /// <summary>
            /// ParseDllConnection reaches these entries by adding offsets to Attenuator1_1, so all
            /// sixteen must stay contiguous in this row order; for example, Attenuator1_1 plus 5
            /// must be Attenuator2_2.
            /// </summary>
            Attenuator1_1, Attenuator1_2, Attenuator1_3, Attenuator1_4,
            Attenuator2_1, Attenuator2_2, Attenuator2_3, Attenuator2_4,
            Attenuator3_1, Attenuator3_2, Attenuator3_3, Attenuator3_4,
            Attenuator4_1, Attenuator4_2, Attenuator4_3, Attenuator4_4,

            /// <summary>
            /// None marks a library value that has no mapping, and worker_ProgressChanged drops
            /// events that carry it, so it must stay outside the attenuator block.
            /// </summary>
            None
        }
        /// <summary>
        /// Maps a library CheckedObject for a port module or attenuator onto Connections; any other
        /// value, including the through-cable objects, gives None.
        /// </summary>
        private Connections ParseDllConnection(AxrfCalibrateDll.Checker.CheckedObject checkedConnection)
        {
            switch (checkedConnection)
            {
                // Port modules are mapped case by case rather than by arithmetic, so these four
                // need no particular order in either enum.
                case AxrfCalibrateDll.Checker.CheckedObject.coPortModule1: return Connections.Port1;
                case AxrfCalibrateDll.Checker.CheckedObject.coPortModule2: return Connections.Port2;
                case AxrfCalibrateDll.Checker.CheckedObject.coPortModule3: return Connections.Port3;
                case AxrfCalibrateDll.Checker.CheckedObject.coPortModule4: return Connections.Port4;

                default:
                    // Values from coQrpmAttenuator1_1 upward map one to one onto the
                    // attenuator entries, so the CheckedObject values from there on must follow
                    // the same order as Attenuator1_1 through Attenuator4_4.
                    if (checkedConnection >= AxrfCalibrateDll.Checker.CheckedObject.coQrpmAttenuator1_1)
                        return (Connections)(((int)checkedConnection - (int)AxrfCalibrateDll.Checker.CheckedObject.coQrpmAttenuator1_1)
                            + (int)Connections.Attenuator1_1);
                    
                    // Values from coDrpmAttenuator1_1 up to just before
                    // coQrpmAttenuator1_1 are spread two per attenuator, with the chip as
                    // the offset within each group of four. For example, an offset of 3 gives
                    // attenuator 1, chip 1, which is Attenuator1_1 + 1 + 4, or Attenuator2_2.
                    if (checkedConnection >= AxrfCalibrateDll.Checker.CheckedObject.coDrpmAttenuator1_1)
                    {
                        // The upper end of this range relies on the Qrpm test above returning
                        // first; if the two tests were swapped, Qrpm values would also pass this
                        // check and be spaced two per attenuator.
                        int offset = ((int)checkedConnection - (int)AxrfCalibrateDll.Checker.CheckedObject.coDrpmAttenuator1_1);
                        int Attenuator = offset / 2;
                        int Chip = offset % 2;
                        // Offsets 0 to 3 give Attenuator1_1, Attenuator1_2, Attenuator2_1 and
                        // Attenuator2_2; because Chip is only 0 or 1, the third and fourth columns
                        // of a row never come from this range.
                        return (Connections)((int)Connections.Attenuator1_1 + Chip + 4 * Attenuator);
                    }
                    // Values below coDrpmAttenuator1_1 that are not port modules fall through to
                    // None.
                    break;                        
            }
            return Connections.None;
        }
        /// <summary>
        /// Event handler called when worker thread is finished
        /// </summary>
        /// <param name="sender">The sender of the event (the worker thread)</param>
        /// <param name="e">Reason the worker exited</param>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Close the checker
            AxrfCalibrateDll.Checker.Close();
            // Check for cancel
            if (e.Cancelled)
            {
                // Cancelled is tested before Result is read, since
                // RunWorkerCompletedEventArgs.Result throws when the run was cancelled or raised
                // an exception.
                NotifyCancel();
                return;
            }
            // Check for error
            if (e.Error != null)
            {
                // Library failures arrive here as the WorkerException thrown by DoWork and keep
                // their status for NotifyError; any other exception is reduced to an unknown-error
                // finish, and its details are lost.
                if (e.Error is WorkerException)
                {
                    WorkerException we = e.Error as WorkerException;
                    NotifyError(we);
                }
                else
                    NotifyFinish(new AxrfDllInterface.AxrfDllStatus(AxrfDllInterface.AxrfDllStatus.ErrorCode.afAXRF_eUnknownError));
                // Every other ending, including the early returns in DoWork after a reference
                // failure or a missing through line, falls through to a normal finish below; that
                // failure shows only in the last progress event.
                return;
            }
            // Finish the task successfully
            // Check the result from the DoWork event, this could be usefull to get a more specific result code
            if (e.Result is AxrfDllInterface.AxrfDllStatus)
                NotifyFinish(e.Result as AxrfDllInterface.AxrfDllStatus);
            else
                NotifyFinish();
        }

        /// <summary>
        /// Event handler called as progress is made in the worker thread
        /// </summary>
        /// <param name="sender">The sender of the event (thr background worker thread)</param>
        /// <param name="e">The progress update information</param>
        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The percentage passed by DoWork is always 0 and is ignored; an event is forwarded
            // only when it carries a CheckerUpdateEvent and there is at least one subscriber.
            if (OnCheckerUpdate != null && e.UserState is CheckerUpdateEvent)
            {
                CheckerUpdateEvent eCheckerUpdateEvent = e.UserState as CheckerUpdateEvent;
                // Drops events whose library object had no mapping in ParseDllConnection.
                if (eCheckerUpdateEvent.Connection != Connections.None)
                    OnCheckerUpdate(this, eCheckerUpdateEvent);
            }
        }

        /// <summary>
        /// Event handler called as the work is being done in the worker thread
        /// </summary>
        /// <param name="sender">The sender of the event (thr background worker thread)</param>
        /// <param name="workArgs">The work arguments to the event</param>
        private void worker_DoWork(object sender, DoWorkEventArgs workArgs)
        {
            // status holds the latest library result; every later failure is turned into a
            // WorkerException, which worker_RunWorkerCompleted passes to NotifyError.
            AxrfDllInterface.AxrfDllStatus status = new AxrfDllInterface.AxrfDllStatus();
            BackgroundWorker backgroundWorker = sender as BackgroundWorker;
            List<ConfiguredChassis> configurations = new List<ConfiguredChassis>();
            // This is the same object as this, passed in by Start.
            Checker Checker = workArgs.Argument as Checker;
            if (Checker.configuration != null)
            {
                // Entries are added even when null, so list positions stay equal to chassis
                // indices; null chassis are skipped in the main loop.
                for (UInt16 i = 0; i < Checker.configuration.SubsystemsInCurrentConfiguration; i++)
                {
                    configurations.Add(Checker.configuration.GetConfiguredChassis(i));
                }
            }
            int TotalSystems = configurations.Count;
            UInt16 systemIndex = 0;
            // Every system is initialized before any is checked, including indices whose chassis
            // entry is null, and the loop stops at the first failing call.
            for (; (systemIndex < TotalSystems) && status.Success; systemIndex++)
                status = AxrfCalibrateDll.Checker.Initialize(systemIndex, Checker.UseAcl);
            // systemIndex has already been incremented past the failing system, so the message
            // shows its one-based number: a failure at index 0 reports system 1, matching the
            // chassisIndex + 1 used in later messages. With no systems, the loop body never runs.
            if (!status.Success)
                throw new WorkerException(status, string.Format("AxrfCalibrateDll.Checker.Initialize call failed for system {0}", systemIndex));

            // Chassis are checked in index order; a reference failure, a missing through line or a
            // cancel returns from the whole method, so later chassis are not checked.
            for (UInt16 chassisIndex = 0; chassisIndex < TotalSystems; chassisIndex++)
            {
                ConfiguredChassis currentConfiguration = configurations[chassisIndex];

                if (currentConfiguration != null)
                {

                    if (backgroundWorker.CancellationPending)
                    {
                        workArgs.Cancel = true;
                        return;
                    }
                    // Each chassis's events start with SystemStart and, if the chassis is checked
                    // to the end, finish with SystemEnd, so listeners can group results by
                    // SubSystemIndex.
                    backgroundWorker.ReportProgress(0, new CheckerUpdateEvent(chassisIndex, Connections.SystemStart, true));

                    AxrfCalibrateDll.Checker.SubSystemFreqStdStatus SubsystemLoAndRfStatus = new AxrfCalibrateDll.Checker.SubSystemFreqStdStatus();
                    // This one call fills the LO, RF and AllOk flags for both signal generators
                    // and both digitizers of this chassis; all the LO and reference reports below
                    // read from this structure.
                    status = AxrfCalibrateDll.Checker.Check10MHz(chassisIndex, ref SubsystemLoAndRfStatus);
                    if (!status.Success)
                        throw new WorkerException(status, string.Format("AxrfCalibrateDll.Checker.Check10MHz call failed for system {0}", chassisIndex + 1));
                    // OverallSuccess gathers the reference, through-cable and port-module results
                    // for SystemEnd; LO flags and attenuator results are reported but never folded
                    // into it.
                    bool OverallSuccess = true;

                    // A component must be both configured and supported for its LO result to be
                    // reported.
                    if (currentConfiguration.PrimarySourceConfigured && currentConfiguration.PrimarySource.Component.Supported)
                    {
                        backgroundWorker.ReportProgress(0, new CheckerUpdateEvent(chassisIndex, Connections.LoSource1, SubsystemLoAndRfStatus.sigGen1.LO));
                    }
                    if (currentConfiguration.SecondarySourceConfigured && currentConfiguration.SecondarySource.Component.Supported)
                    {
                        backgroundWorker.ReportProgress(0, new CheckerUpdateEvent(chassisIndex, Connections.LoSource2, SubsystemLoAndRfStatus.sigGen2.LO));
                    }
                    if (currentConfiguration.PrimaryDigitizerConfigured && currentConfiguration.PrimaryDigitizer.Component.Supported)
                    {
                        backgroundWorker.ReportProgress(0, new CheckerUpdateEvent(chassisIndex, Connections.LoMeasure1, SubsystemLoAndRfStatus.digitizer1.LO));
                    }
                    if (currentConfiguration.SecondaryDigitizerConfigured && currentConfiguration.SecondaryDigitizer.Component.Supported)
                    {
                        backgroundWorker.ReportProgress(0, new CheckerUpdateEvent(chassisIndex, Connections.LoMeasure2, SubsystemLoAndRfStatus.digitizer2.LO));
                    }
                    bool MeasureIsSourceDigitizer;

                    // There are two layouts: a primary digitizer of the SourceDigitizer type, or
                    // any other primary digitizer. Without a primary digitizer neither branch
                    // runs, and no reference result is reported or counted.
                    if (currentConfiguration.PrimaryDigitizerConfigured &&
                        currentConfiguration.PrimaryDigitizer.Component.IsComponentType(Chassis.ComponentType.SourceDigitizer))
                    {
                        // When the primary digitizer and the primary source are different
                        // components, the reference link between them is judged by the digitizer's
                        // RF flag if its clock is daisy-chained, and by the first generator's RF
                        // flag otherwise.
                        if (currentConfiguration.PrimaryDigitizer.Component != currentConfiguration.PrimarySource.Component)
                        {
                            if (currentConfiguration.PrimaryDigitizer.Clock == ConfiguredChassis.SignalComponent.ExternalClock.DaisyChain)
                            { //Internally synchronized
                                backgroundWorker.ReportProgress(0, new CheckerUpdateEvent(chassisIndex, Connections.RefSource1Measure1, SubsystemLoAndRfStatus.digitizer1.RF));
                                OverallSuccess &= SubsystemLoAndRfStatus.digitizer1.RF;
                            }
                            else
                            { //Externally synchronized
                                backgroundWorker.ReportProgress(0, new CheckerUpdateEvent(chassisIndex, Connections.RefSource1Measure1, SubsystemLoAndRfStatus.sigGen1.RF));
                                OverallSuccess &= SubsystemLoAndRfStatus.sigGen1.RF;
                            }
                        }
                        else
                        { // INTERNAL source and measure are the same,
                            // One component acts as both source and measure, so the link is
                            // reported as passed without reading any flag, and OverallSuccess is
                            // unchanged.
                            backgroundWorker.ReportProgress(0, new CheckerUpdateEvent(chassisIndex, Connections.RefSource1Measure1, true));
                        }
                        if (currentConfiguration.SecondarySourceConfigured)
                        {
                            backgroundWorker.ReportProgress(0, new CheckerUpdateEvent(chassisIndex, Connections.RefSource1Source2, SubsystemLoAndRfStatus.sigGen2.RF));
                            OverallSuccess &= SubsystemLoAndRfStatus.sigGen2.RF;
                        }
                        if (currentConfiguration.SecondaryDigitizerConfigured)
                        {
                            backgroundWorker.ReportProgress(0, new CheckerUpdateEvent(chassisIndex, Connections.RefMeasure1Measure2, SubsystemLoAndRfStatus.digitizer2.RF));
                            OverallSuccess &= SubsystemLoAndRfStatus.digitizer2.RF;
                        }

 	                }
	                else if (currentConfiguration.PrimaryDigitizerConfigured)
 	                {
                        // Within this branch the primary digitizer is configured, so the value is
                        // true exactly when its clock is Reference; it decides which block below
                        // reports each cross link.
                        MeasureIsSourceDigitizer = ((currentConfiguration.PrimaryDigitizerConfigured
                                                     && (currentConfiguration.PrimaryDigitizer.Clock
                                                     == ConfiguredChassis.SignalComponent.ExternalClock.Reference)));
                        // With all four components configured, a Reference clock reports
                        // RefSource1Measure1 from sigGen1.RF in this block, RefSourceLo1Source2 in
                        // the secondary-source block and RefMeasureLo1Measure2 in the
                        // primary-digitizer block. Any other clock reports RefSourceLo1Source2
                        // here, RefSource1Measure1 from digitizer1.RF, and RefMeasureLo1Measure2
                        // in the secondary-digitizer block. Either way, each cross link is
                        // reported once.
                        if (currentConfiguration.PrimarySourceConfigured)
                        {
                            backgroundWorker.ReportProgress(0, new CheckerUpdateEvent(chassisIndex, Connections.RefSourceLo1, SubsystemLoAndRfStatus.sigGen1.RF));
                            OverallSuccess &= SubsystemLoAndRfStatus.sigGen1.RF;

                            if (MeasureIsSourceDigitizer)
                            {
                                backgroundWorker.ReportProgress(0, new CheckerUpdateEvent(chassisIndex, Connections.RefSource1Measure1, SubsystemLoAndRfStatus.sigGen1.RF));
                            }
                            else if (currentConfiguration.SecondarySourceConfigured)
                            {
                                backgroundWorker.ReportProgress(0, new CheckerUpdateEvent(chassisIndex, Connections.RefSourceLo1Source2, SubsystemLoAndRfStatus.sigGen2.RF));
                            }
                        }
                        if (currentConfiguration.SecondarySourceConfigured)
                        {
                            backgroundWorker.ReportProgress(0, new CheckerUpdateEvent(chassisIndex, Connections.RefSourceLo2, SubsystemLoAndRfStatus.sigGen2.RF));
                            // The event shows only the RF flag, but OverallSuccess takes AllOk, so
                            // SystemEnd can be false after this event showed a pass whenever RF is
                            // true and AllOk is false.
                            OverallSuccess &= SubsystemLoAndRfStatus.sigGen2.AllOk;

                            if (MeasureIsSourceDigitizer)
                            {
                                backgroundWorker.ReportProgress(0, new CheckerUpdateEvent(chassisIndex, Connections.RefSourceLo1Source2, SubsystemLoAndRfStatus.sigGen2.RF));
                            }
                        }

                        if (currentConfiguration.PrimaryDigitizerConfigured)
                        {
                            backgroundWorker.ReportProgress(0, new CheckerUpdateEvent(chassisIndex, Connections.RefMeasureLo1, SubsystemLoAndRfStatus.digitizer1.RF));
                            // As with the secondary source, the event shows the RF flag while
                            // OverallSuccess takes AllOk.
                            OverallSuccess &= SubsystemLoAndRfStatus.digitizer1.AllOk;

                            if (!MeasureIsSourceDigitizer)
                            {
                                backgroundWorker.ReportProgress(0, new CheckerUpdateEvent(chassisIndex, Connections.RefSource1Measure1, SubsystemLoAndRfStatus.digitizer1.RF));
                            }
                            else if (currentConfiguration.SecondaryDigitizerConfigured)
                            {
                                backgroundWorker.ReportProgress(0, new CheckerUpdateEvent(chassisIndex, Connections.RefMeasureLo1Measure2, SubsystemLoAndRfStatus.digitizer2.RF));
                            }
                        }

                        if (currentConfiguration.SecondaryDigitizerConfigured)
                        {
                            backgroundWorker.ReportProgress(0, new CheckerUpdateEvent(chassisIndex, Connections.RefMeasureLo2, SubsystemLoAndRfStatus.digitizer2.RF));
                            OverallSuccess &= SubsystemLoAndRfStatus.digitizer2.AllOk;

                            if (!MeasureIsSourceDigitizer)
                            {
                                backgroundWorker.ReportProgress(0, new CheckerUpdateEvent(chassisIndex, Connections.RefMeasureLo1Measure2, SubsystemLoAndRfStatus.digitizer2.RF));
                            }
                        }
                    }

                    // A reference failure ends the whole run here, not just this chassis: no
                    // SystemEnd is sent, and the worker completes normally rather than with an
                    // error.
                    if (!OverallSuccess)
                    {
                        backgroundWorker.ReportProgress(0, new CheckerUpdateEvent(chassisIndex, Connections.SystemEndReferenceFail, false));
                        return;
                    }

                    // This is the second cancellation point, after the reference stage and before
                    // the cable check.
                    if (backgroundWorker.CancellationPending)
                    {
                        workArgs.Cancel = true;
                        return;
                    }

                    List<AxrfCalibrateDll.Checker.CheckedObject> goodCheckedObjects = new List<AxrfCalibrateDll.Checker.CheckedObject>();
                    List<AxrfCalibrateDll.Checker.CheckedObject> badCheckedObjects  = new List<AxrfCalibrateDll.Checker.CheckedObject>();

                    // Measure channel 0 is always checked, even when no primary digitizer is
                    // configured; a secondary digitizer adds channel 1.
                    UInt16 numMeasureChannelsConfigured = (UInt16)(currentConfiguration.SecondaryDigitizerConfigured ? 2 : 1);
                    // UInt16.MaxValue means no measure channel has a working through line; the
                    // attenuator stage runs only once this has been set to 0 or 1.
                    UInt16 firstPwrMeasureChanIfAny     = UInt16.MaxValue;

                    for (UInt16 MeasureIndex = 0; MeasureIndex < numMeasureChannelsConfigured; MeasureIndex++)
                    {
                        List<AxrfCalibrateDll.Checker.CheckedObject> goodConnections =
                            new List<AxrfCalibrateDll.Checker.CheckedObject>();
                        List<AxrfCalibrateDll.Checker.CheckedObject> badConnections =
                            new List<AxrfCalibrateDll.Checker.CheckedObject>();
                        // Each call fills fresh lists, which are then appended to the combined
                        // lists without removing repeats, so the combined lists hold the results
                        // of every measure channel; the later checks only test whether an object
                        // is present.
                        status = AxrfCalibrateDll.Checker.CheckPortCables(chassisIndex, MeasureIndex, goodConnections, badConnections);
                        if (!status.Success)
                            throw new WorkerException(status, string.Format("AxrfCalibrateDll.Checker.CheckPortCables call failed for system {0}", chassisIndex + 1));
                        goodCheckedObjects.AddRange(goodConnections);
                        badCheckedObjects.AddRange(badConnections);
                    }

                    bool CertainlyAThroughConfiguration = false;
                    // A non-null Mux selects the RfSource1 and RfMeasure1 events and enables the
                    // port module check; without one, the Port1NoMux variants are reported and
                    // port modules are skipped.
                    bool OutputsAUsed                   = currentConfiguration.Mux != null;

                    if (currentConfiguration.PrimarySourceConfigured)
                    {
                        // A source passes if it has a through line to either measure channel. For
                        // example, with all four components configured and only
                        // coThrough_Source2Measure2 good, source 1 and measure 1 fail while source
                        // 2 and measure 2 pass, so OverallSuccess becomes false,
                        // CertainlyAThroughConfiguration becomes true and firstPwrMeasureChanIfAny
                        // becomes 1.
                        bool s1mOk = goodCheckedObjects.Contains(AxrfCalibrateDll.Checker.CheckedObject.
                                                    coThrough_Source1Measure1) ||
                                     goodCheckedObjects.Contains(AxrfCalibrateDll.Checker.CheckedObject.
                                                    coThrough_Source1Measure2);
                        if (OutputsAUsed)
                        {
                            backgroundWorker.ReportProgress(0, new CheckerUpdateEvent(chassisIndex, Connections.RfSource1, s1mOk));
                        }
                        else
                        {
                            backgroundWorker.ReportProgress(0, new CheckerUpdateEvent(chassisIndex, Connections.RfSource1Port1NoMux, s1mOk));
                        }
                        OverallSuccess                  &= s1mOk;
                        // A single working through line anywhere is enough to go on to the port
                        // module and attenuator stages.
                        CertainlyAThroughConfiguration  |= s1mOk;
                    }
                    if (currentConfiguration.SecondarySourceConfigured)
                    {
                        bool s2mOk = goodCheckedObjects.Contains(AxrfCalibrateDll.Checker.CheckedObject.
                                                    coThrough_Source2Measure1) ||
                                     goodCheckedObjects.Contains(AxrfCalibrateDll.Checker.CheckedObject.
                                                    coThrough_Source2Measure2);
                        backgroundWorker.ReportProgress(0, new CheckerUpdateEvent(chassisIndex, Connections.RfSource2, s2mOk));
                        OverallSuccess                  &= s2mOk;
                        CertainlyAThroughConfiguration  |= s2mOk;
                    }
                    if (currentConfiguration.PrimaryDigitizerConfigured)
                    {
                        bool s1s2m1Ok = goodCheckedObjects.Contains(AxrfCalibrateDll.Checker.CheckedObject.
                                                        coThrough_Source1Measure1) ||
                                        goodCheckedObjects.Contains(AxrfCalibrateDll.Checker.CheckedObject.
                                                        coThrough_Source2Measure1);
                        if (OutputsAUsed)
                        {
                            backgroundWorker.ReportProgress(0, new CheckerUpdateEvent(chassisIndex, Connections.RfMeasure1, s1s2m1Ok));
                        }
                        else
                        {
                            backgroundWorker.ReportProgress(0, new CheckerUpdateEvent(chassisIndex, Connections.RfMeasure1Port1NoMux, s1s2m1Ok));
                        }
                        OverallSuccess                  &= s1s2m1Ok;
                        CertainlyAThroughConfiguration  |= s1s2m1Ok;

                        // Measure channel 0 is preferred for the attenuator check whenever it has
                        // a through line.
                        if (s1s2m1Ok)
                            firstPwrMeasureChanIfAny = 0;
                    }
                    if (currentConfiguration.SecondaryDigitizerConfigured)
                    {
                        bool s1s2m2Ok = goodCheckedObjects.Contains(AxrfCalibrateDll.Checker.CheckedObject.
                                                        coThrough_Source1Measure2) ||
                                        goodCheckedObjects.Contains(AxrfCalibrateDll.Checker.CheckedObject.
                                                        coThrough_Source2Measure2);
                        backgroundWorker.ReportProgress(0, new CheckerUpdateEvent(chassisIndex, Connections.RfMeasure2, s1s2m2Ok));
                        OverallSuccess                  &= s1s2m2Ok;
                        CertainlyAThroughConfiguration  |= s1s2m2Ok;

                        // Channel 1 is chosen only when channel 0 gave no through line or no
                        // primary digitizer is configured.
                        if (s1s2m2Ok && (firstPwrMeasureChanIfAny == UInt16.MaxValue))
                            firstPwrMeasureChanIfAny = 1;
                    }
                     
                    // Without any through line the run ends here with SystemEndNoThroughLine; as
                    // with a reference failure, later chassis are skipped and the worker completes
                    // without an error.
                    if (!CertainlyAThroughConfiguration)
                    {   
                        backgroundWorker.ReportProgress(0, new CheckerUpdateEvent(chassisIndex, Connections.SystemEndNoThroughLine, false));
                        return;
                    }
                    
                    
                    if (OutputsAUsed)
                    {
                        // Walks consecutive CheckedObject values from coPortModule1, so those
                        // values must be contiguous. With RequiredPortModules of 3 it checks
                        // modules 1 to 3, reported as Port1 to Port3; with 0, the end lies before
                        // the start and nothing is checked.
                        for (AxrfCalibrateDll.Checker.CheckedObject PMChecked = AxrfCalibrateDll.Checker.CheckedObject.coPortModule1, endPMChecked = AxrfCalibrateDll.Checker.CheckedObject.coPortModule1 + currentConfiguration.RequiredPortModules - 1;
                            PMChecked <= endPMChecked; PMChecked = (AxrfCalibrateDll.Checker.CheckedObject)((int)PMChecked + 1))
                        {
                            bool PMGood = goodCheckedObjects.Contains(PMChecked);
                            backgroundWorker.ReportProgress(0, new CheckerUpdateEvent(chassisIndex, ParseDllConnection(PMChecked), PMGood));
                            // Port module results count toward OverallSuccess, so a missing module
                            // makes SystemEnd false while the run still continues.
                            OverallSuccess &= PMGood;
                        }
                    }
                        
                   
                    // This is the third cancellation point, before the attenuator check.
                    if (backgroundWorker.CancellationPending)
                    {
                        workArgs.Cancel = true;
                        return;
                    }

                    if (firstPwrMeasureChanIfAny != UInt16.MaxValue)
                    {
                        // goodCheckedObjects is replaced by a fresh list for the library to fill,
                        // with the earlier results passed in as input, so from here on it holds
                        // only what CheckPortAttenuators adds; badCheckedObjects keeps its earlier
                        // entries and is passed along as well.
                        List<AxrfCalibrateDll.Checker.CheckedObject> tempGoodList = goodCheckedObjects;
                        goodCheckedObjects = new List<AxrfCalibrateDll.Checker.CheckedObject>();
                        // The Q-type flag comes from this Checker's configuration field, which is
                        // the same object as Checker.configuration because Start passes this as
                        // the argument.
                        status = AxrfCalibrateDll.Checker.CheckPortAttenuators(chassisIndex, firstPwrMeasureChanIfAny, tempGoodList, goodCheckedObjects,
                                                                               badCheckedObjects, Configuration.IsQType(configuration.Type));
                        if (!status.Success)
                            throw new WorkerException(status, string.Format("AxrfCalibrateDll.Checker.CheckPortAttenuators call failed for system {0}", chassisIndex));


                        // Modules with two ports start from the Drpm range and all others from the
                        // Qrpm range, so this choice decides how ParseDllConnection spreads the
                        // results across the attenuator entries.
                        AxrfCalibrateDll.Checker.CheckedObject attenuator = (currentConfiguration.PortsPerModule == 2 ? AxrfCalibrateDll.Checker.CheckedObject.coDrpmAttenuator1_1 : AxrfCalibrateDll.Checker.CheckedObject.coQrpmAttenuator1_1);
                        // Walks TotalPorts consecutive values from the start value. For example,
                        // with 2 ports per module and 4 ports in total, it checks
                        // coDrpmAttenuator1_1 plus 0 to 3, reported as Attenuator1_1,
                        // Attenuator1_2, Attenuator2_1 and Attenuator2_2.
                        for (Int32 currentPort = 0; currentPort < currentConfiguration.TotalPorts; currentPort++)
                        {
                            bool AttenGood = goodCheckedObjects.Contains(attenuator);
                            // Only attenuators that the library placed in either list are
                            // reported, so one in neither list produces no event, and attenuator
                            // results never change OverallSuccess.
                            if (AttenGood || badCheckedObjects.Contains(attenuator))
                                backgroundWorker.ReportProgress(0, new CheckerUpdateEvent(chassisIndex, ParseDllConnection(attenuator), AttenGood));
                            attenuator = attenuator + 1;
                        }

                    }


                    // Reached only when the chassis passed its reference stage and had at least
                    // one through line; the flag still reflects any failed through cable or port
                    // module.
                    backgroundWorker.ReportProgress(0, new CheckerUpdateEvent(chassisIndex, Connections.SystemEnd, OverallSuccess));
                }
            }
        }
        #endregion

        // Private members
        #region Private members
        private Configuration configuration;
        private BackgroundWorker worker;
        private bool useAcl;
        #endregion
    }
}
