/*
 * Three-way choice of in, out or both, valued 0 to 2.
 */
namespace Components.UI.Controls;

public enum IoChangeType
{
    In = 0,
    Out = 1,
    Both = 2,
}
