/*
 * Two small bases: LazySingleton<T> hands out one lazily built T per closed generic type, and
 * BindableBase raises PropertyChanged with the calling member's name.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Components.UI.Controls.Utilities
{
    public abstract class LazySingleton<T> where T : new()
    {
        protected LazySingleton()
        {
        }

        public static T Instance
        {
            get { return _instance.Value; }
        }

        /// <summary>
        /// Built on the first read of Instance and only once, even across threads, under
        /// Lazy&lt;T&gt;'s default mode.
        /// </summary>
        private static readonly Lazy<T> _instance = new Lazy<T>(() => new T());
    }

    public abstract class BindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Assigns and raises the event every time, even when the value is unchanged.
        /// </summary>
        protected void Set<T>(ref T target, T value, [CallerMemberName] string propertyName = "")
        {
            target = value;
            RaisePropertyChanged(propertyName);
        }

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
