/*
 * Wraps one value and raises PropertyChanged named "Value" when it changes, so a view can bind to
 * the wrapper itself. Equality, hash and text all defer to the wrapped value, so a wrapper
 * compares equal to its raw value.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace PrisaDex.NdiGroupEditor.Base;

public class ObservableProperty<T>: INotifyPropertyChanged
{
    private T _value;

    public T Value
    {
        get => _value;
        set
        {
            // Only a non-null current value can match, so assigning null over null still raises
            // the event.
            if ((_value != null) && _value.Equals(value))
            {
                return;
            }

            _value = value;
            NotifyPropertyChanged();
        }
    }

    public ObservableProperty(T value = default)
    {
        // A null argument leaves the field at default without notifying; a value equal to default
        // is also silent because the setter sees no change.
        if (value != null)
        {
            Value = value;
        }
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    internal void NotifyPropertyChanged([CallerMemberName] string name = "")
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }

    public override bool Equals(object? obj)
    {
        var result = ReferenceEquals(this, obj);

        if (!result && (obj != null) && (_value != null))
        {
            result = _value.Equals(obj);
        }

        return result;
    }

    public override string ToString()
    {
        return _value != null ? _value.ToString()! : String.Empty;
    }

    public override int GetHashCode()
    {
        var result = 0;

        if (_value != null)
        {
            result = _value.GetHashCode();
        }

        return result;
    }
}
