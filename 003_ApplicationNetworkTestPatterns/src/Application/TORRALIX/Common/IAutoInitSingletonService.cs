/*
 * Extends the singleton service contract with one parameterless Init call.
 */
namespace Application.TORRALIX.Common
{
    public interface IAutoInitSingletonService : ISingletonService
    {
        void Init();
    }
}
