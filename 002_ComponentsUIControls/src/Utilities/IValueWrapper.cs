/*
 * Contract for a settable boxed value paired with a settable presence flag.
 */
namespace Components.UI.Controls.Utilities;

public interface IValueWrapper
{
    object Value { get; set; }

    bool HasValue { get; set; }
}
