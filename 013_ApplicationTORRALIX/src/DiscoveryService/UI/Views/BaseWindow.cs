/*
 * Builds a WPF window whose view model comes from the host's service provider, or from T's
 * parameterless constructor when there is no host, and becomes the DataContext. The view model's
 * close, minimize, drag and maximize streams are wired to window actions. The view model and those
 * subscriptions go into one composite disposable, which the Closed handler disposes before
 * optionally shutting the application down. On Loaded, unless IgnoreBase is set, the window's own
 * content is moved into row 1 of a WindowShell. The OpenDialog helpers resolve a dialog from the
 * host, seed its view model, show it and centre it over this window.
 */
using System;
using Application.TORRALIX.Common;
using Application.TORRALIX.DiscoveryService.UI.ViewModels;
using Microsoft.Extensions.DependencyInjection;
using System.Reactive.Disposables;
using System.Windows;
using System.Windows.Controls;

namespace Application.TORRALIX.DiscoveryService.UI.Views
{
    public abstract class BaseWindow<T>
    : Window, IBaseView<T>, ICompositDisposable, IDisposable
    where T : BaseWindowViewModel
    {
        /// <summary>
        /// Holds the view model and every subscription made in the constructor; Dispose(bool)
        /// disposes it as a whole.
        /// </summary>
        private CompositeDisposable _disposables;

        /// <summary>
        /// The cast yields null when DataContext is not a T, which the null-forgiving operator
        /// hides from callers.
        /// </summary>
        public T ViewModel
            => (this.DataContext as T)!;

        public bool ShouldShutdownOnClose
        { get; set; }

        /// <summary>
        /// Ignore Base window, for when calling DialogWindow
        /// </summary>
        public bool IgnoreBase { get; set; }

        public CompositeDisposable Disposables
        {
            get
            {
                // Once disposed, a fresh collection replaces the old one, so anything added after
                // Dispose is kept in a new collection rather than disposed on arrival.
                if (this._disposables.IsDisposed)
                {
                    this._disposables = [];
                }

                return this._disposables;
            }
        }

        protected BaseWindow()
        {
            this._disposables = [];

            // With no host or no services, T is built by reflection and needs a public
            // parameterless constructor; otherwise T must be registered, or the result is null.
            this.DataContext = NDIApplication.Host?.Services == null
                ? Activator.CreateInstance(typeof(T))
                : NDIApplication.Host.Services.GetService<T>();

            this.Disposables.Add(this.ViewModel);

            this.ViewModel.CloseWindow.Subscribe(x => this.Close()).AddToDisposables(this);
            this.ViewModel.MinimizeWindow.Subscribe(x => this.WindowState = WindowState.Minimized).AddToDisposables(this);
            this.ViewModel.Drag.Subscribe(x => this.DragMove()).AddToDisposables(this);
            // A value of true maximizes and false restores; when ShowMaximizeButton is false, the
            // current state is assigned back unchanged.
            this.ViewModel.MaximizeWindow.Subscribe(x => this.WindowState = (this.ViewModel.ShowMaximizeButton ? (x ? WindowState.Maximized : WindowState.Normal) : this.WindowState)).AddToDisposables(this);

            this.Closed += this.BaseWindow_Closed;
            this.Loaded += this.BaseWindow_Loaded;
        }

        protected R OpenDialog<Q, R>()
        where Q : BaseDialog<R>
        where R : BaseDialogViewModel, IDataDefinition
        {
            Q ucview = NDIApplication.Host.Services.GetService<Q>()!;

            ucview.Show();
            // Centering runs after Show; for example, a window at Top 100 and Height 600 with a
            // 200-high dialog gives a Top of 100 + 300 - 100 = 300.
            ucview.Top = this.Top + (this.Height / 2) - (ucview.Height / 2);
            ucview.Left = this.Left + (this.Width / 2) - (ucview.Width / 2);

            return ucview.ViewModel;
        }

        protected R OpenDialog<Q, R>(IDataDefinition initialData)
        where Q : BaseDialog<R>
        where R : BaseDialogViewModel, IDataDefinition
        {
            Q ucview = NDIApplication.Host.Services.GetService<Q>()!;
            // The initial data is copied into the dialog's view model before Show, so the dialog
            // opens already filled in.
            initialData.CopyTo(ucview.ViewModel);

            ucview.Show();
            ucview.Top = this.Top + (this.Height / 2) - (ucview.Height / 2);
            ucview.Left = this.Left + (this.Width / 2) - (ucview.Width / 2);

            return ucview.ViewModel;
        }

        protected R OpenDialogAndBind<Q, R>(ReactiveObjectBase initialData)
        where Q : BaseDialog<R>
        where R : BaseDialogViewModel
        {
            Q ucview = NDIApplication.Host.Services.GetService<Q>()!;
            initialData.ReactiveCopy(ucview.ViewModel);
            // The one-way binding keeps the dialog's view model tracking initialData, and its
            // subscription is tied to the dialog rather than to this window.
            _ = ucview.ViewModel.ReactiveBindOneWay(initialData, true).AddToDisposables(ucview);

            ucview.Show();
            ucview.Top = this.Top + (this.Height / 2) - (ucview.Height / 2);
            ucview.Left = this.Left + (this.Width / 2) - (ucview.Width / 2);

            return ucview.ViewModel;
        }

        private void BaseWindow_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.IgnoreBase)
            {
                return;
            }

            // The original content must be a UIElement, because both casts below throw otherwise.
            var content = this.Content;
            WindowShell container = new();
            this.Content = container;

            Grid.SetRow((UIElement)content, 1);
            container.MainGrid.Children.Add((UIElement)content);

            // A maximized window uses the system resize border as its margin, and any other state
            // uses a margin of zero.
            this.StateChanged += (_, _) =>
                container.MainGrid.Margin = this.WindowState == WindowState.Maximized
                    ? SystemParameters.WindowResizeBorderThickness
                    : new Thickness(0);
        }

        private void BaseWindow_Closed(object sender, EventArgs e)
        {
            // Subscriptions are disposed before any shutdown, so they stop before the application
            // exits.
            this.Dispose();

            if (this.ShouldShutdownOnClose)
            {
                System.Windows.Application.Current.Shutdown();
            }
        }

        /// <summary>
        /// The disposing flag is not consulted; both paths dispose the same collection.
        /// </summary>
        protected virtual void Dispose(bool disposing) => this._disposables.Dispose();

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
