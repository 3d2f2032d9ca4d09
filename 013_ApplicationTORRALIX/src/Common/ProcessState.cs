/*
 * Lists five lifecycle states, from Ready through Running to Exited, Faulted or Terminating.
 */
namespace Application.TORRALIX.Common;

public enum ProcessState
{
	Ready,
	Running,
	Exited,
	Faulted,
	Terminating
}
