using NewTek;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Components.UI.Controls.NdiSourceControl;

/// <summary>
/// Observable description of one NDI source: parsed path, short name, full name and the native
/// source struct; ToString gives the full name.
/// </summary>
public sealed class SourceItem : INotifyPropertyChanged
{
    public event PropertyChangedEventHandler? PropertyChanged;

    private string? m_path;
    public string? Path
    {
        get => m_path;
        set => SetAndRaiseIfChanged(ref m_path, value);
    }

    private NDIlib.source_t m_source;
    public NDIlib.source_t Source
    {
        get => m_source;
        set => SetAndRaiseIfChanged(ref m_source, value);
    }

    private string? m_shortName;
    public string? ShortName
    {
        get => m_shortName;
        set => SetAndRaiseIfChanged(ref m_shortName, value);
    }

    private string? m_fullName;
    public string? FullName
    {
        get => m_fullName;
        set => SetAndRaiseIfChanged(ref m_fullName, value);
    }

    private void SetAndRaiseIfChanged<T>(ref T backingValue, T value,
        [CallerMemberName] string propertyName = null)
    {
        // A null backing value is always replaced and announced, even by null; otherwise an Equals
        // match, or an empty property name, skips the update. The struct property is boxed for
        // Equals, which compares it field by field.
        if (backingValue != null && (backingValue.Equals(value) || string.IsNullOrEmpty(propertyName)))
            return; // No change needed.

        backingValue = value;

        this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    public override string ToString() => FullName;
}
