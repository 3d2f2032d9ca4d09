/*
 * Validator contract: Validate records its outcome in Valid and explains failure through
 * ErrorInfo.
 */
namespace PrisaDex.NdiGroupEditor.Base;

public interface IValidationProvidor<T>
{
    public bool Valid { get; }
    public string ErrorInfo { get; }
    public bool Validate(T value);
}
