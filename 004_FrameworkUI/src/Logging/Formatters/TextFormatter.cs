/*
 * Formats an entry as one text line: the time as 12-hour hh:mm:ss.fff, then for TRACE entries the
 * trace text when it is present, then the message. When the facility filter is non-empty, entries
 * from any other facility become an empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Framework.UI.Logging.Formatters
{
    public class TextFormatter : LogFormatter
    {
        private List<string> _Facility_Filter;
        private List<string> Facility_Filter { get { return _Facility_Filter; } }

        public override string Format(LogEntry entry)
        {
            string ret = "";
            if (Facility_Filter.Count == 0 || (Facility_Filter.Contains(entry.Facility) == true))
            {
                string s = entry.Timestamp.ToString("hh:mm:ss.fff") + " ";
                if (entry.Level == LogLevel.TRACE)
                    s += (String.IsNullOrEmpty(entry.Trace))
                        ? ""
                        : entry.Trace + " ";
                ret = s + entry.Message;
            }

            return ret;
        }

        public TextFormatter()
        {
            _Facility_Filter = new List<string>();
        }

        /// <summary>
        /// Keeps the caller's list itself, so later changes to that list change the filter.
        /// </summary>
        public TextFormatter(List<string> list)
        {
            _Facility_Filter = list;
        }
    }
}
