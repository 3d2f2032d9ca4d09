/*
 * Enumerates five states: Ready, Running, Exited, Faulted and Terminating.
 */
namespace Application.TORRALIX.Common
{
    public enum ProcessState
    {
        Ready,
        Running,
        Exited,
        Faulted,
        Terminating
    }
}
