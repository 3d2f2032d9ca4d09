/*
 * Declares a singleton service that also exposes an Init method.
 */
namespace Application.TORRALIX.Common
{
    public interface IAutoInitSingletonService : ISingletonService
    {
        public void Init();
    }
}
