/*
 * Base for formatters: Format renders one entry, while Top and Tail frame each log file.
 */
namespace Framework.UI.Logging
{
    public abstract class LogFormatter
    {
        public abstract string Format(LogEntry entry);
        public virtual string Top { get; } = string.Empty;
        public virtual string Tail { get; } = string.Empty;
    }
}
