using System;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Threading.Tasks;

namespace Application.TORRALIX.Common
{
    // tag a property not to be bound when Bind or Serialize are called
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class DoNotBindAttribute : Attribute
    {
        public DoNotBindAttribute() { }
    }
}
