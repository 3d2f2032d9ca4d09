namespace Application.TORRALIX.Common;

/// <summary>
/// Interface which flags that the service will me recognized by the ServiceInitializationBehavior, and not need the IStartableService interface.
/// The result is that the service can never be lazy created in this case, and be created at startup of the app.
/// </summary>
public interface IAutoInitSingletonService : ISingletonService
{
    /// <summary>
    /// The one member this interface adds to ISingletonService. It takes no arguments and returns
    /// nothing.
    /// </summary>
    void Init();
}
