using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace PelneLia
{
	/// <summary>
	/// Class representing PelneLia's Settings
	/// </summary>
	public class Settings
	{
		/// <summary>
		/// Class representing settings common to both Calibrate & Measure functions
		/// </summary>
		public class CommonSettings
		{
			#region Private Data Members
			private const string kCommon = "Common";
			private const string kUseAcl = "UseAcl";
			private bool useAcl = true;
			private const string kUseFastPower = "UseFastPower";
			private bool useFastPower;
			private const string kApplyDeEmbedding = "ApplyDeEmbedding";
			private bool applyDeEmbedding;
			/// <summary>
			/// Format pattern for a per-port key. {0} is the port number.
			/// </summary>
			private const string kRefPlaneExtFile = "RefPlaneExtFile {0}";
			private Dictionary<ushort, string> portFiles = new Dictionary<ushort, string>();
			#endregion
			#region Public Member Functions
			/// <summary>
			/// Read settings from INI file
			/// </summary>
			/// <param name="iniFile">INI file reader to use</param>
			public void Read(IniFile iniFile)
			{
				// temp is reused for each key. A property is assigned only when its key parses, so
				// a missing or malformed key leaves the default in place.
				bool temp = false;
				if (iniFile.TryGet(kCommon, kUseAcl, ref temp))
				{
					UseAcl = temp;
				}
				if (iniFile.TryGet(kCommon, kUseFastPower, ref temp))
				{
					UseFastPower = temp;
				}
				if (iniFile.TryGet(kCommon, kApplyDeEmbedding, ref temp))
				{
					ApplyDeEmbedding = temp;
				}
				string path = "";
				// Ports 0 to 31 are probed by key name, because the Common section stores no port
				// count. This matches the limit of 31 in SetPortCharacteristicsFile.
				for (ushort port = 0; port <= 31; port++)
				{
					if (iniFile.TryGet(kCommon, String.Format(kRefPlaneExtFile, port), ref path))
					{
						SetPortCharacteristicsFile(port, path);
					}
				}
			}
			/// <summary>
			/// Write settings to INI file
			/// </summary>
			/// <param name="iniFile">INI file writer to use</param>
			public void Write(IniFile iniFile)
			{
				var section = iniFile.GetSection(kCommon);
				section[kUseAcl] = UseAcl.ToString();
				section[kUseFastPower] = UseFastPower.ToString();
				section[kApplyDeEmbedding] = ApplyDeEmbedding.ToString();
				// Keys take the form "RefPlaneExtFile 3" so that Read can find them by port
				// number.
				foreach (var port in portFiles)
				{
					section.Add(String.Format(kRefPlaneExtFile, port.Key), port.Value);
				}
			}
			#endregion
			#region Public Members
			/// <summary>
			/// True if a power meter is present, false if not. Default: true.
			/// </summary>
			public bool UseAcl
			{
				get
				{
					return useAcl;
				}
				set
				{
					useAcl = value;
				}
			}
			/// <summary>
			/// True to turn-off Power Meter auto-zero, false to leave it on. Default: false.
			/// </summary>
			public bool UseFastPower
			{
				get
				{
					return useFastPower;
				}
				set
				{
					useFastPower = value;
				}
			}
			/// <summary>
			/// True to apply de-embedding of the DUT from any Cal data, false to not apply.
			/// </summary>
			public bool ApplyDeEmbedding
			{
				get
				{
					return applyDeEmbedding;
				}
				set
				{
					applyDeEmbedding = value;
				}
			}
			/// <summary>
			/// Dictionary of files stored for each port, using the name as specified in the Common section of the INI file.
			/// </summary>
			public Dictionary<ushort, string> PortCharacteristicFiles
			{
				get
				{
					return portFiles;
				}
			}
			/// <summary>
			/// Set the file name for a port
			/// </summary>
			/// <param name="port">Port number</param>
			/// <param name="file">File name, just the name, no path.</param>
			/// <returns></returns>
			public bool SetPortCharacteristicsFile(ushort port, string file)
			{
				// A file is kept only when the port is 0 to 31 and the name exists in the
				// calibration folder; an empty name clears the port's entry. Otherwise the current
				// entry stays unchanged and false is returned. An INI entry that names a deleted
				// file is therefore dropped on Read and vanishes from the next Write.
				if (port <= 31 && !String.IsNullOrEmpty(file) && File.Exists(Path.Combine(ConfigurationFile.CalPath,file)))
				{
					portFiles[port] = file;
					return true;
				}
				if (String.IsNullOrEmpty(file))
				{
					return portFiles.Remove(port);
				}
				return false;
			}
			#endregion
		}
		/// <summary>
		/// Class representing settings common to Measure functions
		/// </summary>
		public class MeasureSettings
		{
			#region Private Data Members
			private ScalarSettings scalarSettings = new ScalarSettings();
			private SParamSettings sParamSettings = new SParamSettings();
			private ReturnLossSettings returnLossSettings = new ReturnLossSettings();
			private NoiseSettings noiseSettings = new NoiseSettings();
			#endregion
			#region Public Member Functions
			/// <summary>
			/// Read settings from INI file
			/// </summary>
			/// <param name="iniFile">INI file reader to use</param>
			public void Read(IniFile iniFile)
			{
				scalarSettings.Read(iniFile);
				sParamSettings.Read(iniFile);
				returnLossSettings.Read(iniFile);
				noiseSettings.Read(iniFile);
			}
			/// <summary>
			/// Write settings to INI file
			/// </summary>
			/// <param name="iniFile">INI file writer to use</param>
			public void Write(IniFile iniFile)
			{
				scalarSettings.Write(iniFile);
				sParamSettings.Write(iniFile);
				returnLossSettings.Write(iniFile);
				noiseSettings.Write(iniFile);
			}
			#endregion
			#region Public Members
			/// <summary>
			/// Scalar specific, common measurement settings
			/// </summary>
			public ScalarSettings Scalar
			{
				get
				{
					return scalarSettings;
				}
			}
			/// <summary>
			/// S Parameter specific, common measurement settings
			/// </summary>
			public SParamSettings SParameter
			{
				get
				{
					return sParamSettings;
				}
			}
			/// <summary>
			/// Return loss specific, common measurement settings
			/// </summary>
			public ReturnLossSettings ReturnLoss
			{
				get
				{
					return returnLossSettings;
				}
			}
			/// <summary>
			/// Noise specific, common measurement settings
			/// </summary>
			public NoiseSettings Noise
			{
				get
				{
					return noiseSettings;
				}
			}
			#endregion

			/// <summary>
			/// Class representing settings for any of the defined AXRF measurement control functions
			/// </summary>
			public abstract class CommonMeasurementSettings
			{
				#region Protected Consts
				/// <summary>
				/// minimum sweep step frequency
				/// </summary>
				protected const double kMinSweepStep = 1000;
				/// <summary>
				/// minimum allowed measurement frequency
				/// </summary>
				protected const double kMinFrequency = 50E6;
				/// <summary>
				/// maximum allowed measurement frequency
				/// </summary>
				protected const double kMaxFrequency = 6E9;
				/// <summary>
				/// minimum allowed source level
				/// </summary>
				protected const double kMinLevel = -120;
				/// <summary>
				/// maximum allowed source level
				/// </summary>
				protected const double kMaxMeasureLevel = 12;
				/// <summary>
				/// maximum allowed source level
				/// </summary>
				protected const double kMaxSourceLevel = 20;
				/// <summary>
				/// maximum allowed channel #
				/// </summary>
				protected const ushort kMaxChannelNumber = 31;
				#endregion

				#region Private Data Members
				private const string kMeasureAppend = "Append";
				private bool append = true;
				private const string kMeasureIterations = "Iterations";
				private uint iterations = 1;
				private const string kMeasurePause = "Pause";
				private uint pause = 10;
				private const string kSweep = "Sweep";
				private bool sweep;
				private const string kSweepStep = "SweepStep";
				/// <summary>
				/// The step defaults to the minimum measurement frequency, 50 MHz.
				/// </summary>
				private double sweepStep = kMinFrequency;
				private const string kSweepStop = "SweepStop";
				private double sweepStop = kMaxFrequency;
				#endregion
				#region Protected Data Members
				#endregion

				#region Protected Properties
				/// <summary>
				/// Each derived class returns its own section name, so the shared keys (Append,
				/// Iterations and so on) are stored once per measurement function.
				/// </summary>
				protected abstract string SectionName { get; }
				#endregion

				#region Public Member Functions
				/// <summary>
				/// Read settings from INI file
				/// </summary>
				/// <param name="iniFile">INI file reader to use</param>
				public virtual void Read(IniFile iniFile)
				{
					bool temp = false;
					if (iniFile.TryGet(SectionName, kMeasureAppend, ref temp))
					{
						Append = temp;
					}
					uint temp2 = 0;
					if (iniFile.TryGet(SectionName, kMeasureIterations, ref temp2))
					{
						Iterations = temp2;
					}
					if (iniFile.TryGet(SectionName, kMeasurePause, ref temp2))
					{
						Pause = temp2;
					}
					if (iniFile.TryGet(SectionName, kSweep, ref temp))
					{
						DoSweep = temp;
					}
					// Initial value only. Every setter range-checks, so an out-of-range value in
					// the file is ignored and the current value stays.
					double temp3 = kMinFrequency;
					if (iniFile.TryGet(SectionName, kSweepStep, ref temp3))
					{
						SweepStep = temp3;
					}
					if (iniFile.TryGet(SectionName, kSweepStop, ref temp3))
					{
						SweepStop = temp3;
					}
				}
				/// <summary>
				/// Write settings to INI file
				/// </summary>
				/// <param name="iniFile">INI file writer to use</param>
				public virtual void Write(IniFile iniFile)
				{
					var section = iniFile.GetSection(SectionName);
					section[kMeasureAppend] = Append.ToString();
					section[kMeasureIterations] = Iterations.ToString();
					section[kMeasurePause] = Pause.ToString();
					section[kSweep] = DoSweep.ToString();
					// Doubles are written with ToString in the current culture. Read has to parse
					// them back the same way for values to round-trip.
					section[kSweepStep] = SweepStep.ToString();
					section[kSweepStop] = SweepStop.ToString();
				}
				#endregion
				#region Static Members
				#endregion
				#region Public Members
				/// <summary>
				/// Lower limit of the frequency range supported
				/// </summary>
				public double MinFrequency
				{
					get
					{
						return kMinFrequency;
					}

				}
				/// <summary>
				/// Upper limit of the frequency range supported
				/// </summary>
				public double MaxFrequency
				{
					get
					{
						return kMaxFrequency;
					}
				}
				/// <summary>
				/// lower limit of the level range supported
				/// </summary>
				public double MinLevel
				{
					get
					{
						return kMinLevel;
					}
				}
				/// <summary>
				/// upper limit of the level range supported for measurement
				/// </summary>
				public double MaxMeasureLevel
				{
					get
					{
						return kMaxMeasureLevel;
					}
				}
				/// <summary>
				/// upper limit of the level range supported for sources
				/// </summary>
				public double MaxSourceLevel
				{
					get
					{
						return kMaxSourceLevel;
					}
				}
				/// <summary>
				/// True to 'append' the results of the new measurement(s) to the overall result data, false to restart the results with each new measurement
				/// </summary>
				public bool Append
				{
					get
					{
						return append;
					}
					set
					{
						append = value;
					}
				}
				/// <summary>
				/// The number of iterations of each frequency measurement point to make
				/// </summary>
				public uint Iterations
				{
					get
					{
						return iterations;
					}
					set
					{
						// Zero is ignored, so at least one iteration is always kept.
						if (value > 0)
						{
							iterations = value;
						}
					}
				}
				/// <summary>
				/// The number of milliseconds to pause between each successive iteration of each frequency measurement point
				/// </summary>
				public uint Pause
				{
					get
					{
						return pause;
					}
					set
					{
						if (value > 0)
						{
							pause = value;
						}
					}
				}
				/// <summary>
				/// True to make a sweep of defined frequencies, false to only make measurements at the given frequency
				/// </summary>
				public bool DoSweep
				{
					get
					{
						return sweep;
					}
					set
					{
						sweep = value;
					}
				}
				/// <summary>
				/// How many Hz to increment the frequency between each successive measurement point in a sweep
				/// </summary>
				public double SweepStep
				{
					get
					{
						return sweepStep;
					}
					set
					{
						// Accepted step range is 1 kHz to 6 GHz. The default step is 50 MHz.
						if (value <= kMaxFrequency && value >= kMinSweepStep)
						{
							sweepStep = value;
						}
					}
				}
				/// <summary>
				/// At what frequency to stop the sweep measurements
				/// </summary>
				public double SweepStop
				{
					get
					{
						return sweepStop;
					}
					set
					{
						// Accepted stop range is 50 MHz to 6 GHz, the same range as the
						// measurement frequencies.
						if (value <= kMaxFrequency && value >= kMinFrequency)
						{
							sweepStop = value;
						}
					}
				}
				#endregion
			}
			/// <summary>
			/// Class representing settings for the scalar measurement control function
			/// </summary>
			public class ScalarSettings : CommonMeasurementSettings
			{
				#region Private Consts
				private const double kMinIQSamplingFrequency = 0;
				private const double kMaxIQSamplingFrequency = 250E6;
				private const double kMinSpan = 1E6;
				private const double kMaxSpan = 90E6;
				private const double kMinRbw = 0;
				private const double kMaxRbw = 10E6;
				#endregion
				#region Private Data Members
				private const string kMeasureScalar = "Measure.Scalar";
				private const string kSourceChannel = "SourceChannel";
				/// <summary>
				/// ushort.MaxValue marks a channel that was never set. The setters accept only 0 to
				/// 31, so once a valid channel is set this marker cannot come back. When it is
				/// saved as 65535, the next Read rejects it and keeps the marker.
				/// </summary>
				private ushort sourceChannel = ushort.MaxValue;
				private const string kSourceLevel = "SourceLevel";
				private double sourceLevel;
				private const string kSourceFrequency = "SourceFrequency";
				private double sourceFrequency = kMinFrequency;
				private const string kUseSecondarySource = "UseSecondarySource";
				private double secondarySourceLevel;
				private const string kSecondarySourceLevel = "SecondarySourceLevel";
				private const string kSecondarySourceFrequency = "SecondarySourceFrequency";
				private double secondarySourceFrequency = kMinFrequency;
				private bool useSecondarySource;
				private const string kMeasureChannel = "MeasureChannel";
				private ushort measureChannel = ushort.MaxValue;
				private const string kMeasureLevel = "MeasureLevel";
				private double measureLevel;
				private const string kMeasureFrequency = "MeasureFrequency";
				private double measureFrequency = kMinFrequency;
				private const string kUseIQ = "UseIQ";
				private bool useIQ;
				private const string kIQSamplingFrequency = "IQSamplingFrequency";
				private double iqSamplingFrequency = 250E6;
				private const string kIQSpan = "IQSpan";
				private double iqSpan = 20E6;
				private const string kIQRbw = "IQRbw";
				private double iqRbw = 10.0E3;
				private const string kIQPoints = "IQPoints";
				private uint iqPoints = 4096;
				#endregion
				#region Protected Properties
				protected override string SectionName
				{
					get
					{
						return kMeasureScalar;
					}
				}
				#endregion

				#region Public Members
				/// <summary>
				/// Read settings from INI file
				/// </summary>
				/// <param name="iniFile">INI file reader to use</param>
				public override void Read(IniFile iniFile)
				{
					// The base call reads the shared keys from this class's section first. The
					// scalar-specific keys follow.
					base.Read(iniFile);
					bool temp = false;
					if (iniFile.TryGet(SectionName, kUseSecondarySource, ref temp))
					{
						UseSecondarySource = temp;
					}
					if (iniFile.TryGet(SectionName, kUseIQ, ref temp))
					{
						UseIQ = temp;
					}
					// temp2 is shared by both channel keys. Each setter still runs only when its
					// own key parsed.
					ushort temp2 = 0;
					if (iniFile.TryGet(SectionName, kSourceChannel, ref temp2))
					{
						SourceChannel = temp2;
					}
					if (iniFile.TryGet(SectionName, kMeasureChannel, ref temp2))
					{
						MeasureChannel = temp2;
					}
					double temp3 = 0;
					if (iniFile.TryGet(SectionName, kSourceLevel, ref temp3))
					{
						SourceLevel = temp3;
					}
					if (iniFile.TryGet(SectionName, kSourceFrequency, ref temp3))
					{
						SourceFrequency = temp3;
					}
					if (iniFile.TryGet(SectionName, kSecondarySourceLevel, ref temp3))
					{
						SecondarySourceLevel = temp3;
					}
					if (iniFile.TryGet(SectionName, kSecondarySourceFrequency, ref temp3))
					{
						SecondarySourceFrequency = temp3;
					}
					if (iniFile.TryGet(SectionName, kMeasureLevel, ref temp3))
					{
						MeasureLevel = temp3;
					}
					if (iniFile.TryGet(SectionName, kMeasureFrequency, ref temp3))
					{
						MeasureFrequency = temp3;
					}
					if (iniFile.TryGet(SectionName, kIQSamplingFrequency, ref temp3))
					{
						IQSamplingFrequency = temp3;
					}
					if (iniFile.TryGet(SectionName, kIQSpan, ref temp3))
					{
						IQSpan = temp3;
					}
					if (iniFile.TryGet(SectionName, kIQRbw, ref temp3))
					{
						IQRbw = temp3;
					}
					uint temp4 = 0;
					if (iniFile.TryGet(SectionName, kIQPoints, ref temp4))
					{
						IQPoints = temp4;
					}
				}
				/// <summary>
				/// Write settings to INI file
				/// </summary>
				/// <param name="iniFile">INI file writer to use</param>
				public override void Write(IniFile iniFile)
				{
					// The base call writes the shared keys. This class then adds its own keys to
					// the same section object.
					base.Write(iniFile);
					var section = iniFile.GetSection(SectionName);
					section[kSourceChannel] = SourceChannel.ToString();
					section[kSourceLevel] = SourceLevel.ToString();
					section[kSourceFrequency] = SourceFrequency.ToString();
					section[kUseSecondarySource] = UseSecondarySource.ToString();
					section[kSecondarySourceLevel] = SecondarySourceLevel.ToString();
					section[kSecondarySourceFrequency] = SecondarySourceFrequency.ToString();
					section[kMeasureChannel] = MeasureChannel.ToString();
					section[kMeasureLevel] = MeasureLevel.ToString();
					section[kMeasureFrequency] = MeasureFrequency.ToString();
					section[kUseIQ] = UseIQ.ToString();
					section[kIQSamplingFrequency] = IQSamplingFrequency.ToString();
					section[kIQSpan] = IQSpan.ToString();
					section[kIQRbw] = IQRbw.ToString();
					section[kIQPoints] = IQPoints.ToString();
				}
				#endregion

				#region Public Properties
				/// <summary>
				/// Input channel of the test source to use when making scalar (power) measurements
				/// </summary>
				public ushort SourceChannel
				{
					get
					{
						return sourceChannel;
					}
					set
					{
						// Channels above kMaxChannelNumber (31) are silently ignored and the
						// previous value is kept.
						if (value <= kMaxChannelNumber)
						{
							sourceChannel = value;
						}
					}
				}
				/// <summary>
				/// Level (in dBm) at which to make scalar (power) measurements
				/// </summary>
				public double SourceLevel
				{
					get
					{
						return sourceLevel;
					}
					set
					{
						if (value <= kMaxSourceLevel && value >= kMinLevel)
						{
							sourceLevel = value;
						}
					}
				}
				/// <summary>
				/// Frequency at which to make scalar (power) measurements
				/// </summary>
				public double SourceFrequency
				{
					get
					{
						return sourceFrequency;
					}
					set
					{
						if (value <= kMaxFrequency && value >= kMinFrequency)
						{
							sourceFrequency = value;
						}
					}
				}
				/// <summary>
				/// Secondary signal Level (in dBm) at which to make scalar (power) measurements - can be used when tuning DUT
				/// </summary>
				public double SecondarySourceLevel
				{
					get
					{
						return secondarySourceLevel;
					}
					set
					{
						if (value <= kMaxSourceLevel && value >= kMinLevel)
						{
							secondarySourceLevel = value;
						}
					}
				}
				/// <summary>
				/// Secondary signal frequency at which to make scalar (power) measurements - can be used when tuning DUT
				/// </summary>
				public double SecondarySourceFrequency
				{
					get
					{
						return secondarySourceFrequency;
					}
					set
					{
						if (value <= kMaxFrequency && value >= kMinFrequency)
						{
							secondarySourceFrequency = value;
						}
					}
				}
				/// <summary>
				/// True to use a secondary (offset) signal to tune the DUT when making measurements
				/// </summary>
				public bool UseSecondarySource
				{
					get
					{
						return useSecondarySource;
					}
					set
					{
						useSecondarySource = value;
					}
				}
				/// <summary>
				/// Measured channel of the test source to use when making scalar (power) measurements
				/// </summary>
				public ushort MeasureChannel
				{
					get
					{
						return measureChannel;
					}
					set
					{
						if (value <= kMaxChannelNumber)
						{
							measureChannel = value;
						}
					}
				}
				/// <summary>
				/// Ideal level (in dBm) to make scalar (power) measurements
				/// </summary>
				public double MeasureLevel
				{
					get
					{
						return measureLevel;
					}
					set
					{
						if (value <= kMaxMeasureLevel && value >= kMinLevel)
						{
							measureLevel = value;
						}
					}
				}
				/// <summary>
				/// Frequency to make scalar (power) measurements
				/// </summary>
				public double MeasureFrequency
				{
					get
					{
						return measureFrequency;
					}
					set
					{
						if (value <= kMaxFrequency && value >= kMinFrequency)
						{
							measureFrequency = value;
						}
					}
				}
				/// <summary>
				/// True to use the tuning source to re-center the IQ digitizer
				/// </summary>
				public bool UseIQ
				{
					get
					{
						return useIQ;
					}
					set
					{
						useIQ = value;
					}
				}
				/// <summary>
				/// IQ digitizer sampling frequency
				/// </summary>
				public double IQSamplingFrequency
				{
					get
					{
						return iqSamplingFrequency;
					}
					set
					{
						// The sampling rate is accepted from 0 up to 250 MHz, and the default is
						// that maximum.
						if (value <= kMaxIQSamplingFrequency && value >= kMinIQSamplingFrequency)
						{
							iqSamplingFrequency = value;
						}
					}
				}
				/// <summary>
				/// IQ digitizer span
				/// </summary>
				public double IQSpan
				{
					get
					{
						return iqSpan;
					}
					set
					{
						// The span is accepted from 1 MHz to 90 MHz. The default is 20 MHz.
						if (value <= kMaxSpan && value >= kMinSpan)
						{
							iqSpan = value;
						}
					}
				}
				/// <summary>
				/// IQ digitizer RBW
				/// </summary>
				public double IQRbw
				{
					get
					{
						return iqRbw;
					}
					set
					{
						// The RBW is accepted from 0 to 10 MHz. The default is 10 kHz.
						if (value <= kMaxRbw && value >= kMinRbw)
						{
							iqRbw = value;
						}
					}
				}
				/// <summary>
				/// IQ digitizer # samples to take
				/// </summary>
				public uint IQPoints
				{
					get
					{
						return iqPoints;
					}
					// Any point count is stored without a range check, including zero.
					set
					{
						iqPoints = value;
					}
				}
				#endregion
			}
			/// <summary>
			/// Class representing settings for the S Parameter measurement control function
			/// </summary>
			public class SParamSettings : CommonMeasurementSettings
			{
				#region Private Data Members
				private const string kMeasureSParam = "Measure.SParameter";
				private const string kSourceChannel = "SourceChannel";
				private ushort sourceChannel = ushort.MaxValue;
				private const string kSourceLevel = "SourceLevel";
				private double sourceLevel;
				private const string kSourceFrequency = "SourceFrequency";
				private double sourceFrequency = kMinFrequency;
				private const string kMeasureLevel = "MeasureLevel";
				private double measureLevel;
				private const string kAclStandard = "AclStandard";
				private AxrfDllInterface.AclStandardType aclStandard = AxrfDllInterface.AclStandardType.Undefined;
				private const string kHistogramDataItem = "HistogramDataItem";
				private const string kSweepGraphDataItem = "SweepGraphDataItem";
				private MeasureSParamResult.DataItems histogramDataItem;
				private MeasureSParamResult.DataItems[] sweepDataItems;
				#endregion
				#region CTOR
				/// <summary>
				/// Class' Constructor
				/// </summary>
				public SParamSettings()
				{
					// The default sweep graph shows the first four DataItems values, 0 to 3, taken
					// by their numeric value.
					sweepDataItems = new MeasureSParamResult.DataItems[4];
					for (int i = 0; i < sweepDataItems.GetLength(0); i++)
					{
						sweepDataItems[i] = (MeasureSParamResult.DataItems)i;
					}
				}
				#endregion
				#region Protected Properties
				protected override string SectionName
				{
					get
					{
						return kMeasureSParam;
					}
				}
				#endregion
				#region Public Member Functions
				/// <summary>
				/// Read settings from INI file
				/// </summary>
				/// <param name="iniFile">INI file reader to use</param>
				public override void Read(IniFile iniFile)
				{
					base.Read(iniFile);
					ushort temp = 0;
					if (iniFile.TryGet(SectionName, kSourceChannel, ref temp))
					{
						SourceChannel = temp;
					}
					double temp2 = 0;
					if (iniFile.TryGet(SectionName, kSourceLevel, ref temp2))
					{
						SourceLevel = temp2;
					}
					if (iniFile.TryGet(SectionName, kSourceFrequency, ref temp2))
					{
						// The SourceFrequency key feeds the Frequency property, which has a
						// different name.
						Frequency = temp2;
					}
					if (iniFile.TryGet(SectionName, kMeasureLevel, ref temp2))
					{
						MeasureLevel = temp2;
					}
					string aclStandardName = "";
					if (iniFile.TryGet(SectionName, kAclStandard, ref aclStandardName))
					{
						// Enum.Parse is case-sensitive here and throws on an unknown name. The
						// exception ends the whole Read.
						AclStandard = (AxrfDllInterface.AclStandardType)Enum.Parse(typeof(AxrfDllInterface.AclStandardType), aclStandardName);
					}
					// Starts at -1 so that nothing is assigned unless the key parses. The property
					// is set only when TryGetEnum succeeds.
					int histogramItem = -1;
					if (iniFile.TryGetEnum(SectionName, kHistogramDataItem, typeof(MeasureSParamResult.DataItems), ref histogramItem))
					{
						HistogramDataItem = (MeasureSParamResult.DataItems)histogramItem;
					}
					int[] sweepItems = null;
					// A parsed list replaces the whole default selection, whatever its length.
					if (iniFile.TryGetEnum(SectionName, kSweepGraphDataItem, typeof(MeasureSParamResult.DataItems), ref sweepItems))
					{
						var count = sweepItems.GetLength(0);
						sweepDataItems = new MeasureSParamResult.DataItems[count];
						for (var i = 0; i < count; i++)
						{
							sweepDataItems[i] = (MeasureSParamResult.DataItems)sweepItems[i];
						}
					}
				}
				/// <summary>
				/// Write settings to INI file
				/// </summary>
				/// <param name="iniFile">INI file writer to use</param>
				public override void Write(IniFile iniFile)
				{
					base.Write(iniFile);
					var section = iniFile.GetSection(SectionName);
					section[kSourceChannel] = SourceChannel.ToString();
					section[kSourceLevel] = SourceLevel.ToString();
					section[kSourceFrequency] = Frequency.ToString();
					section[kMeasureLevel] = MeasureLevel.ToString();
					section[kAclStandard] = AclStandard.ToString();
					section[kHistogramDataItem] = HistogramDataItem.ToString();
					// No selection is saved as an empty value.
					if (sweepDataItems == null || sweepDataItems.GetLength(0) == 0)
					{
						section[kSweepGraphDataItem] = "";
					}
					else
					{
						var sb = new StringBuilder(50);
						foreach (var i in sweepDataItems)
						{
							// Each name is written with a leading space. For example, Figure and
							// Gain become " Figure Gain".
							sb.AppendFormat(" {0}", i.ToString());
						}
						section[kSweepGraphDataItem] = sb.ToString();
					}
				}
				#endregion
				#region Public Properties
				/// <summary>
				/// Input channel of the test source to use when making Signal source measurements
				/// </summary>
				public ushort SourceChannel
				{
					get
					{
						return sourceChannel;
					}
					set
					{
						if (value <= kMaxChannelNumber)
						{
							sourceChannel = value;
						}
					}
				}
				/// <summary>
				/// Level (in dBm) at which to set the CW source when making S Parameter measurements
				/// </summary>
				public double SourceLevel
				{
					get
					{
						return sourceLevel;
					}
					set
					{
						if (value <= kMaxSourceLevel && value >= kMinLevel)
						{
							sourceLevel = value;
						}
					}
				}
				/// <summary>
				/// Frequency to make S Parameter measurements
				/// </summary>
				public double Frequency
				{
					get
					{
						return sourceFrequency;
					}
					set
					{
						if (value <= kMaxFrequency && value >= kMinFrequency)
						{
							sourceFrequency = value;
						}
					}
				}
				/// <summary>
				/// Level (in dBm) of the measurement channel to set the CW source when making S Parameter measurements - asserted by the RF source
				/// </summary>
				public double MeasureLevel
				{
					get
					{
						return measureLevel;
					}
					set
					{
						if (value <= kMaxSourceLevel && value >= kMinLevel)
						{
							measureLevel = value;
						}
					}
				}
				/// <summary>
				/// Conversion device to use for ALC control of a signal source
				/// </summary>
				public AxrfDllInterface.AclStandardType AclStandard
				{
					get
					{
						return aclStandard;
					}
					set
					{
						aclStandard = value;
					}
				}
				/// <summary>
				/// Which result data item should be put in the Histogram graph
				/// </summary>
				public MeasureSParamResult.DataItems HistogramDataItem
				{
					get
					{
						return histogramDataItem;
					}
					set
					{
						histogramDataItem = value;
					}
				}
				/// <summary>
				/// Which results to show in the Sweep graph
				/// </summary>
				public MeasureSParamResult.DataItems[] SweepGraphDataItems
				{
					get
					{
						return sweepDataItems;
					}
					set
					{
						// Null is stored as given. Write then saves it as an empty value.
						sweepDataItems = value;
					}
				}
				#endregion
			}
			/// <summary>
			/// Class representing settings for the Return Loss measurement control function
			/// </summary>
			public class ReturnLossSettings : CommonMeasurementSettings
			{
				#region Private Data Members
				private const string kMeasureReturnLoss = "Measure.ReturnLoss";
				private const string kSourceChannel = "SourceChannel";
				private ushort sourceChannel = ushort.MaxValue;
				private const string kSourceLevel = "SourceLevel";
				private double sourceLevel;
				private const string kSourceFrequency = "SourceFrequency";
				private double sourceFrequency = kMinFrequency;
				private const string kAclStandard = "AclStandard";
				private AxrfDllInterface.AclStandardType aclStandard = AxrfDllInterface.AclStandardType.Undefined;
				#endregion
				#region Protected Properties
				protected override string SectionName
				{
					get
					{
						return kMeasureReturnLoss;
					}
				}
				#endregion
				#region Public Member Functions
				/// <summary>
				/// Read settings from INI file
				/// </summary>
				/// <param name="iniFile">INI file reader to use</param>
				public override void Read(IniFile iniFile)
				{
					base.Read(iniFile);
					ushort temp = 0;
					if (iniFile.TryGet(SectionName, kSourceChannel, ref temp))
					{
						SourceChannel = temp;
					}
					double temp2 = 0;
					if (iniFile.TryGet(SectionName, kSourceLevel, ref temp2))
					{
						SourceLevel = temp2;
					}
					if (iniFile.TryGet(SectionName, kSourceFrequency, ref temp2))
					{
						Frequency = temp2;
					}
					string aclStandardName = "";
					if (iniFile.TryGet(SectionName, kAclStandard, ref aclStandardName))
					{
						// An unknown ACL standard name throws here and stops the whole settings
						// Read.
						AclStandard = (AxrfDllInterface.AclStandardType)Enum.Parse(typeof(AxrfDllInterface.AclStandardType), aclStandardName);
					}
				}
				/// <summary>
				/// Write settings to INI file
				/// </summary>
				/// <param name="iniFile">INI file writer to use</param>
				public override void Write(IniFile iniFile)
				{
					base.Write(iniFile);
					var section = iniFile.GetSection(SectionName);
					section[kSourceChannel] = SourceChannel.ToString();
					section[kSourceLevel] = SourceLevel.ToString();
					section[kSourceFrequency] = Frequency.ToString();
					section[kAclStandard] = AclStandard.ToString();
				}
				#endregion
				#region Public Properties
				/// <summary>
				/// Input channel of the test source to use when making Signal source measurements
				/// </summary>
				public ushort SourceChannel
				{
					get
					{
						return sourceChannel;
					}
					set
					{
						if (value <= kMaxChannelNumber)
						{
							sourceChannel = value;
						}
					}
				}
				/// <summary>
				/// Level (in dBm) to set the CW source when making Signal source measurements.
				/// </summary>
				public double SourceLevel
				{
					get
					{
						return sourceLevel;
					}
					set
					{
						if (value <= kMaxSourceLevel && value >= kMinLevel)
						{
							sourceLevel = value;
						}
					}
				}
				/// <summary>
				/// Frequency to set the CW source when making Signal source measurements
				/// </summary>
				public double Frequency
				{
					get
					{
						return sourceFrequency;
					}
					set
					{
						if (value <= kMaxFrequency && value >= kMinFrequency)
						{
							sourceFrequency = value;
						}
					}
				}
				/// <summary>
				/// Conversion device to use for ALC control of a signal source
				/// </summary>
				public AxrfDllInterface.AclStandardType AclStandard
				{
					get
					{
						return aclStandard;
					}
					set
					{
						aclStandard = value;
					}
				}
				#endregion
			}
			/// <summary>
			/// Class representing settings for the Noise measurement control function
			/// </summary>
			public class NoiseSettings : CommonMeasurementSettings
			{
				#region Private Data Members
				private const string kMeasureNoise = "Measure.Noise";
				private const string kSourceChannel = "SourceChannel";
				private ushort sourceChannel = ushort.MaxValue;
				private const string kMeasureChannel = "MeasureChannel";
				private ushort measureChannel = ushort.MaxValue;
				private const string kMeasureFrequency = "MeasureFrequency";
				private double measureFrequency = kMinFrequency;
				private const string kNumberPoints = "NumberPoints";
				/// <summary>
				/// Default count of 16384 points. The setter accepts any value.
				/// </summary>
				private uint numberPoints = 16384;
				private const string kHistogramDataItem = "HistogramDataItem";
				private const string kSweepGraphDataItem = "SweepGraphDataItem";
				private MeasureNoiseResult.DataItems histogramDataItem;
				private MeasureNoiseResult.DataItems[] sweepDataItems;
				#endregion
				#region CTOR
				/// <summary>
				/// Class' constructor
				/// </summary>
				public NoiseSettings()
				{
					// The default sweep graph shows noise figure and gain.
					sweepDataItems = new MeasureNoiseResult.DataItems[2];
					sweepDataItems[0] = MeasureNoiseResult.DataItems.Figure;
					sweepDataItems[1] = MeasureNoiseResult.DataItems.Gain;
				}
				#endregion
				#region Protected Properties
				protected override string SectionName
				{
					get
					{
						return kMeasureNoise;
					}
				}
				#endregion
				#region Public Member Functions
				/// <summary>
				/// Read settings from INI file
				/// </summary>
				/// <param name="iniFile">INI file reader to use</param>
				public override void Read(IniFile iniFile)
				{
					base.Read(iniFile);
					ushort temp = 0;
					if (iniFile.TryGet(SectionName, kSourceChannel, ref temp))
					{
						SourceChannel = temp;
					}
					// temp is reused for both channels. Each channel is assigned only when its own
					// key parsed.
					if (iniFile.TryGet(SectionName, kMeasureChannel, ref temp))
					{
						MeasureChannel = temp;
					}
					double temp2 = 0;
					if (iniFile.TryGet(SectionName, kMeasureFrequency, ref temp2))
					{
						// The MeasureFrequency key feeds the Frequency property.
						Frequency = temp2;
					}
					uint temp3 = 0;
					if (iniFile.TryGet(SectionName, kNumberPoints, ref temp3))
					{
						NumberPoints = temp3;
					}
					int histogramItem = -1;
					if (iniFile.TryGetEnum(SectionName, kHistogramDataItem, typeof(MeasureNoiseResult.DataItems), ref histogramItem))
					{
						HistogramDataItem = (MeasureNoiseResult.DataItems)histogramItem;
					}
					int[] sweepItems = null;
					// A parsed list replaces the default two-item selection.
					if (iniFile.TryGetEnum(SectionName, kSweepGraphDataItem, typeof(MeasureNoiseResult.DataItems), ref sweepItems))
					{
						var count = sweepItems.GetLength(0);
						sweepDataItems = new MeasureNoiseResult.DataItems[count];
						for (var i = 0; i < count; i++)
						{
							sweepDataItems[i] = (MeasureNoiseResult.DataItems)sweepItems[i];
						}
					}
				}
				/// <summary>
				/// Write settings to INI file
				/// </summary>
				/// <param name="iniFile">INI file writer to use</param>
				public override void Write(IniFile iniFile)
				{
					base.Write(iniFile);
					var section = iniFile.GetSection(SectionName);
					section[kSourceChannel] = SourceChannel.ToString();
					section[kMeasureChannel] = MeasureChannel.ToString();
					section[kMeasureFrequency] = Frequency.ToString();
					section[kNumberPoints] = NumberPoints.ToString();
					section[kHistogramDataItem] = HistogramDataItem.ToString();
					if (sweepDataItems == null || sweepDataItems.GetLength(0) == 0)
					{
						section[kSweepGraphDataItem] = "";
					}
					else
					{
						var sb = new StringBuilder(50);
						foreach (var i in sweepDataItems)
						{
							sb.AppendFormat(" {0}", i.ToString());
						}
						section[kSweepGraphDataItem] = sb.ToString();
					}
				}
				#endregion
				#region Public Properties
				/// <summary>
				/// Input channel of the test source to use when making Noise Figure & Gain measurements
				/// </summary>
				public ushort SourceChannel
				{
					get
					{
						return sourceChannel;
					}
					set
					{
						if (value <= kMaxChannelNumber)
						{
							sourceChannel = value;
						}
					}
				}
				/// <summary>
				/// Input channel of the test source to use when making Noise Figure & Gain measurements
				/// </summary>
				public ushort MeasureChannel
				{
					get
					{
						return measureChannel;
					}
					set
					{
						if (value <= kMaxChannelNumber)
						{
							measureChannel = value;
						}
					}
				}
				/// <summary>
				/// Frequency to make Noise Figure & Gain measurements
				/// </summary>
				public double Frequency
				{
					get
					{
						return measureFrequency;
					}
					set
					{
						if (value <= kMaxFrequency && value >= kMinFrequency)
						{
							measureFrequency = value;
						}
					}
				}
				/// <summary>
				/// Number of points to measure in the Noise Figure & Gain sweep
				/// </summary>
				public uint NumberPoints
				{
					get
					{
						return numberPoints;
					}
					set
					{
						numberPoints = value;
					}
				}
				/// <summary>
				/// Which result data item should be put in the Histogram graph
				/// </summary>
				public MeasureNoiseResult.DataItems HistogramDataItem
				{
					get
					{
						return histogramDataItem;
					}
					set
					{
						histogramDataItem = value;
					}
				}
				/// <summary>
				/// Which results to show in the Sweep graph
				/// </summary>
				public MeasureNoiseResult.DataItems[] SweepGraphDataItems
				{
					get
					{
						return sweepDataItems;
					}
					set
					{
						sweepDataItems = value;
					}
				}
				#endregion
			}
		}
		/// <summary>
		/// Class representing settings common to Calibrate function
		/// </summary>
		public class CalibrateSettings
		{
			#region Private Data Members
			// Option group
			private const string kCalibrate = "Calibrate";
			private const string kCalibrateAppendData = "AppendData";
			private bool appendData = true;
			private const string kCalibrateMeasureOnly = "MeasureOnly";
			private bool measureOnly;
			// File group
			private const string kCalibrateFiles = "Calibrate.Files";
			private const string kCalibrateFreqListFile = "FreqListFile";
			/// <summary>
			/// The empty default is written out unchanged if no existing file was ever set.
			/// </summary>
			private string frequencyListFileName = "";
			private const string kCalibrateSelectedFreqListFile = "SelectedFreqListFile";
			private string selectedFrequencyListFileName = "";
			private const string kCalibrateCsvFile = "CsvFile";
			private string csvFileName = "";
			private const string kCalibrateScalarCalFile = "ScalarCalFile";
			private const string kCalibrateVectorCalFile = "VectorCalFile";
			private const string kCalibrateNoiseCalFile = "NoiseCalFile";
			private CalFrequencyList calFrequencies = new CalFrequencyList();
			// Channels group
			private const string kCalibrateChannels = "Calibrate.Channels";
			private const string kCalibrateChannelCount = "Channel count";
			private const string kCalibrateChannelName = "Channel {0}";
			private List<ushort> selectedCalChannels = new List<ushort>();
			// Frequencies group
			private const string kCalibrateFreqs = "Calibrate.Frequencies";
			private const string kCalibrateFrequencyCount = "Frequency count";
			private const string kCalibrateFrequencyName = "Frequency {0}";
			private const string kCalibrateFrequencyCheck = "Frequency {0} check";
			private string scalarCalFileName = "";
			private string vectorCalFileName = "";
			private string noiseCalFileName = "";
			#endregion
			#region Public Member Functions
			/// <summary>
			/// Read settings from INI file
			/// </summary>
			/// <param name="iniFile">INI file reader to use</param>
			public void Read(IniFile iniFile)
			{
				bool temp = false;
				if (iniFile.TryGet(kCalibrate, kCalibrateAppendData, ref temp))
				{
					AppendData = temp;
				}
				if (iniFile.TryGet(kCalibrate, kCalibrateMeasureOnly, ref temp))
				{
					MeasureOnly = temp;
				}
				// Files
				string temp2 = "";
				if (iniFile.TryGet(kCalibrateFiles, kCalibrateFreqListFile, ref temp2))
				{
					FrequencyListFileName = temp2;
				}
				if (iniFile.TryGet(kCalibrateFiles, kCalibrateSelectedFreqListFile, ref temp2))
				{
					SelectedFrequencyListFileName = temp2;
				}
				if (iniFile.TryGet(kCalibrateFiles, kCalibrateScalarCalFile, ref temp2))
				{
					ScalarCalFileName = temp2;
				}
				if (iniFile.TryGet(kCalibrateFiles, kCalibrateVectorCalFile, ref temp2))
				{
					VectorCalFileName = temp2;
				}
				if (iniFile.TryGet(kCalibrateFiles, kCalibrateNoiseCalFile, ref temp2))
				{
					NoiseCalFileName = temp2;
				}
				if (iniFile.TryGet(kCalibrateFiles, kCalibrateCsvFile, ref temp2))
				{
					CsvFileName = temp2;
				}
				// Channels
				short count = 0;
				// The count is read as a short. A negative count reads no channels. Channel keys
				// are numbered from 1, for example "Channel 1".
				if (iniFile.TryGet(kCalibrateChannels, kCalibrateChannelCount, ref count))
				{
					ushort channel = 0;
					var channels = new List<ushort>();
					for (int i = 0; i < count; i++)
					{
						if (iniFile.TryGet(kCalibrateChannels, String.Format(kCalibrateChannelName, i + 1), ref channel))
						{
							// An unreadable channel entry is skipped, so the list can be shorter
							// than the count. The next Write renumbers the entries without gaps.
							channels.Add(channel);
						}
					}
					// Replaces the selection, even with an empty list when no entries parsed.
					SelectedChannels = channels;
				}
				// Frequencies
				if (iniFile.TryGet(kCalibrateFreqs, kCalibrateFrequencyCount, ref count))
				{
					double freq = 0;
					bool check = false;
					for (int i = 0; i < count; i++)
					{
						// A frequency is added only when both its value key and its check key
						// parse.
						if (iniFile.TryGet(kCalibrateFreqs, String.Format(kCalibrateFrequencyName, i + 1), ref freq) &&
							iniFile.TryGet(kCalibrateFreqs, String.Format(kCalibrateFrequencyCheck, i + 1), ref check))
						{
							// Adds to the existing list. It does not clear it first.
							Frequencies.Add(freq, check);
						}
					}
				}
			}
			/// <summary>
			/// Write settings to INI file
			/// </summary>
			/// <param name="iniFile">INI file writer to use</param>
			public void Write(IniFile iniFile)
			{
				var options = iniFile.GetSection(kCalibrate);
				options[kCalibrateAppendData] = AppendData.ToString();
				options[kCalibrateMeasureOnly] = MeasureOnly.ToString();
				// Files
				var calFiles = iniFile.GetSection(kCalibrateFiles);
				calFiles[kCalibrateFreqListFile] = FrequencyListFileName;
				calFiles[kCalibrateSelectedFreqListFile] = SelectedFrequencyListFileName;
				calFiles[kCalibrateScalarCalFile] = ScalarCalFileName;
				calFiles[kCalibrateVectorCalFile] = VectorCalFileName;
				calFiles[kCalibrateNoiseCalFile] = NoiseCalFileName;
				calFiles[kCalibrateCsvFile] = CsvFileName;
				// Channels
				var sectionChannel = iniFile.GetSection(kCalibrateChannels);
				// The count key and the keys numbered from 1 follow the same layout that Read
				// expects.
				sectionChannel[kCalibrateChannelCount] = SelectedChannels.Count.ToString();
				for (int i = 0; i < SelectedChannels.Count; i++)
				{
					sectionChannel[String.Format(kCalibrateChannelName, i + 1)] = SelectedChannels[i].ToString();
				}
				// Frequencies
				var sectionFreqs = iniFile.GetSection(kCalibrateFreqs);
				// Frequencies are saved in their string form, and each one's check state is looked
				// up by that same string.
				var freqList = Frequencies.FrequencyStrings;
				sectionFreqs[kCalibrateFrequencyCount] = freqList.Count.ToString();
				for (int i = 0; i < freqList.Count; i++)
				{
					sectionFreqs[String.Format(kCalibrateFrequencyName, i + 1)] = freqList[i];
					sectionFreqs[String.Format(kCalibrateFrequencyCheck, i + 1)] = Frequencies.IsSelected(freqList[i]).ToString();
				}
			}
			#endregion
			#region Public Members
			/// <summary>
			/// True to add the result measurement from this Calibration to any previous ones, false to clear the place for this new data.
			/// </summary>
			public bool AppendData
			{
				get
				{
					return appendData;
				}
				set
				{
					appendData = value;
				}
			}
			/// <summary>
			/// True to only make measurements, false to create Cal. Data Set files as well.
			/// </summary>
			public bool MeasureOnly
			{
				get
				{
					return measureOnly;
				}
				set
				{
					measureOnly = value;
				}
			}
			/// <summary>
			/// Full path and filename of the Calibration Frequency List to use when running a calibration.
			/// </summary>
			public string FrequencyListFileName
			{
				get
				{
					return frequencyListFileName;
				}
				set
				{
					// File.Exists returns false for null, empty or missing paths, so these values
					// keep their last valid value or the empty default.
					if (File.Exists(value))
					{
						frequencyListFileName = value;
					}
				}
			}
			/// <summary>
			/// Full path and filename of the Calibration Frequency List to use when running a calibration.
			/// </summary>
			public string SelectedFrequencyListFileName
			{
				get
				{
					return selectedFrequencyListFileName;
				}
				set
				{
					if (File.Exists(value))
					{
						selectedFrequencyListFileName = value;
					}
				}
			}
			/// <summary>
			/// Full path and filename of the Calibration CSV File to use when running a calibration.
			/// </summary>
			public string CsvFileName
			{
				get
				{
					return csvFileName;
				}
				set
				{
					if (File.Exists(value))
					{
						csvFileName = value;
					}
				}
			}
			/// <summary>
			/// List of frequencies to use when running a calibration.
			/// </summary>
			public CalFrequencyList Frequencies
			{
				get
				{
					return calFrequencies;
				}
				set
				{
					// Null is ignored, so Frequencies is never null.
					if (value != null)
					{
						calFrequencies = value;
					}
				}
			}
			/// <summary>
			/// List of channels to use when running a calibration.
			/// </summary>
			public List<ushort> SelectedChannels
			{
				get
				{
					return selectedCalChannels;
				}
				set
				{
					// Null is ignored, so SelectedChannels is never null.
					if (value != null)
					{
						selectedCalChannels = value;
					}
				}
			}
			/// <summary>
			/// Scalar Calibration Set Data file name
			/// </summary>
			public string ScalarCalFileName
			{
				get
				{
					return scalarCalFileName;
				}
				set
				{
					// Only names of files that exist are accepted. Otherwise the previous name
					// stays.
					if (!String.IsNullOrEmpty(value) && File.Exists(value))
					{
						scalarCalFileName = value;
					}
				}
			}
			/// <summary>
			/// Vector Calibration Set Data file name
			/// </summary>
			public string VectorCalFileName
			{
				get
				{
					return vectorCalFileName;
				}
				set
				{
					if (!String.IsNullOrEmpty(value) && File.Exists(value))
					{
						vectorCalFileName = value;
					}
				}
			}
			/// <summary>
			/// Noise Calibration Set Data file name
			/// </summary>
			public string NoiseCalFileName
			{
				get
				{
					return noiseCalFileName;
				}
				set
				{
					if (!String.IsNullOrEmpty(value) && File.Exists(value))
					{
						noiseCalFileName = value;
					}
				}
			}
			#endregion
		}
		#region Private Consts
		private const string kSettingsFileName = "PelneLia.ini";
		// Calibrate data for Common from TEV 4.2 Rev A
		private const string kOldCalibrateSection = "CAL";
		private const string kOldCalibrateFrequencyCount = "NUM FREQS";
		private const string kOldCalibrateFrequencyName = "FREQ {0}";
		private const string kOldCalibrateFrequencyCheck = "FREQ {0} CHECK";
		private const string kOldCalibrateChannelCount = "NUM CHANS";
		private const string kOldCalibrateChannelCheck = "CHAN {0} CHECK";
		#endregion

		#region Private Data Members
		private CommonSettings commonSettings = new CommonSettings();
		private MeasureSettings measureSettings = new MeasureSettings();
		private CalibrateSettings calibrateSettings = new CalibrateSettings();
		#endregion

		#region Private Member Functions
		/// <summary>
		/// Folder under the all-users application data folder, so every user of the machine shares
		/// one settings file.
		/// </summary>
		private string GetSettingsPath()
		{
			string commonPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
			return Path.Combine(commonPath, "Fenmenia\\AXRF");
		}
		/// <summary>
		/// Full path of the legacy settings file. It has the same file name as the current one but
		/// sits in a different folder under the all-users application data folder.
		/// </summary>
		private string GetTevSettingsFileName()
		{
			string commonPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
			commonPath = Path.Combine(commonPath, "TEV\\AXRF Subsystem");
			return Path.Combine(commonPath, kSettingsFileName);
		}
		/// <summary>
		/// Imports only the calibration channels and frequencies from the legacy file. All other
		/// settings keep their defaults.
		/// </summary>
		private void ReadTevSettings()
		{
			string fileName = GetTevSettingsFileName();
			if (File.Exists(fileName))
			{
				var ini = new IniFile(fileName);
				// Read Cal old selected channels
				short count = 0;// Written as a short
				if (ini.TryGet(kOldCalibrateSection, kOldCalibrateChannelCount, ref count))
				{
					bool check = false;
					var calChannels = new List<ushort>();
					// Legacy keys are numbered from 1 and the channel is stored as the loop index
					// from 0. For example, "CHAN 3 CHECK" set to true selects channel 2.
					for (ushort i = 0; i < count; i++)
					{
						if (ini.TryGet(kOldCalibrateSection, String.Format(kOldCalibrateChannelCheck, i + 1), ref check))
						{
							if (check)
							{
								calChannels.Add(i);
							}
						}
					}
					// Replaces the channel selection as a whole, even with an empty list when no
					// channel was checked.
					calibrateSettings.SelectedChannels = calChannels;
				}
				// Read Cal old frequency count
				if (ini.TryGet(kOldCalibrateSection, kOldCalibrateFrequencyCount, ref count))
				{
					double freq = 0;
					bool check = false;
					for (int i = 0; i < count; i++)
					{
						// A frequency is imported only when both its value key and its check key
						// parse.
						if (ini.TryGet(kOldCalibrateSection, String.Format(kOldCalibrateFrequencyName, i + 1), ref freq) &&
							ini.TryGet(kOldCalibrateSection, String.Format(kOldCalibrateFrequencyCheck, i + 1), ref check))
						{
							// Adds to whatever the frequency list already holds. It does not clear
							// it first.
							calibrateSettings.Frequencies.Add(freq, check);
						}
					}
				}
			}
		}
		#endregion

		#region Public CTOR, Member Functions and Properties
		/// <summary>
		/// Read the settings
		/// </summary>
		public void Read()
		{
			try
			{
				string file = Path.Combine(GetSettingsPath(), kSettingsFileName);
				// The current file takes precedence. The legacy file is read only when the current
				// one does not exist, and its values reach the current file only after a later
				// Write.
				if (File.Exists(file))
				{
					var ini = new IniFile(file);
					// Each group reads only its own sections, so the order of these three calls
					// does not change the result.
					commonSettings.Read(ini);
					calibrateSettings.Read(ini);
					measureSettings.Read(ini);
				}
				else
				{
					ReadTevSettings();
				}
			}
			catch (Exception e)
			{
				// Any failure while reading, including Enum.Parse on an unknown standard name or a
				// type conversion error, reaches the caller as an ApplicationException that wraps
				// the original exception.
				throw new ApplicationException("Error reading Settings file.", e);
			}
		}
		/// <summary>
		/// Write the settings
		/// </summary>
		public void Write()
		{
			try
			{
				string configPath = GetSettingsPath();
				// The settings folder may not exist on a first run. The file write needs the
				// folder to exist first.
				if (!Directory.Exists(configPath))
				{
					Directory.CreateDirectory(configPath);
				}
				string file = Path.Combine(configPath, kSettingsFileName);
				// A fresh IniFile is filled and then written over the old file. Any key or section
				// that no group writes here is dropped from the file on save.
				var ini = new IniFile();
				commonSettings.Write(ini);
				calibrateSettings.Write(ini);
				measureSettings.Write(ini);
				ini.Write(file);
			}
			catch (Exception e)
			{
				// Write failures, such as access to the shared data folder being denied, reach the
				// caller as an ApplicationException that wraps the original exception.
				throw new ApplicationException("Error writing Settings file.", e);
			}
		}
		/// <summary>
		/// Settings used in Common
		/// </summary>
		public CommonSettings Common
		{
			get
			{
				return commonSettings;
			}
		}
		/// <summary>
		/// Settings used in Measure
		/// </summary>
		public MeasureSettings Measure
		{
			get
			{
				return measureSettings;
			}
		}
		/// <summary>
		/// Settings used in Calibrate
		/// </summary>
		public CalibrateSettings Calibrate
		{
			get
			{
				return calibrateSettings;
			}
		}
		#endregion
	}
}
