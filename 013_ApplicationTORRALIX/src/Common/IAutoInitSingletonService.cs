/*
 * Adds a parameterless Init method to the singleton service contract.
 */
namespace Application.TORRALIX.Common;

public interface IAutoInitSingletonService : ISingletonService
{
	void	Init();
}
