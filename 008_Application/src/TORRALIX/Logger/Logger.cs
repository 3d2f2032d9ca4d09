/*
 * Writes headers and messages in two ways: the Log methods append to a dated text file, and the
 * Print methods go through Trace, to which a console listener is attached at construction. Each
 * Log call opens, appends and closes the file; each Print call flushes and then closes every Trace
 * listener. Only the path constructor sets a file, so with the title-only constructor m_path stays
 * empty and the Log methods' StreamWriter throws. Dispose or the finalizer detaches and disposes
 * the console listener.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace TORRALIX.Logger
{
    class Logger : IDisposable
    {
        /// <summary>
        /// None means no bar in LogHeader and PrintFooter; the other values choose the bar
        /// character through GetBarCharacter.
        /// </summary>
        internal enum HeaderBar
        {
            None = 0,
            MinusSign = 1,
            EqualSign = 2,
            Dot = 3,
            LetterX = 4,
            PlusSign = 5,
        }

        private const int DEFAULT_HEADER_WIDTH = 80;
        private readonly int m_headerWidth;
        private readonly TextWriterTraceListener m_tl;
        private readonly string m_fileName = string.Empty;
        private readonly string m_path = string.Empty;
        private readonly string m_headerTitle = string.Empty;

        public Logger(string path, string fileName, string headerTitle, int headerWidth = DEFAULT_HEADER_WIDTH)
        {
            m_path = path;
            // The date is fixed at construction, e.g. "app" becomes "app_yyyy-MM-dd.txt" for that
            // day, so a long-lived logger keeps writing to the first day's file.
            m_fileName = fileName + "_" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt";
            m_headerTitle = headerTitle;
            m_headerWidth = headerWidth;
            m_tl = new ConsoleTraceListener();
            Trace.Listeners.Add(m_tl);
            // Adds a backslash separator only when it is missing, so "logs" and "logs\" both give
            // "logs\app_....txt".
            if (!m_path.EndsWith("\\"))
            {
                m_path += "\\";
            }
            m_path += m_fileName;
        }

        public Logger(string headerTitle, int headerWidth = DEFAULT_HEADER_WIDTH)
        {
            m_headerTitle = headerTitle;
            m_headerWidth = headerWidth;
            m_tl = new ConsoleTraceListener();
            Trace.Listeners.Add(m_tl);
        }

        ~Logger()
        {
            if (m_tl != null)
            {
                m_tl.Close();
                Trace.Listeners.Remove(m_tl);
                m_tl.Dispose();
            }
        }

        /// <summary>
        /// Writes an optional top bar, then the header immediately followed by the timestamp with
        /// no separator, a line end, and an optional bottom bar.
        /// </summary>
        internal void LogHeader(string header, HeaderBar topBar, HeaderBar bottomBar, bool printDate = true)
        {
            string topBarString = null;
            string bottomBarString = null;
            if (topBar != HeaderBar.None)
            {
                topBarString = new string(GetBarCharacter(topBar), m_headerWidth);
            }
            if (bottomBar != HeaderBar.None)
            {
                bottomBarString = new string(GetBarCharacter(bottomBar), m_headerWidth);
            }
            // Opens in append mode, creating the file if it is absent.
            using (StreamWriter sw = new StreamWriter(m_path, true))
            {
                if (topBar != HeaderBar.None)
                {
                    sw.WriteLine(topBarString);
                }
                sw.Write(header);
                if (printDate)
                {
                    sw.Write($"{DateTime.Now:yyyy-MM-dd HH:mm:ss}");
                }
                sw.WriteLine("");
                if (bottomBar != HeaderBar.None)
                {
                    sw.WriteLine(bottomBarString);
                }
                sw.Flush();
            }
        }

        internal void LogMessage(string msg, bool printDate = true)
        {
            string time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            using (StreamWriter sw = new StreamWriter(m_path, true))
            {
                if (printDate)
                {
                    sw.Write(time + ": ");
                }
                sw.WriteLine(msg);
                sw.Flush();
            }
        }

        /// <summary>
        /// Unlike LogHeader, it prints m_headerTitle instead of the header argument and always
        /// prints both bars, with None falling back to '-'. Without printDate the title has no line
        /// end, so the bottom bar continues the same line.
        /// </summary>
        internal void PrintHeader(string header, HeaderBar topBar, HeaderBar bottomBar, bool printDate = true)
        {
            string topBarString = new string(GetBarCharacter(topBar), m_headerWidth);
            string bottomBarString = new string(GetBarCharacter(bottomBar), m_headerWidth);
            Trace.WriteLine(topBarString);
            Trace.Write(m_headerTitle);
            if (printDate)
            {
                Trace.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            Trace.WriteLine(bottomBarString);
            Trace.Flush();
            // Trace.Close closes every registered listener, not only this logger's.
            Trace.Close();
        }

        internal void PrintMessage(string msg, bool printDate = true)
        {
            if (printDate)
            {
                Trace.Write(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + ": ");
            }
            Trace.WriteLine(msg);
            Trace.Flush();
            Trace.Close();
        }

        /// <summary>
        /// The footer is written without a line end, so a bottom bar, when present, follows on the
        /// same line.
        /// </summary>
        internal void PrintFooter(string footer, HeaderBar topBar, HeaderBar bottomBar)
        {
            string topBarString = null;
            string bottomBarString = null;
            if (topBar != HeaderBar.None)
            {
                topBarString = new string(GetBarCharacter(topBar), m_headerWidth);
            }
            if (bottomBar != HeaderBar.None)
            {
                bottomBarString = new string(GetBarCharacter(bottomBar), m_headerWidth);
            }
            if (topBar != HeaderBar.None)
            {
                Trace.WriteLine(topBarString);
            }
            Trace.Write(footer);
            if (bottomBar != HeaderBar.None)
            {
                Trace.WriteLine(bottomBarString);
            }
            Trace.Flush();
            Trace.Close();
        }

        /// <summary>
        /// Maps each bar style to its character; None and any unlisted value fall back to '-'.
        /// </summary>
        private char GetBarCharacter(HeaderBar headerBar)
        {
            if (headerBar == HeaderBar.Dot)
            {
                return '.';
            }
            if (headerBar == HeaderBar.EqualSign)
            {
                return '=';
            }
            if (headerBar == HeaderBar.LetterX)
            {
                return 'x';
            }
            if (headerBar == HeaderBar.MinusSign)
            {
                return '-';
            }
            if (headerBar == HeaderBar.PlusSign)
            {
                return '+';
            }
            return '-';
        }

        /// <summary>
        /// Repeats the finalizer's cleanup, then suppresses finalization so the listener is not
        /// removed twice.
        /// </summary>
        public void Dispose()
        {
            if (m_tl != null)
            {
                m_tl.Close();
                Trace.Listeners.Remove(m_tl);
                m_tl.Dispose();
            }
            GC.SuppressFinalize(this);
        }
    }
}
