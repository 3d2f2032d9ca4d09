/*
 * Base view model that keeps ViewModelStateIsValid in step with its validation context and offers
 * an error command whose default handler returns the message unchanged.
 */
using Application.TORRALIX.Common.Attributes;
using System.Windows;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using ReactiveUI.Validation.Abstractions;
using ReactiveUI.Validation.Contexts;
using System.Reactive;
using ReactiveUI.Validation.Extensions;
using System.Reactive.Threading.Tasks;
using ReactiveUI.Validation.Helpers;

namespace Application.TORRALIX.Common
{
    // https://github.com/reactiveui/ReactiveUI.Validation/wiki/Validating-a-ReactiveObject

    public abstract class BaseViewModel : ReactiveObjectBase, IValidatableViewModel, IDataDefinition
    {
        #region Constructor

        public BaseViewModel() : base()
        {
            ValidationContext.WhenAnyValue(x => x.IsValid) // read property of validation context
                .BindTo(this, x => x.ViewModelStateIsValid) // modify viewmodel property
                .AddToDisposables(this); // dispose on viewmodel release            
        }
        #endregion

        #region Public Properties

        public IValidationContext ValidationContext { get; } = new ValidationContext(); // get validation context object

        /// <summary>
        /// Driven by the binding in the constructor, which writes the context's IsValid here each
        /// time it changes.
        /// </summary>
        [Reactive] public bool ViewModelStateIsValid { get; set; } // a custom viewmodel property 

        [Handler(nameof(ErrorHandler))]
        public ReactiveCommand<string, string> ErrorCommand { get; set; }
        #endregion

        #region Public Methods

        /// <summary>
        /// Virtual so subclasses can act on the message; the base returns it exactly as given.
        /// </summary>
        public virtual string ErrorHandler(string errorMessage) => errorMessage;
        #endregion
    }
}
