using System;
using System.Collections.Generic;
using System.IO;

namespace PelneLia
{
    /// <summary>
    /// A class to manager a number of cached lines for disk storage.
    /// Any number of lines can be stored, but up to 'Limit' are  
    /// cached at one time. When the number of cached lines exceeds 
    /// the 'Limit', the cached lines are saved to disk.
    /// When all the lines have been added, call SaveTo method
    /// to save the remaining 'Limit' lines and move all the lines
    /// into the requested file.
    /// </summary>
    public class LineStore
    {
        // Create a new LineStore. Set limit to the maximum number of lines to
        // cache before saving to disk (at least 100)
        // If header is non-empty it  will be written as the first line in the output file.
        public LineStore(int limit, string header)
        {
            // Limits below 100 are raised to 100, so even a tiny cache still spills in batches.
            if (limit < 100)
                limit = 100;
            maxLimit    = limit;
            this.header = header;
        }

        // Destructor - clear out cache, release disk storage
        ~LineStore()
        {
            // The finaliser deletes the temporary file. It can throw if the file is locked.
            Clear();
        }

        // Number of lines that will be cached before saving to disk.
        public int Limit
        {
            get { return maxLimit; }
        }

        // The number of lines currently in cache
        public int CurrentLines
        {
            get { return lines.Count; }
        }

        //// The number of lines the user has requested. This include lines cached plus
        // lines already saved in the storage file.
        public int TotalLines
        {
            get { return total; }
        }
        
        // Add a line to the cache. If the total number of cached lines will exceed the Limit
        // allowed, the cache is saved to disk first and then the line is
        // saved into memory cache.
        public void AddLine(string line)
        {
            // Empty lines are dropped until a non-empty line has been added, so the file never
            // begins with blank lines.
            if (String.IsNullOrEmpty(line))
            {
                // Empty lines can be added at the start of the file,
                // direcly after the header line. Otherwise they are ignored.
                if (total > 0)
                {
                    lines.Add("");
                    ++total;
                }
            }
            else
            {
                lines.Add(line);
                ++total;
            }
            // Test to see if we should save the cache
            if (lines.Count > maxLimit)
            {
                // Force a save to the temporary file
                try
                {
                    Flush();
                }
                catch (Exception)
                {
                    // Ignore any file save errors. The next call to SaveTo will 
                    // report the error
                }
            }
        }

        // Reset the cache and the file
        public void Clear()
        {
            // Clear out the cache
            lines.Clear();

            // If we have a file, delete it.
            if (!String.IsNullOrEmpty(tempfilename) && File.Exists(tempfilename))
            {
                File.Delete(tempfilename);
                tempfilename = null;
            }
            total = 0;
        }

        // Save the cached lines to disk
        // On any error an exception is thrown
        public void Flush()
        {
            // Get a file to save into if we don't have one already
            if (String.IsNullOrEmpty(tempfilename))
            {
                tempfilename = Path.GetTempFileName();
            }
            // Save cached lines to disk
            Flush(tempfilename);
        }


        // Save to file 'filename'. This include all cached lines and the 
        // already cached lines.
        // On any error an exception is thrown
        public void SaveTo(string filename)
        {
            // With nothing spilled, the cache is written straight to the target. A file that is
            // there already is deleted first so that the header branch creates it fresh.
            if (String.IsNullOrEmpty(tempfilename))
            {
                // Replace any existing file
                if (File.Exists(filename))
                    File.Delete(filename);
                Flush(filename);
            }
            else
            {
                // Flush out any lines to the cache file
                Flush(tempfilename);
                // Now copy the cache to the final destination
                File.Copy(tempfilename, filename, true);
            }
        }

        // Save the cached lines to disk
        // If the file already exists, the lines are appended, else they
        // are saved into a previously non-existing file.
        // On any error an exception is thrown
        private void Flush(string filename)
        {
            // A missing file is created even with no lines, so a save always leaves the header.
            if (lines.Count > 0 || !File.Exists(filename))
            {
                // The header is written only when the file is being created or is still empty, so
                // it appears once, ahead of the first batch.
                if (!File.Exists(filename) || new FileInfo(filename).Length == 0)
                {
                    // No file - we have to start a new one
                    using (System.IO.FileStream fileStream = new FileStream(filename, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                    using (StreamWriter stream = new StreamWriter(fileStream))
                    {
                        // Add a header if aught
                        if (!String.IsNullOrEmpty(header))
                        {
                            stream.WriteLine(header);
                        }
                        // Save the lines to disk
                        foreach (string line in lines)
                        {
                            stream.WriteLine(line);
                        }
                    }
                }
                else
                {
                    // File exists - we must append to it
                    using (StreamWriter stream = File.AppendText(tempfilename))
                    {
                        foreach (string line in lines)
                        {
                            stream.WriteLine(line);
                        }
                    }
                }
                // Clear out the cache if we were successful and the lines are kept in the
                // temporary file; a save straight to the target keeps them for the next save.
                if (filename == tempfilename)
                    lines.Clear();
            }
        }

        private int       total        = 0;               // Total lines cached plus number copied to disk
        private List<string>   lines        = new List<string>();
        private int            maxLimit     = 50000;           // Max lines to cache before copying cache to disk
        private string    tempfilename = null;            // The disk storage place
        private string    header;                         // If non-empty, first line in file.
    }
}
