/*
 * Gives callers convenience methods that each build a LogEntry and pass it to WriteEntry, which a
 * subclass implements; every method returns at once when the logger was created disabled. Trace
 * variants record the calling method taken from the stack, exception variants take the message and
 * stack trace from the exception, and object variants turn the data into a property dump,
 * optionally on a WPF Dispatcher thread.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Threading;

namespace Framework.UI.Logging
{
    public abstract class Logger
    {
        public readonly bool IsEnabled;
        public abstract void WriteEntry(LogEntry entry);
        /// <summary>
        /// Internal, so only types in this assembly can derive from Logger.
        /// </summary>
        internal Logger(bool enabled) { IsEnabled = enabled; }

        public void Write(LogLevel level, string facility, string message)
        {
            if (!IsEnabled)
                return;

            WriteEntry(new LogEntry()
            {
                Level = level,
                Facility = facility,
                Message = message
            });
        }

        public void Trace(string facility, string message, int trace_level = 1)
        {
            if (!IsEnabled)
                return;


            // Frame 0 is Trace itself, so the default level 1 names the direct caller and 2 names
            // that caller's caller; a level past the end of the stack makes GetFrame return null
            // and this line throw.
            string trce = new StackTrace().GetFrame(trace_level).GetMethod().ToString();

            WriteEntry(new LogEntry()
            {
                Level = LogLevel.TRACE,
                Facility = facility,
                Message = message,
                Trace = trce
            });
        }

        public void Write(LogLevel level, string facility, string message, string data)
        {
            if (!IsEnabled)
                return;

            WriteEntry(new LogEntry()
            {
                Level = level,
                Facility = facility,
                Message = message,
                Data = data
            });
        }

        public void Trace(string facility, string message, string data, int trace_level = 1)
        {
            if (!IsEnabled)
                return;


            string trce = new StackTrace().GetFrame(trace_level).GetMethod().ToString();

            WriteEntry(new LogEntry()
            {
                Level = LogLevel.TRACE,
                Facility = facility,
                Message = message,
                Trace = trce,
                Data = data
            });
        }

        /// <summary>
        /// As async void, this returns to the caller at the await; the entry is built only after
        /// the dispatcher has run GetData, and its Timestamp is taken then, so it can land after
        /// entries written later.
        /// </summary>
        public async void Write(LogLevel level, string facility, string message, object data, Dispatcher dispatcher = null)
        {
            if (!IsEnabled)
                return;
            var dump = string.Empty;
            
            // The dispatcher lets the data object be read on the thread that owns it, and the
            // caller is not blocked while it runs.
            if (dispatcher != null)
                await dispatcher.InvokeAsync(() => {
                    dump = GetData(data);
                });
            else
            {
                dump = GetData(data);
            }

            WriteEntry(new LogEntry()
            {
                Level = level,
                Facility = facility,
                Message = message,
                Data = dump
            });
        }

        public void Write(string facility, Exception exception, string data, LogLevel level = LogLevel.ERROR)
        {
            if (!IsEnabled)
                return;

            WriteEntry(new LogEntry()
            {
                Level = level,
                Facility = facility,
                Message = exception.Message,
                Trace = exception.StackTrace,
                Data = data
            });
        }

        public async void Write(string facility, Exception exception, object data, LogLevel level = LogLevel.ERROR, 
                                    Dispatcher dispatcher = null)
        {
            if (!IsEnabled)
                return;

            var dump = string.Empty;

            if (dispatcher != null)
                await dispatcher.InvokeAsync(() => {
                    dump = GetData(data);
                });
            else
            {
                dump = GetData(data);
            }
            
            WriteEntry(new LogEntry()
            {
                Level = level,
                Facility = facility,
                Message = exception.Message,
                Trace = exception.StackTrace,
                Data = dump
            });
        }

        /// <summary>
        /// Dumps an object as text: NULL for null; for a primitive, the header plus one line with
        /// its type and value (5 gives ---DUMP {System.Int32}--- then PROPERTY: System.Int32;
        /// VALUE: 5); otherwise one line per public property. A string is not primitive, so its
        /// dump lists Length with its value and Chars with only its type.
        /// </summary>
        private static string GetData(object obj)
        {
            if (obj == null)
                return "NULL";

            var sb = new StringBuilder();

            sb.AppendLine($"---DUMP {{{obj.GetType()}}}---");

            if (obj.GetType().IsPrimitive == true)
            {
                sb.Append($"PROPERTY: {obj.GetType()}; VALUE: {obj}");
                return sb.ToString();
            }

            obj.GetType().GetProperties().ToList().ForEach(x => {
                var z = x.PropertyType.ToString();
                // Only non-indexed primitive properties show their value; all others show just
                // their type name. Indexed properties make GetValue throw.
                if (x.PropertyType.IsPrimitive && x.GetIndexParameters().Length == 0)
                    z = $"{x.GetValue(obj, null)}";
                sb.AppendLine($"PROPERTY: {x.Name}; VALUE: {z}");
            });

            return sb.ToString();
        }
    }
}
