/*
 * Extends the toggle button with four boolean flags (Animate, IsListening, IsPlaying, IsRecording)
 * as dependency properties for styles and triggers to react to; the class sets no values itself
 * and adds no behavior.
 */
using System.Windows;

namespace Components.UI.Styles
{
    public class OnyxIndicatorButton : OnyxToggleButton
    {
        public OnyxIndicatorButton()
            :base()
        {
        }

        public bool Animate
        {
            get { return (bool)GetValue(AnimateProperty); }
            set { SetValue(AnimateProperty, value); }
        }

        public bool IsListening
        {
            get { return (bool)GetValue(IsListeningProperty); }
            set { SetValue(IsListeningProperty, value); }
        }

        public bool IsPlaying
        {
            get { return (bool)GetValue(IsPlayingProperty); }
            set { SetValue(IsPlayingProperty, value); }
        }

        public bool IsRecording
        {
            get { return (bool)GetValue(IsRecordingProperty); }
            set { SetValue(IsRecordingProperty, value); }
        }

        /// <summary>
        /// Registered without metadata, so each flag defaults to false and has no change callback;
        /// these static initializers run when the type is first used, before any instance exists.
        /// </summary>
        public static readonly DependencyProperty AnimateProperty =
            DependencyProperty.Register("Animate", typeof(bool), typeof(OnyxIndicatorButton));

        public static readonly DependencyProperty IsListeningProperty =
            DependencyProperty.Register("IsListening", typeof(bool), typeof(OnyxIndicatorButton));

        public static readonly DependencyProperty IsPlayingProperty =
            DependencyProperty.Register("IsPlaying", typeof(bool), typeof(OnyxIndicatorButton));

        public static readonly DependencyProperty IsRecordingProperty =
            DependencyProperty.Register("IsRecording", typeof(bool), typeof(OnyxIndicatorButton));
    }
}
