/*
 * Base for view models that get their dependencies from the application host; the constructor
 * resolves a logger and calls Initialize.
 */
namespace Application.TORRALIX.Bridge.UI.ViewModels
{
    #region Local ...
    using Application.TORRALIX.Common;
    #endregion

    using System;

    using Microsoft.Extensions.Logging;

    public abstract class BridgeViewModel : BaseViewModel
    {
        #region Methods
        public abstract void Initialize( IServiceProvider serviceProvider, ILogger logger );
        #endregion

        #region Lifecycle ...
        public BridgeViewModel() : base()
        {
            // Builds ILogger<T> for the runtime type, so log entries carry the concrete subclass
            // as their category.
            var loggerType = typeof(ILogger<>).MakeGenericType(this.GetType());
            var logger = TORRALIXApplication._Host.Services.GetService( loggerType ) as ILogger;

            // Runs inside the base constructor, so overrides execute before any derived
            // constructor body.
            Initialize( TORRALIXApplication._Host.Services, logger! );
        }
        #endregion
    }
}
