using Application.TORRALIX.Bridge.Common.Services;

using ReactiveUI;

namespace Application.TORRALIX.Bridge.UI.ViewModels;

/// <summary>
/// provides the window behavior for the window that warns the user
/// that the service is not running.
/// </summary>
public sealed class ServiceWarningWindowViewModel : BaseWindowViewModel
{
    /// <inheritdoc />
    public ServiceWarningWindowViewModel()
    {
        // This window shows only the close button.
        ShowHelpButton = false;
        ShowMaximizeButton = false;
        ShowMinimizeButton = false;
    }
}
