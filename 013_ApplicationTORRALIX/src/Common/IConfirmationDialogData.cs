/*
 * Data definition contract that holds one readable and writable Message string.
 */
namespace Application.TORRALIX.Common;

public interface IConfirmationDialogData : IDataDefinition
{
	string	Message { get; set; }
}
