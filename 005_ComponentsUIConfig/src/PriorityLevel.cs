using System;

namespace Components.UI.Config
{
    /// <summary>
    /// Enumeration containing all priority levels.
    /// </summary>
    public enum PriorityLevel : Int32
    {
        /// <summary>
        /// Higher values mean higher priority.
        /// </summary>
        None = 100,
        Update = 150,
        Custom = 200,
        Low = 300,
        Medium = 400,
        High = 500
    }
}
