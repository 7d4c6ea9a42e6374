using System;
using System.Collections.Generic;
using System.Text;

namespace AxrfDllInterface
{
    public partial class AxrfCalibrateDll
    {
        /// <summary>
        /// Upper bound for subsystem arguments and also the exact length GetCalDataState demands of
        /// its states array. Subsystem values up to and including 3 pass the guards below.
        /// </summary>
        const ushort kSubSystemMax = 3;

        //
        // Hardware
        //
        [System.Runtime.InteropServices.DllImport("AfAxrf.dll")]
        private static extern int afAXRF_GetNumGenerators(int subSystem);
        /// <summary>
        /// Returns the native count unchanged. CheckPortCables casts it to uint, so a negative
        /// return would become a very large loop bound there.
        /// </summary>
        static int DoGetNumGenerators(int subSystem)
        {
            return afAXRF_GetNumGenerators(subSystem);
        }

        [System.Runtime.InteropServices.DllImport("AfAxrf.dll")]
        private static extern int afAXRF_GetNumRFPortModules(int subSystem);
        /// <summary>
        /// Returns the native count unchanged. The checker methods use it to size arrays, so a
        /// negative value would fail when allocating or become a very large count once cast to
        /// uint.
        /// </summary>
        static int DoGetNumRFPortModules(int subSystem)
        {
            return afAXRF_GetNumRFPortModules(subSystem);
        }

        [System.Runtime.InteropServices.DllImport("AfAxrf.dll")]
        private static extern int afAXRF_GetNumDigitizers(int subSystem);
        static int DoGetNumDigitizers(int subSystem)
        { return afAXRF_GetNumDigitizers(subSystem); }
        //

        /// <summary>
        /// Check to see if the calibration data state for a particular subsystem
        /// </summary>
        /// <param name="subSystemIndex">0 or 1 for subsystem 1 or subsystem 2.</param>
        /// <param name="result">Bitmask of calibration data state.</param>
        [System.Runtime.InteropServices.DllImport("AfAxrf.dll")]
        private static extern int afAXRF_GetCalDataState(uint subSystemIndex, AxrfCalMode mode, ref uint result);
        /// <summary>
        /// Passes the raw state bitmask through. GetCalDataState decodes the bits, and this wrapper
        /// interprets nothing.
        /// </summary>
        static int DoGetCalDataState(uint subSystemIndex, AxrfCalMode mode, ref uint result)
        {
            return afAXRF_GetCalDataState(subSystemIndex, mode, ref result);
        }

        /// <summary>
        /// Initialize using file at default location.
        /// Note: These calibration functions return 0 for success and -1 for failure.
        /// </summary>
        /// <param name="subSystemIndex">0 or 1 for subsystem 1 or subsystem 2.</param>
        [System.Runtime.InteropServices.DllImport("AfAxrf.dll")]
        private static extern int afAXRFCalibrate_Initialize(int subSystemIndex, AxrfCalMode mode, int append, int aclMode);
        static int DoInitialize(int subSystemIndex, AxrfCalMode mode, int append, int aclMode)
        {
            return afAXRFCalibrate_Initialize(subSystemIndex, mode, append, aclMode);
        }

        /// <summary>
        /// Close the calibration module. Do not call other AXRFCal functions
        /// after calling this function.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("AfAxrf.dll")]
        private static extern int afAXRFCalibrate_Close();
        static int DoClose()
        {
            return afAXRFCalibrate_Close();
        }

        /// <summary>
        /// Determines what frequencies to perform calibration at. If this function
        /// is not called, the default range is used (300 MHz - 26500 MHz). Do this
        /// before you call afAXRF_Initialize.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("AfAxrf.dll")]
        private static extern int afAXRFCalibrate_SetFrequencyList(double[] freqArray, int numFreqs);
        /// <summary>
        /// The array and the count are passed separately, so numFreqs must not exceed
        /// freqArray.Length or the native side reads past the end.
        /// </summary>
        static int DoSetFrequencies(double[] freqArray, int numFreqs)
        {
            return afAXRFCalibrate_SetFrequencyList(freqArray, numFreqs);
        }

        /// <summary>
        /// Determines what channels to perform calibration at. If this function
        /// is not called, the default range is channels 4-7 and 18-21
        /// afAXRF_Initialize.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("AfAxrf.dll")]
        private static extern int afAXRFCalibrate_SetChannelList(int[] channelArray, int numChannels);
        /// <summary>
        /// Channel numbers go out as int even though callers hold ushort. SetChannels widens each
        /// element before calling.
        /// </summary>
        static int DoSetChannels(int[] channelArray, int numChannels)
        {
            return afAXRFCalibrate_SetChannelList(channelArray, numChannels);
        }

        /// <summary>
        /// Gets the number of source range indices for this subsystem.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("AfAxrf.dll")]
        private static extern int afAXRFCalibrate_GetNumberOfSourceRanges(uint subSystemIndex, ref uint ranges);
        static int DoGetNumberOfSourceRanges(uint subSystemIndex, ref uint ranges)
        {
            return afAXRFCalibrate_GetNumberOfSourceRanges(subSystemIndex, ref ranges);
        }

        /// <summary>
        /// Gets the number of measure range indices for this subsystem.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("AfAxrf.dll")]
        private static extern int afAXRFCalibrate_GetNumberOfMeasureRanges(uint subSystemIndex, ref uint ranges);
        static int DoGetNumberOfMeasureRanges(uint subSystemIndex, ref uint ranges)
        {
            return afAXRFCalibrate_GetNumberOfMeasureRanges(subSystemIndex, ref ranges);
        }

        /// <summary>
        /// Gets the number of vector range indices for this subsystem.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("AfAxrf.dll")]
        private static extern int afAXRFCalibrate_GetNumberOfVectorRanges(uint subSystemIndex, ref uint ranges);
        static int DoGetNumberOfVectorRanges(uint subSystemIndex, ref uint ranges)
        {
            return afAXRFCalibrate_GetNumberOfVectorRanges(subSystemIndex, ref ranges);
        }

        /// <summary>
        /// Calibrates source path. Function returns 0 if pass, -1 if fail.
        ///
        /// When performing the source path calibration, other AFAXRF components must
        /// be configured as follows:
        /// 
        ///     - Both digitizers power on
        ///     - RF input set to TERM (terminated)
        ///     - External reference clock
        ///     - Any frequency, and reference level
        ///     - Voltage mode capture type and 1000 captures per measure
        ///       (capture is done with the data_type set to 3 (ADC voltage))
        ///
        /// </summary>
        /// <param name="result">Measured power / set source power in dB.</param>
        /// <param name="factor">Calibration factor in dB.</param>
        [System.Runtime.InteropServices.DllImport("AfAxrf.dll")]
        private static extern int afAXRFCalibrate_CalibrateSourcePath(uint channelIndex, uint digitizerIndex, AxrfSignalSource source, uint rangeIndex, uint freqIndex,
                                                        ref double result, ref double factor, double[] lowLimit, double[] hiLimit, ref int passFail);
        /// <summary>
        /// lowLimit and hiLimit are passed as bare pointers with no length. The public wrapper
        /// requires at least two elements in each.
        /// </summary>
        static int DoCalibrateSourcePath(uint channelIndex, uint digitizerIndex, AxrfSignalSource source, uint rangeIndex, uint freqIndex,
                                        ref double result, ref double factor, double[] lowLimit, double[] hiLimit, ref int passFail)
        {
            return afAXRFCalibrate_CalibrateSourcePath(channelIndex, digitizerIndex, source, rangeIndex, freqIndex, ref result, ref factor, lowLimit, hiLimit, ref passFail);
        }

        /// <summary>
        // Measure CAL signal level.
        // Function returns 0 if pass, -1 if fail during a unity measure.
        // 
        // When performing measurement, other AFAXRF components must
        // be configured as follows:
        //
        //     - Both digitizers power on
        //     - External reference clock
        //     - Any frequency, and reference level
        //     - Voltage mode capture type and 100 captures per measure
        //       (capture is done with the data_type set to 3 (ADC voltage))
        //
        // This function will also disable the use of ACL as the front end will
        // be applied while this function is called.
        /// </summary>
        /// <returns>Raw unconverted data (ADCV) from the digitizer.</returns>
        [System.Runtime.InteropServices.DllImport("AfAxrf.dll")]
        private static extern int afAXRFCalibrate_MeasureCalLevel(uint channelIndex, uint rangeIndex, uint freqIndex, ref double measLevel, double[] lowLimit, double[] hiLimit, ref int passFail);
        static int DoMeasureCalLevel(uint channelIndex, uint rangeIndex, uint freqIndex, ref double measLevel, double[] lowLimit, double[] hiLimit, ref int passFail)
        {
            return afAXRFCalibrate_MeasureCalLevel(channelIndex, rangeIndex, freqIndex, ref measLevel, lowLimit, hiLimit, ref passFail);
        }

        /// <summary>
        /// Calibrate a measure path. Function returns 0 if pass, -1 to -4 if fail.
        ///
        /// When performing the measure path calibration, other AFAXRF components must
        /// be configured as follows:
        /// 
        ///     - Both digitizers power on
        ///     - External reference clock
        ///     - Any frequency, and reference level
        ///
        /// If the power level for the generator cannot be determined from the cuurent
        /// frequency, an error will be returned.
        ///
        /// </summary>
        /// <param name="actualSourceLevel">Generator source power in dBm</param>
        /// <param name="result">Measured power / set source power in dB.</param>
        /// <param name="factor">Calibration factor in dB.</param>
        [System.Runtime.InteropServices.DllImport("AfAxrf.dll")]
        private static extern int afAXRFCalibrate_CalibrateMeasurePath(uint channelIndex, uint digitizerIndex, uint rangeIndex, uint freqIndex, double actualSourceLevel,
                                                                        ref double result, ref double factor, double[] lowLimit, double[] hiLimit, ref int passFail);
        static int DoCalibrateMeasurePath(uint channelIndex, uint digitizerIndex, uint rangeIndex, uint freqIndex, double actualSourceLevel,
                                            ref double result, ref double factor, double[] lowLimit, double[] hiLimit, ref int passFail)
        {
            // The public wrapper takes digitizerIndex before channelIndex. This call is where they
            // are put back into the native order, channel first.
            return afAXRFCalibrate_CalibrateMeasurePath(channelIndex, digitizerIndex, rangeIndex, freqIndex, actualSourceLevel, ref result, ref factor, lowLimit, hiLimit, ref passFail);
        }

        /// <summary>
        /// Gets the channel number associated with the specified index.
        /// </summary>
        /// <returns>afAXRF_eBadParametersInternalError if channelIndex is out of range</returns>
        [System.Runtime.InteropServices.DllImport("AfAxrf.dll")]
        private static extern int afAXRFCalibrate_GetChannelNum(uint channelIndex, ref uint channelNum);
        static int DoGetChannelNum(uint channelIndex, ref uint channelNum)
        {
            return afAXRFCalibrate_GetChannelNum(channelIndex, ref channelNum);
        }

        /// <summary>
        /// Get the frequency that corresponds to the selected index.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("AfAxrf.dll")]
        private static extern int afAXRFCalibrate_GetFrequency(uint freqIndex, ref double frequency);
        static int DoGetCalibrationFrequency(uint freqIndex, ref double frequency)
        {
            return afAXRFCalibrate_GetFrequency(freqIndex, ref frequency);
        }

        /// <summary>
        /// Get the measure CAL level for the measured channel and range. Returns 0 if OK, -1 if not.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("AfAxrf.dll")]
        private static extern int afAXRFCalibrate_GetMeasureLevel(uint channelIndex, uint rangeIndex, ref double level);
        /// <summary>
        /// This is public while its siblings are private, so callers can reach the native call with
        /// no bounds checking.
        /// </summary>
        public static int DoGetMeasureLevel(uint channelIndex, uint rangeIndex, ref double level)
        {
            return afAXRFCalibrate_GetMeasureLevel(channelIndex, rangeIndex, ref level);
        }

        /// <summary>
        /// Get the Measure path calibration CAL level for the measured channel and range.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("AfAxrf.dll")]
        private static extern int afAXRFCalibrate_GetMeasureSourceLevel(uint channelIndex, uint rangeIndex, uint freqIndex, ref double level);
        static int DoGetMeasureSourceLevel(uint channelIndex, uint rangeIndex, uint freqIndex, ref double level)
        {
            return afAXRFCalibrate_GetMeasureSourceLevel(channelIndex, rangeIndex, freqIndex, ref level);
        }

        /// <summary>
        /// Calibrates vector path. Load type can be ShortToCoax, MatchedLoad, OpenCircuit, CoaxToShort
        ///
        /// When performing the vector path calibration, other AFAXRF components must
        /// be configured as follows:
        /// 
        ///     - Both digitizers power on
        ///     - RF input set to TERM (terminated)
        ///     - External reference clock
        ///     - Any frequency, and reference level
        ///     - Voltage mode capture type and 1000 captures per measure
        ///       (capture is done with the data_type set to 3 (ADC voltage))
        /// 
        /// </summary>
        [System.Runtime.InteropServices.DllImport("AfAxrf.dll")]
        private static extern int afAXRFCalibrate_CalibrateVector(uint channelIndex, uint digitizerIndex, uint rangeIndex, uint freqIndex, AclStandardType loadType,
            ref DllTypes.ComplexNumber results, ref int overRange, double[] rawData);
        static int DoCalibrateVector(uint channelIndex, uint digitizerIndex, uint rangeIndex, uint freqIndex, AclStandardType loadType, ref DllTypes.ComplexNumber results,
            ref int overRange, double[] rawData)
        {
            return afAXRFCalibrate_CalibrateVector(channelIndex, digitizerIndex, rangeIndex, freqIndex, loadType, ref results, ref overRange, rawData);
        }

        /// <summary>
        /// Gets the vector CAL level for specified channel and range.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("AfAxrf.dll")]
        private static extern int afAXRFCalibrate_GetVectorMeasCalLevel(uint channelIndex, uint digitizerIndex, uint rangeIndex, ref double level);
        static int DoGetVectorLevel(uint channelIndex, uint digitizerIndex, uint rangeIndex, ref double level)
        {
            return afAXRFCalibrate_GetVectorMeasCalLevel(channelIndex, digitizerIndex, rangeIndex, ref level);
        }

        /// <summary>
        /// Write out calibration factors to file.
        /// </summary>
        /// <param name="subSystemIndex">0 or 1 for subsystem 1 or subsystem 2.</param>
        [System.Runtime.InteropServices.DllImport("AfAxrf.dll")]
        private static extern int afAXRFCalibrate_Complete(uint subSystemIndex, AxrfCalMode calType, AxrfCalResultMode resultMode);
        static int DoWriteCalFactors(uint subSystemIndex, AxrfCalMode calType, AxrfCalResultMode resultMode)
        {
            return afAXRFCalibrate_Complete(subSystemIndex, calType, resultMode);
        }

        [System.Runtime.InteropServices.DllImport("AfAxrf.dll")]
        private static extern int afAXRF_GetCalDataFilePath(AxrfCalMode type, System.Text.StringBuilder calPath, int length);
        /// <summary>
        /// length is the capacity of calPath. The native side is expected to write no more than
        /// that many characters.
        /// </summary>
        private static int DoGetCalDataFilePath(AxrfCalMode type, System.Text.StringBuilder calPath, int length)
        {
            return afAXRF_GetCalDataFilePath(type, calPath, length);
        }

        /// <summary>
        /// Performs measurement for the noise cal.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("AfAxrf.dll")]
        private static extern int afAXRFCalibrate_CalibrateNoise(uint channelIndex, uint digitizerIndex, uint freqIndex, AxrfNoiseMode calMode, ref double noisePower);
        static int DoNoiseCalMeasure(uint channelIndex, uint digitizerIndex, uint freqIndex, AxrfNoiseMode calMode, ref double noisePower)
        {
            return afAXRFCalibrate_CalibrateNoise(channelIndex, digitizerIndex, freqIndex, calMode, ref noisePower);
        }

        [System.Runtime.InteropServices.DllImport("AfAxrf.dll")]
        private static extern int afAXRFCalibrate_GetNoiseENR(uint channelIndex, uint digitizerIndex, uint freqIndex, ref double enr);
        static int DoGetNoiseENR(uint channelIndex, uint digitizerIndex, uint freqIndex, ref double enr)
        {
            return afAXRFCalibrate_GetNoiseENR(channelIndex, digitizerIndex, freqIndex, ref enr);
        }

        // ********** Parsing ***********

        private static AxrfDllStatus ParseCalResult(int result, ref AxrfCalResult calResult)
        {
            // Any negative native return is collapsed into a single calibration error code, and
            // the specific value is lost. This overload has no callers in this file.
            if (result < 0)
            {
                // We've had an error
                calResult = AxrfCalResult.Error;
                return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eCalibrationError);
            }
            else
            {
                // A non-negative return equal to Fail (0) counts as a fail. Every other
                // non-negative value counts as a pass, so 0 means Fail here, not success.
                calResult = (result == (int)AxrfCalResult.Fail ? AxrfCalResult.Fail : AxrfCalResult.Pass);
                return new AxrfDllStatus();  // Success!
            }
        }

        private static AxrfDllStatus ParseCalResult(int result, int passFail, ref AxrfCalResult calResult)
        {
            // Unlike the two-argument overload, this one keeps the native error code in the
            // returned status.
            if (result < 0)
            {
                // We've had an error
                calResult = AxrfCalResult.Error;
                return new AxrfDllStatus(result);
            }
            else
            {
                // The verdict comes from passFail, not from result. Calls whose native side gives
                // no passFail, such as CalibrateVector and the noise calls, pass Pass, so a
                // successful call gives Pass.
                calResult = (passFail == (int)AxrfCalResult.Fail ? AxrfCalResult.Fail : AxrfCalResult.Pass);
                return new AxrfDllStatus();  // Success!
            }
        }

        /// <summary>
        /// Checks that the library is loaded.
        /// </summary>
        /// <returns><see cref="AxrfDllStatus"/></returns>
        public static AxrfDllStatus CheckLibraryLoaded()
        {
            // Always reports success. The native library is only actually loaded on the first
            // P/Invoke call, so a missing DLL shows up there as an exception rather than as a
            // status.
            return new AxrfDllStatus();

        }

        /// <summary>
        /// Gets the cal data state for the specified subsystem.
        /// </summary>
        /// <param name="subSystem">The subsystem.</param>
        /// <param name="states">The states.</param>
        /// <returns><see cref="AxrfDllStatus"/></returns>
        public static AxrfDllStatus GetCalDataState(ushort subSystem, CalState[] states)
        {
            // states must have exactly one slot per mode in modes, which is three. A subsystem
            // value of 3 still passes this guard.
            if (subSystem > kSubSystemMax || states == null || states.Length != kSubSystemMax)
                return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);

            AxrfDllStatus status = CheckLibraryLoaded();

            if (status.Success)
            {
                // The subsystem is passed through as the native index. The native doc comment
                // describes 0 and 1.
                uint subSystemIndex = subSystem;
                // This result is shared across loop iterations. Because it is passed by ref, it
                // carries the previous mode's mask if the native call leaves it untouched.
                uint result = 0;
                // There are three results to read - for each calibration mode
                AxrfCalMode[] modes = new AxrfCalMode[] { AxrfCalMode.CalModeScalar, AxrfCalMode.CalModeVector, AxrfCalMode.CalModeNoise };

                // Loop through these modes, performing a separate call for each one, until one
                // fails
                for (int i = 0; i < modes.Length && status.Success; i++)
                {
                    // The mode is recorded even when the native call fails. In that case partial
                    // and valid keep whatever the caller put in.
                    states[i].mode = modes[i];
                    status = new AxrfDllStatus(DoGetCalDataState(subSystemIndex, modes[i], ref result));
                    // A failure ends the loop and is the returned status.
                    if (status.Success)
                    {
                        // Set partial if bit 18 is set
                        states[i].@partial = ((result & (0x1 << 18)) != 0);
                        // Set valid if 0 as no bits are set for non-cal (FP bit 12, All bits for that caltype)
                        states[i].valid = (((result & (0x1 << 12)) == 0) && ((result & (0x00030ff0)) == 0));
                    }
                }
            }

            return status;
        }

        /// <summary>
        /// Initialises the specified sub system.
        /// </summary>
        /// <param name="subSystem">The sub system.</param>
        /// <param name="mode">The mode.</param>
        /// <param name="append">if set to <c>true</c> append.</param>
        /// <param name="useAcl">if set to <c>true</c> use acl.</param>
        /// <returns><see cref="AxrfDllStatus"/></returns>
        public static AxrfDllStatus Initialize(ushort subSystem, AxrfCalMode mode, bool append, bool useAcl)
        {
            if (subSystem > kSubSystemMax)
                return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);

            AxrfDllStatus status = CheckLibraryLoaded();
            if (status.Success)
            {
                int subSystemIndex = subSystem;
                // The native call takes int flags, so each bool is converted to 1 or 0.
                status = new AxrfDllStatus(DoInitialize(subSystemIndex, mode, append ? 1 : 0, useAcl ? 1 : 0));
            }

            return status;
        }

        /// <summary>
        /// Closes this instance.
        /// </summary>
        /// <returns><see cref="AxrfDllStatus"/></returns>
        public static AxrfDllStatus Close()
        {
            return new AxrfDllStatus(DoClose());
        }

        /// <summary>
        /// Sets the frequencies.
        /// </summary>
        /// <param name="frequencies">The frequencies.</param>
        /// <returns><see cref="AxrfDllStatus"/></returns>
        public static AxrfDllStatus SetFrequencies(List<double> frequencies)
        {
            // Throws NullReferenceException on a null list. An empty list is rejected so the
            // native side is never handed a count of zero.
            if (frequencies.Count < 1)
                return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);

            // ToArray copies the list, so the native side gets a contiguous double[] of exactly
            // Count elements.
            double[] freqArray = frequencies.ToArray();
            return new AxrfDllStatus(DoSetFrequencies(freqArray, frequencies.Count));
        }

        /// <summary>
        /// Sets the channels.
        /// </summary>
        /// <param name="channels">The channels.</param>
        /// <returns><see cref="AxrfDllStatus"/></returns>
        public static AxrfDllStatus SetChannels(List<ushort> channels)
        {
            // Throws on null and rejects an empty list, mirroring SetFrequencies.
            if (channels.Count < 1)
                return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);

            // Each ushort is widened into an int array because the native signature takes int[].
            int[] channelArray = new int[channels.Count];
            for (int index = 0; index < channels.Count; index++)
            {
                channelArray[index] = channels[index];
            }

            return new AxrfDllStatus(DoSetChannels(channelArray, channels.Count));
        }

        /// <summary>
        /// Gets the number of source ranges.
        /// </summary>
        /// <param name="ranges">The ranges.</param>
        /// <returns><see cref="AxrfDllStatus"/></returns>
        public static AxrfDllStatus GetNumberOfSourceRanges(ref ushort ranges)
        {
            uint dll_ranges = 0;
            // Only subsystem 0 is ever queried, whatever subsystem was initialised.
            AxrfDllStatus status = new AxrfDllStatus(DoGetNumberOfSourceRanges(0, ref dll_ranges));
            if (status.Success)
                ranges = (ushort)dll_ranges;

            return status;
        }

        /// <summary>
        /// Gets the number of measure ranges.
        /// </summary>
        /// <param name="ranges">The ranges.</param>
        /// <returns><see cref="AxrfDllStatus"/></returns>
        public static AxrfDllStatus GetNumberOfMeasureRanges(ref ushort ranges)
        {
            uint dll_ranges = 0;
            // Queries subsystem 0 only, as GetNumberOfSourceRanges does.
            AxrfDllStatus status = new AxrfDllStatus(DoGetNumberOfMeasureRanges(0, ref dll_ranges));
            if (status.Success)
                ranges = (ushort)dll_ranges;

            return status;
        }

        /// <summary>
        /// Gets the number of vector ranges.
        /// </summary>
        /// <param name="ranges">The ranges.</param>
        /// <returns><see cref="AxrfDllStatus"/></returns>
        public static AxrfDllStatus GetNumberOfVectorRanges(ref ushort ranges)
        {
            uint dll_ranges = 0;
            // Queries subsystem 0 only, as GetNumberOfSourceRanges does.
            AxrfDllStatus status = new AxrfDllStatus(DoGetNumberOfVectorRanges(0, ref dll_ranges));
            if (status.Success)
                ranges = (ushort)dll_ranges;

            return status;
        }

        /// <summary>
        /// Calibrates the source path.
        /// </summary>
        /// <param name="generator">The generator.</param>
        /// <param name="digitizerIndex">The digitizer (0 or 1).</param>
        /// <param name="channelIndex">Index of the channel: channels 0-3, then 8-11.</param>
        /// <param name="rangeIndex">The range index.</param>
        /// <param name="freqIndex">The frequency index.</param>
        /// <param name="result">The result.</param>
        /// <param name="factor">The factor.</param>
        /// <param name="lowLimit">The low limit.</param>
        /// <param name="hiLimit">The hi limit.</param>
        /// <param name="calResult">The cal result.</param>
        /// <returns></returns>
        public static AxrfDllStatus CalibrateSourcePath(
            AxrfSignalSource generator, ushort digitizerIndex,
            ushort channelIndex, ushort rangeIndex, ushort freqIndex,
            ref double result, ref double factor,
            double[] lowLimit, double[] hiLimit,
            ref AxrfCalResult calResult
            )
        {
            // Throws NullReferenceException on null limit arrays. Fewer than two elements in
            // either array is rejected before any native call.
            if (lowLimit.Length < 2 || hiLimit.Length < 2)
                return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);

            // Channel indices 0 through 31 are accepted. The native side does any finer range
            // checking.
            if (channelIndex > 31)
                return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);

            // Starts at 0, which is Fail. If the native call never writes it, ParseCalResult
            // reports Fail.
            int passFail = 0;
            int dllResult = DoCalibrateSourcePath(channelIndex, digitizerIndex, generator, rangeIndex, freqIndex, ref result, ref factor, lowLimit, hiLimit, ref passFail);
            return ParseCalResult(dllResult, passFail, ref calResult);

        }

        /// <summary>
        /// Measures the cal level.
        /// </summary>
        /// <param name="channelIndex">The channel index.</param>
        /// <param name="rangeIndex">The range index.</param>
        /// <param name="freqIndex">The frequency index.</param>
        /// <param name="level">The level.</param>
        /// <param name="lowLimit">The low limit.</param>
        /// <param name="hiLimit">The hi limit.</param>
        /// <param name="calResult">The cal result.</param>
        /// <returns></returns>
        public static AxrfDllStatus MeasureCalLevel(
            ushort channelIndex, ushort rangeIndex, ushort freqIndex,
            ref double level,
            double[] lowLimit, double[] hiLimit, ref AxrfCalResult calResult
            )
        {
            if (lowLimit.Length < 2 || hiLimit.Length < 2)
                return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);

            // The same bound of 0 through 31 used by the other channel-indexed calls.
            if (channelIndex > 31)
                return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);

            int passFail = 0;
            int dllResult;

            dllResult = DoMeasureCalLevel(channelIndex, rangeIndex, freqIndex, ref level, lowLimit, hiLimit, ref passFail);
            return ParseCalResult(dllResult, passFail, ref calResult);
        }

        /// <summary>
        /// Calibrates the measure path.
        /// </summary>
        /// <param name="digitizerIndex">The digitizer (0 or 1).</param>
        /// <param name="channelIndex">Index of the channel: channels 0-3, then 8-11.</param>
        /// <param name="rangeIndex">The range index.</param>
        /// <param name="freqIndex">The frequency index.</param>
        /// <param name="actualSourceLevel">The actual source level.</param>
        /// <param name="result">The result.</param>
        /// <param name="factor">The factor.</param>
        /// <param name="lowLimit">The low limit.</param>
        /// <param name="hiLimit">The hi limit.</param>
        /// <param name="calResult">The cal result.</param>
        /// <returns></returns>
        public static AxrfDllStatus CalibrateMeasurePath(
            ushort digitizerIndex, ushort channelIndex, ushort rangeIndex, ushort freqIndex,
            double actualSourceLevel,
            ref double result, ref double factor,
            double[] lowLimit, double[] hiLimit,
            ref AxrfCalResult calResult
            )
        {
            if (lowLimit.Length < 2 || hiLimit.Length < 2)
                return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);

            // Checks channelIndex even though it is the second parameter here. The argument order
            // is swapped back at the native call below.
            if (channelIndex > 31)
                return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);

            int passFail = 0;
            int dllResult = DoCalibrateMeasurePath(channelIndex, digitizerIndex, rangeIndex, freqIndex, actualSourceLevel, ref result, ref factor, lowLimit, hiLimit, ref passFail);
            return ParseCalResult(dllResult, passFail, ref calResult);
        }

        /// <summary>
        /// Sets the number of source generators.  Not currently used.
        /// </summary>
        /// <param name="numGenerators">The number generators.</param>
        /// <returns><see cref="AxrfDllStatus"/></returns>
        public static AxrfDllStatus SetNumberOfSourceGenerators(int numGenerators)
        {
            // Does nothing and always reports success. numGenerators is ignored.
            return new AxrfDllStatus();
        }

        /// <summary>
        /// Gets the channel number from index.
        /// </summary>
        /// <param name="channelIndex">Index of the channel.</param>
        /// <param name="channelNum">The channel num.</param>
        /// <returns><see cref="AxrfDllStatus"/></returns>
        public static AxrfDllStatus GetChannelNumberFromIndex(ushort channelIndex, ref ushort channelNum)
        {
            // Rejects indices above 31 before asking the native side, which reports its own
            // bad-parameter error if the index is out of its range.
            if (channelIndex > 31)
                return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);

            uint index = channelIndex;
            uint number = 0;

            AxrfDllStatus status = new AxrfDllStatus(DoGetChannelNum(index, ref number));
            if (status.Success)
                channelNum = (ushort)number;

            return status;
        }

        /// <summary>
        /// Gets the frequency from index.
        /// </summary>
        /// <param name="freqIndex">Index of the freq.</param>
        /// <param name="frequency">The frequency.</param>
        /// <returns><see cref="AxrfDllStatus"/></returns>
        public static AxrfDllStatus GetFrequencyFromIndex(ushort freqIndex, ref double frequency)
        {
            // Unlike the channel lookups, this does no local bound check. An out-of-range index is
            // left to the native side to report.
            uint index = freqIndex;
            return new AxrfDllStatus(DoGetCalibrationFrequency(index, ref frequency));
        }

        /// <summary>
        /// Gets the measure level from channel and range index.
        /// </summary>
        /// <param name="channelIndex">Index of the channel.</param>
        /// <param name="rangeIndex">Index of the range.</param>
        /// <param name="level">The level.</param>
        /// <returns><see cref="AxrfDllStatus"/></returns>
        public static AxrfDllStatus GetMeasureLevel(ushort channelIndex, ushort rangeIndex, ref double level)
        {
            uint channel = channelIndex;
            uint range = rangeIndex;

            return new AxrfDllStatus(DoGetMeasureLevel(channel, range, ref level));
        }

        public static AxrfDllStatus GetMeasureSourceLevel(ushort channelIndex, ushort rangeIndex, ushort freqIndex, ref double level)
        {
            uint channel = channelIndex;
            uint range = rangeIndex;
            uint freqi = freqIndex;

            return new AxrfDllStatus(DoGetMeasureSourceLevel(channel, range, freqi, ref level));
        }

        /// <summary>
        /// Calibrates the vector.
        /// </summary>
        /// <param name="load">The load.</param>
        /// <param name="digitizerIndex">The digitizer.</param>
        /// <param name="channelIndex">Index of the channel: channels 0-3, then 8-11.</param>
        /// <param name="rangeIndex">The range index.</param>
        /// <param name="freqIndex">The frequency index.</param>
        /// <param name="results">A 4 element array.  [0] is hi band Capture 1, [1] is hi band Copture 2, [2] is low band capture1, [3] is low band capture 2</param>
        /// <param name="overRange">The over range.</param>
        /// <param name="rawData">The raw data.</param>
        /// <param name="calResult">The cal result.</param>
        /// <returns></returns>
        public static AxrfDllStatus CalibrateVector(
            AclStandardType load, ushort digitizerIndex, ushort channelIndex, ushort rangeIndex, ushort freqIndex,
            DllTypes.ComplexNumber[] results, ref bool overRange, double[] rawData,
            ref AxrfCalResult calResult)
        {
            // Needs at least 4 complex results and 12288 raw samples. The native call receives no
            // lengths, so these sizes are the buffer contract.
            if (results.Length < 4 || rawData.Length < 12288)
                return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);

            // Undefined is rejected so the native call always receives one of the real load
            // standards.
            if (load == AclStandardType.Undefined)
                return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);

            int overRangeCheck = 0;
            // ref results[0] pins the array and passes the address of its first element. The
            // native side fills all four consecutive elements through that one pointer.
            int dllResult = DoCalibrateVector(channelIndex, digitizerIndex, rangeIndex, freqIndex, load, ref results[0], ref overRangeCheck, rawData);

            overRange = overRangeCheck != 0;

            // The native call gives no passFail: any non-negative native return gives Pass and a
            // negative return gives Error.
            return ParseCalResult(dllResult, (int)AxrfCalResult.Pass, ref calResult);
        }

        /// <summary>
        /// Gets the vector level.
        /// </summary>
        /// <param name="digitizerIndex">The digitizer.</param>
        /// <param name="channelIndex">Index of the channel.</param>
        /// <param name="rangeIndex">Index of the range.</param>
        /// <param name="level">The level.</param>
        /// <returns><see cref="AxrfDllStatus"/></returns>
        public static AxrfDllStatus GetVectorLevel(ushort digitizerIndex, ushort channelIndex, ushort rangeIndex, ref double level)
        {
            return new AxrfDllStatus(DoGetVectorLevel(channelIndex, digitizerIndex, rangeIndex, ref level));
        }

        /// <summary>
        /// Writes the cal factors to the calibration file.
        /// </summary>
        /// <param name="subSystem">The sub system.</param>
        /// <param name="mode">The mode.</param>
        /// <param name="save">if set to <c>true</c> [save].</param>
        /// <returns><see cref="AxrfDllStatus"/></returns>
        public static AxrfDllStatus WriteCalFactors(ushort subSystem, AxrfCalMode mode, bool save)
        {
            // save selects Save. Otherwise the factors are applied as Live, and Discard is never
            // passed from here.
            if (save)
                return new AxrfDllStatus(DoWriteCalFactors(subSystem, mode, AxrfCalResultMode.Save));
            else
                return new AxrfDllStatus(DoWriteCalFactors(subSystem, mode, AxrfCalResultMode.Live));
        }

        /// <summary>
        /// Gets the cal factor file path.
        /// </summary>
        /// <param name="mode">The mode.</param>
        /// <param name="calPath">The cal path.</param>
        /// <returns><see cref="AxrfDllStatus"/></returns>
        public static AxrfDllStatus GetCalFactorFilePath(AxrfCalMode mode, ref String calPath)
        {
            // 512 characters is both the StringBuilder capacity and the length reported to the
            // native side, so the two must change together.
            int length = 512;
            StringBuilder path = new StringBuilder(length);
            AxrfDllStatus status = new AxrfDllStatus(DoGetCalDataFilePath(mode, path, length));
            if (status.Success)
                calPath = path.ToString();

            return status;
        }

        /// <summary>
        /// A stub for initialising the noise cal
        /// </summary>
        /// <returns><see cref="AxrfDllStatus"/></returns>
        public static AxrfDllStatus InitialiseNoiseCal()
        {
            // Does nothing and always reports success.
            return new AxrfDllStatus();
        }

        /// <summary>
        /// Noises the cal measure.
        /// </summary>
        /// <param name="mode">The mode.</param>
        /// <param name="digitizerIndex">The digitizer.</param>
        /// <param name="channelIndex">Index of the channel.</param>
        /// <param name="freqIndex">Index of the freq.</param>
        /// <param name="noisePower">The noise power.</param>
        /// <param name="calResult">The cal result.</param>
        /// <returns></returns>
        public static AxrfDllStatus NoiseCalMeasure(AxrfNoiseMode mode, ushort digitizerIndex, ushort channelIndex, ushort freqIndex, ref double noisePower, ref AxrfCalResult calResult)
        {
            // The native call gives no passFail, so a successful measurement is reported as Pass.
            return ParseCalResult(DoNoiseCalMeasure(channelIndex, digitizerIndex, freqIndex, mode, ref noisePower), (int)AxrfCalResult.Pass, ref calResult);
        }

        /// <summary>
        /// Gets the noise ENR.
        /// </summary>
        /// <param name="digitizerIndex">The digitizer.</param>
        /// <param name="channelIndex">Index of the channel.</param>
        /// <param name="freqIndex">Index of the freq.</param>
        /// <param name="enr">The ENR.</param>
        /// <param name="calResult">The cal result.</param>
        /// <returns></returns>
        public static AxrfDllStatus GetNoiseENR(ushort digitizerIndex, ushort channelIndex, ushort freqIndex, ref double enr, ref AxrfCalResult calResult)
        {
            // Same as NoiseCalMeasure: a successful call gives calResult Pass.
            return ParseCalResult(DoGetNoiseENR(channelIndex, digitizerIndex, freqIndex, ref enr), (int)AxrfCalResult.Pass, ref calResult);
        }

        /// <summary>
        /// Defines the checker class for the AXRF.
        /// </summary>
        public class Checker
        {
            /// <summary>
            /// This structure holds the "locked" status of a single EIP frequency standard.
            /// This will typically be 1 if locked, 0 if not.
            /// </summary>
            public struct afAXRF_FreqStdStatus_t
            {
                /// <summary>
                /// The RF lock status, 1 if locked, 0 if not, other if there has been an error.
                /// </summary>
                public int rfLocked;
                /// <summary>
                /// The LO lock status, 1 if locked, 0 if not, other if there has been an error.
                /// </summary>
                public int loLocked;

                /// <summary>
                /// Gets a value indicating whether this instance is RF.
                /// </summary>
                /// <value><c>true</c> if this instance is RF; otherwise, <c>false</c>.</value>
                public bool RF { get { return (this.rfLocked != 0); } }

                /// <summary>
                /// Gets a value indicating whether this instance is LO.
                /// </summary>
                /// <value><c>true</c> if this instance is LO; otherwise, <c>false</c>.</value>
                public bool LO { get { return (this.loLocked != 0); } }

                /// <summary>
                /// Gets a value indicating whether [all ok].
                /// </summary>
                /// <value><c>true</c> if [all ok]; otherwise, <c>false</c>.</value>
                public bool AllOk { get { return (this.RF && this.LO); } }
            }

            /// <summary>
            /// This structure holds status information about the frequency standards for all of the
            /// components in the SubSystem. The values of each instance of afAXRF_FreqStdStatus_t
            /// will be 1 if the rubidium frequency standard is properly locked to the external reference,
            /// 0 otherwise.
            /// </summary>
            public struct SubSystemFreqStdStatus
            {
                ///<summary>
                /// Contains the rfLocked and loLocked enums for digitizer1.
                /// </summary>
                public afAXRF_FreqStdStatus_t digitizer1;
                ///<summary>
                /// Contains the rfLocked and loLocked enums for digitizer2.
                /// </summary>
                public afAXRF_FreqStdStatus_t digitizer2;
                ///<summary>
                /// Contains the rfLocked and loLocked enums for sigGen1.
                /// </summary>
                public afAXRF_FreqStdStatus_t sigGen1;
                ///<summary>
                /// Contains the rfLocked and loLocked enums for sigGen2.
                /// </summary>
                public afAXRF_FreqStdStatus_t sigGen2;

                /// <summary>
                /// Initialises instances of afAXRF_FreqStdStatus_t to all zeros.
                /// </summary>
                public void Initialise()
                {
                    // Resetting each member to its default zeroes every lock flag, so a component
                    // the native side does not write reads as not locked.
                    this.digitizer1 = new afAXRF_FreqStdStatus_t();
                    this.digitizer2 = new afAXRF_FreqStdStatus_t();
                    this.sigGen1 = new afAXRF_FreqStdStatus_t();
                    this.sigGen2 = new afAXRF_FreqStdStatus_t();
                }
            }

            [System.Runtime.InteropServices.DllImport("AfAxrf.dll")]
            private static extern int afAXRFCheck_Initialize(int usingACL);
            static int DoInitialize(int usingACL)
            {
                return afAXRFCheck_Initialize(usingACL);
            }
            /// <summary>
            /// Initializes the specified subsystem index.
            /// </summary>
            /// <param name="subSystemIndex">Index of the sub system.</param>
            /// <param name="usingACL">if set to <c>true</c> [using ACL].</param>
            /// <returns><see cref="AxrfDllStatus"/></returns>
            public static AxrfDllStatus Initialize(ushort subSystemIndex, bool usingACL)
            {
                AxrfDllStatus status = CheckLibraryLoaded();
                if (status.Success)
                {
                    // subSystemIndex is accepted but not passed on. The native check initialise
                    // takes only the ACL flag.
                    status = new AxrfDllStatus(DoInitialize(usingACL ? 1 : 0));
                }

                return status;
            }

            [System.Runtime.InteropServices.DllImport("AfAxrf.dll")]
            private static extern int afAXRFCheck_Close();
            static int DoClose()
            {
                return afAXRFCheck_Close();
            }
            /// <summary>
            /// Closes this instance.
            /// </summary>
            /// <returns><see cref="AxrfDllStatus"/></returns>
            public static AxrfDllStatus Close()
            {
                return new AxrfDllStatus(DoClose());
            }

            [System.Runtime.InteropServices.DllImport("AfAxrf.dll")]
            private static extern int afAXRFCheck_FreqStd(int subSystemIndex, ref SubSystemFreqStdStatus results);
            static int DoCheckFreqStd(int subSystemIndex, ref SubSystemFreqStdStatus results)
            {
                return afAXRFCheck_FreqStd(subSystemIndex, ref results);
            }
            /// <summary>
            /// Checks the frequency standard.
            /// </summary>
            /// <param name="subSystemIndex">Index of the sub system.</param>
            /// <param name="results">The results.</param>
            /// <returns><see cref="AxrfDllStatus"/></returns>
            public static AxrfDllStatus Check10MHz(ushort subSystemIndex, ref SubSystemFreqStdStatus results)
            {
                // Cleared before the call so stale lock flags from an earlier check cannot survive
                // a partial native write.
                results.Initialise();
                // The ushort widens implicitly to the int the native call expects.
                return new AxrfDllStatus(DoCheckFreqStd(subSystemIndex, ref results));
            }

            [System.Runtime.InteropServices.DllImport("AfAxrf.dll")]
            private static extern int afAXRFCheck_RFPortConnection(int subSystem, uint digitizerIndex, int[] txRxPass, uint numTxRxPass, int[] rfpmPass, uint numRfpmPass);
            static int DoCheckRFPortConnection(int subSystem, uint digitizerIndex, int[] txRxPass, uint numTxRxPass, int[] rfpmPass, uint numRfpmPass)
            {
                return afAXRFCheck_RFPortConnection(subSystem, digitizerIndex, txRxPass, numTxRxPass, rfpmPass, numRfpmPass);
            }
            /// <summary>
            /// Does a pass/fail of each port module and TX/RX cable.
            /// </summary>
            /// <param name="subSystemIndex">Subsystem to check.</param>
            /// <param name="digitizerIndex">Digitizer index.</param>
            /// <param name="passed">Will receive list of ports and TX/RX cables that passed.</param>
            /// <param name="failed">Will receive list of ports and TX/RX cables that failed.</param>
            /// <returns><see cref="AxrfDllStatus"/></returns>
            public static AxrfDllStatus CheckPortCables(ushort subSystemIndex, ushort digitizerIndex, List<CheckedObject> passed, List<CheckedObject> failed)
            {
                // Both lists are cleared first, so on failure the caller gets empty lists rather
                // than results from an earlier run.
                failed.Clear();
                passed.Clear();

                // Fixed sizes of 2 and 4. The native counts are used as lengths, so more than 2
                // generators or 4 port modules would overrun these arrays.
                int[] passTransmitReceive = new int[2];
                int[] passPortModule = new int[4];

                uint numGenerators = (uint)DoGetNumGenerators(subSystemIndex);
                uint numPortModules = (uint)DoGetNumRFPortModules(subSystemIndex);
                uint digitizer = digitizerIndex;

                AxrfDllStatus status = new AxrfDllStatus(DoCheckRFPortConnection(
                            subSystemIndex,
                            digitizer,
                            passTransmitReceive,
                            numGenerators,
                            passPortModule,
                            numPortModules)
                    );

                if (status.Success)
                {
                    for (int index = 0; index < (int)numGenerators; ++index)
                    {
                        // Transmit/receive results are numbered two per digitizer. For example,
                        // digitizer 1 with generator 0 gives 2, which is
                        // coThrough_Source1Measure2.
                        int bitNum = (digitizerIndex * 2) + index;
                        if (passTransmitReceive[index] != 0)
                            passed.Add((CheckedObject)bitNum);
                        else
                            failed.Add((CheckedObject)bitNum);
                    }

                    for (int index = 0; index < (int)numPortModules; ++index)
                    {
                        if (passPortModule[index] != 0)
                            passed.Add((CheckedObject)index + (int)CheckedObject.coPortModule1);
                        else
                            failed.Add((CheckedObject)index + (int)CheckedObject.coPortModule1);
                    }
                }

                return status;
            }

            [System.Runtime.InteropServices.DllImport("AfAxrf.dll")]
            private static extern int afAXRFCheck_RFPortAtten(int subSystem, uint digitizerIndex, int[] rfpmPass, uint numRfpmPass, int[] attenPass, uint numAttenPass);
            static int DoCheckPortAttenuators(int subSystem, uint digitizerIndex, int[] rfpmPass, uint numRfpmPass, int[] attenPass, uint numAttenPass)
            {
                return afAXRFCheck_RFPortAtten(subSystem, digitizerIndex, rfpmPass, numRfpmPass, attenPass, numAttenPass);
            }
            /// <summary>
            /// Does a pass/fail of each port attenuator.
            /// </summary>
            /// <param name="subSystemIndex">Subsystem to check.</param>
            /// <param name="digitizerIndex">Digitizer index.</param>
            /// <param name="passedPorts">The passed ports.</param>
            /// <param name="passedAttenuators">Will receive a list of attenuators that passed.</param>
            /// <param name="failedAttenuators">Will receive a list of attenuators that failed.</param>
            /// <param name="quadPortModule">True if quadrature port module system to be checked.</param>
            /// <returns><see cref="AxrfDllStatus"/></returns>
            public static AxrfDllStatus CheckPortAttenuators(
                int subSystemIndex,
                ushort digitizerIndex,
                List<CheckedObject> passedPorts,
                List<CheckedObject> passedAttenuators,
                List<CheckedObject> failedAttenuators,
                bool quadPortModule)
            {
                failedAttenuators.Clear();
                passedAttenuators.Clear();

                int[] attenuatorPass;

                int status = 0;
                uint attenuatorsPerModule = 4;
                uint portModules = (uint)DoGetNumRFPortModules(subSystemIndex);
                // One flag per port module, built from the modules the earlier cable check passed.
                // A negative native count would fail in this allocation.
                int[] rfpmPass = new int[portModules];

                int index;
                for (index = 0; index < rfpmPass.Length; index++)
                {
                    rfpmPass[index] = passedPorts.Contains((CheckedObject)(index + (int)CheckedObject.coPortModule1)) ? 1 : 0;
                }

                // A quad port module has four attenuators per module and the other layout has two.
                // This sets the stride used for numbering below.
                uint numAttenPorts = quadPortModule ? (uint)4 : (uint)2;

                uint digitizer = digitizerIndex;
                // Overrides the initial value of 4 set above.
                attenuatorsPerModule = numAttenPorts;
                attenuatorPass = new int[(portModules * attenuatorsPerModule)];

                status = DoCheckPortAttenuators(subSystemIndex, digitizer, rfpmPass, portModules, attenuatorPass, (portModules * attenuatorsPerModule));
                // The attenuator results are numbered from the matching block in CheckedObject.
                // For two attenuators per module, index 3 gives 8 + 3 = 11, which is
                // coDrpmAttenuator2_2.
                int baseNum = (quadPortModule) ? (int)CheckedObject.coQrpmAttenuator1_1 : (int)CheckedObject.coDrpmAttenuator1_1;
                // The lists are filled only if the native call succeeds, so on failure the caller
                // gets empty lists.
                if (new AxrfDllStatus(status).Success)
                {
                    for (index = 0; index < (portModules * attenuatorsPerModule); ++index)
                    {
                        // Only exactly 0 or 1 is classified. Any other value is left out of both
                        // lists.
                        if (attenuatorPass[index] == 0)
                            failedAttenuators.Add((CheckedObject)(index + baseNum));
                        else if (attenuatorPass[index] == 1)
                            passedAttenuators.Add((CheckedObject)(index + baseNum));
                    }
                }

                return new AxrfDllStatus(status);
            }

            /// <summary>
            /// Enum for checked objects.
            /// </summary>
            public enum CheckedObject
            {
                /// <summary>
                /// System 1 source path
                /// </summary>
                coThrough_Source1Measure1 = 0,
                /// <summary>
                /// System 2 source path
                /// </summary>
                coThrough_Source2Measure1 = 1,
                /// <summary>
                /// System 1 source path
                /// </summary>
                coThrough_Source1Measure2 = 2,
                /// <summary>
                /// System 2 source path
                /// </summary>
                coThrough_Source2Measure2 = 3,
                /// <summary>
                /// Port module 1
                /// </summary>
                coPortModule1 = 4,
                /// <summary>
                /// Port module 2
                /// </summary>
                coPortModule2 = 5,
                /// <summary>
                /// Port module 3
                /// </summary>
                coPortModule3 = 6,
                /// <summary>
                /// Port module 4
                /// </summary>
                coPortModule4 = 7,
                /// <summary>
                /// DRPM attenuator 1
                /// </summary>
                coDrpmAttenuator1_1 = 8,
                /// <summary>
                /// DRPM attenuator 2
                /// </summary>
                coDrpmAttenuator1_2 = 9,
                /// <summary>
                /// DRPM attenuator 3
                /// </summary>
                coDrpmAttenuator2_1 = 10,
                /// <summary>
                /// DRPM attenuator 4
                /// </summary>
                coDrpmAttenuator2_2 = 11,
                /// <summary>
                /// DRPM attenuator 5
                /// </summary>
                coDrpmAttenuator3_1 = 12,
                /// <summary>
                /// DRPM attenuator 6
                /// </summary>
                coDrpmAttenuator3_2 = 13,
                /// <summary>
                /// DRPM attenuator 7
                /// </summary>
                coDrpmAttenuator4_1 = 14,
                /// <summary>
                /// DRPM attenuator 8
                /// </summary>
                coDrpmAttenuator4_2 = 15,
                /// <summary>
                /// QRPM attenuator 1
                /// </summary>
                coQrpmAttenuator1_1 = 16,
                /// <summary>
                /// QRPM attenuator 2
                /// </summary>
                coQrpmAttenuator1_2 = 17,
                /// <summary>
                /// QRPM attenuator 3
                /// </summary>
                coQrpmAttenuator1_3 = 18,
                /// <summary>
                /// QRPM attenuator 4
                /// </summary>
                coQrpmAttenuator1_4 = 19,
                /// <summary>
                /// QRPM attenuator 5
                /// </summary>
                coQrpmAttenuator2_1 = 20,
                /// <summary>
                /// QRPM attenuator 6
                /// </summary>
                coQrpmAttenuator2_2 = 21,
                /// <summary>
                /// QRPM attenuator 7
                /// </summary>
                coQrpmAttenuator2_3 = 22,
                /// <summary>
                /// QRPM attenuator 8
                /// </summary>
                coQrpmAttenuator2_4 = 23,
                /// <summary>
                /// QRPM attenuator 9
                /// </summary>
                coQrpmAttenuator3_1 = 24,
                /// <summary>
                /// QRPM attenuator 10
                /// </summary>
                coQrpmAttenuator3_2 = 25,
                /// <summary>
                /// QRPM attenuator 11
                /// </summary>
                coQrpmAttenuator3_3 = 26,
                /// <summary>
                /// QRPM attenuator 12
                /// </summary>
                coQrpmAttenuator3_4 = 27,
                /// <summary>
                /// QRPM attenuator 13
                /// </summary>
                coQrpmAttenuator4_1 = 28,
                /// <summary>
                /// QRPM attenuator 14
                /// </summary>
                coQrpmAttenuator4_2 = 29,
                /// <summary>
                /// QRPM attenuator 15
                /// </summary>
                coQrpmAttenuator4_3 = 30,
                /// <summary>
                /// QRPM attenuator 16
                /// </summary>
                coQrpmAttenuator4_4 = 31,
            };
        }
    }
}
