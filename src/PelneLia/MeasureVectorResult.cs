using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace PelneLia
{
	/// <summary>
	/// Abstract base class for vector results
	/// </summary>
    public abstract class MeasureVectorResult : MeasureResultDisplay
	{
        protected abstract string SnPHeader { get; }
        protected abstract string SnPPrompt { get; }
        protected abstract string SnPFileFilter { get; }

		/// <summary>
		/// data format type 
		/// </summary>
        protected enum DataFormat { Unknown, RealImaginary, MagnitudeAngle, dBAngle }

        /// <summary>
        /// Keyed by frequency, so lines are written in ascending frequency order. A repeated
        /// frequency overwrites the earlier line, so a repeat sweep keeps only the latest loop.
        /// </summary>
        SortedList<double, string> vectorResult = new SortedList<double, string>(); // vector result for each frequency
        /// <summary>
        /// MaxValue means no channel has been seen yet. EnableSnP relies on this.
        /// </summary>
        ushort currentChannel = UInt16.MaxValue;
        DataFormat currentFormat;

		const int impedance = 50;

        protected MeasureVectorResult(DataGridView grid, TextBox text, Steema.TeeChart.TChart graph) : base(grid, text, graph)
        { }

        /// <summary>
        /// Add a result line to be stored in the SnP file
        /// </summary>
        /// <param name="format">The data format, real imaginary, magnitude/angle etc</param>
        /// <param name="channel">The measure channel</param>
        /// <param name="frequency">The measure frequency</param>
        /// <param name="result">The result string to be stored in the SnP file</param>
        protected void AddSnPLine(DataFormat format, ushort channel, double frequency, string result)
        {
            // A file can hold only one data format, so a change of format discards the stored
            // lines.
            if (format != currentFormat)
            {
                vectorResult.Clear();
                currentFormat = format;
            }
            // Likewise, one file holds one channel, so a channel change starts the list again.
            if (currentChannel != channel)
            {
                vectorResult.Clear();
                currentChannel = channel;
            }
            vectorResult[frequency] = result;
        }

		/// <summary>
		/// Get the current data format type for the sweep results
		/// </summary>
        protected DataFormat CurrentFormat
        {
            get { return currentFormat; }
        }

		/// <summary>
		/// File with which stored the SnP results
		/// </summary>
        public string SnPFileName
        {
            get { return fileName; }
            set 
            {
                // A null or empty name is ignored and the previous name is kept.
                if (!String.IsNullOrEmpty(value))
                {
                    fileName = value;
                }
            }
        }
		string fileName = "";

		/// <summary>
		/// Is it possible to write an SnP file with the present sweep results
		/// </summary>
        public override bool EnableSnP
        {
            // Writing needs at least one line plus a known format and channel.
            get { return vectorResult.Count > 0 && (currentFormat != DataFormat.Unknown) && (currentChannel != UInt16.MaxValue); }
        }

        public override bool WriteSnP()
        {
            // Return false if the user cancelled the operation or an error occurred
            SaveFileDialog d = new SaveFileDialog();
            d.Filter = SnPFileFilter;
            d.FileName = SnPFileName;
            d.Title = SnPPrompt;
            if (d.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    using(StreamWriter w = new StreamWriter(d.FileName))
                    {
                        w.WriteLine("! Ixvitra AXRF");
                        w.WriteLine("!");
                        // The channel is shown 1-based, matching the CSV and text output.
                        w.WriteLine("! Channel {0}", currentChannel + 1);
                        w.WriteLine("!");
                        w.WriteLine("! \"{0}\", created {1}", Path.GetFileName(d.FileName), System.DateTime.Now.ToString());
                        w.WriteLine("!");
                        if (!String.IsNullOrEmpty(SnPHeader))
                        {
                            w.WriteLine("! {0}", SnPHeader);
                        }
                        // The type stays null only for Unknown, which EnableSnP already excludes.
                        string type = null;
                        switch (currentFormat)
                        {
                            case DataFormat.dBAngle:
                                type = "DB";
                                break;
                            case DataFormat.MagnitudeAngle:
                                type = "MA";
                                break;
                            case DataFormat.RealImaginary:
                                type = "RI";
                                break;
                        }
                        // This is the Touchstone option line: frequencies in MHz, S parameters,
                        // the data format, and a 50 ohm reference impedance.
                        w.WriteLine("# MHZ S {0} R {1}", type, impedance);

                        // Write the sweep results
                        foreach (KeyValuePair<double, string> pair in vectorResult)
                        {
                            // Keys are in Hz, so 2.4e9 is written as "2400.000".
                            w.WriteLine("{0:0.000}  {1}", pair.Key / 1.0e6, pair.Value);
                        }
                    }
                    // The chosen path becomes the default name the next time the dialog opens.
                    SnPFileName = d.FileName;
                    return true;
                }
                catch (Exception e)
                {
                    MainForm.ReportError(e);
                }
            }
            return false;
        }

		/// <summary>
		/// Clear all results
		/// </summary>
        public override bool ClearText()
        {
            vectorResult.Clear();
            // Resetting to the sentinels makes EnableSnP false until new results arrive.
            currentFormat = DataFormat.Unknown;
            currentChannel = UInt16.MaxValue;
            return base.ClearText();
        }

		protected void AdjustSpotGraphLeftAxis()
		{
			// The spread sets the axis decimals: below 0.001 gives five, below 0.01 gives four,
			// below 0.1 gives three. A larger spread, or NaN, leaves the current format in place.
			double valToCheck = SpotSpread;
			if (!double.IsNaN(valToCheck))
			{
				if (valToCheck < 1E-3)
				{
					LeftAxisFormat = "##0.00000;-##0.00000";
				}
				else if (valToCheck < 1E-2)
				{
					LeftAxisFormat = "##0.0000;-##0.0000";
				}
				else if (valToCheck < 1E-1)
				{
					LeftAxisFormat = "##0.000;-##0.000";
				}
			}
		}
	}
}
