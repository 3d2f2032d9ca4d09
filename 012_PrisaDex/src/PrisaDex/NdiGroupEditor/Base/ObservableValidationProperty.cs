/*
 * Extends ObservableProperty with validators that run whenever Value changes. It exposes the
 * combined result as IsValid and the first failure as IDataErrorInfo text for every column. It
 * listens to its own PropertyChanged and ignores the IsValid notifications it raises itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace PrisaDex.NdiGroupEditor.Base;

public class ObservableValidationProperty<T> : ObservableProperty<T>, IDataErrorInfo
{
    bool _isValid;
    public bool IsValid
    {
        get { return _isValid; }
        set
        {
            if (_isValid.Equals(value))
                return;
            _isValid = value;
            NotifyPropertyChanged();
        }
    }

    /// <summary>
    /// The base constructor assigns the initial value before this handler is attached, so that
    /// value is not validated and IsValid stays false until Value next changes.
    /// </summary>
    public ObservableValidationProperty(T value = default, params IValidationProvidor<T>[] providors) : base(value)
    {
        validationProvidors = providors;
        PropertyChanged += ObservableValidationProperty_PropertyChanged;
    }

    public ObservableValidationProperty(params IValidationProvidor<T>[] providors) : base(default)
    {
        validationProvidors = providors;
        PropertyChanged += ObservableValidationProperty_PropertyChanged;
    }

    private void ObservableValidationProperty_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (!string.Equals(e.PropertyName, nameof(Value)))
        {
            return;
        }

        // All stops at the first failing validator, so later ones are not run and keep Valid from
        // their previous call.
        IsValid = validationProvidors.All(x => x.Validate(Value));
    }

    private readonly IList<IValidationProvidor<T>> validationProvidors;

    public string ErrorInfo
    {
        get
        {
            var failedValidators = validationProvidors.Where(x => !x.Valid);

            return failedValidators.Any() ? failedValidators.First().ErrorInfo : string.Empty;
        }
    }

    public string Error => string.Empty;

    public string this[string columnName] => ErrorInfo;
}
