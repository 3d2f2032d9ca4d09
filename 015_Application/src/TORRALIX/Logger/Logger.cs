/*
 * Writes log text in two ways: LogHeader and LogMessage append to a dated text file, opening and
 * closing it on every call, while the Print methods go through Trace, to which each constructor
 * adds a console listener. Only the constructor that takes a path sets the file target; with the
 * title-only constructor m_path stays empty, and the file methods have no file to open. The
 * finalizer removes the listener from the process-wide Trace.Listeners collection.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;

namespace TORRALIX.Logger
{
    internal class Logger
    {
        internal enum HeaderBar
        {
            None,
            MinusSign,
            EqualSign,
            Dot,
            LetterX,
            PlusSign
        }

        /// <summary>
        /// Number of characters in every bar line; 80 unless given.
        /// </summary>
        readonly int m_headerWidth;
        private const int DEFAULT_HEADER_WIDTH = 80;
        private string m_fileName = string.Empty;
        readonly string m_path = string.Empty;
        readonly string m_headerTitle = string.Empty;
        TextWriterTraceListener m_tl;

        public Logger(string path, string fileName, string headerTitle, int headerWidth = DEFAULT_HEADER_WIDTH)
        {
            m_path = path;
            // The date is fixed at construction, so an instance running past midnight keeps
            // writing to the earlier day's file; for example, the name run gives run_ followed by
            // the yyyy-MM-dd date and .txt.
            m_fileName = fileName + "_" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt";
            m_headerTitle = headerTitle;
            m_headerWidth = headerWidth;

            m_tl = new ConsoleTraceListener();
            // Trace.Listeners is global, so this listener also echoes Trace output from any other
            // code, and two Logger instances print everything twice.
            Trace.Listeners.Add(m_tl);

            // A backslash separator is appended only when missing, then the file name is added, so
            // C:\logs and C:\logs\ give the same path.
            if (!m_path.EndsWith(@"\"))
            {
                m_path += @"\";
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
                Trace.Listeners.Remove(m_tl);
            }
        }

        internal void LogHeader(string header, HeaderBar topBar, HeaderBar bottomBar, bool printDate = true)
        {
            // Create first header boundary
            string top = string.Empty;
            string bottom = string.Empty;

            if (topBar != HeaderBar.None)
            {
                // string(char, count) repeats the bar character to the header width; for example,
                // EqualSign with width 80 gives eighty '=' characters.
                top = new(GetBarCharacter(topBar), m_headerWidth);
            }

            if (bottomBar != HeaderBar.None)
            {
                bottom = new(GetBarCharacter(bottomBar), m_headerWidth);
            }

            // Append mode keeps earlier entries, and the file is created if it does not exist.
            using (StreamWriter file = new(m_path, true))
            {
                if (topBar != HeaderBar.None)
                {
                    file.WriteLine(top);
                }
                // The date follows the header text with no separator, so the header should end
                // with its own spacing.
                file.Write(header);

                if (printDate)
                {
                    file.Write(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") ?? "");
                }

                file.WriteLine("");

                if (bottomBar != HeaderBar.None)
                {
                    file.WriteLine(bottom);
                }

                file.Flush();
            }
        }

        internal void LogMessage(string msg, bool printDate = true)
        {
            // The timestamp is taken before the file is opened, and each line reads yyyy-MM-dd
            // HH:mm:ss, a colon and a space, then the message.
            string dt = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            using (StreamWriter file = new(m_path, true))
            {
                if (printDate)
                {
                    file.Write(dt + ": ");
                }

                file.WriteLine(msg);
                file.Flush();
            }
        }

        internal void PrintHeader(string header, HeaderBar topBar, HeaderBar bottomBar, bool printDate = true)
        {
            // There is no None check here: GetBarCharacter maps None to '-', so both bars always
            // print.
            string top = new(GetBarCharacter(topBar), m_headerWidth);
            string bottom = new(GetBarCharacter(bottomBar), m_headerWidth);

            Trace.WriteLine(top);
            Trace.Write(m_headerTitle);

            if (printDate)
            {
                Trace.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            }

            Trace.WriteLine(bottom);

            // https://stackoverflow.com/questions/10786147/file-is-being-used-by-another-process-after-logging

            Trace.Flush();
            Trace.Close();
        }

        internal void PrintMessage(string msg, bool printDate = true)
        {
            if (printDate)
            {
                Trace.Write(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + ": ");
            }

            Trace.WriteLine(msg);

            // https://stackoverflow.com/questions/10786147/file-is-being-used-by-another-process-after-logging

            Trace.Flush();
            Trace.Close();
        }

        internal void PrintFooter(string footer, HeaderBar topBar, HeaderBar bottomBar)
        {
            string top = string.Empty;
            string bottom = string.Empty;

            if (topBar != HeaderBar.None)
            {
                top = new(GetBarCharacter(topBar), m_headerWidth);
            }

            if (bottomBar != HeaderBar.None)
            {
                bottom = new(GetBarCharacter(bottomBar), m_headerWidth);
            }

            if (topBar != HeaderBar.None)
            {
                Trace.WriteLine(top);
            }

            // Write adds no newline, so the bottom bar starts on the same line as the footer
            // unless the footer ends with one.
            Trace.Write(footer);

            if (bottomBar != HeaderBar.None)
            {
                Trace.WriteLine(bottom);
            }

            // https://stackoverflow.com/questions/10786147/file-is-being-used-by-another-process-after-logging

            Trace.Flush();
            Trace.Close();
        }

        private char GetBarCharacter(HeaderBar headerBar)
        {
            if (headerBar == HeaderBar.Dot)
            {
                return '.';
            }
            else if (headerBar == HeaderBar.EqualSign)
            {
                return '=';
            }
            else if (headerBar == HeaderBar.LetterX)
            {
                return 'x';
            }
            else if (headerBar == HeaderBar.MinusSign)
            {
                return '-';
            }
            else if (headerBar == HeaderBar.PlusSign)
            {
                return '+';
            }

            // None and any value outside the enum fall through to '-'.
            return '-';
        }
    }
}
