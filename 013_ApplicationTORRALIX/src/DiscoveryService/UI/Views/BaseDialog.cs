/*
 * Base for dialog windows. The view model comes from the host, or is created with Activator when
 * the host or its registration is missing. The cancel, submit and drag streams close or move the
 * window. On load the dialog's own content moves into a DialogShell, and on close every
 * subscription and the view model are disposed.
 */
using System.Windows;
using System.Windows.Controls;
using System.Reactive.Disposables;
using Microsoft.Extensions.DependencyInjection;
using Application.TORRALIX.Common;
using Application.TORRALIX.DiscoveryService.UI.ViewModels;

namespace Application.TORRALIX.DiscoveryService.UI.Views;

public abstract class BaseDialog<T> : Window, IBaseView<T> where T: BaseDialogViewModel
{
   protected BaseDialog()
   {
      _disposables = new CompositeDisposable();

      // The Activator fallback needs T to have a public parameterless constructor.
      DataContext = NDIApplication.Host?.Services.GetService<T>() ?? Activator.CreateInstance<T>();

      Disposables.Add(ViewModel);
      ViewModel.CancelDialog.Subscribe(x =>
      {
         // Set before Close, so a caller reading the view model after ShowDialog sees the cancel.
         ViewModel.DialogCanceled = true;
         Close();

      }).AddToDisposables(this);

      ViewModel.SubmitDialog.Subscribe(x =>
      {
         Close();
      }).AddToDisposables(this);

      ViewModel.Drag.Subscribe(x =>
      {
         DragMove();
      }).AddToDisposables(this);

      Closed  += BaseDialog_Closed;
      Loaded += BaseDialog_Loaded;
   }

   protected R OpenDialog<Q, R>(Window owner = null) where Q : BaseDialog<R> where R : BaseDialogViewModel, IDataDefinition
   {
      // GetService gives null when Q is not registered.
      var dialog = NDIApplication.Host.Services.GetService<Q>();
      dialog.Owner = owner ?? this;
      dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
      dialog.ShowDialog();
      return dialog.ViewModel;
   }

   protected R OpenDialog<Q, R>(IDataDefinition initialData, Window owner = null) where Q : BaseDialog<R> where R : BaseDialogViewModel, IDataDefinition
   {
      var dialog = NDIApplication.Host.Services.GetService<Q>();
      // Copied before ShowDialog, so the dialog opens with the given values.
      initialData.CopyTo(dialog.ViewModel);
      dialog.Owner = owner ?? this;
      dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
      dialog.ShowDialog();
      return dialog.ViewModel;
   }

   void BaseDialog_Loaded(object sender, RoutedEventArgs e)
   {
      // Content is typed object; dynamic lets Grid.SetRow bind at run time to the element's real
      // type.
      dynamic temp = Content;

      var shell = new DialogShell();
      Content = shell;

      // Row 1 of the shell's MainGrid holds the dialog's own content.
      Grid.SetRow(temp, 1);
      shell.MainGrid.Children.Add(temp);
   }

   void BaseDialog_Closed(object sender, EventArgs e)
   {
      Dispose();
   }

   protected virtual void Dispose(bool disposing)
   {
      _disposables.Dispose();
   }

   public void Dispose()
   {
      Dispose(true);
      GC.SuppressFinalize(this);
   }



   public T ViewModel => DataContext as T;
   public CompositeDisposable Disposables
   {
      get
      {
         // A disposed CompositeDisposable disposes anything added to it at once, so a new one is
         // made.
         if (_disposables.IsDisposed)
         {
            _disposables = [];
         }

         return _disposables;
      }
   }
   private CompositeDisposable _disposables;
}
