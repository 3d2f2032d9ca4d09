/*
 * Accepts a string when the expression matches anywhere in it, unless the expression is anchored;
 * the outcome is kept in Valid for ErrorInfo lookups.
 */
using System.Text.RegularExpressions;

namespace PrisaDex.NdiGroupEditor.Base;

public sealed class RegexValidator : IValidationProvidor<string>
{
    private readonly string expression;

    public bool Valid { get; private set; }

    public string ErrorInfo { get; private set; }

    public RegexValidator(string expression, string errorInfo)
    {
        ErrorInfo = errorInfo;
        this.expression = expression;
    }

    public bool Validate(string value)
    {
        Valid = Regex.IsMatch(value, expression);

        return Valid;
    }
}
