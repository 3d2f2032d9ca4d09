namespace Components.UI.Controls.Utilities;

/// <summary>
/// A typed value stored behind IValueWrapper.
/// </summary>
public class ValueWrapper<T> : IValueWrapper
{
    public ValueWrapper(T value)
    {
        Value = value;
        HasValue = true;
    }

    public T Value { get; set; }

    object IValueWrapper.Value
    {
        get => Value;
        set => Value = (T)value;
    }

    public bool HasValue { get; set; }
}
