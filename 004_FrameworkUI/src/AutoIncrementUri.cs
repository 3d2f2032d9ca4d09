/*
 * Turns a starting file URI into a local path that no existing file occupies. It splits a trailing
 * run of digits off the file name and counts up from that number with zero padding. parseuri runs
 * once in the constructor. increment_if_necessary runs there and on every FileName or LocalPath
 * read, so a file created in between pushes the name forward.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace Framework.UI
{
    /// <summary>
    /// This class is for our projects/global lists. This allows us to make sure we don't save over work
    /// Nametest.lsproj
    /// Nametest0001.lsproj
    /// Nametest0002.lsproj
    /// Nametest0003.lsproj
    /// etc
    /// Also, will NOT overwrite a Nametest.lsproj
    /// </summary>
    public class AutoIncrementUri
    {
        private int m_numdigits;
        private Uri m_baseuri;
        private Uri m_fixeduri;
        /// <summary>
        /// Number last written into the name, seeded from the trailing digits of the original name.
        /// </summary>
        private int m_lastdigit;

        public string FileName
        {
            get
            {
                increment_if_necessary();
                return Path.GetFileName(m_fixeduri.LocalPath);
            }
        }

        public string LocalPath
        {
            get
            {
                increment_if_necessary();
                return m_fixeduri.LocalPath;
            }
        }

        private string m_basedir = string.Empty;
        private string m_basename = string.Empty;
        private string m_ext = string.Empty;
        private string m_formatstring = string.Empty;

        public AutoIncrementUri(Uri baseuri, int numdigits)
        {
            m_baseuri = baseuri;
            m_numdigits = numdigits;

            parseuri();
            increment_if_necessary();
        }

        private void parseuri()
        {
            m_fixeduri = m_baseuri;
            m_basedir = Path.GetDirectoryName(m_baseuri.LocalPath);
            m_basename = Path.GetFileNameWithoutExtension(m_baseuri.LocalPath);
            m_ext = Path.GetExtension(m_baseuri.LocalPath);

            int numskipped = 0;

            // Counts the trailing digits of the base name; for "Nametest0003" that gives 4.
            for (int i = m_basename.Length; i > 0; i--)
            {
                if (char.IsNumber(m_basename[i - 1]) == false)
                {
                    break;
                }
                else
                {
                    numskipped++;
                }
            }

            // Runs of nine or more digits are kept as part of the name. A "-" is appended and
            // counting restarts at 0, so "Shot123456789" becomes "Shot123456789-0001".
            if (numskipped > 8)
            {
                numskipped = 4;
                m_lastdigit = 0;
                m_basename = m_basename + "-";
            }
            else if (numskipped > 0)
            {
                // For "Nametest0003", m_lastdigit becomes 3 and the base name becomes "Nametest".
                if (int.TryParse(m_basename.Substring(m_basename.Length - numskipped, numskipped),
                            out m_lastdigit) == false)
                {
                    m_lastdigit = 0;
                }
                m_basename = m_basename.Remove(m_basename.Length - numskipped);
            }

            // Padding never drops below the digit count already in the name: "Take007" with
            // numdigits 2 keeps a width of 3 and goes on to "Take008".
            m_numdigits = Math.Max(numskipped, m_numdigits);
            m_formatstring = "{0:";
            for (int i = 0; i < m_numdigits; i++)
            {
                m_formatstring += "0";
            }
            m_formatstring += "}";
        }

        private void increment_if_necessary()
        {
            // The first test is on the unchanged original, so a free original path is kept. If
            // "Nametest.lsproj" exists and numdigits is 4, the next try is "Nametest0001.lsproj".
            while (File.Exists(m_fixeduri.LocalPath))
            {
                m_lastdigit++;
                // Rebuilds the path from its pieces with a backslash separator and the zero-padded
                // number, for example "{0:0000}" turns 1 into "0001".
                m_fixeduri = new Uri(m_basedir + "\\" + m_basename +
                            string.Format(m_formatstring, m_lastdigit) + m_ext);
            }
        }
     }
}
