using System;
using System.IO;
using System.Collections.Generic;

namespace PelneLia {
    /// <summary>
    /// Encapsulates INI file parsing.
    /// </summary>
	public class IniFile {
        #region Private Data Members
		/// <summary>
		/// Outer key is the section name, inner dictionary maps key to value; the empty section
		/// name holds entries that come before any header.
		/// </summary>
		private Dictionary<string,Dictionary<string,string>> sections;
        private string filename;
        #endregion

        /// <summary>
        /// Basic constructor.
        /// </summary>
		public IniFile() {
            sections = new Dictionary<string,Dictionary<string, string>>();
            filename = "";
        }

        /// <summary>
        /// Constructor that reads an INI file
        /// </summary>
        /// <param name="name">
        /// INI file for the instance.
        /// </param>
        public IniFile(string name) : this(){
            // Merging into the empty dictionaries from this() makes this the same as a fresh read.
            Read(name, true);
        }

        #region public Methods
        /// <summary>
        /// Read a new or existing INI file.
        /// </summary>
        /// <param name="name">
        /// The new or existing INI file.
        /// </param>
        /// <param name="merge">
        /// When merging the data with existing data then this flag should be set to true.  
        /// When merge is false any existing data will be deleted.
        /// </param>
        public void Read(string name, bool merge) {
            if (!merge){
                sections.Clear();
            }
            // A missing file throws here and leaves the section data as it was, cleared already
            // when merge is false.
            using (var sr = new StreamReader(name)){
                int lineCount = 0;
                // Keys before the first [header] go into the section named by the empty string.
                string section = "";
                while (!sr.EndOfStream){
                    string tmpLine = sr.ReadLine().Trim();
                    lineCount++;
                    if (tmpLine.Length > 0){
                        // A line must both start with '[' and end with ']' to count as a header;
                        // "[a" falls through and throws as an invalid line.
                        if (tmpLine[0] == '[' && tmpLine[tmpLine.Length - 1] == ']'){
                            section = tmpLine.Substring(1, tmpLine.Length - 2).Trim();
                            continue;
                        }
                        // Only ';' at the start marks a comment; a ';' later in a line stays part
                        // of the value.
                        if(tmpLine[0] == ';'){
                            // comment line
                            continue;
                        }
                        if (tmpLine.Contains("=")){
                            // Splits on the first '=', so "a=b=c" gives key "a" and value "b=c".
                            int i = tmpLine.IndexOf('=');
                            string key = tmpLine.Substring(0, i).Trim();
                            // A line such as "=x" has no key and aborts the read.
                            if (key.Length == 0){
                                throw new Exception(string.Format("Invalid name on line: {0}", lineCount));
                            }
                            string value = "";
                            // A line ending in '=' keeps the empty value instead of calling
                            // Substring past the end.
                            if(i < tmpLine.Length - 1) {
                                value = tmpLine.Substring(i + 1).Trim();
                            }
                            // Dictionary.Add throws on a repeated key in the same section,
                            // including a key already present when merging.
                            GetSection(section).Add(key, value);
                        }
                        else {
                            // Any other non-blank line, such as a lone word, aborts the read;
                            // sections filled so far stay in memory.
                            throw new Exception(string.Format("Invalid line: {0}", lineCount));
                        }
                    }
                }
                // Set only after the whole file is read without error.
                filename = name;
            }
        }

        /// <summary>
        /// Write out the data to the filename used when the instance was created.
        /// </summary>
        public void Write() {
            Write(filename);
        }

        /// <summary>
        /// Write out the data to the given INI file.
        /// </summary>
        /// <param name="name"></param>
        public void Write(string name){
            using (var sw = new StreamWriter(name)){
                // Keys without a section are written first and without a header, so that reading
                // the file back puts them in the empty section again.
                if (sections.ContainsKey("")){
                    Dictionary<string, string> keyValues = sections[""];
                    foreach (var kv in keyValues){
                        sw.Write(kv.Key.Trim());
                        sw.Write(" = ");
                        sw.WriteLine(kv.Value.Trim());
                    }
                    sw.WriteLine();
                }
                // Sections come out in dictionary enumeration order; comments and blank lines from
                // the source file are not kept.
                foreach (var kv1 in sections){
                    if (kv1.Key.Length > 0){ // skip default section 
                        sw.WriteLine("[{0}]", kv1.Key.Trim());
                        foreach (var kv2 in kv1.Value){
                            sw.Write(kv2.Key.Trim());
                            sw.Write(" = ");
                            if (!string.IsNullOrEmpty(kv2.Value)){
                                sw.WriteLine(kv2.Value.Trim());
                            }
                            else {
                                sw.WriteLine();
                            }
                        }
                        sw.WriteLine();
                    }
                }
                // Later calls to Write() with no argument go to this file.
                filename = name;
                sw.Flush();
            }
        }
        #endregion

        #region public properties
        /// <summary>
        /// The filename that backs this instance.
        /// </summary>
        public string FileName {
            get { return filename; }
            set { filename = value; }
        }

        /// <summary>
        /// Retrieve a section from the INI file.
        /// </summary>
        /// <param name="section">The section to retrieve</param>
        /// <returns>The dictionary for the associated with the section</returns>
        public Dictionary<string, string> GetSection(string section) {
            // Asking for a section creates it empty, so even a lookup adds a section that Write
            // will then emit.
            if (!sections.ContainsKey(section)) {
                sections.Add(section, new Dictionary<string, string>());
            }
            return sections[section];
        }

        /// <summary>
        /// Retrieve all the sections from the instance.
        /// </summary>
        /// <returns>A dictionary containing all the sections and their key/value pairs.</returns>
        public Dictionary<string,Dictionary<string,string>> Sections{
            get { return sections; }
        }

        #endregion

        #region public TryGet methodss

        /// <summary>
        /// Gets the value given the section and key.
        /// </summary>
        /// <param name="section">The section name</param>
        /// <param name="key">The key name</param>
        /// <param name="value">The valeu that is found</param>
        /// <returns>Returns true and the value if retrieved.  Otherwise false.</returns>
        public bool TryGet(string section, string key, ref string value) {
            // The ref value is left unchanged when the key is missing, so callers can preset a
            // default.
            if (sections.ContainsKey(section) && sections[section].ContainsKey(key)) {
                value = sections[section][key];
                return true;
            }
            return false;
        }

        /// <summary>
        /// Try to get an int from the INI file.  This can be used to retrieve a color value and return it as an int.
        /// </summary>
        /// <param name="section">The INI file section</param>
        /// <param name="key">The key name</param>
        /// <param name="value">The value returned.</param>
        /// <returns>True if the value is retrieved.  False if not.</returns>
        public bool TryGet(string section, string key, ref uint value){
            try{
                if (sections.ContainsKey(section) && sections[section].ContainsKey(key)){
                    // A value that fails to parse or is out of range is caught below and returns
                    // false with value unchanged.
                    value = uint.Parse(sections[section][key]);
                    return true;
                }
            }
            catch(Exception){ }
            return false;
        }

        /// <summary>
        /// Try to retrieve a int in the INI file.
        /// </summary>
        /// <param name="section">The INI file's section name</param>
        /// <param name="key">The key name</param>
        /// <param name="value">The int value.</param>
        /// <returns>True if the value is retrieved.  False if not.</returns>
        public bool TryGet(string section, string key, ref short value) {
            try {
                if (sections.ContainsKey(section) && sections[section].ContainsKey(key)) {
                    value = short.Parse(sections[section][key]);
                    return true;
                }
            }
            catch(Exception) { }
            return false;
        }

        /// <summary>
        /// Same rules as the other TryGet overloads: missing or unparsable values return false and
        /// leave value as it was.
        /// </summary>
        public bool TryGet(string section, string key, ref ushort value) {
            try {
                if (sections.ContainsKey(section) && sections[section].ContainsKey(key)) {
                    value = ushort.Parse(sections[section][key]);
                    return true;
                }
            }
            catch(Exception) { }
            return false;
        }

        /// <summary>
        /// bool.Parse takes only "True" or "False" in any case; "1" or "yes" returns false.
        /// </summary>
        public bool TryGet(string section, string key, ref bool value) {
            try {
                if (sections.ContainsKey(section) && sections[section].ContainsKey(key)) {
                    value = bool.Parse(sections[section][key]);
                    return true;
                }
            }
            catch(Exception) { }
            return false;
        }

        /// <summary>
        /// double.Parse follows the current culture, so the decimal separator depends on the
        /// machine's regional settings.
        /// </summary>
        public bool TryGet(string section, string key, ref double value) {
            try{
                if (sections.ContainsKey(section) && sections[section].ContainsKey(key)){
                    value = double.Parse(sections[section][key]);
                    return true;
                }
            }
            catch(Exception){
            }
            return false;
        }

        /// <summary>
        /// Unlike the numeric overloads, a bad enum name is not caught and Enum.Parse throws to the
        /// caller.
        /// </summary>
        public bool TryGetEnum(string section, string key, Type type, ref int value) {
            if (sections.ContainsKey(section) && sections[section].ContainsKey(key)) {
                value = (int)Enum.Parse(type, sections[section][key]);
                return true;
            }
            return false;
        }

        public bool TryGetEnum(string section, string key, Type type, ref int[] values) {
            if (sections.ContainsKey(section) && sections[section].ContainsKey(key)) {
                // Names are separated by single spaces; empty pieces from repeated spaces are
                // skipped, so "A  B" gives two values.
                String[] enumStrings = sections[section][key].Trim().Split(' ');
                int count = enumStrings.GetLength(0);
                int[] result = new int[count];
                int j = 0;
                for (int i = 0; i < count; i++) {
                    String valueS = enumStrings[i].Trim();
                    if (!string.IsNullOrEmpty(valueS)) {
                        result[j++] = (int)Enum.Parse(type, valueS);
                    }
                }
                // Trims the result to the names actually parsed; an empty or blank entry yields a
                // zero-length array and still returns true.
                values = new int[j];
                for (int i = 0; i < j; i++) {
                    values[i] = result[i];
                }
                return true;
            }
            return false;
        }
        #endregion
    }
}
