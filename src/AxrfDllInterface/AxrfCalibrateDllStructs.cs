/*
 * Enums and the CalState struct shared by the calibration wrapper methods and the native library
 * calls they pass values to.
 */
namespace AxrfDllInterface
{
    public partial class AxrfCalibrateDll
    {
        #region Generated Constants
        #region Enums
        //
        //  Generated enums.
        //
        public enum AxrfCalMode
        {
            /// <summary>
            /// Counting from Undefined = -1 makes CalModeScalar 0, CalModeVector 1 and CalModeNoise
            /// 2.
            /// </summary>
            Undefined = -1,
            CalModeScalar,              // Scalar calibration
            CalModeVector,           // Vector calibration
            CalModeNoise,
            CalModeAll
        };

        public enum AxrfCalResult
        {
            /// <summary>
            /// ParseCalResult compares native values with Fail (0), and any other non-negative
            /// value maps to Pass.
            /// </summary>
            Error = -1,
            Fail,
            Pass
        };

        public enum AxrfCalResultMode
        {
            /// <summary>
            /// WriteCalFactors picks Save when its flag is true, otherwise Live.
            /// </summary>
            Live,
            Save,
            Discard
        }

        public enum AxrfNoiseMode
        {
            NoiseModePowerOffRef = 0,
            NoiseModePowerOnRef,
            NoiseModePowerOffCal,
            NoiseModePowerOnCal
        }

        public enum AxrfSignalSource
        {
            AOnNoB = 0,
            AOffBOn,
            AOnBOff
        }
        #endregion
        #region Structs
        //
        //  Generated structs.
        //
        public struct CalState
        {
            public AxrfCalMode mode;
            /// <summary>
            /// GetCalDataState sets this from bit 18 of the native state.
            /// </summary>
            public bool @partial;
            public bool valid;
        }
        #endregion
        #endregion
    }
}
