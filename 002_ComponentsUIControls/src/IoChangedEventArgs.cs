/*
 * Event data that pairs an IoChangeType with a flag saying whether the change came from a drag.
 */
using System;

namespace Components.UI.Controls
{
    public class IoChangedEventArgs : EventArgs
    {
        public IoChangeType ChangeType { get; set; }
        public bool FromDrag { get; set; }
        public IoChangedEventArgs(IoChangeType changeType, bool fromDrag)
        {
            ChangeType = changeType;
            FromDrag = fromDrag;
        }
    }
}
