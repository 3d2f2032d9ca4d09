namespace Application.TORRALIX.Common
{
    /// <summary>
    /// Marks a service that NDIApplication registers as a singleton and creates when the host is built.
    /// </summary>
    public interface ISingletonService
    {
    }

    /// <summary>
    /// Marks a service that NDIApplication registers as transient.
    /// </summary>
    public interface ITransientService
    {
    }

    /// <summary>
    /// Marks a data interface whose properties Extensions.CopyTo copies between objects that share it.
    /// </summary>
    public interface IDataDefinition
    {
    }

    /// <summary>
    /// A window or dialog that owns its view model and the disposables bound to it.
    /// </summary>
    public interface IBaseView<T> : ICompositDisposable where T : BaseViewModel
    {
        T ViewModel { get; }
    }
}
