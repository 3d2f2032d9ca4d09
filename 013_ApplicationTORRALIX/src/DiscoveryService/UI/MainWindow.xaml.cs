/*
 * Main window code-behind. It shows and logs each error from the view model, disposes the
 * receivers view with the window, and handles Lock All and Unlock All. Both of those walk every
 * listener's receivers and input receivers and then update the service's HasLockedReceivers flag.
 */
using System.Reactive.Linq;
using System.Windows;
using Components.UI.WindowedControls;
using Microsoft.Extensions.Logging;
using Application.TORRALIX.Common;
using Application.TORRALIX.DiscoveryService.UI.Classes;
using Application.TORRALIX.DiscoveryService.UI.ViewModels;
using Framework.UI;

namespace Application.TORRALIX.DiscoveryService.UI;

public partial class MainWindow
{
   private readonly EventId _eventId;
   private readonly ILogger<MainWindow> _logger;

   public MainWindow(ILogger<MainWindow> logger)
   {
      InitializeComponent();
      ShouldShutdownOnClose = true;
      _logger = logger;
      _eventId = new EventId(1, "Discovery");

      CommandBindings.Add(FlatListCommands.CreateToggleExpandBinding());

      // Each error string opens a modal warning over this window and is logged under event id 1.
      // The subscription's lifetime is tied to the window.
      ViewModel.ErrorCommand
         .Subscribe(x =>
         {
            var dialog = new DisplayWarningDialogNoCancel("Error", x);

            _logger.LogError(_eventId, "{ErrorMessage}", x);

            DialogModel.OpenDialog(dialog, this);
         })
         .AddToDisposables(this);

      // WPF does not apply an implicit style keyed by the base Window type to a derived window, so
      // it is looked up and set here.
      Style = (Style)FindResource(typeof(Window));
   }

   private void BaseWindow_Loaded(object sender, RoutedEventArgs e)
   {
   }

   protected override void Dispose(bool disposing)
   {
      if (disposing)
      {
         ReceiversView?.Dispose();
      }

      base.Dispose(disposing);
   }

   private void UnlockAll_Click(object sender, RoutedEventArgs e)
   {
      if (DataContext is not MainWindowViewModel viewmodel)
         return;

      if (viewmodel.ListenerService?.Listeners == null)
         return;

      // Starts from the current flag and sets it false only when at least one receiver is
      // unlocked. With no receivers at all, the flag stays as it was.
      var lockState = viewmodel.ListenerService.HasLockedReceivers;
      
      foreach (var listener in viewmodel.ListenerService.Listeners)
      {
         foreach (var receiver in listener.Receivers)
         {
            receiver.IsLocked = false;
            lockState = false;
         }
         foreach (var inputReceivers in listener.InputReceivers)
         {
            foreach (var receiver in inputReceivers.Receivers)
            {
               receiver.IsLocked = false;
               lockState = false;
            }
         }
      }

      viewmodel.ListenerService.HasLockedReceivers = lockState;
   }

   private void LockAll_Click(object sender, RoutedEventArgs e)
   {
      // Like unlock, this checks ListenerService and Listeners for null before walking
      // them.
      if (DataContext is not MainWindowViewModel viewmodel)
         return;

      if (viewmodel.ListenerService?.Listeners == null)
         return;

      // True only if at least one receiver got locked. With no receivers, the flag is set to
      // false.
      bool locked = false;
      
      foreach (var listener in viewmodel.ListenerService.Listeners)
      {
         foreach (var receiver in listener.Receivers)
         {
            receiver.IsLocked = true;
            locked = true;
         }
         foreach (var inputReceivers in listener.InputReceivers)
         {
            foreach (var receiver in inputReceivers.Receivers)
            {
               receiver.IsLocked = true;
               locked = true;
            }
         }
      }

      viewmodel.ListenerService.HasLockedReceivers = locked;
   }
}
