// Stand-in for ReactiveUI.Fody's [Reactive] attribute (the package is not served). Projects that set
// ReactiveWeaving have their properties woven by PropertyChanged.Fody, which calls
// ReactiveObjectBase.OnPropertyChanged, so setting a property raises ReactiveUI's change notification.
namespace ReactiveUI.Fody.Helpers;

[AttributeUsage(AttributeTargets.Property)]
public sealed class ReactiveAttribute : Attribute
{
}
