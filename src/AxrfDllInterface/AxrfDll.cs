/*
 * Wraps the native AfAxrf.dll entry points as static methods that return AxrfDllStatus. Most
 * public methods first check that each channel is 0 to 31 and, if not, return
 * BadParametersInternalError without calling the DLL. Otherwise they widen the UInt16 channel and
 * the DigitizerIndex enum to int, call the matching private extern, and wrap the native return
 * code. The calibration read and write methods loop over the subsystem count reported by the DLL.
 * The only shared state is the cached measure sample count, set by SetMeasureSamples and read by
 * GetMeasureSamples. GetErrorMessage turns a status into text, either from a fixed table or from
 * the DLL's own message strings.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using AxrfDllInterface;
using AxrfDllInterface.DllTypes;

namespace AxrfDllInterface
{
    #region public interface
    /// <summary>
    /// All members are static and the class holds no instance data, so it is used without
    /// construction; the cached sample count is the one value shared by every caller in the
    /// process.
    /// </summary>
    public class AxrfDll
    {
        /// <summary>
        /// Channel number that stands for "no channel".
        /// </summary>
        public const UInt16 InvalidChannel = 0xFFFF;

        #region Internal (non exported) Dll function prototypes
        /// <summary>
        /// Paired with DoGetErrorMsg: GetErrorMessage reads the reported length first, adds one,
        /// sizes the buffer from it, and treats a zero return from either call as success.
        /// </summary>
        [DllImport("AfAxrf.dll", EntryPoint = "afAXRF_GetErrorMsgLength", CallingConvention = CallingConvention.StdCall)]
        private static extern int DoGetErrorMsgLength(int errorCode, ref uint length);

        [DllImport("AfAxrf.dll", EntryPoint = "afAXRF_GetErrorMsg", CallingConvention = CallingConvention.StdCall)]
        private static extern int DoGetErrorMsg(int errorCode, StringBuilder buffer, uint length);

        /// <summary>
        /// The handle struct is passed by reference, so the native side receives the address of the
        /// caller's copy; the install and uninstall calls are paired around DoInitialize in
        /// Initialize_WithCallback.
        /// </summary>
        [DllImport("AfAXRF.dll", EntryPoint = "afAXRF_InstallCallBacks")]
        private static extern uint DoInstallCallBacks(ref CallBackHandles handles);

        [DllImport("AfAXRF.dll", EntryPoint = "afAXRF_UnInstallCallBacks")]
        private static extern uint DoUnInstallCallBacks(ref CallBackHandles handles);

        [DllImport("AfAXRF.dll", EntryPoint = "afAXRF_Initialize")]
        private static extern uint DoInitialize();

        [DllImport("AfAXRF.dll", EntryPoint = "afAXRF_Close", CallingConvention = CallingConvention.StdCall)]
        private static extern int DoClose();

        [DllImport("AfAXRF.dll", EntryPoint = "afAXRF_Isolate", CallingConvention = CallingConvention.StdCall)]
        private static extern uint DoIsolate(int channel);

        [DllImport("AfAXRF.dll", EntryPoint = "afAXRF_Source", CallingConvention = CallingConvention.StdCall)]
        private static extern uint DoSetSource(int channel, double sourceLevel, double freq);

        [DllImport("AfAXRF.dll", EntryPoint = "afAXRF_SourceTwoTone", CallingConvention = CallingConvention.StdCall)]
        private static extern uint DoSetSourceTwoTone(int channel, double sourceLevel_1, double freq_1, double sourceLevel_2, double freq_2);

        [DllImport("AfAxrf.dll", EntryPoint = "afAXRF_MeasureSetupIF", CallingConvention = CallingConvention.StdCall)]
        private static extern int DoMeasureSetupIF
        (
            int channel,
            int digitizerIndex,
            double measureLevel,
            double frequency
        );

        [DllImport("AfAxrf.dll", EntryPoint = "afAXRF_MeasureIFTriggerArm", CallingConvention = CallingConvention.StdCall)]
        private static extern int DoMeasureTriggerArm
        (
            int                 channel,
            int                 digitizerIndex,
            AXRF_TRIGGER_SOURCE  triggerSource,
            AXRF_TRIGGER_POLRATIY  edgeGatePolarity,
            double              timeOut
        );

        [DllImport("AfAxrf.dll", EntryPoint = "afAXRF_MeasureIF", CallingConvention = CallingConvention.StdCall)]
        private static extern int DoMeasureScalarIF
        (
            int             channel,
            int             digitizerIndex,
            ref double      result
        );
        /// <summary>
        /// The native order puts the data domain before the power result, and MeasureScalarIFArray
        /// reorders its own arguments to match. The array is passed without its length, so its size
        /// is left to the caller.
        /// </summary>
        [DllImport("AfAxrf.dll", EntryPoint = "afAXRF_MeasureIFWithSamples", CallingConvention = CallingConvention.StdCall)]
        private static extern int DoMeasureScalarArray
        (
            int                 channel,
            int                 digitizerIndex,
            AXRF_ARRAY_TYPE      dataDomain,
            ref double          power,
            double [] dataArray

        );

        /// <summary>
        /// numIQPoints is passed by reference and is forwarded straight from SetupScalarIQ, so
        /// whatever the native call writes reaches the caller's variable.
        /// </summary>
        [DllImport("AfAxrf.dll", EntryPoint = "afAXRF_MeasureSetupIQ", CallingConvention = CallingConvention.StdCall)]
        private static extern int DoMeasureSetupIQ
        (
            int         channel,
            int    digitizerIndex,
            double      measureLevel,
            double      measureFrequency,
            double      sampleFrequency,
            double      rbw,
            double      measurementSpan,
            ref uint     numIQPoints
        );

        [DllImport("AfAxrf.dll", EntryPoint = "afAXRF_MeasureIQTriggerArm", CallingConvention = CallingConvention.StdCall)]
        private static extern int DoMeasureIQTriggerArm
        (
            int                 channel,
            int    digitizerIndex,
            int                 numberOfPoints,
            AXRF_TRIGGER_SOURCE  triggerSource,
            AXRF_TRIGGER_POLRATIY  edgeGatePolarity,
            double              timeOut
        );

        [DllImport("AfAxrf.dll", EntryPoint = "afAXRF_MeasureIQ", CallingConvention = CallingConvention.StdCall)]
        private static extern int DoMeasureIQ
        (
            int             channel,
            int    digitizerIndex,
            ref double      power
        );

        /// <summary>
        /// The native count is an int, and GetNumberOfIQTraceDataPoints converts it to and from the
        /// uint the public method exposes.
        /// </summary>
        [DllImport("AfAxrf.dll", EntryPoint = "afAXRF_GetNumberOfIQTraceDataPoints", CallingConvention = CallingConvention.StdCall)]
        private static extern int DoGetNumberOfIQTraceDataPoints
        (
            int             channel,
            int    digitizerIndex,
            ref int          numPoints
        );
        /// <summary>
        /// numPoints is taken from the array length in GetIQTraceData, and both arrays are handed
        /// over as their first elements.
        /// </summary>
        [DllImport("AfAxrf.dll", EntryPoint = "afAXRF_GetIQTraceData", CallingConvention = CallingConvention.StdCall)]
        private static extern int DoGetIQTraceData
        (
            int             channel,
            int    digitizerIndex,
            double [] xData,
            double [] yData,
            uint   numPoints
        );

        [DllImport("AfAxrf.dll", EntryPoint = "afAXRF_MeasureSparametersSetup", CallingConvention = CallingConvention.StdCall)]
        private static extern int DoMeasureSparametersSetup
        (
            int                         channel,
            int            digitizerIndex,
            double                      sourceLevel,
            double                      measureLevel,
            double                      freq
        );

        /// <summary>
        /// results is a single ComplexNumber by reference, and MeasureSparametersArray supplies the
        /// first element of a caller array for it.
        /// </summary>
        [DllImport("AfAxrf.dll", EntryPoint = "afAXRF_MeasureSparameters", CallingConvention = CallingConvention.StdCall)]
        private static extern int DoMeasureSparametersArray
        (
            int                         channel,
            int            digitizerIndex,
            AXRF_SPARAM_FORMAT           format,
            ref ComplexNumber            results,
            double []                   rawDataArray
        );

        [DllImport("AfAxrf.dll", EntryPoint = "afAXRF_MeasureReturnLossSetup", CallingConvention = CallingConvention.StdCall)]
        private static extern int DoMeasureReturnLossSetup
        (
            int                         channel,
            int            digitizerIndex,
            double                      sourceLevel,
            double                      freq
        );

        [DllImport("AfAxrf.dll", EntryPoint = "afAXRF_MeasureReturnLoss", CallingConvention = CallingConvention.StdCall)]
        private static extern int DoMeasureReturnLossArray
        (
            int                         channel,
            int            digitizerIndex,
            AXRF_RL_FORMAT               format,
            ref ComplexNumber            rlResults,
            double []                   rlArray
        );

        [DllImport("AfAxrf.dll", EntryPoint = "afAXRF_MeasureNoiseFigureSetup", CallingConvention = CallingConvention.StdCall)]
        private static extern int DoMeasureNoiseFigureSetup
        (
            int      sourceChannel,
            int      measureChannel,
            int     digitizerIndex,
            double   frequency,
            int      numberPoints
        );

        [DllImport("AfAxrf.dll", EntryPoint = "afAXRF_MeasureNoiseFigureYFactor", CallingConvention = CallingConvention.StdCall)]
        private static extern int DoMeasureNoiseFigureYfactor
        (
            int sourceChannel,
            int measureChannel,
            int digitizerIndex,
            int aveCount,
            ref double noiseFigure,
            ref double noiseGain
        );


        [DllImport("AfAxrf.dll", EntryPoint = "afAXRF_SetFastPowerMode", CallingConvention = CallingConvention.StdCall)]
        private static extern int DoSetFastPowerMode(int digitizerIndex, int state);

        [DllImport("AfAxrf.dll", EntryPoint = "afAXRF_SetFastPowerSampleFrequency", CallingConvention = CallingConvention.StdCall)]
        private static extern int DoSetFastPowerSampleFrequency(int measureChannel, int digitizerIndex, double sampleFrequency);

        [DllImport("AfAxrf.dll", EntryPoint = "afAXRF_ReferencePlaneExtensionEnable", CallingConvention = CallingConvention.StdCall)]
        private static extern int DoReferencePlaneExtensionEnable(int enable);

        [DllImport("AfAxrf.dll", EntryPoint = "afAXRF_ResetRfPortModule", CallingConvention = CallingConvention.StdCall)]
        private static extern int DoResetRfPortModule(int channel);

        /// <summary>
        /// Gives the subsystem count that WriteCalFactors and ReadCalFactors iterate over, from
        /// index 0 up to one below this value.
        /// </summary>
        [DllImport("AfAxrf.dll", EntryPoint = "afAXRF_GetNumSubSystems", CallingConvention = CallingConvention.StdCall)]
        private static extern int afAXRF_GetNumSubSystems();

        /// <summary>
        /// Any of the three builders may be null when called from WriteCalFactors, and a null
        /// StringBuilder marshals as a null pointer.
        /// </summary>
        [DllImport("AfAxrf.dll", EntryPoint = "afAXRF_WriteCalData", CallingConvention = CallingConvention.StdCall)]
        private static extern int DoWriteCalFactors(int subsystem,
                                            StringBuilder scalarCalFile,
                                            StringBuilder vectorCalFile,
                                            StringBuilder noiseCalFile);

        [DllImport("AfAxrf.dll", EntryPoint = "afAXRF_ClearCalData", CallingConvention = CallingConvention.StdCall)]
        private static extern int DoClearCalFactors(int subSystemIndex, AXRF_CALFACTOR whichFactors);

        [DllImport("AfAxrf.dll", EntryPoint = "afAXRF_ReadCalData", CallingConvention = CallingConvention.StdCall)]
        private static extern int DoReadCalFactors(int subSystem, StringBuilder scalarCalFile, StringBuilder vectorCalFile, StringBuilder noiseCalFile);

        [DllImport("AfAxrf.dll", EntryPoint = "afAXRF_SetMeasureSamples", CallingConvention = CallingConvention.StdCall)]
        private static extern int DoSetMeasureSamples(int digitizerIndex, uint samples);
        #endregion

        #region Retrieve text messages
        /// <summary>
        /// Builds the text for a status. code decides the path and supplies the fallback name,
        /// while givenStatus is the raw value sent to the DLL's message lookup. On every path
        /// message is assigned, so the caller's variable is always overwritten.
        /// </summary>
        public static void GetErrorMessage(AxrfDllStatus.ErrorCode code, int givenStatus, ref String message)
        {
            // Codes at or below -6000 are answered from the fixed table below, and the DLL is not
            // asked for their text.
            if ((int)code <= -6000)
            {
                switch (code)
                {
                    case AxrfDllStatus.ErrorCode.afAXRF_eInternalError:
                        message = "Internal error";
                        break;
                    case AxrfDllStatus.ErrorCode.afAXRF_eIncorrectTaskInternalError:
                        message = "Internal error: Incorrect task";
                        break;
                    case AxrfDllStatus.ErrorCode.afAXRF_eAlreadyBusyInternalError:
                        message = "Internal error: Already busy";
                        break;
                    case AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError:
                        message = "Internal error: Bad parameters";
                        break;
                    case AxrfDllStatus.ErrorCode.afAXRF_eFailToLoadLibrary:
                        message = "Internal error: Failed to load library";
                        break;
                    case AxrfDllStatus.ErrorCode.afAXRF_eInvalidConfiguration:
                        message = "Internal error: Invalid configuration";
                        break;
                    case AxrfDllStatus.ErrorCode.afAXRF_eInitialisationError:
                        message = "Internal error: Initialisation error";
                        break;
                    case AxrfDllStatus.ErrorCode.afAXRF_eFastPowerNotSupported:
                        message = "Internal error: Fast power not supported";
                        break;

                    // Any other code in this range gets its enum member name, or its plain number
                    // if the enum defines no member with that value.
                    default:
                        message = code.ToString();
                        break;
                }
                return;
            }

            // From here on the DLL is asked about givenStatus, and code only supplies the fallback
            // text if the DLL cannot answer.
            uint length = 0;
            // A non-zero return from the length query skips straight to the enum-name fallback.
            if (DoGetErrorMsgLength(givenStatus, ref length) == 0)
            {
                // We need to make this bigger to provide room for
                // the NULL terminator
                length++;
                // For example, if the DLL reports a length of 20, length becomes 21; the builder
                // gets capacity 21, and 21 is also passed as the buffer size in the next call.
                StringBuilder msg = new StringBuilder((int)length);
                if (DoGetErrorMsg(givenStatus, msg, length) == 0)
                {
                    message = msg.ToString();
                    return;
                }
                else
                {
                    // The length was known but fetching the text failed, so the enum name is used
                    // instead.
                    message = code.ToString();
                    return;
                }
            }

            message = code.ToString();
            return;
        }
        #endregion

        #region Initialization
        /// <summary>
        /// Cached sample count. It starts at 2048 and is replaced only when SetMeasureSamples
        /// succeeds. There is one value for all digitizers, so the last successful call wins
        /// whichever digitizer it targeted.
        /// </summary>
        private static uint gCurrentMeasureSamples = 2048;

        /// <summary>
        /// handles arrives as a copy, and that copy's address goes to the native side. install
        /// chooses between the install and uninstall entry points, and the native return is wrapped
        /// as it is.
        /// </summary>
        public static AxrfDllStatus SetCallbacks(CallBackHandles handles, bool install)
        {
            if (install)
                return new AxrfDllStatus(DoInstallCallBacks(ref handles));
            else
                return new AxrfDllStatus(DoUnInstallCallBacks(ref handles));
        }

        /// <summary>
        /// Installs a callback set holding only the boot progress callback, runs native
        /// initialization, then removes the callbacks again, so progress is reported only during
        /// DoInitialize.
        /// </summary>
        public static AxrfDllStatus Initialize_WithCallback(ProgressStateCallbackFunction bootProgressCallback)
        {
            try
            {
                // Set up callbacks
                CallBackHandles callbackHandles = new CallBackHandles();
                // The dialog response slot is passed as null, so only progress reporting is
                // installed.
                callbackHandles.DialogResponseFunc = null;
                callbackHandles.ProgressStateFunc = bootProgressCallback;

                // If installing fails, initialization is not attempted and the failing install
                // status is returned.
                AxrfDllStatus status = SetCallbacks(callbackHandles, true);
                if (status.Success)
                {
                    status = new AxrfDllStatus(DoInitialize());
                    // The uninstall result is dropped, so the returned status is the one from
                    // DoInitialize. Because callbackHandles is still used here, the delegate it
                    // holds stays reachable for the whole of DoInitialize.
                    SetCallbacks(callbackHandles, false);
                }
                return status;
            }
            catch (Exception ex)
            {
                // The match is on message text and is case-sensitive: a message containing "load"
                // maps to FailToLoadLibrary, and anything else maps to UnknownError. In both cases
                // the exception is stored in the returned status.
                if (ex.Message.Contains("load"))
                    return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eFailToLoadLibrary, ex);

                return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eUnknownError, ex);
            }
        }

        public static AxrfDllStatus Close()
        {
            return new AxrfDllStatus(DoClose());
        }
        #endregion

        #region Scalar Control
        public static AxrfDllStatus Isolate(UInt16 channel)
        {
            // Valid channels are 0 to 31. Anything above, including InvalidChannel, returns
            // BadParametersInternalError without touching the DLL, and the same check opens every
            // channel-taking method below.
            if (channel > 31)
                return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);

            // The UInt16 widens to int with no loss of value, matching the native int parameter.
            int ch = channel;
            return new AxrfDllStatus(DoIsolate(ch));
        }

        public static AxrfDllStatus SetScalarSource(UInt16 channel, double sourceLevel, double freq)
        {
            if (channel > 31)
                return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);

            int ch = channel;
            return new AxrfDllStatus(DoSetSource(ch, sourceLevel, freq));
        }

        public static AxrfDllStatus SetScalarSourceTwoTone(UInt16 channel, double sourceLevel_1, double freq_1, double sourceLevel_2, double freq_2)
        {
            if (channel > 31)
                return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);

            int ch = channel;
            return new AxrfDllStatus(DoSetSourceTwoTone(ch, sourceLevel_1, freq_1, sourceLevel_2, freq_2));
        }
        public static AxrfDllStatus SetupScalarIF(UInt16 channel, DigitizerIndex digitizer, double measureLevel, double frequency)
        {
            if (channel > 31)
                return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);

            int ch = channel;
            // The numeric value of the DigitizerIndex enum member is what the DLL receives as the
            // digitizer index.
            int digitizerIndex = (int)digitizer;
            return new AxrfDllStatus(DoMeasureSetupIF(ch, digitizerIndex, measureLevel, frequency));
        }

        public static AxrfDllStatus ArmScalarIFMeasureTrigger
        (
            UInt16              channel,
            DigitizerIndex      digitizer,
            AXRF_TRIGGER_SOURCE  triggerSource,
            AXRF_TRIGGER_POLRATIY  edgeGatePolarity,
            double              timeOut
        )
        {
            if (channel > 31)
                return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);

            int ch = channel;
            int digitizerIndex = (int)digitizer;
            return new AxrfDllStatus(DoMeasureTriggerArm(ch, digitizerIndex, triggerSource, edgeGatePolarity, timeOut));
        }

        public static AxrfDllStatus MeasureScalarIF(UInt16 channel, DigitizerIndex digitizer, ref double result)
        {
            if (channel > 31)
                return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);

            int ch = channel;
            int digitizerIndex = (int)digitizer;
            return new AxrfDllStatus(DoMeasureScalarIF(ch, digitizerIndex, ref result));
        }

        /// <summary>
        /// result receives the scalar power, and dataArray is forwarded without any length check.
        /// Its required size therefore depends on what the caller asks for through type.
        /// </summary>
        public static AxrfDllStatus MeasureScalarIFArray
        (
            UInt16              channel,
            DigitizerIndex      digitizer,
            ref double          result,
            Double []           dataArray,
            AXRF_ARRAY_TYPE      type
        )
        {
            if (channel > 31)
                return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);

            int ch = channel;
            int digitizerIndex = (int)digitizer;
            // type is passed before result here because that is the native parameter order, even
            // though the public signature lists it last.
            return new AxrfDllStatus(DoMeasureScalarArray(ch, digitizerIndex, type, ref result, dataArray));
        }

        /// <summary>
        /// samplePoints is both input and output: the caller's value goes to the DLL, and whatever
        /// the DLL writes back replaces it.
        /// </summary>
        public static AxrfDllStatus SetupScalarIQ
        (
            UInt16              channel,
            DigitizerIndex      digitizer,
            double              measureLevel,
            double              measureFrequency,
            double              sampleFrequency,
            double              rbw,
            double              measurementSpan,
            ref uint            samplePoints
        )
        {
            if (channel > 31)
                return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);

            int ch = channel;
            int digitizerIndex = (int)digitizer;
            return new AxrfDllStatus(DoMeasureSetupIQ(ch,
                                                     digitizerIndex,
                                                     measureLevel,
                                                     measureFrequency,
                                                     sampleFrequency,
                                                     rbw,
                                                     measurementSpan,
                                                    ref samplePoints));
        }

        public static AxrfDllStatus ArmScalarIQMeasureTrigger
        (
            UInt16              channel,
            DigitizerIndex      digitizer,
            uint                samplePoints,
            AXRF_TRIGGER_SOURCE  triggerSource,
            AXRF_TRIGGER_POLRATIY  edgeGatePolarity,
            double              timeOut
        )
        {
            if (channel > 31)
                return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);

            int ch = channel;
            int digitizerIndex = (int)digitizer;
            // The uint point count is cast to the int that the native trigger-arm call takes.
            int numPoints = (int)samplePoints;
            return new AxrfDllStatus(DoMeasureIQTriggerArm(ch, digitizerIndex, numPoints, triggerSource, edgeGatePolarity, timeOut));

        }

        public static AxrfDllStatus MeasureScalarIQ(UInt16 channel, DigitizerIndex digitizer, ref double power)
        {
            if (channel > 31)
                return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);

            int ch = channel;
            int digitizerIndex = (int)digitizer;
            return new AxrfDllStatus(DoMeasureIQ(ch, digitizerIndex, ref power));
        }

        /// <summary>
        /// The incoming points value is copied into the native int. It is written back only on
        /// success, so on a native failure or a rejected channel the caller's variable keeps its
        /// old value.
        /// </summary>
        public static AxrfDllStatus GetNumberOfIQTraceDataPoints(UInt16 channel, DigitizerIndex digitizer, ref uint points)
        {
            if (channel > 31)
                return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);

            int ch = channel;
            int digitizerIndex = (int)digitizer;
            int numberOfPoints = (int)points;
            AxrfDllStatus status = new AxrfDllStatus(DoGetNumberOfIQTraceDataPoints(ch, digitizerIndex, ref numberOfPoints));
            if (status.Success)
                points = (uint)numberOfPoints;

            return status;
        }

        /// <summary>
        /// The arrays form x/y pairs of equal length, and that common length becomes the point
        /// count. For example, two 1024-element arrays request 1024 points.
        /// </summary>
        public static AxrfDllStatus GetIQTraceData(UInt16 channel, DigitizerIndex digitizer, Double[] xData, Double[] yData)
        {
            if (channel > 31)
                return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);

            // Unequal lengths are rejected before the DLL is called. A null array throws
            // NullReferenceException here instead of returning a status.
            if (xData.Length != yData.Length)
                return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);

            int ch = channel;
            int digitizerIndex = (int)digitizer;
            uint numberOfPoints = (uint)yData.Length;
            return new AxrfDllStatus(DoGetIQTraceData(ch, digitizerIndex, xData, yData, numberOfPoints));
        }

        public static AxrfDllStatus MeasureSparametersSetup
        (
            UInt16                      channel,    // Channel to which the signal is applied
            DigitizerIndex              digitizer,
            double                      sourceLevel,
            double                      measureLevel,
            double                      freq
        )
        {
            if (channel > 31)
                return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);

            int ch = channel;
            int digitizerIndex = (int)digitizer;
            return new AxrfDllStatus(DoMeasureSparametersSetup(ch, digitizerIndex, sourceLevel, measureLevel, freq));
        }

        /// <summary>
        /// Unlike MeasureReturnLossArray, the results come as an array, but the DLL sees only a
        /// reference to its first element.
        /// </summary>
        public static AxrfDllStatus MeasureSparametersArray
        (
            UInt16                      channel,    // Channel to which the signal is applied
            DigitizerIndex              digitizer,
            AXRF_SPARAM_FORMAT           format,
            ComplexNumber []            results,
            double []                   rawDataArray
        )
        {
            if (channel > 31)
                return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);

            int ch = channel;
            int digitizerIndex = (int)digitizer;
            // Taking results[0] by reference means an empty array throws IndexOutOfRangeException,
            // and a null array throws NullReferenceException, before the native call runs.
            return new AxrfDllStatus(DoMeasureSparametersArray(ch, digitizerIndex, format, ref results[0], rawDataArray));
        }

        public static AxrfDllStatus MeasureReturnLossSetup
        (
            UInt16                      channel,    // Channel to which the signal is applied
            DigitizerIndex              digitizer,
            double                      sourceLevel,
            double                      freq
        )
        {
            if (channel > 31)
                return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);

            int ch = channel;
            int digitizerIndex = (int)digitizer;
            return new AxrfDllStatus(DoMeasureReturnLossSetup(ch, digitizerIndex, sourceLevel, freq));
        }

        /// <summary>
        /// Unlike the S-parameter version, the result is a single ComplexNumber passed through by
        /// reference to the DLL.
        /// </summary>
        public static AxrfDllStatus MeasureReturnLossArray
        (
            UInt16                      channel,    // Channel to which the signal is applied
            DigitizerIndex              digitizer,
            AXRF_RL_FORMAT               format,
            ref ComplexNumber           results,
            double []                   rlArray
        )
        {
            if (channel > 31)
                return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);

            int ch = channel;
            int digitizerIndex = (int)digitizer;
            return new AxrfDllStatus(DoMeasureReturnLossArray(ch, digitizerIndex, format, ref results, rlArray));
        }

        /// <summary>
        /// Both the source and the measure channel must be in 0 to 31. If either is out of range,
        /// the call is refused before the uint point count is converted for the native int
        /// parameter.
        /// </summary>
        public static AxrfDllStatus MeasureNoiseFigureSetup(UInt16 sourceChannel, UInt16 measureChannel, DigitizerIndex digitizer, double frequency, uint numberPoints)
        {
            if (sourceChannel > 31 || measureChannel > 31)
                return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);

            int numPoints = (int)numberPoints;
            Int32 source = sourceChannel;
            Int32 measure = measureChannel;
            int digitizerIndex = (int)digitizer;
            return new AxrfDllStatus(DoMeasureNoiseFigureSetup(source, measure, digitizerIndex, frequency, numPoints));
        }

        /// <summary>
        /// noiseFigure and noiseGain are both passed by reference and filled by the native call.
        /// The average count is cast from uint to the native int.
        /// </summary>
        public static AxrfDllStatus MeasureNoiseFigureYfactor(UInt16 sourceChannel, UInt16 measureChannel, DigitizerIndex digitizer, uint aveCount, ref double noiseFigure, ref double noiseGain)
        {
            if (sourceChannel > 31 || measureChannel > 31)
                return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);

            int averageCount = (int)aveCount;
            Int32 source = sourceChannel;
            Int32 measure = measureChannel;
            int digitizerIndex = (int)digitizer;
            return new AxrfDllStatus(DoMeasureNoiseFigureYfactor(source, measure, digitizerIndex, averageCount, ref noiseFigure, ref noiseGain));
        }

        /// <summary>
        /// This method takes no channel, so there is no range check, and the bool is sent as 1 or
        /// 0.
        /// </summary>
        public static AxrfDllStatus SetFastPowerMode(DigitizerIndex digitizer, bool enabled)
        {
            int digitizerIndex = (int)digitizer;
            int state = enabled ? 1 : 0;
            int dllStatus = DoSetFastPowerMode(digitizerIndex, state);
            // A native return of -1 is reported as FastPowerNotSupported, and every other return
            // is wrapped unchanged.
            if (dllStatus == -1)
                return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eFastPowerNotSupported);

            return new AxrfDllStatus(dllStatus);
        }

        public static AxrfDllStatus SetFastPowerSampleFrequency(UInt16 channel, DigitizerIndex digitizer, double sampleFrequency)
        {
            if (channel > 31)
                return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);

            int ch = channel;
            int digitizerIndex = (int)digitizer;
            return new AxrfDllStatus(DoSetFastPowerSampleFrequency(ch, digitizerIndex, sampleFrequency));
        }

        /// <summary>
        /// The bool is sent as 1 for enabled and 0 for disabled, and the native return is wrapped
        /// unchanged.
        /// </summary>
        public static AxrfDllStatus ReferencePlaneExtensionEnable(bool enable)
        {
            return new AxrfDllStatus(DoReferencePlaneExtensionEnable(enable == true ? 1 : 0));
        }

        public static AxrfDllStatus ResetRfPortModule(UInt16 channel)
        {
            if (channel > 31)
                return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);
 
            // The UInt16 channel is widened implicitly to the native int parameter.
            return new AxrfDllStatus(DoResetRfPortModule(channel));
        }

        public static AxrfDllStatus SetRunMode(AXRF_RUN_MODE mode)
        {
            return new AxrfDllStatus();
        }

        /// <summary>
        /// Sends the same three calibration file names to every subsystem in turn, stopping at the
        /// first failure.
        /// </summary>
        public static AxrfDllStatus WriteCalFactors(string scalarCalFile, string vectorCalFile, string noiseCalFile)
        {
            // A null or empty name leaves its builder null, which marshals as a null pointer. That
            // part of the calibration data is then sent to the DLL with no name.
            StringBuilder scalarFile = null;
            if (!String.IsNullOrEmpty(scalarCalFile))
            {
                // 256 is only the starting capacity; a longer name still fits because Append grows
                // the builder.
                scalarFile = new StringBuilder(256);
                scalarFile.Append(scalarCalFile);
            }
            StringBuilder vectorFile = null;
            if (!String.IsNullOrEmpty(vectorCalFile))
            {
                vectorFile = new StringBuilder(256);
                vectorFile.Append(vectorCalFile);
            }
            StringBuilder noiseFile = null;
            if (!String.IsNullOrEmpty(noiseCalFile))
            {
                noiseFile = new StringBuilder(256);
                noiseFile.Append(noiseCalFile);
            }

            AxrfDllStatus status = new AxrfDllStatus();
            // Subsystems 0 to n-1 are written in order, and the loop ends at the first
            // unsuccessful status, which is returned. If n is zero or less, the
            // default-constructed status is returned untouched.
            int n = afAXRF_GetNumSubSystems();
            for (int i = 0; i < n && status.Success; i++)
            {
                status = new AxrfDllStatus(DoWriteCalFactors(i, scalarFile, vectorFile, noiseFile));
            }

            return status;
        }

        public static AxrfDllStatus ClearCalFactors(AXRF_CALFACTOR factorType)
        {
            // Only subsystem 0 is cleared, whereas the read and write methods visit every
            // subsystem the DLL reports.
            return new AxrfDllStatus(DoClearCalFactors(0, factorType));
        }

        /// <summary>
        /// Unlike WriteCalFactors, all three builders are always created. A null or empty name
        /// becomes an empty string rather than a null pointer, since appending null adds nothing.
        /// </summary>
        public static AxrfDllStatus ReadCalFactors(string scalarCalFile, string vectorCalFile, string noiseCalFile)
        {
            StringBuilder scalarFile = new StringBuilder(256);
            StringBuilder vectorFile = new StringBuilder(256);
            scalarFile.Append(scalarCalFile);
            vectorFile.Append(vectorCalFile);

            StringBuilder noiseFile = new StringBuilder(256);
            noiseFile.Append(noiseCalFile);

            AxrfDllStatus status = new AxrfDllStatus();
            int n = afAXRF_GetNumSubSystems();
            // As in WriteCalFactors, the loop visits subsystems in order and returns the first
            // failing status, or the last successful one.
            for (int i = 0; i < n && status.Success; i++)
            {
                status = new AxrfDllStatus(DoReadCalFactors(i, scalarFile, vectorFile, noiseFile));
            }

            return status;

        }

        /// <summary>
        /// Rounds samples down to a power of two before sending it. For 3000, pow walks 2, 4, ...,
        /// 2048, 4096, then steps back to 2048. For 2048 it stops on the exact match. For 1 or 0
        /// the result is 1, because pow starts at 2 and halves once.
        /// </summary>
        public static AxrfDllStatus SetMeasureSamples(DigitizerIndex digitizer, uint samples)
        {
            // Ensure it is a power of 2
             uint pow = 2;
            while (pow <= UInt32.MaxValue)
            {
                // Exact match
                if (pow == samples)
                    break;

                // Current power is greater than, use one lower
                if (pow > samples)
                {
                    // Shifting right by one undoes the last doubling, giving the largest power of
                    // two below samples.
                    pow = (pow >> 1);
                    break;
                }
                pow = (pow << 1);
            }
            int digitizerIndex = (int)digitizer;
            // The rounded value, not the caller's original number, is what reaches the DLL and, on
            // success, the cache.
            AxrfDllStatus status = new AxrfDllStatus(DoSetMeasureSamples(digitizerIndex, pow));
            // The cache changes only on success, so after a failure GetMeasureSamples still
            // reports the previous count.
            if (status.Success)
                gCurrentMeasureSamples = pow;

            return status;
        }

        /// <summary>
        /// Returns the cached count without asking the DLL. It reflects the last successful
        /// SetMeasureSamples in this process, or 2048 before any such call.
        /// </summary>
        public static uint GetMeasureSamples()
        {
            return gCurrentMeasureSamples;
        }
        #endregion



    }
    #endregion
}
