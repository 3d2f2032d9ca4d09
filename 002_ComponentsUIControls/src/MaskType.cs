/*
 * Three mask kinds, any, integer or decimal, valued 0 to 2.
 */
namespace Components.UI.Controls;

public enum MaskType
{
    Any = 0,
    Integer = 1,
    Decimal = 2,
}
