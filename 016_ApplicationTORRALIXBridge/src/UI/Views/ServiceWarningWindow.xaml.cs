/*
 * Code-behind for the service warning window, which only loads its XAML and relies on its view
 * model for behaviour.
 */
using Application.TORRALIX.Bridge.Common;
using Application.TORRALIX.Bridge.Common.Data;
using Application.TORRALIX.Bridge.Common.Services;
using Application.TORRALIX.Bridge.UI.ViewModels;
using System.Windows;

namespace Application.TORRALIX.Bridge.UI.Views;

public partial class ServiceWarningWindow : BaseWindow<ServiceWarningWindowViewModel>
{
    public ServiceWarningWindow()
    {
        InitializeComponent();
    }
}
