/*
 * Keeps a set of calibration frequencies between 50 and 6000, each stored under a fixed-width text
 * key with a checked flag, and saves or loads that set as an INI file. Add and SetSelected fill
 * the dictionary, while IsSelected, FrequencyStrings and SelectedFrequencies read it back. Read,
 * Write and WriteSelected move the set to and from disk through IniFile, using a [FREQUENCY]
 * section with COUNT and a [FREQUENCY LIST] section of numbered FREQ_n/CHECKED_n pairs. Add and
 * ReadFrequencies both build keys through ValToString, so the same number always maps to the same
 * key.
 */
using System;
using System.Collections.Generic;

namespace PelneLia
{
    public class CalFrequencyList
    {
        private const string kHeaderSection = "FREQUENCY";
        private const string kHeaderCount = "COUNT";
        private const string kFrequencySection = "FREQUENCY LIST";
        private const string kFrequencyEntry = "FREQ_{0}";
        private const string kFrequencyCheck = "CHECKED_{0}";
        private const double kMinimum = 50.0f;
        private const double kMaximum = 6000.0f;

        /// <summary>
        /// Accepts only text that parses as a double within the inclusive range; any parse failure,
        /// including null or empty text, gives false rather than an exception.
        /// </summary>
        private bool IsValid(string valStr)
        {
            try
            {
                double f = double.Parse(valStr);
                return (f >= kMinimum && f <= kMaximum);
            } catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Builds the dictionary key with three decimals, left-padded with spaces to at least eight
        /// characters: 125.5 becomes " 125.500" and 6000 becomes "6000.000".
        /// </summary>
        private string ValToString(double val)
        {
            return Pad(val.ToString(".000"));
        }

        private string Pad(string val)
        {
            while (val.Length < 8) val = " " + val;
            return val;
        }

        // Private member variables
        private Dictionary<string, bool> frequencies = new Dictionary<string, bool>();

        public CalFrequencyList()
        {
        }

        /// <summary>
        /// Gives the copy its own dictionary, so a later Add, Delete or SetSelected on either list
        /// leaves the other unchanged.
        /// </summary>
        public CalFrequencyList Clone()
        {
            CalFrequencyList clone = new CalFrequencyList();
            clone.frequencies = new Dictionary<string, bool>(frequencies.Count);
            foreach (KeyValuePair<string, bool> entry in frequencies)
            {
                clone.frequencies.Add((string) entry.Key.Clone(), entry.Value);
            }
            return clone;
        }

        public string Add(double value)
        {
            return Add(value, false);
        }

        /// <summary>
        /// Values outside 50..6000 are rejected with an empty string. A value already present keeps
        /// its existing flag, so adding 100 with check true after adding it unchecked leaves it
        /// unchecked; the key is returned either way, for later IsSelected or SetSelected calls.
        /// </summary>
        public string Add(double value, bool check)
        {
            if (value >= kMinimum && value <= kMaximum)
            {
                string valStr = ValToString(value);
                if (!frequencies.ContainsKey(valStr))
                {
                    frequencies[valStr] = check;
                }
                return valStr;
            }
            return "";
        }

        public void Delete(string value)
        {
            if (frequencies.ContainsKey(value))
            {
                frequencies.Remove(value);
            }
        }

        /// <summary>
        /// A key that is not present counts as not selected.
        /// </summary>
        public bool IsSelected(string value)
        {
            return (frequencies.ContainsKey(value) && frequencies[value]);
        }

        /// <summary>
        /// The key is stored exactly as passed, so only the padded form from Add or
        /// FrequencyStrings matches existing entries. A valid but unknown key is added as a new
        /// entry, while out-of-range or unparsable text changes nothing and returns false.
        /// </summary>
        public bool SetSelected(string value, bool selected)
        {
            if (IsValid(value))
            {
                frequencies[value] = selected;
                return true;
            }
            return false;
        }

        public List<String> FrequencyStrings
        {
            get { return new List<String>(frequencies.Keys); }
        }

        public int Count
        {
            get { return frequencies.Count; }
        }

        public List<double> SelectedFrequencies
        {
            get
            {
                List<double> vals = new List<double>();
                foreach (string entry in frequencies.Keys)
                {
                    if (frequencies[entry])
                    {
                        // Keys parse back despite their leading spaces because double.Parse allows
                        // leading white space by default.
                        vals.Add(double.Parse(entry));
                    }
                }
                return vals;
            }
        }

        public void Read(string path)
        {
            int count = -1;

            try
            {
                IniFile ini = new IniFile(path);

                if (!ini.Sections.ContainsKey(kHeaderSection)) throw new Exception("Missing section [FREQUENCY]");
                Dictionary<string,string> section = ini.GetSection(kHeaderSection);

                if (!section.ContainsKey(kHeaderCount)) throw new Exception("Missing entry [FREQUENCY]/COUNT");
                int frequencyCount = int.Parse(section[kHeaderCount]);

                if (!ini.Sections.ContainsKey(kFrequencySection)) throw new Exception("Missing section [FREQUENCY LIST]");
                section = ini.GetSection(kFrequencySection);

                // The list is cleared only after both sections and COUNT have been found, so a
                // file missing any of them leaves the current list intact; a bad entry later on
                // still leaves a partly filled list.
                frequencies.Clear();
                ReadFrequencies(section, frequencyCount, kFrequencyEntry, kFrequencyCheck);

            }
            catch (Exception err)
            {
                // Every failure, including parse errors, is rethrown with the original exception
                // as its inner exception.
                if (count == -1) throw new Exception("Error reading calibration frequency list", err);
                else throw new Exception(string.Format("Error reading calibration frequency list, value #{0}", count), err);
            }
        }

        public void Write(string path)
        {
            try
            {
                IniFile ini = new IniFile();
                Dictionary<string, string> section = ini.GetSection(kHeaderSection);
                section[kHeaderCount] = frequencies.Count.ToString();

                section = ini.GetSection(kFrequencySection);
                // Entries are numbered in dictionary order with their padding trimmed, and flags
                // are written as bool.ToString text, which bool.Parse in ReadFrequencies accepts.
                for (int i = 0; i < frequencies.Count; i++)
                {
                    string valueKey = string.Format(kFrequencyEntry, i);
                    string checkedKey = string.Format(kFrequencyCheck, i);
                    var keys = new List<string>(frequencies.Keys);
                    string name = keys[i];
                    section[valueKey] = name.Trim();
                    section[checkedKey] = frequencies[name].ToString();
                }

                ini.Write(path);
            }
            catch (Exception err)
            {
                throw new Exception("Error writing calibration frequency list file", err);
            }
        }

        public void WriteSelected(string path)
        {
            try
            {
                // Only the selected frequencies are written, each marked as checked, so the file
                // reads back as a list of selected frequencies.
                List<double> selectedList = SelectedFrequencies;

                IniFile ini = new IniFile();
                Dictionary<string,string> section = ini.GetSection(kHeaderSection);
                section[kHeaderCount] = selectedList.Count.ToString();

                section = ini.GetSection(kFrequencySection);
                for (int i = 0; i < selectedList.Count; i++)
                {
                    string valueKey = string.Format(kFrequencyEntry, i);
                    // Values are written in padded form here, unlike in Write; ReadFrequencies
                    // reparses and reformats each value, so both forms read back to the same key.
                    section[valueKey] = ValToString(selectedList[i]);
                    section[string.Format(kFrequencyCheck, i)] = true.ToString();
                }

                ini.Write(path);
            }
            catch (Exception err)
            {
                throw new Exception("Error writing calibration frequency file", err);
            }
        }
        
        /// <summary>
        /// COUNT bounds the loop, so pairs numbered at or beyond it are ignored, and an index
        /// lacking either its FREQ or its CHECKED key is skipped. For example, FREQ_0=125.5 with
        /// CHECKED_0=True becomes key " 125.500", selected. Out-of-range values are dropped because
        /// SetSelected's false result is ignored, while unparsable numbers or flags throw.
        /// </summary>
        public void ReadFrequencies(Dictionary<string, string> section, int count, 
            string freqName, string checkName)
        {
            for (int i = 0; i < count; i++)
            {
                string valueKey = string.Format(freqName, i);
                if (section.ContainsKey(valueKey))
                {
                    string checkedKey = string.Format(checkName, i);
                    if (section.ContainsKey(checkedKey))
                    {
                        string freqValue = ValToString(double.Parse(section[valueKey]));
                        string checkedValue = section[checkedKey];
                        SetSelected(freqValue, bool.Parse(checkedValue));
                    }
                }
            }
        }
    }
}
