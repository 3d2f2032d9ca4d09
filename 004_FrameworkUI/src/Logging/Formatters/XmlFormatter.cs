/*
 * Writes log entries as XML: XmlUtil serializes each entry on its own, while Top and Tail supply
 * the declaration and the ArrayOfLogEntry root that wrap them.
 */
using Framework.UI.Logging.Formatters;

namespace Framework.UI.Logging.Formatters;

public class XmlFormatter : LogFormatter
{
    public override string Format(LogEntry entry)
    {
        return XmlUtil.SerializeToString(entry);
    }

    public override string Tail { get { return "</ArrayOfLogEntry>"; } }

    public override string Top { get { return "<?xml version=\"1.0\" encoding=\"utf-8\"?> <ArrayOfLogEntry xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">"; } }
}
