using System;
using System.ComponentModel;

namespace Components.UI.Config
{
    /// <summary>
    /// Bindable counter with a display label; INotifyPropertyChanged lets the UI refresh.
    /// </summary>
    public interface ICounterObject : INotifyPropertyChanged
    {
        /// <summary>
        /// This method will be called after a timecode frame is decoded from record
        /// or playback.  A sub-class may try to add an specific timecode to the display
        /// and then update the display and notify DataBinding UI Elements (e.g. TextBox)
        /// of a change in its value.
        /// </summary>
        Int32 GetValue();

        String Label { get; }
    }
}
