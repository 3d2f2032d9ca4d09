/*
 * Hands out named loggers, each writing to its own file under the dlog directory through one
 * background task. WriteEntry adds entries to a blocking queue; the task takes them in order,
 * formats each and flushes after every line, framing the file with the formatter's Top and Tail.
 * Close shuts every logger down through Wait. If the directory cannot be created, no logger ever
 * opens a file and all entries are dropped.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Framework.UI.Logging.Formatters;

namespace Framework.UI.Logging
{
    public static class Log
    {
        private static volatile bool _enabled = true;

        public const string LOG_PATH = "dlog";
        static readonly XmlFormatter _defaultFormatter = new XmlFormatter();
        /// <summary>
        /// One logger per name for the process lifetime; Close does not remove them, so a name
        /// reused after Close returns the closed logger and its writes are dropped.
        /// </summary>
        private static readonly ConcurrentDictionary<string, dlogger> _loggers =
            new ConcurrentDictionary<string, dlogger>();

        static Log()
        {
            try
            {
                if (!Directory.Exists(LOG_PATH))
                {
                    Directory.CreateDirectory(LOG_PATH);
                }
            }
            catch
            {
                _enabled = false;
            }
        }

        public static Logger GetLogger(bool enabled, string name, LogFormatter formatter = null,
            bool blockOnExit = false, bool subDir = false, bool removeLast = true)
        {
            if (formatter == null)
                formatter = _defaultFormatter;

            // GetOrAdd builds a new dlogger even when the name exists and then discards it, so for
            // an existing name the enabled flag and formatter passed here are ignored.
            var logger = _loggers.GetOrAdd(name, new dlogger(enabled, name, formatter, blockOnExit));
            logger.Init();
            return logger;
        }

        public static void Close()
        {
           foreach(dlogger t in _loggers.Values){ t.Wait(); }
        }

        private sealed class dlogger : Logger, IDisposable
        {
            private Task m_thread;
            private bool m_isDisposed;
            private bool m_blockOnExit;
            private readonly string m_name;
            private readonly LogFormatter m_formatter;
            private readonly CancellationTokenSource m_tokenSrc = new CancellationTokenSource();

            private readonly BlockingCollection<LogEntry> m_entries = new BlockingCollection<LogEntry>();
            private StreamWriter m_logStream;
            /// <summary>
            /// Set by Wait before the queue is completed, so WriteEntry stops adding before Add
            /// could hit a completed collection; it also switches the task to the non-blocking
            /// drain branch.
            /// </summary>
            private volatile bool m_signalDown;
            private volatile bool m_initialized;

            public dlogger(bool enabled, string name, LogFormatter formatter, bool blockOnExit) : base(enabled)
            {
                m_name = name;
                m_formatter = formatter;
                m_blockOnExit = blockOnExit;
            }

            public void Init()
            {
                if (!_enabled)
                    return;

                if (m_initialized || !IsEnabled)
                    return;

                m_initialized = true;
                m_logStream = new StreamWriter($@"{LOG_PATH}\{m_name.ToLowerInvariant()}_{DateTime.UtcNow.ToFileTimeUtc()}.log");
                var ct = m_tokenSrc.Token;

                m_thread = Task.Run(() =>
                {
                    m_logStream.WriteLine(m_formatter.Top);
                    m_logStream.Flush();
                    do
                    {
                        if (m_signalDown)
                        {
                            if (!m_entries.TryTake(out var entry))
                                break;
                            m_logStream.WriteLine(m_formatter.Format(entry));
                            m_logStream.Flush();
                        }
                        else
                        {
                            // Blocks until an entry arrives; it returns false once the queue is
                            // completed and empty, and because m_signalDown is already set by
                            // then, the next pass takes the drain branch and leaves the loop.
                            if (!m_entries.TryTake(out var next, Timeout.Infinite))
                                continue;
                            var msg = m_formatter.Format(next);
                            if (!string.IsNullOrEmpty(msg))
                                m_logStream.WriteLine(msg);
                            m_logStream.Flush();
                        }
                    } while (!ct.IsCancellationRequested);
                    m_logStream.WriteLine(m_formatter.Tail);
                    m_logStream.Flush();
                });
            }

            /// <summary>
            /// The closing entry is queued while writes are still accepted, then new writes are
            /// refused and the queue is completed. With blockOnExit the task drains the queue and
            /// ends on its own before Dispose; without it, Dispose cancels the task and waits for
            /// it to stop.
            /// </summary>
            public void Wait()
            {
                WriteEntry(new LogEntry
                {
                    Level = LogLevel.INFO,
                    Facility = "LOGGER",
                    Message = "closing"
                });
                m_signalDown = true;
                if (!m_isDisposed)
                    m_entries.CompleteAdding();
                WriteEntry(new LogEntry
                {
                    Level = LogLevel.INFO,
                    Facility = "LOGGER",
                    Message = "closed"
                });

                if (m_thread == null || !m_blockOnExit || m_thread.IsCompleted)
                {
                    Dispose();
                    return;
                }
                m_thread.Wait();
                Dispose();
            }


            public void Dispose()
            {
                if (m_isDisposed)
                    return;
                m_isDisposed = true;
                //We cancel the task now only it its is is running and is not completed
                if (m_thread != null && !m_thread.IsCompleted)
                {
                    m_tokenSrc.Cancel();
                    m_tokenSrc.Dispose();
                    m_thread.Wait();
                    m_thread.Dispose();
                    m_logStream.Dispose();
                }
                m_entries.Dispose();
            }

            public override void WriteEntry(LogEntry entry)
            {
                if (m_signalDown || !m_initialized)
                    return;
                // An entry with no trace gets the writing thread's full current stack as text;
                // entries from Trace calls or thrown exceptions keep their own.
                if (string.IsNullOrEmpty(entry.Trace))
                    entry.Trace = Environment.StackTrace;
                m_entries.Add(entry);
            }
        }
    }
}
