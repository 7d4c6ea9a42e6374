using System;
using System.Linq;

namespace AxrfDllInterface
{
    /// <summary>
    /// Status results returned by the AXRF DLL functions
    /// </summary>
    public class AxrfDllStatus
    {
        public AxrfDllStatus()
        {
            // A default status is a success with raw value 0 and no inner exception.
            Reset();
        }

        public AxrfDllStatus(ErrorCode status)
        {
            // The AutoCal success code is folded into afAXRF_eNoError so Success treats both as
            // success, while givenStatus keeps -5000.
            if (status == ErrorCode.afAXRF_eAclOk)
                result = ErrorCode.afAXRF_eNoError;
            else
                result = status;

            givenStatus = (int)status;
            // Any ErrorCode value, even a cast number that is not a member, is taken as recognised
            // here. Only the integer constructors check membership.
            unrecognised = false;
        }

        public AxrfDllStatus(ErrorCode status, Exception innerException)
        {
            // With an exception attached the status must not read as success, so both success
            // codes are replaced by afAXRF_eUnknownError. givenStatus still keeps the raw value,
            // and that value decides the text in Error.
            if (status == ErrorCode.afAXRF_eAclOk || (int)status == 0)
                result = ErrorCode.afAXRF_eUnknownError;
            else
                result = status;

            givenStatus = (int)status;
            unrecognised = false;

            this.innerException = innerException;
        }

        public AxrfDllStatus(AxrfDllStatus status, Exception innerException)
        {
            // Same rule as the constructor above: a successful status paired with an exception
            // becomes afAXRF_eUnknownError. status must not be null, because its fields are read
            // directly.
            if (status.result == ErrorCode.afAXRF_eAclOk || (int)status.result == 0)
                result = ErrorCode.afAXRF_eUnknownError;
            else
                result = status.result;

            // The raw value and the recognition flag carry over, so the message text and
            // Unrecognised follow the original status. Any inner exception held by status is
            // replaced by the new one, not chained to it.
            givenStatus = status.givenStatus;
            unrecognised = status.unrecognised;

            this.innerException = innerException;
        }

        public AxrfDllStatus(int status)
        {
            // Accepts any number. A value that is not a member is flagged and mapped, not
            // rejected.
            Parse(status);
        }

        public AxrfDllStatus(uint status)
        {
            // In an unchecked context, the C# default, values above int.MaxValue wrap to negative
            // numbers, so a code received as unsigned still matches the negative members. Example:
            // 0xFFFFFFFB becomes -5, afAXRF_eInvalidParameter.
            Parse((int)status);
        }

        /// <summary>
        /// Codes are grouped by range. 0 is success and -1 to -14 are general errors. Each further
        /// hundred (-100, -200 ... -1000) belongs to one area. The positive values are single-bit
        /// legacy initialisation codes. -5000 to -5006 are AutoCal codes, -6000 onward are runtime
        /// codes and -7000 is calibration. Error splits its text lookup at -5000, so a new member
        /// must go into the range that matches how its text is found.
        /// </summary>
        public enum ErrorCode
        {
            ///
            /// <summary>
            /// Everything is fine. Nothing wrong happend..
            /// </summary>
            ///
            afAXRF_eNoError = 0x00000000,

            ///
            /// <summary>
            /// Some unknown error has happened.
            /// </summary>
            ///
            afAXRF_eUnknownError = -1,

            ///
            /// <summary>
            /// The specified function is not implemented on a subsystem.
            /// </summary>
            ///
            afAXRF_eFunctionNotImplemented = -2,

            ///
            /// <summary>
            /// Either new or malloc has failed due to insufficient memory.
            /// </summary>
            ///
            afAXRF_eFailAllocMemory = -3,

            ///
            /// <summary>
            /// The specified buffer size is invalid. It should be nonzero positive integer. In the case of calibration results buffer size should meet software expectation.
            /// </summary>
            ///
            afAXRF_eInvalidBufferSize = -4,

            ///
            /// <summary>
            /// One of the parameter specified in the function call is invalid.
            /// </summary>
            ///
            afAXRF_eInvalidParameter = -5,

            ///
            /// <summary>
            /// Generally this error is meant for configuration or calibration operations that were aborted before completion.
            /// </summary>
            ///
            afAXRF_eOperationAborted = -6,

            ///
            /// <summary>
            /// This error indicates that the current configuration as selected using afAXRF_ConfigureSystem was invalid (subsystems not present or incorrectly configured are farmework does not match)
            /// </summary>
            ///
            afAXRF_eInvalidSystemConfiguration = -7,

            ///
            /// <summary>
            /// This error indicates invalid channel number.
            /// </summary>
            ///
            afAXRF_eInvalidChannelNumber = -8,

            ///
            /// <summary>
            /// This error indicates invalid subsystem number.
            /// </summary>
            ///
            afAXRF_eInvalidSubSystemNumber = -9,

            ///
            /// <summary>
            /// This error indicates that the requested results are not available yet (due to calibration incomplete or the frequency not having been set etc.)
            /// </summary>
            ///
            afAXRF_eResultNotAvailable = -10,

            ///
            /// <summary>
            /// This error indicates that the sampled channel is not allowed (due to frequency outside channel range).
            /// </summary>
            ///
            afAXRF_eChannelNotAllowed = -11,

            ///
            /// <summary>
            /// This error indicates incorrect configuration of the built-in freqyency standard.
            /// </summary>
            ///
            afAXRF_eInvalidFreqStdConfiguration = -12,

            ///
            /// <summary>
            /// This error indicates that the hardware does not support the requested feature.
            /// </summary>
            ///
            afAXRF_eFeatureNotSupported = -13,

            ///
            /// <summary>
            /// Error indicating an invalid digitzer number.
            /// </summary>
            ///
            afAXRF_eInvalidDigitizerNumber = -14,

            ///
            /// <summary>
            /// The specified subsystem was not initialized correctly. See subsytem layer errors.
            /// </summary>
            ///
            afAXRF_eSubSystemNotInitialized = -100,

            ///
            /// <summary>
            /// The source amplifier multiplexer
            /// </summary>
            ///
            afAXRF_eMuxNotFound = -101,

            ///
            /// <summary>
            /// The RF port module
            /// </summary>
            ///
            afAXRF_eRFPortModuleNotFound = -102,

            ///
            /// <summary>
            /// The RF signal generator
            /// </summary>
            ///
            afAXRF_eGeneratorNotFound = -103,

            ///
            /// <summary>
            /// The vector signal analyzer.
            /// </summary>
            ///
            afAXRF_eDigitizerNotFound = -104,

            ///
            /// <summary>
            /// The source amplifier mux initialize fail.
            /// </summary>
            ///
            afAXRF_eSourceMuxInitFail = -105,

            ///
            /// <summary>
            /// The measure mux initialize fail.
            /// </summary>
            ///
            afAXRF_eMeasMuxInitFail = -106,

            ///
            /// <summary>
            /// The rpm initialize fail.
            /// </summary>
            ///
            afAXRF_eRPMInitFail = -107,

            ///
            /// <summary>
            /// The vsa initialize fail.
            /// </summary>
            ///
            afAXRF_eVSAInitFail = -108,

            ///
            /// <summary>
            /// The vsg initialize fail.
            /// </summary>
            ///
            afAXRF_eVSGInitFail = -109,

            ///
            /// <summary>
            /// The cal device initialize fail.
            /// </summary>
            ///
            afAXRF_eCalDeviceInitFail = -110,

            ///
            /// <summary>
            /// needed for CXA remote generator interface
            /// </summary>
            ///
            afAXRF_eNIRFSGInitFail = -111,
            
            ///
            /// <summary>
            /// This indicates that the requested frequency is out of range
            /// </summary>
            ///
            afAXRF_eFreqOutOfRange = -200,

            ///
            /// <summary>
            /// This indicates that the requested level is out of range
            /// </summary>
            ///
            afAXRF_eLevelOutOfRange = -201,

            ///
            /// <summary>
            /// This indicates that the digitizer took too long to sample the signal. Please check cable connectivity and level settings.
            /// </summary>
            ///
            afAXRF_eTriggerTimedOut = -202,

            ///
            /// <summary>
            /// This indicates that the digitizer input was too high for it to handle. Please check the level setting.
            /// </summary>
            ///
            afAXRF_eDigitizerADCOverload = -203,

            ///
            /// <summary>
            /// An error occured when the DLL tried to use the power meter to
            //perform a fast power measurement.
            /// </summary>
            ///
            afAXRF_eFastPowerNotAvail = -204,

            ///
            /// <summary>
            ///This indicates that no samples were aquired at the given frequency and level. Check cable connectivity and input levels.
            /// </summary>
            ///
            afAXRF_eFastPowerFailed = -205,

            ///
            /// <summary>
            /// Cal source channel selection failed
            /// </summary>
            ///
            afAXRF_eInvalidSourceChannel = -206,

            ///
            /// <summary>
            /// Measure IQ not supported on this hardware (VXI)
            /// </summary>
            ///
            afAXRF_eMeasureIQNotSet = -207,

            ///
            /// <summary>
            /// Invalid operating mode
            /// </summary>
            ///
            afAXRF_eInvalidMeasureSetting = -208,

            ///
            /// <summary>
            /// The error indicates that the specified range index is out of range
            /// </summary>
            /// 
            afAXRF_eRangeIndexOOR = -300,

            ///
            /// <summary>
            /// This error indicates that the specified channel index is out of range
            /// </summary>
            ///
            afAXRF_eChannelIndexOOR = -301,

            ///
            /// <summary>
            /// This error indicates that the specified frequency index is out of range
            /// </summary>
            ///
            afAXRF_eFrequencyIndexOOR = -302,

            ///
            /// <summary>
            /// This error indicates that the channel requested is currently not available.
            /// </summary>
            ///
            afAXRF_eCalChannelNotAvailable = -303,

            ///
            /// <summary>
            /// This indicates that afAXRF_InitializeCalSession was not called. afAXRF_InitializeCalSession() should be called prior to most calibration functions.
            /// </summary>
            ///
            afAXRF_eCalSessionNotInitialized = -304,

            ///
            /// <summary>
            /// This error indicates that the calibration process failed, reference plane data was not calculated
            /// </summary>
            ///
            afAXRF_eCalNoiseRefFailed = -305,

            ///
            /// <summary>
            /// This error indicates that the calibration process is not complete, reference plane data was not calculated
            /// </summary>
            ///
            afAXRF_eCalNoiseDataNotComplete = -306,

            ///
            /// <summary>
            /// Failed to create the path to the configuration file.
            /// </summary>
            ///
            afAXRF_eFailToCreateConfigFilePath = -400,

            ///
            /// <summary>
            /// Failed to open the configuration file for reading.
            /// </summary>
            ///
            afAXRF_eFailToOpenConfigFile = -401,

            ///
            /// <summary>
            /// The configuration file is invalid.
            /// </summary>
            ///
            afAXRF_eInvalidConfigFile = -402,

            ///
            /// <summary>
            /// Failed to write the configuration file.
            /// </summary>
            ///
            afAXRF_eFailToWriteConfigFile = -403,

            ///
            /// <summary>
            /// Specified subsystem not found in the subsystem table.
            /// </summary>
            ///
            afAXRF_eSubSystemNotFound = -404,

            ///
            /// <summary>
            /// Failed to create the path to the calibration file.
            /// </summary>
            ///
            afAXRF_eFailToCreateCalFilePath = -500,

            ///
            /// <summary>
            /// Failed to open the scalar correction data file(xml) for reading.
            /// </summary>
            ///
            afAXRF_eFailToOpenScalarCalFile = -501,

            ///
            /// <summary>
            /// Failed to open the vector correction data file(xml) for reading.
            /// </summary>
            ///
            afAXRF_eFailToOpenVectorCalFile = -502,

            ///
            /// <summary>
            /// Failed to open the noise correction data file(xml) for reading.
            /// </summary>
            ///
            afAXRF_eFailToOpenNoiseCalFile = -503,

            ///
            /// <summary>
            /// Invalid XML file for scalar correction data.
            /// </summary>
            /// 
            afAXRF_eInvalidScalarCalFile = -504,

            ///
            /// <summary>
            /// Invalid XML file for vector correction data.
            /// </summary>
            ///
            afAXRF_eInvalidVectorCalFile = -505,

            ///
            /// <summary>
            /// Invalid XML file for noise correction data.
            /// </summary>
            ///
            afAXRF_eInvalidNoiseCalFile = -506,

            ///
            /// <summary>
            /// Failed to write scalar correction data file(xml).
            /// </summary>
            ///
            afAXRF_eFailToWriteScalarCalFile = -507,

            ///
            /// <summary>
            /// Failed to write vector correction data file(xml).
            /// </summary>
            ///
            afAXRF_eFailToWriteVectorCalFile = -508,

            ///
            /// <summary>
            /// Failed to write noise correction data file(xml).
            /// </summary>
            ///
            afAXRF_eFailToWriteNoiseCalFile = -509,

            ///
            /// <summary>
            /// Cannot find Scalar Calibration Data.
            /// </summary>
            ///
            afAXRF_eNoScalarCalData = -510,

            ///
            /// <summary>
            /// Cannot find Vector Calibration Data.
            /// </summary>
            ///
            afAXRF_eNoVecotrCalData = -511,

            ///
            /// <summary>
            /// Cannot find Noise Calibration Data.
            /// </summary>
            ///
            afAXRF_eNoNoiseCalData = -512,

            ///
            /// <summary>
            /// The generator module is not fitted in the PXI module.
            /// </summary>
            ///
            afAXRF_eGeneratorNotFitted = -600,

            ///
            /// <summary>
            /// The generator has an uploadable boot image (e.g. ARB) which has failed to upload.
            /// </summary>
            ///
            afAXRF_eGeneratorBootFailed = -601,

            ///
            /// <summary>
            /// The generator has failed to turn off modulation (e.g. Pulse)
            /// </summary>
            ///
            afAXRF_eGeneratorModulationStop = -602,

            ///
            /// <summary>
            /// The generator has failed to turn on modulation (e.g. Pulse)
            /// </summary>
            ///
            afAXRF_eGeneratorModulationStart = -603,

            ///
            /// <summary>
            /// The generator does not make the requested power level.
            /// </summary>
            ///
            afAXRF_eGeneratorLevelOutOfRange = -604,

            ///
            /// <summary>
            /// The generator is unable to make the requested value (non-power type generator)
            /// </summary>
            ///
            afAXRF_eGeneratorValueOutOfRange = -605,

            ///
            /// <summary>
            /// The generator is unable to perform the required modulation mode
            /// </summary>
            ///
            afAXRF_eGeneratorModeNotSupported = -606,

            ///
            /// <summary>
            /// The frequency reference locked signal from the AXIe chassis is not locked.
            /// </summary>
            ///
            afAXRF_eGeneratorReferenceUnlocked = -607,

            ///
            /// <summary>
            /// Could not find an axi chassis frequency reference signal.
            /// </summary>
            ///
            afAXRF_eGeneratorReferenceNotFound = -608,

            ///
            /// <summary>
            /// An unknown generator error occured.
            /// </summary>
            ///
            afAXRF_eGeneratorUnknownError = -650,

            ///
            /// <summary>
            /// The digitizer module has an uploadable boot image (e.g. ARB) which has failed to upload.
            /// </summary>
            ///
            afAXRF_eDigitizerBootFailed = -700,

            ///
            /// <summary>
            /// The digitizer does not make the requested power level.
            /// </summary>
            ///
            afAXRF_eDigitizerLevelOutOfRange = -701,

            ///
            /// <summary>
            /// The digitizer is unable to make the requested value (non-power type generator)
            /// </summary>
            ///
            afAXRF_eDigitizerValueOutOfRange = -702,

            ///
            /// <summary>
            /// The digitizer failed to capture a trigger within the specified time period.
            /// </summary>
            ///
            afAXRF_eDigitizerTriggerNotDetected = -703,

            ///
            /// <summary>
            /// The frequency reference locked signal from the AXIe chassis is not locked.
            /// </summary>
            ///
            afAXRF_eDigitizerReferenceUnlocked = -704,

            ///
            /// <summary>
            /// An unknown digitizer error occured.
            /// </summary>
            ///
            afAXRF_eDigitizerUnknownError = -750,

            ///
            /// <summary>
            /// Failed to load library for calibration device
            /// </summary>
            ///
            afAXRF_eCalDeviceLibraryLoadFail = -800,

            ///
            /// <summary>
            /// Failed to load the thermal load boards specified in the configuartion file
            /// </summary>
            ///
            afAXRF_eCalDeviceLoadboardsInitFail = -801,

            ///
            /// <summary>
            /// Failed to load and initialise the power meter specified in the configuration file
            /// </summary>
            ///
            afAXRF_eCalDevicePowerMeterInitFail = -802,

            ///
            /// <summary>
            /// Failed to set the calibration device serial number on the cal device
            /// </summary>
            ///
            afAXRF_eCalDeviceSnNotSet = -803,

            ///
            /// <summary>
            /// Failed to read the data from the calibration device
            /// </summary>
            ///
            afAXRF_eCalDeviceStandardsReadFail = -804,

            ///
            /// <summary>
            /// Failed to connect to the noise source
            /// </summary>
            ///
            afAXRF_eCalDeviceConnectNoiseSourceFail = -805,

            ///
            /// <summary>
            /// Failed to connected to the power meter
            /// </summary>
            ///
            afAXRF_eCalDeviceConnectPowerMeterFail = -806,

            ///
            /// <summary>
            /// Failed to connect to the device standard
            /// </summary>
            ///
            afAXRF_eCalDeviceConnectStandardFail = -807,

            ///
            /// <summary>
            /// Failed to access the cal device simulated standard
            /// </summary>
            ///
            afAXRF_eCalDeviceHardwareAccessFail = -808,

            ///
            /// <summary>
            /// Error indicating an invalid trigger line number.
            /// </summary>
            ///
            afAXRF_eTriggerLineOOR = -900,

            ///
            /// <summary>
            /// Invalid trigger line routing not supported
            /// </summary>
            ///
            afAXRF_eTriggerLineRoutingNotSupported = -901,

            ///
            /// <summary>
            /// Invalid trigger line not available over vxi or this chassis
            /// </summary>
            ///
            afAXRF_eTriggerLineNotAvailable = -902,

            ///
            /// <summary>
            /// Failed to map RX or TX trigger line to RPM
            /// </summary>
            ///
            afAXRF_eTriggerMappingDeviceError = -903,

            ///
            /// <summary>
            /// An unknown trigger mapping error occured
            /// </summary>
            ///
            afAXRF_eTriggerMappingUnknownError = -904,

            ///
            /// <summary>
            /// This error indicates that the Callback handler function is not installed
            /// </summary>
            ///
            afAXRF_eCallBackHandleNotInstalled = -1000,

            ///
            /// <summary>
            /// This indicates that afAXRF_InitializeCheckSession was not called. afAXRF_InitializeCheckSession() should be called prior to most check measurement functions.
            /// </summary>
            ///
            afAXRF_eCheckSessionNotInitialized = -1001,

            ///
            /// <summary>
            /// Failed to open the data file(xml) for reading.
            /// </summary>
            ///
            afAXRF_eFailToOpenRefPlaneDataFile = -1002,

            ///
            /// <summary>
            /// Invalid XML file for reference plane options.
            /// </summary>
            ///
            afAXRF_eInvalidRefPlaneDataFile = -1003,

            ///
            /// <summary>
            /// Bad reference plane data (non-physical). Possibly applied to a thermal source amp rack or AXIe issue. E.g. results are outside the specified uncertainty.
            /// </summary>
            ///
            afAXRF_eBadRefPlaneData = -1004,

            ///
            /// <summary>
            /// Error loading the device self check library, check installed DLLs.
            /// </summary>
            ///
            afAXRF_eDeviceSelfCalLibLoadFailed = -1005,

            ///
            /// <summary>
            /// Loading the device self check library loaded, however it failed to complete the device self calibration, this is typically caused by:
            /// - Thermal source amp rack is operational
            /// - AXIE crate fan is running slow or stopped
            /// - AXIE crate is not powered or switched off
            /// </summary>
            ///
            afAXRF_eDeviceSelfCalFailed = -1006,

            ///
            /// <summary>
            /// The measurement subsystem failed to intialize.
            /// </summary>
            ///
            afAXRF_eLegacyDrpm0Init = 0x00000001,

            ///
            /// <summary>
            /// The source amplifier multiplexer failed to intialize.
            /// </summary>
            ///
            afAXRF_eLegacyDrpm1Init = 0x00000002,

            ///
            /// <summary>
            /// The RF port module failed to intialize.
            /// </summary>
            ///
            afAXRF_eLegacyDrpm2Init = 0x00000004,

            ///
            /// <summary>
            /// The RF signal generator failed to intialize.
            /// </summary>
            ///
            afAXRF_eLegacyDrpm3Init = 0x00000008,

            ///
            /// <summary>
            /// The source amplifier multiplexer failed to intialize.
            /// </summary>
            ///
            afAXRF_eLegacySourceMuxInit = 0x00000010,

            ///
            /// <summary>
            /// The measurement multiplexer failed to intialize.
            /// </summary>
            ///
            afAXRF_eLegacyMeasMuxInit = 0x00000020,

            ///
            /// <summary>
            /// The vector signal generator 1 failed to intialize.
            /// </summary>
            ///
            afAXRF_eLegacySigGenAInit = 0x00000040,

            ///
            /// <summary>
            /// The digitizer failed to intialize.
            /// </summary>
            ///
            afAXRF_eLegacyDigitizerInit = 0x00000080,

            ///
            /// <summary>
            /// The vector signal generator 2 failed to intialize.
            /// </summary>
            ///
            afAXRF_eLegacySigGenBInit = 0x00000100,

            // AutoCal quick port matching GUI return codes
            afAXRF_eAclOk = -5000,

            ///
            /// <summary>
            /// No comms between jig and power meter
            /// </summary>
            ///
            afAXRF_eAclNoComms = -5001,

            ///
            /// <summary>
            /// Communication with the jig is ok but the serial numbers do not match
            /// </summary>
            ///
            afAXRF_eAclSerialNo = -5002,

            ///
            /// <summary>
            /// Communication problems with the power meter
            /// </summary>
            ///
            afAXRF_eAclNoPowerMeterComms = -5003,

            ///
            /// <summary>
            /// More than one power meter found
            /// </summary>
            ///
            afAXRF_eAclMultiplePowerMeter = -5004,

            ///
            /// <summary>
            /// Invalid power meter serial number
            /// </summary>
            ///
            afAXRF_eAclPowerMeterSerialNo = -5005,

            ///
            /// <summary>
            /// No calibration data from the jig
            /// </summary>
            ///
            afAXRF_eAclCalData = -5006,

            // AXRF DLL runtime error codes
            afAXRF_eInternalError = -6000,

            /// <summary>
            /// <b>This error indicates an internal error from the AXRF DLL. Please contact your representative</b>
            /// </summary>
            ///
            afAXRF_eIncorrectTaskInternalError = -6001,

            /// <summary>
            /// <b>This error indicates an internal error from the AXRF DLL. Please contact your representative</b>
            /// </summary>
            ///
            afAXRF_eAlreadyBusyInternalError = -6002,

            /// <summary>
            /// <b>This error indicates an internal error from the AXRF DLL. Please contact your representative</b>
            /// </summary>
            ///
            afAXRF_eBadParametersInternalError = -6003,

            /// <summary>
            /// <b>This error indicates an internal error from the AXRF DLL. Please contact your representative</b>
            /// </summary>
            ///
            afAXRF_eFailToLoadLibrary = -6004,

            /// <summary>
            /// <b>This error indicates an internal error from the AXRF DLL. Please contact your representative</b>
            /// </summary>
            ///
            afAXRF_eInvalidConfiguration = -6005,

            /// <summary>
            /// <b>This error indicates an internal error from the AXRF DLL. Please contact your representative</b>
            /// </summary>
            ///
            afAXRF_eInitialisationError = -6006,

            /// <summary>
            /// <b>This error indicates an internal error from the AXRF DLL. Please contact your representative</b>
            /// </summary>
            ///
            afAXRF_eFastPowerNotSupported = -6007,

            /// <summary>
            /// <b>This error indicates that the connection to an AutoCal device was cancelled by the user.</b>
            /// The DLL might be attempting to connect to a device when it receives this error status if no
            /// connection could be immediately established using the serial number from the configuration.
            /// The dialog used to cancel a connection is only shown if the DLL is not configured to use the
            /// USB2.0 link, and if the DLL can see the connected AutoCal device in the connectivity checks
            /// that it performs with each port. However, the dialog can be cancelled by the user if a configured
            /// serial number cannot be immediately found, and a connection is subsequently made to an AutoCal
            /// device, which will allow the dialog to be used to cancel the connection.
            /// </summary>
            ///
            afAXRF_eCalConnectionCancelled = -6008,

            /// <summary>
            /// <b>This error indicates that the DLL was unable to open a file for writing to test for permission.
            /// </summary>
            ///
            afAXRF_eWritePermissionDenied = -6009,

            /// <summary>
            /// <b>This error indicates that the DLL was unable to write (open for writing, flush, and flush metadata)
            /// the specified file.
            /// </summary>
            ///
            afAXRF_eWriteFailed = -6010,

            /// <summary>
            /// <b>This error indicates that a calibration process was cancelled by the user using the callback function.</b>
            /// The DLL can be requested to cancel the running calibration before it has completed all steps. The
            /// afAXRF_GetCalCause function can be used to check if the measurement has completed or was cancelled.
            /// No distinction is made between the different calibrations when this is the status of the last calibration step.
            /// </summary>
            ///
            afAXRF_eCalCancelled = -6011,

            // AXRF calibration error codes
            /// <summary>
            /// An error during calibration (normally a device failed to respond correctly)
            /// </summary>
            ///
            afAXRF_eCalibrationError = -7000,
        }

        /// <summary>
        /// None of the constructors leave afAXRF_eAclOk here, and an unrecognised number shows as
        /// afAXRF_eUnknownError. The raw number is used only inside Error.
        /// </summary>
        public ErrorCode Status
        {
            get { return result; }
        }

        public bool Success
        {
            // Only afAXRF_eNoError counts as success. The enum and integer constructors map the
            // AutoCal success code to it, so that code counts too. Every other code is a failure,
            // including the positive legacy ones.
            get { return result == ErrorCode.afAXRF_eNoError; }
        }

        /// <summary>
        /// True only when an integer constructor received a value that is not a member, or when
        /// this status was copied from such a status.
        /// </summary>
        public bool Unrecognised
        {
            get { return unrecognised; }
        }

        public string Error
        {
            get
            {
                // Returns early, so the native library is never asked for text when the status is
                // a success.
                if (Success)
                    return "OK";

                string message = "";

                // The text is chosen from the raw givenStatus, not from result. Codes above -5000
                // get their text from the native library; this covers zero, the negative subsystem
                // ranges and the positive legacy codes. Codes at -5000 and below are the AutoCal
                // and runtime ranges, which are named locally below.
                if (givenStatus > -5000)
                    AxrfDll.GetErrorMessage(result, givenStatus, ref message);
                else
                {
                    switch ((ErrorCode)givenStatus)
                    {
                        // Success returns before this point, so this case is only reached when the
                        // AutoCal success code came with an exception. In that case result is
                        // afAXRF_eUnknownError and the text reads "OK (-1)." followed by the
                        // exception messages.
                        case ErrorCode.afAXRF_eAclOk:
                            message = "OK";
                            break;
                        case ErrorCode.afAXRF_eAclNoComms:
                            message = "No connection to AutoCal device";
                            break;
                        case ErrorCode.afAXRF_eAclSerialNo:
                            message = "Unrecognsed AutoCal serial number";
                            break;
                        case ErrorCode.afAXRF_eAclNoPowerMeterComms:
                            message = "No connection to AutoCal power meter";
                            break;
                        case ErrorCode.afAXRF_eAclMultiplePowerMeter:
                            message = "Multiple AutoCal power meters connected";
                            break;
                        case ErrorCode.afAXRF_eAclPowerMeterSerialNo:
                            message = "Unrecognised AutoCal power meter serial number";
                            break;
                        case ErrorCode.afAXRF_eAclCalData:
                            message = "No calibration data for AutoCal device";
                            break;
                        case ErrorCode.afAXRF_eInternalError:
                            message = "Internal error";
                            break;
                        case ErrorCode.afAXRF_eIncorrectTaskInternalError:
                            message = "Internal error, incorrect task";
                            break;
                        case ErrorCode.afAXRF_eAlreadyBusyInternalError:
                            message = "Internal error, already busy";
                            break;
                        case ErrorCode.afAXRF_eBadParametersInternalError:
                            message = "Internal error, bad parameters in function call";
                            break;
                        case ErrorCode.afAXRF_eFailToLoadLibrary:
                            message = "Internal error, failed to load library";
                            break;
                        case ErrorCode.afAXRF_eInvalidConfiguration:
                            message = "Internal error, invalid configuration";
                            break;
                        case ErrorCode.afAXRF_eInitialisationError:
                            message = "Internal error, failed to initialise";
                            break;
                        case ErrorCode.afAXRF_eFastPowerNotSupported:
                            message = "Internal error, fast power not supported";
                            break;
                        case ErrorCode.afAXRF_eCalConnectionCancelled:
                            message = "Connection to AutoCal cancelled by user";
                            break;
                        case ErrorCode.afAXRF_eWritePermissionDenied:
                            message = "Permission to write file denied";
                            break;
                        case ErrorCode.afAXRF_eWriteFailed:
                            message = "Writing file failed";
                            break;
                        // Values at or below -5000 with no case here get "Unknown error". This
                        // includes afAXRF_eCalCancelled (-6011), afAXRF_eCalibrationError (-7000)
                        // and any raw value that is not a member.
                        default:
                            message = "Unknown error";
                            break;
                    }
                }

                // The number appended is result, not the raw value, so an unrecognised code shows
                // -1 and the original number does not appear in the text. Example: givenStatus
                // -6010 gives "Writing file failed (-6010).".
                message += string.Format(" ({0}).", (int)result);

                Exception ex = innerException;
                if (ex != null)
                {
                    // The bracketed part is added only when an exception is attached. Without one
                    // the message ends after the code.
                    message += " (";

                    bool first = true;

                    // Walks the whole InnerException chain, outermost first, joined by " -- ".
                    // Example: an outer "Timeout" wrapping "Port closed" gives "... (-202).
                    // (Timeout -- Port closed)".
                    while (ex != null)
                    {
                        if (first)
                        {
                            message += string.Format("{0}", ex.Message);
                            first = false;
                        }
                        else
                            message += string.Format(" -- {0}", ex.Message);

                        // The loop ends at the first null InnerException, so a single exception
                        // yields one message with no separator.
                        ex = ex.InnerException;
                    }

                    message += ")";
                }

                return message;
            }
        }

        /// <summary>
        /// Set only by the two constructors that take an exception, and null otherwise.
        /// </summary>
        public Exception InnerException
        {
            get { return innerException; }
        }

        /// <summary>
        /// Returns to the default success state with raw value 0. innerException is left unchanged,
        /// so an object built with one still holds it after Reset.
        /// </summary>
        public void Reset()
        {
            result = ErrorCode.afAXRF_eNoError;
            givenStatus = 0;
            unrecognised = false;
        }

        private void Parse(int status)
        {
            // The raw value is stored before any mapping. Error picks its text from it, so later
            // mapping of result must not overwrite it.
            givenStatus = status;
            // The legacy initialisation codes are single bits, and only single bits are members. A
            // combined value such as 0x00000003 (Drpm0 and Drpm1 together) is not defined, so it
            // is treated as unrecognised rather than split into flags.
            unrecognised = !Enum.IsDefined(typeof(ErrorCode), status);
            // An undefined value is stored as afAXRF_eUnknownError (-1), so Status always holds a
            // named member, while givenStatus keeps the raw number. For example, 42 gives
            // Unrecognised true, Status afAXRF_eUnknownError and an Error text ending in "(-1).".
            result = (ErrorCode)(unrecognised ? -1 : status);
            // This runs after the membership check, so the AutoCal success code, which is a
            // defined member, still ends up as afAXRF_eNoError and Success reports true for it.
            if (result == ErrorCode.afAXRF_eAclOk)
                result = ErrorCode.afAXRF_eNoError;
        }

        /// <summary>
        /// The normalised code read by Status and Success.
        /// </summary>
        private ErrorCode result;
        /// <summary>
        /// The raw value as received, before mapping. It selects the message text in Error.
        /// </summary>
        private int givenStatus;
        /// <summary>
        /// Set true only by Parse, or copied from another status.
        /// </summary>
        private bool unrecognised;
        /// <summary>
        /// Its whole chain is appended to Error when it is not null.
        /// </summary>
        private Exception innerException;
    }
}
