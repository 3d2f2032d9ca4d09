/*
 * Base for view models that, when constructed, look up a logger typed to the concrete subclass
 * from the host's services and pass both to that subclass's Initialize.
 */
using Application.TORRALIX.Common;
using ReactiveUI;
using System;
using System.Text.Json.Serialization;
using System.Text.Json;
using DynamicData;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System.Windows;

namespace Application.TORRALIX.Bridge.Common.ViewModels
{
    public abstract class BridgeViewModel : BaseViewModel
    {
        public BridgeViewModel()
        {
            // GetType() gives the runtime subclass, so a subclass Foo asks for ILogger<Foo>.
            Type x = typeof(ILogger<>).MakeGenericType(GetType());
            ILogger l = NDIApplication._Host.Services.GetService(x) as ILogger;

            // Initialize runs before the subclass constructor body, so state set there isn't ready
            // yet.
            Initialize(NDIApplication._Host.Services, l);
        }

        public abstract void Initialize(IServiceProvider serviceProvider, ILogger logger);
    }
}
