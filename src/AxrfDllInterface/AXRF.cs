using System;

// Make namespace for linking so doxygen will name and document the class
namespace AxrfDllInterface
{
    /// <summary>
    /// Various module types.
    /// </summary>
    public enum ModuleType
    {
        /// <summary>
        /// Zero is the fallback for an unrecognised module.
        /// </summary>
        Unknown = 0,
        Af3010,
        Af3011,
        Af3020,
        Af3030,
        TvRFSM,
        TvRFM,
        TvDRPM,
        AfQRPM,
        AfRFDM,
        Ni5652,
        NiVST
    }

    /// <summary>
    /// The digitizer index. No enum begins at 1 so the is a reduction
    /// by one from the number given for hardware identification.
    /// </summary>
    public enum DigitizerIndex
    {
        /// <summary>
        /// Zero-based, so hardware digitizer 1 maps to Primary.
        /// </summary>
        Primary = 0,
    }

    /// <summary>
    /// Various hard limits on numeric value ranges.
    /// </summary>
    public enum HardLimits
    {
        /// <summary>
        /// Maximum digitizer channel.
        /// </summary>
        MaxChannel = 31,

        /// <summary>
        /// Maximum source channel path length above digitizer channel.
        /// </summary>
        MaxPath = 256,
    }

    /// <summary>
    ///The AXRF_CHANNEL enum defines the channels (0 - 31) in order to simplify the writing of
    ///application software. AXRF_NO_CHAN is a special value that indicates that no channels exist.
    /// </summary>
    public enum AXRF_CHANNEL
    {
        /// <summary>
        /// Channel one
        /// </summary>
        AXRF_CH1,
        /// <summary>
        /// Channel two
        /// </summary>
        AXRF_CH2,
        /// <summary>
        /// Channel three
        /// </summary>
        AXRF_CH3,
        /// <summary>
        /// Channel four
        /// </summary>
        AXRF_CH4,
        /// <summary>
        /// Channel five
        /// </summary>
        AXRF_CH5,
        /// <summary>
        /// Channel six
        /// </summary>
        AXRF_CH6,
        /// <summary>
        /// Channel seven
        /// </summary>
        AXRF_CH7,
        /// <summary>
        /// Channel eight
        /// </summary>
        AXRF_CH8,
        /// <summary>
        /// Channel nine
        /// </summary>
        AXRF_CH9,
        /// <summary>
        /// Channel ten
        /// </summary>
        AXRF_CH10,
        /// <summary>
        /// Channel eleven
        /// </summary>
        AXRF_CH11,
        /// <summary>
        /// Channel twelve
        /// </summary>
        AXRF_CH12,
        /// <summary>
        /// Channel thirteen
        /// </summary>
        AXRF_CH13,
        /// <summary>
        /// Channel fourteen
        /// </summary>
        AXRF_CH14,
        /// <summary>
        /// Channel fifteen
        /// </summary>
        AXRF_CH15,
        /// <summary>
        /// Channel sixteen
        /// </summary>
        AXRF_CH16,
        /// <summary>
        /// Channel seventeen
        /// </summary>
        AXRF_CH17,
        /// <summary>
        /// Channel eighteen
        /// </summary>
        AXRF_CH18,
        /// <summary>
        /// Channel nineteen
        /// </summary>
        AXRF_CH19,
        /// <summary>
        /// Channel twenty
        /// </summary>
        AXRF_CH20,
        /// <summary>
        /// Channel twenty-one
        /// </summary>
        AXRF_CH21,
        /// <summary>
        /// Channel twenty-two
        /// </summary>
        AXRF_CH22,
        /// <summary>
        /// Channel twenty-three
        /// </summary>
        AXRF_CH23,
        /// <summary>
        /// Channel twenty-four
        /// </summary>
        AXRF_CH24,
        /// <summary>
        /// Channel twenty-five
        /// </summary>
        AXRF_CH25,
        /// <summary>
        /// Channel twenty-six
        /// </summary>
        AXRF_CH26,
        /// <summary>
        /// Channel twenty-seven
        /// </summary>
        AXRF_CH27,
        /// <summary>
        /// Channel twenty-eight
        /// </summary>
        AXRF_CH28,
        /// <summary>
        /// Channel twenty-nine
        /// </summary>
        AXRF_CH29,
        /// <summary>
        /// Channel thirty
        /// </summary>
        AXRF_CH30,
        /// <summary>
        /// Channel thirty-one
        /// </summary>
        AXRF_CH31,
        /// <summary>
        /// Channel thirty-two
        /// </summary>
        AXRF_CH32,
        /// <summary>
        /// no channels exist.
        /// </summary>
        AXRF_NO_CHAN = -1
    };

    /// <summary>
    /// Used to set the types of measured data are returned by the MeasureRL functions.
    /// </summary>
    public enum AXRF_RL_FORMAT
    {
        /// <summary>
        /// VSWR format
        /// </summary>
        AXRF_VSWR,
        /// <summary>
        /// Return loss dB format
        /// </summary>
        AXRF_RLDB,
        /// <summary>
        /// Return loss mag
        /// </summary>
        AXRF_REFL
    };

    /// <summary>
    /// The AXRF_SPARAM_FORMAT enum is used to indicate the format of the return values from
    /// functions that measure S parameters.
    /// </summary>
    public enum AXRF_SPARAM_FORMAT
    {
        /// <summary>
        /// Polar format
        /// </summary>
        AXRF_POLAR,
        /// <summary>
        /// Log-polar format
        /// </summary>
        AXRF_LOG_POLAR,
        /// <summary>
        /// Rectilinear format
        /// </summary>
        AXRF_RECT
    };

    /// <summary>
    /// Select all calibration factors or only the scalar or vector factors. Used when
    /// clearing or setting calibration factors. Cal factors are saved on the microcontroller
    /// boards (System, RLPM, DRPM and RFSM).
    /// </summary>
    public enum AXRF_CALFACTOR
    {
        /// <summary>
        /// all cal factors on a microcontroller
        /// </summary>
        AXRF_ALL_FACTORS,
        /// <summary>
        /// a scalar cal factor
        /// </summary>
        AXRF_SCALAR_FACTORS,
        /// <summary>
        /// vector factors
        /// </summary>
        AXRF_VECTOR_FACTORS,
        /// <summary>
        /// noise factors
        /// </summary>
        AXRF_NOISE_FACTORS
    };

    /// <summary>
    /// Used while acquiring data - the Normal value accumulates and averages data
    /// with the previous scans. The Calibrate value resets the accumulated value
    /// for a measurement - use this when making measurements with different source levels.
    /// </summary>
    public enum AXRF_RUN_MODE
    {
        /// <summary>
        /// accumulates and averages data with the previous scans
        /// </summary>
        AXRF_NORMAL,
        /// <summary>
        /// resets the accumulated value for a measurement - use this when making measurements with different source levels.
        /// </summary>
        AXRF_CALIBRATE
    };

    /// <summary>
    /// This type is used with SetTrigger.
    /// </summary>
    public enum AXRF_TRIGGER_SOURCE
    {
        /// <summary>
        /// Trigger is applied with AxrfDLL.SwTrigger is called.
        /// </summary>
        AXRF_TRIGGER_SOFTWARE = 0x20,

        /// <summary>
        /// trigger is applied at the Trigger input of the AFRFDM. (Used only as trigger for NSM).
        /// </summary>
        AXRF_TRIGGER_FRONT = 0x24
    };

    /// <summary>
    /// This type is used in conjunction with SetTrigger to determine the polarity of the rising
    /// edge of the trigger pulse.
    /// </summary>
    public enum AXRF_TRIGGER_POLRATIY
    {
        /// <summary>
        /// default, Logic 0 to Logic 1 transition
        /// </summary>
        AXRF_TRIGGER_POSITIVE,
        /// <summary>
        /// Logic 1 to Logic 0 transition
        /// </summary>
        AXRF_TRIGGER_NEGATIVE
    };

    /// <summary>
    /// Indicates if data is in the time or frequency domain.
    /// </summary>
    public enum AXRF_ARRAY_TYPE
    {
        /// <summary>
        /// Data is displaying responses in the time domain.
        /// </summary>
        AXRF_TIME_DOMAIN,

        /// <summary>
        /// Data is displaying responses in the frequency domain.
        /// </summary>
        AXRF_FREQ_DOMAIN
    };

    /// <summary>
    /// Automatic Calibration Library Standard Type
    /// </summary>
    public enum AclStandardType
    {
        /// <summary>
        /// minus one indicates an unknown type.
        /// </summary>
        Undefined = -1,
        /// <summary>
        /// short
        /// </summary>
        Short,
        /// <summary>
        /// open
        /// </summary>
        Open,
        /// <summary>
        /// load
        /// </summary>
        Load,
        /// <summary>
        /// through
        /// </summary>
        Through
    };

    /// <summary>
    /// i.e. the documented ACL_CHANNEL enum - the names of the channels
    /// </summary>
    public enum ACL_CHANNEL
    {
        /// <summary>
        /// Zero-based: ACL_CH1 is 0, matching a zero-based source channel number.
        /// </summary>
        ACL_CH1,
        ACL_CH2,
        ACL_CH3,
        ACL_CH4,
        ACL_CH5,
        ACL_CH6,
        ACL_CH7,
        ACL_CH8,
        ACL_CH9,
        ACL_CH10,
        ACL_CH11,
        ACL_CH12,
        ACL_CH13,
        ACL_CH14,
        ACL_CH15,
        ACL_CH16
    };

    /// <summary>
    /// ACL type - the number of channels the ACL supports
    /// </summary>
    public enum ACL_TYPE
    {
        /// <summary>
        /// Values 0 and 1 select the 8-port or 16-port unit.
        /// </summary>
        ACL_8PORT,
        ACL_16PORT
    };

    /// <summary>
    /// The measured standards
    /// </summary>
    public enum ACL_STANDARD
    {
        /// <summary>
        /// First four share order and values with AclStandardType's Short, Open, Load, Through (0
        /// to 3), which lets a cast convert between them; reordering either enum breaks that.
        /// </summary>
        ACL_SHORT,
        ACL_OPEN,
        ACL_LOAD,
        ACL_THRU,
        ACL_PM,
        ACL_NOISE,
        ACL_AUX
    };

    /// <summary>
    /// Noise state - is noise source on or off
    /// </summary>
    public enum ACL_NOISE_STATE
    {
        /// <summary>
        /// Off is 0 and on is 1.
        /// </summary>
        ACL_NOISE_OFF,
        ACL_NOISE_ON
    };

    /// <summary>
    /// Temperatures
    /// </summary>
    public enum ACL_TEMP
    {
        TEMP_RLY_BRD,
        TEMP_NOISE_SOURCE
    };

    /// <summary>
    /// Error codes
    /// </summary>
    public enum ACL_ERR
    {
        /// <summary>
        /// Zero is success and every failure is negative, so a sign test separates them.
        /// </summary>
        ACL_SUCCESS = 0, // Status OK
        ACL_ERR_ACL_NO_COMMS = -1, // no communication with the master ACL
        ACL_ERR_ACL_SN = -2, // unable to read the serial number of the ACL, the ACL may not be properly grounded
        ACL_ERR_PM_NO_COMMS = -3, // no communication with the PM
        ACL_ERR_PM_MULTIPLE_PM = -4, // multiple power meters detected, only one must be connected for the software to work
        ACL_ERR_PM_SN = -5, // cannot read the serial number of the power meter
        ACL_ERR_CAL_DATA = -6, // cannot read the registered calibration data, see calibration manual for details about uploading calibration data
    };
}
