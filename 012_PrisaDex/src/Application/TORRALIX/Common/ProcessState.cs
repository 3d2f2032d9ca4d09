namespace Application.TORRALIX.Common;

/// <summary>
/// Only Ready is explicit, so Running is 1, Exited 2, Faulted 3 and Terminating 4. Inserting a
/// member shifts every value after it.
/// </summary>
public enum ProcessState
{
    // range of process State values --
    // no process, ready to run a task - list may be empty 
    Ready     = 0, // Process is ready to run.
    Running,         // Process is running.
    Exited,
    Faulted,         // The process terminated with an error
    Terminating,     // Process is terminated by helper rude
}
