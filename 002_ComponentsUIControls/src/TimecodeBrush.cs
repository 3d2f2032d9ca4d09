/*
 * Four brush choices valued 0 to 3, with None last.
 */
namespace Components.UI.Controls;

public enum TimecodeBrush
{
    TenBrush = 0,
    FiveBrush = 1,
    NormalBrush = 2,
    None = 3,
}
