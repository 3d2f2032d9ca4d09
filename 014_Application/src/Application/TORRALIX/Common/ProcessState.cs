namespace Application.TORRALIX.Common
{
    /// <summary>
    /// This enum defines the possible states of a remote process.
    /// </summary>
    public enum ProcessState
    {
        /// <summary>
        /// The remote process can be started.
        /// </summary>
        Ready,

        /// <summary>
        /// The remote process is starting or is running.
        /// </summary>
        Running,

        /// <summary>
        /// The remote process is exiting or has already exited.
        /// </summary>
        Exited,

        /// <summary>
        /// The remote process has faulted and is in an undefined state.
        /// </summary>
        Faulted,

        /// <summary>
        /// The remote process is terminating.
        /// </summary>
        Terminating
    }
}
