/*
 * Data definition for a confirmation dialog that carries one settable message string.
 */
namespace Application.TORRALIX.Common
{
    public interface IConfirmationDialogData : IDataDefinition
    {
        string Message { get; set; }
    }
}
