/*
 * Base view model that copies its validation context's IsValid into a bindable
 * ViewModelStateIsValid flag and exposes an error command.
 */
using Application.TORRALIX.Common.Attributes;
using Application.TORRALIX.Common.Extensions;
using ReactiveUI;
using ReactiveUI.Validation.Helpers;
using System.Collections.Concurrent;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using ReactiveUI.Fody.Helpers;
using ReactiveUI.Validation.Contexts;

namespace Application.TORRALIX.Common
{
    public abstract class BaseViewModel : ReactiveObjectBase, ReactiveUI.Validation.Abstractions.IValidatableViewModel, IDataDefinition
    {
        [Reactive] public bool ViewModelStateIsValid { get; set; }
        /// <summary>
        /// The Handler attribute names ErrorHandler, whose default returns the message unchanged;
        /// subclasses override it to change what the command produces.
        /// </summary>
        [Handler(nameof(ErrorHandler))] public ReactiveCommand<string, string> ErrorCommand { get; set; }        
        public IValidationContext ValidationContext { get; } = new ValidationContext(null);

        public BaseViewModel()
        {
            // The subscription is passed to AddToDisposables with this object, so it is tied to
            // the view model's own disposal.
            ValidationContext.WhenAnyValue(x => x.IsValid).BindTo(this, x => x.ViewModelStateIsValid).AddToDisposables(this);
        }

        public virtual string ErrorHandler(string errorMessage) => errorMessage;
    }
}
