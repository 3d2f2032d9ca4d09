/*
 * Abstract base for dialog models that requires a dialog title and raises property-change
 * notifications under the property name the caller passes.
 */
using System.ComponentModel;
using Framework.UI;

namespace PrisaDex.NdiGroupEditor
{
    public abstract class BaseModel : DialogModel, INotifyPropertyChanged
    {
        public abstract string DialogTitle { get; }
        public event PropertyChangedEventHandler? PropertyChanged;

        protected void
            NotifyPropertyChanged(string info)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(info));
        }
    }
}
