/*
 * Accepts a string only if it parses as an int within min and max, both inclusive; with 1 and
 * 65535, "80" passes, while "0", "70000" and "abc" fail.
 */
namespace PrisaDex.NdiGroupEditor.Base;

public sealed class RangeValidator : IValidationProvidor<string>
{
    private readonly int min;
    private readonly int max;

    public bool Valid { get; private set; }

    public string ErrorInfo { get; private set; }

    public RangeValidator(int min, int max, string errorInfo)
    {
        this.min = min;
        this.max = max;
        ErrorInfo = errorInfo;
    }

    public bool Validate(string value)
    {
        Valid = false;

        if (int.TryParse(value, out var parsedValue))
        {
            Valid = parsedValue >= min && parsedValue <= max;
        }

        return Valid;
    }
}
