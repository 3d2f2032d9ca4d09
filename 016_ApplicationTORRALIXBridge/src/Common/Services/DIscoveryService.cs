/*
 * Runs an external discovery executable, launched with "-port 0", as a singleton process host, and
 * writes its state changes, errors and output lines to the injected logger. Each log entry is
 * prefixed with the process name and tagged with event id 1.
 */
using Application.TORRALIX.Common;
using Application.TORRALIX.Common.Attributes;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Application.TORRALIX.Bridge.Common.ValueExtractors;
using System.Reactive.Linq;
using Microsoft.Extensions.Logging;

namespace Application.TORRALIX.Bridge.Common.Services
{
  public sealed class DiscoveryService : ProcessHost, IAutoInitSingletonService
  {
    #region Defs
    private readonly EventId m_eventId;
    #endregion

    #region Input\Output

    /// <summary>
    /// The port is declared for reading from process output: the text after the last "port:" is
    /// trimmed and then converted to uint.
    /// </summary>
    [Reactive]
    [OutputBinding("port:", typeof(DiscoveryPortValueExtractor), typeof(Application.TORRALIX.Common.ValueConverters.StringToUintValueConverter))]
    public uint Port { get; private set; }
    #endregion

    #region Construction
    public DiscoveryService( ILogger<DiscoveryService> logger ) : base("NDI Discovery Service.exe", logger, ["-port 0"])
    {
      m_eventId = new EventId( 1, ProcessName );

      // Three separate subscriptions send state changes at Information, error lines at Error and
      // output lines at Information, and each one is registered with AddToDisposables.
      this.WhenAnyValue( x => x.ProcessState )
        .Subscribe( x => logger.Log( LogLevel.Information, m_eventId, $"[{ProcessName}] {x}" ) )
        .AddToDisposables( this );

      Errors
        .Subscribe( x => logger.Log( LogLevel.Error, m_eventId, $"[{ProcessName}] {x}" ) )
        .AddToDisposables( this );

      Output
        .Subscribe( x => logger.Log( LogLevel.Information, m_eventId, $"[{ProcessName}] {x}" ) )
        .AddToDisposables( this );
    }
    #endregion

    #region Process management
    /// <summary>
    /// Starts the process without awaiting the returned launch task.
    /// </summary>
    public void Init() => LaunchAsync();
    #endregion
  }
}
