/*
 * Menu entry keeping the value it selects: a SourceItem's header follows ShortName through a
 * binding, other objects use ToString, and the string overload sets only the header.
 */
using System.Windows.Controls;
using System.Windows.Data;

namespace Components.UI.Controls.NdiSourceControl;

public sealed class SourceItemControl : MenuItem
{
    public object Value { get; set; }

    public SourceItemControl(SourceItem value)
    {
        Value = value;
        SetBinding(HeaderProperty, new Binding("ShortName") { Source = Value });
    }

    public SourceItemControl(object value)
    {
        Value = value;
        Header = value.ToString();
    }

    public SourceItemControl(string header)
    {
        Header = header;
    }
}
