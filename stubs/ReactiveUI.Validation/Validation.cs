// Stand-in for ReactiveUI.Validation (the package is not served): a validation context that is valid
// while every rule added to it is valid, and a rule that follows an observable of validity.
using System.Linq.Expressions;
using ReactiveUI.Validation.Abstractions;
using ReactiveUI.Validation.Contexts;
using ReactiveUI.Validation.Helpers;

namespace ReactiveUI.Validation.Abstractions
{
    public interface IValidationContext : IReactiveObject
    {
        bool IsValid { get; }

        void Add(ValidationHelper rule);
    }

    public interface IValidatableViewModel
    {
        IValidationContext ValidationContext { get; }
    }
}

namespace ReactiveUI.Validation.Contexts
{
    public class ValidationContext : ReactiveObject, IValidationContext, IDisposable
    {
        private readonly List<ValidationHelper> m_rules = new();
        private readonly List<IDisposable> m_subscriptions = new();
        private bool m_isValid = true;

        public bool IsValid
        {
            get => m_isValid;
            private set => this.RaiseAndSetIfChanged(ref m_isValid, value);
        }

        public void Add(ValidationHelper rule)
        {
            lock (m_rules)
            {
                m_rules.Add(rule);
            }
            m_subscriptions.Add(rule.WhenAnyValue(x => x.IsValid).Subscribe(_ => Update()));
        }

        private void Update()
        {
            lock (m_rules)
            {
                IsValid = m_rules.All(x => x.IsValid);
            }
        }

        public void Dispose()
        {
            m_subscriptions.ForEach(x => x.Dispose());
        }
    }
}

namespace ReactiveUI.Validation.Helpers
{
    public class ValidationHelper : ReactiveObject, IDisposable
    {
        private readonly IDisposable m_subscription;
        private bool m_isValid = true;

        public ValidationHelper(IObservable<bool> isValid, string message)
        {
            Message = message;
            m_subscription = isValid.Subscribe(x => IsValid = x);
        }

        public string Message { get; }

        public bool IsValid
        {
            get => m_isValid;
            private set => this.RaiseAndSetIfChanged(ref m_isValid, value);
        }

        public void Dispose() => m_subscription.Dispose();
    }
}

namespace ReactiveUI.Validation.Extensions
{
    public static class ValidatableViewModelExtensions
    {
        public static ValidationHelper ValidationRule<TViewModel, TViewModelProperty>(this TViewModel viewModel,
            Expression<Func<TViewModel, TViewModelProperty>> property, IObservable<bool> isValid, string message)
            where TViewModel : IReactiveObject, IValidatableViewModel
        {
            // The property expression is ignored in this stub, unlike ReactiveUI.Validation, which
            // ties the rule to that property so its message can be bound there. Here the rule only
            // counts toward the context's IsValid.
            var rule = new ValidationHelper(isValid, message);
            viewModel.ValidationContext.Add(rule);
            return rule;
        }
    }
}
