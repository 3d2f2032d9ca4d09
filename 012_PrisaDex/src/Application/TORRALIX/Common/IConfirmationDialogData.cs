/*
 * Dialog data contract that adds a settable message text to IDataDefinition.
 */
namespace Application.TORRALIX.Common;

public interface IConfirmationDialogData:IDataDefinition
{
    string Message { get; set; }
}
