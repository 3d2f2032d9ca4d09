/*
 * Tracks a drive, folder, base name and extension, and builds numbered names such as "Take 13.wav"
 * that no existing file in that folder already uses. Setters for the name parts check their input,
 * reset the shared counter m_inc_count to the base offset and call Initialize. When gap filling is
 * off, Initialize scans the folder and moves the counter to the highest number it finds.
 * IncreaseFileNumber then steps the counter until the composed name is free, and
 * Filename_with_Path joins all the parts. Each setter resets the counter, so the order in which
 * properties are set decides where counting starts.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Framework.UI
{
    public class AutoIncrementFilename
    {
        /// <summary>
        /// The m_default_* fields keep the first value each setter accepted; later assignments
        /// leave them alone.
        /// </summary>
        private string m_default_base_filename;
        private string m_default_extension;

        private string m_default_path;
        private string m_default_drive;

        private string m_base_filename;
        private string m_extension;

        private string m_filename;	// fully compounded name, including base+counter+extension
        private string m_path;
        private string m_drive;

        private string m_filename_with_path;

        /// <summary>
        /// Lowest counter value; Initialize, IncreaseFileNumber and Current_Increment all clamp
        /// m_inc_count up to it.
        /// </summary>
        private long m_base_offset;
        /// <summary>
        /// Current sequence number, which IncreaseFileNumber turns into m_filename.
        /// </summary>
        private long m_inc_count;
        private long m_num_digits;  // how many zeros
        /// <summary>
        /// When true, a name held only by zero-length files counts as free, both when picking the
        /// next number and in GetAvailableFilesCount.
        /// </summary>
        private bool m_empty_files_not_included_in_count;

        public bool EmptyFilesNotIncludedInCount
        {
            get { return m_empty_files_not_included_in_count; }
            set
            {
                m_empty_files_not_included_in_count = value;
                // Initialize resets the counter and, when gap filling is off, rescans the folder.
                Initialize();
            }
        }

        private bool m_b_increment;

        private bool m_fills_in_sequence_gaps;

        public long Num_Digits
        {
            set
            {
                m_num_digits = value;
                Initialize();
            }
        }

        /// <summary>
        /// This setter does not call Initialize, so a new offset only takes effect at the next
        /// Initialize, IncreaseFileNumber or Current_Increment assignment.
        /// </summary>
        public long Base_Offset
        {
            set
            {
                m_base_offset = value;
            }
        }

        /// <summary>
        /// Rejects '&amp;' and any character from Path.GetInvalidFileNameChars; an empty string
        /// passes.
        /// </summary>
        private bool verify_extension(string extension)
        {
            if (extension.Contains(@"&"))
            {
                return false;
            }

            // get invalid chars
            char[] invalidFileNameChars = System.IO.Path.GetInvalidFileNameChars();

            // loop all invalid chars and see if at any point the ext did contain one anywhere
            for (int i = 0; i != invalidFileNameChars.Length; i++)
            {
                // Builds a string of all invalid characters and takes its i-th character as a
                // one-character string for Contains.
                string tmp = new string(invalidFileNameChars);
                if (extension.Contains(tmp.Substring(i, 1)))
                {
                    return false;
                }
            }
            return true;
        }

        public string Extension
        {
            get { return m_extension; }
            set
            {
                // ".*" is let through on its own because '*' is among the invalid file name
                // characters; it acts as a wildcard extension in the folder searches.
                if (value == ".*" || verify_extension(value))
                {
                    m_inc_count = m_base_offset;
                    m_num_digits = 4;
                    if (m_default_extension == null) // this should only be happening at the top of the program
                    {
                        m_default_extension = value;
                    }
                    m_extension = value;
                    Initialize();
                }
            }

        }

        /// <summary>
        /// When false, IncreaseFileNumber returns at once and m_filename keeps its current value.
        /// </summary>
        public bool Should_Increment
        {
            get { return m_b_increment; }
            set { m_b_increment = value; }
        }

        /// <summary>
        /// The pattern "{base}*{ext}", for example "Take*.wav", also matches names like "Take
        /// copy.wav", so callers filter the results with a regex.
        /// </summary>
        private string[] GetFiles(string path)
        {
            return Directory.GetFiles(path, string.Format("{0}*{1}", m_base_filename, m_extension));
        }

        /// <summary>
        /// Returns 0 when the folder does not exist. Otherwise it counts files whose full path
        /// contains "\base &lt;digits&gt;ext". For example, "C:\Rec\Take 12.wav" counts for base
        /// "Take" and extension ".wav". The '.' in the extension matches any character in the
        /// regex.
        /// </summary>
        public int GetAvailableFilesCount()
        {
            string dir = System.IO.Path.Combine(m_drive, m_path);
            if (!Directory.Exists(dir))
                return 0;

            return GetFiles(dir)
                .Where(x => Regex.IsMatch(x, string.Format(@"\\{0} \d+{1}", m_base_filename, m_extension)) && (!m_empty_files_not_included_in_count || new FileInfo(x).Length > 0))
                .Count();
        }

        private void Initialize()
        {
            string full_path = System.IO.Path.Combine(m_drive, m_path);
            m_inc_count = m_base_offset;
            // With gap filling on, the counter stays at the base offset, so IncreaseFileNumber
            // walks up from the bottom and takes the first free number.
            if (!m_fills_in_sequence_gaps)
            {
                // Directory.GetFiles throws on a missing folder, so the folder is created before
                // the scan.
                if (!Directory.Exists(full_path))
                {
                    Directory.CreateDirectory(full_path);
                }

                // The leading dot is stripped from the extension because the pattern already adds
                // "\."; ".*" is kept as-is. Example: for "Take 3.wav", "Take 12.wav" and "Take
                // old.wav", the captured groups are "3", "12" and "" (which becomes 0), so the
                // counter becomes 12. A digit run beyond Int32 range makes Convert.ToInt32 throw.
                int[] n = GetFiles(full_path)
                       .Select(x => Regex.Match(x, string.Format(@"\\{0} (?<index>\d+)\.{1}", m_base_filename, m_extension == ".*" ? ".*" : !string.IsNullOrEmpty(m_extension) && m_extension[0] == '.' ? m_extension.Substring(1) : m_extension)).Groups["index"].Value)
                       .Select(x => string.IsNullOrEmpty(x) ? 0 : Convert.ToInt32(x))
                       .ToArray();

                if (n.Length != 0)
                {
                    m_inc_count = n.Max();
                }
            }

            // Keeps the counter at or above the base offset when the folder holds only lower
            // numbers.
            if (m_inc_count < m_base_offset)
            {
                m_inc_count = m_base_offset;
            }
        }

        /// <summary>
        /// Always steps the counter at least once before testing.
        /// </summary>
        public void IncreaseFileNumber()
        {
            IncreaseFileNumber(false);
        }

        /// <summary>
        /// With ifNecessary true, the current number is tested first and only stepped while it is
        /// taken. With false, the counter is stepped before every test. Example: the counter is 12
        /// and "Take 12.wav" exists. With false, 13 is tried first; with true, 12 is tried, found
        /// taken, then 13.
        /// </summary>
        public void IncreaseFileNumber(bool ifNecessary)
        {
            if (!m_b_increment)
                return; // its ok because we check before we do anything

            string full_path = System.IO.Path.Combine(m_drive, m_path);
            if (!Directory.Exists(full_path))
            {
                Directory.CreateDirectory(full_path);
            }
            if (m_inc_count < m_base_offset)
            {
                m_inc_count = m_base_offset;
            }
            while (true)
            {
                if (!ifNecessary)
                {
                    m_inc_count++;
                }

                // No zero padding is applied. An empty base name leaves just the number, for
                // example "13"; otherwise the result is "Take 13".
                m_filename = string.Format("{0}{1}", string.IsNullOrEmpty(m_base_filename) ? string.Empty : string.Format("{0} ", m_base_filename), m_inc_count);

                // The exact name is used as the search pattern, so with the ".*" extension any
                // file "Take 13.<anything>" blocks the number.
                string[] files = Directory.GetFiles(full_path, m_filename + m_extension);
                // The loop stops when no file has the name, or when empty files are ignored and
                // every match is zero-length; such a name is then reused.
                if (files.Length < 1 || (m_empty_files_not_included_in_count && files.All(x => new FileInfo(x).Length == 0)))
                {
                    break;
                }
                else if (ifNecessary)
                {
                    m_inc_count++;
                }
            }
        }

        /// <summary>
        /// Same check as verify_extension: '&amp;' or any invalid file name character makes it
        /// return false.
        /// </summary>
        public bool verify_filename(string filename)
        {
            if (filename.Contains(@"&"))
            {
                return false;
            }

            // get invalid chars
            char[] invalidFileNameChars = System.IO.Path.GetInvalidFileNameChars();

            // loop all invalid chars and see if at any point the filename did contain one anywhere
            for (int i = 0; i != invalidFileNameChars.Length; i++)
            {
                string tmp = new string(invalidFileNameChars);
                if (filename.Contains(tmp.Substring(i, 1)))
                {
                    return false;
                }
            }
            return true;
        }

        public string Default_Base_Filename
        {
            get
            {
                return m_default_base_filename;
            }
        }

        public string Base_Filename
        {
            get
            {
                return m_base_filename;
            }
        }

        public long Current_Increment
        {
            get
            {
                return m_inc_count;
            }
            // The value is clamped to the base offset, then IncreaseFileNumber(true) moves forward
            // to the first free number at or above it. Nothing moves if Should_Increment is false.
            set
            {
                if (value >= m_base_offset)
                {
                    m_inc_count = value;
                }
                else
                {
                    m_inc_count = m_base_offset;
                }

                IncreaseFileNumber(true);
            }
        }

        public bool Fills_In_Sequence_Gaps
        {
            get { return m_fills_in_sequence_gaps; }
            set
            {
                m_fills_in_sequence_gaps = value;
                Initialize();
            }
        }

        public string Filename
        {
            get { return m_filename; }
            // Base name and m_filename both become the bare value; a number is appended only by a
            // later IncreaseFileNumber or Current_Increment assignment.
            set
            {
                if (verify_filename(value))
                {
                    m_inc_count = m_base_offset;
                    m_num_digits = 4;
                    if (m_default_base_filename == null) // this should only be happening at the top of the program
                    {
                        m_default_base_filename = value;
                    }
                    m_filename = m_base_filename = value;
                    Initialize();
                }
            }
        }

        public string Filename_with_Path
        {
            // Parts are joined by plain concatenation, so m_path needs its own trailing separator:
            // "C:\" + "Rec\" + "Take 13" + ".wav". Reading this property also creates the folder.
            get
            {
                if (!Directory.Exists(m_drive + m_path))
                {
                    Directory.CreateDirectory(m_drive + m_path);
                }
                m_filename_with_path = m_drive + m_path + m_filename + m_extension;
                return m_filename_with_path;
            }
        }

        /// <summary>
        /// Checks only Path.GetInvalidPathChars; unlike the file name checks, '&amp;' is allowed.
        /// </summary>
        private bool verify_path(string path)
        {
            // get invalid chars
            char[] invalidPathChars = System.IO.Path.GetInvalidPathChars();

            // loop all invalid chars and see if at any point the filename did contain one anywhere
            for (int i = 0; i != invalidPathChars.Length; i++)
            {
                string tmp = new string(invalidPathChars);
                if (path.Contains(tmp.Substring(i, 1)))
                {
                    return false;
                }
            }
            return true;
        }

        public string Path
        {
            get { return m_path; }
            set
            {
                if (verify_path(value))
                {
                    bool path_contains_drive = false;
                    // A rooted value such as "D:\Rec\" is split: "D:\" goes to Drive and "Rec\" to
                    // m_path. A relative value fails StartsWith and is stored whole.
                    if (value.StartsWith(Directory.GetDirectoryRoot(value)) && verify_drive(Directory.GetDirectoryRoot(value)))
                    {
                        // The Drive setter runs its own reset and Initialize while m_path still
                        // holds the old folder; Initialize runs again at the end of this setter.
                        Drive = Directory.GetDirectoryRoot(value);
                        path_contains_drive = true;
                    }
                    m_inc_count = m_base_offset;
                    m_num_digits = 4;
                    if (m_default_path == null) // this should only be happening at the top of the program
                    {
                        if (!path_contains_drive)
                        {
                            m_default_path = value;
                        }
                        else
                        {
                            m_default_path = value.Substring(Drive.Length, value.Length - Drive.Length);
                        }
                    }
                    if (path_contains_drive)
                    {
                        m_path = value.Substring(Drive.Length, value.Length - Drive.Length);
                    }
                    else
                    {
                        m_path = value;
                    }
                    Initialize();
                }
            }
        }

        /// <summary>
        /// Matches against DriveInfo.Name, which has the form "C:\". Input is upper-cased, so "c:\"
        /// passes but "C:" without the backslash does not.
        /// </summary>
        private bool verify_drive(string drive)
        {
            foreach (DriveInfo d in DriveInfo.GetDrives())
            {
                if (d.Name == drive.ToUpper())
                {
                    return true;
                }
            }

            return false;
        }

        public string Drive
        {
            get { return m_drive; }
            set
            {
                if (verify_drive(value))
                {
                    m_inc_count = m_base_offset;
                    m_num_digits = 4;
                    if (m_default_drive == null) // this should only be happening at the top of the program
                    {
                        m_default_drive = value;
                    }
                    m_drive = value;
                    Initialize();
                }
            }
        }

        /// <summary>
        /// Falls back to the first drive accepted by the Drive setter. The constructor assigns
        /// m_drive directly, so the fallback stays null until Drive or Path has been set.
        /// </summary>
        public void insure_valid()
        {
            if (!verify_drive(m_drive))
            {
                m_drive = m_default_drive;
            }
        }

        /// <summary>
        /// Defaults to "Untitled", extension ".", drive "C:\", an empty folder, gap filling on,
        /// empty files ignored and incrementing on. Because gap filling is on, the Initialize call
        /// here does not scan the disk.
        /// </summary>
        public AutoIncrementFilename()
        {
            m_empty_files_not_included_in_count = true;
            m_fills_in_sequence_gaps = true;
            m_inc_count = 0;
            m_inc_count = 0;
            m_extension = ".";
            m_filename = m_base_filename = "Untitled";
            m_num_digits = 4;

            m_path = "";
            m_drive = "C:\\";

            m_b_increment = false;
            m_b_increment = true;

            Initialize();
        }

    }
}
