using System;

namespace Components.UI.Config
{
    /// <summary>
    /// Enum for the API RegNotifyChangeKeyValue to set the filter of the notify
    /// </summary>
    [Flags]
    public enum RegChangeNotifyFilter
    {
        /// <summary>
        /// The caller should specify this value to be notified of changes to the key object (for example, adding or deleting subkeys).
        /// </summary>
        Key = 1,
        /// <summary>
        /// The caller should specify this value to be notified of changes to attributes of the key object.
        /// </summary>
        Attribute = 2,
        /// <summary>
        /// The caller should specify this value to be notified of changes to values of the key object. 
        /// </summary>
        Value = 4,
        /// <summary>
        /// The caller should specify this value to be notified of changes to the security descriptor of the key object.
        /// </summary>
        Security = 8
    }
}
