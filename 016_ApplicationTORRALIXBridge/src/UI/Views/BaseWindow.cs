/*
 * Provides the shared base for top-level windows and mirrors the dialog base. A view model of type
 * T becomes the DataContext, and its CloseWindow, MinimizeWindow, MaximizeWindow and Drag signals
 * drive the window. Subscriptions and the view model sit in one CompositeDisposable that is
 * disposed on Closed, and Loaded wraps the XAML content in a WindowShell unless IgnoreBase is set.
 * Windows can open modal dialogs or a modeless dialog bound to data. When ShouldShutdownOnClose is
 * true, closing the window ends the application after cleanup.
 */
using System;
using System.Reactive.Disposables;
using System.Windows;
using System.Windows.Controls;
using Application.TORRALIX.Bridge.UI.ViewModels;
using Application.TORRALIX.Common;
using Microsoft.Extensions.DependencyInjection;
using System.Reactive;


namespace Application.TORRALIX.Bridge.UI.Views;


public abstract class BaseWindow<T> : Window, IBaseView<T> where T : BaseWindowViewModel
{
    #region Properties

    private CompositeDisposable m_disposables;

    public T ViewModel => DataContext as T;
    public bool ShouldShutdownOnClose
    {
        get;
        set;
    }

    public bool IgnoreBase
    {
        get;
        set;
    }
    public CompositeDisposable Disposables
    {
        get
        {
            if (m_disposables == null || m_disposables.IsDisposed)
            {
                m_disposables = new();
            }
            return m_disposables;
        }
    }

    #endregion




    #region Constructor

    public BaseWindow()
    {
        m_disposables = new CompositeDisposable();
        // Without a host or service provider, the view model is built with its parameterless
        // constructor, so T needs one for that path.
        DataContext = NDIApplication._Host?.Services == null ? Activator.CreateInstance(typeof(T)) : NDIApplication._Host.Services.GetService<T>(); // Null sometimes in the designer.
        Disposables.Add(ViewModel);

        ViewModel.CloseWindow.Subscribe(x =>
        {
            this.Close();
        }).AddToDisposables(this);

        ViewModel.MinimizeWindow.Subscribe(x =>
        {
            this.WindowState = WindowState.Minimized;
        }).AddToDisposables(this);

        ViewModel.Drag.Subscribe(x =>
        {
            DragMove();
        }).AddToDisposables(this);

        ViewModel.MaximizeWindow.Subscribe(x =>
        {
            // Maximize requests are ignored when the view model hides the maximize button.
            // Otherwise true maximizes the window and false restores it.
            if (!ViewModel.ShowMaximizeButton)
                return;

            WindowState = x ? WindowState.Maximized : WindowState.Normal;
        }).AddToDisposables(this);

        Closed += BaseWindow_Closed;
        Loaded += BaseWindow_Loaded;
    }

    #endregion



    #region Methods
    protected R OpenDialog<Q, R>() where Q : BaseDialog<R> where R : BaseDialogViewModel, IDataDefinition
    {
        var dlg = NDIApplication._Host.Services.GetService<Q>();
        dlg.Owner = this;
        dlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
        dlg.ShowDialog();
        return dlg.ViewModel;
    }

    protected R OpenDialog<Q, R>(IDataDefinition initialData) where Q : BaseDialog<R> where R : BaseDialogViewModel, IDataDefinition
    {
        var dlg = NDIApplication._Host.Services.GetService<Q>();
        if (initialData != null)
        {
            initialData.CopyTo(dlg.ViewModel);
        }

        dlg.Owner = this;
        dlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
        dlg.ShowDialog();
        return dlg.ViewModel;
    }

    /// <summary>
    /// Opens the dialog modelessly: Show returns at once, and the view model is returned while the
    /// dialog is still open. The binding subscription is added to the dialog's disposables, so it
    /// ends when the dialog closes.
    /// </summary>
    protected R OpenDialogAndBind<Q, R>(ReactiveObjectBase initialData) where Q : BaseDialog<R> where R : BaseDialogViewModel
    {
        var dlg = NDIApplication._Host.Services.GetService<Q>();
        if (initialData != null)
        {
            initialData.ReactiveCopy(dlg.ViewModel);
        }

        dlg.ViewModel.ReactiveBindOneWay(initialData).AddToDisposables(dlg);
        dlg.Show();
        // Centers the dialog by hand because it has no owner. With Top 100, Height 600 and a
        // dialog Height of 200, Top becomes 100 + 300 - 100 = 300.
        dlg.Top = this.Top + (this.Height / 2) - (dlg.Height / 2);
        dlg.Left = this.Left + (this.Width / 2) - (dlg.Width / 2);
        return dlg.ViewModel;
    }


    private void BaseWindow_Loaded(object sender, RoutedEventArgs e)
    {
        // IgnoreBase must be set before Loaded fires to keep the XAML content unwrapped.
        if (IgnoreBase)
        {
            return;
        }

        dynamic content = Content;

        var layout = new WindowShell();
        this.Content = layout;
        Grid.SetRow(content, 1);
        layout.MainGrid.Children.Add(content);
    }

    private void BaseWindow_Closed(object sender, EventArgs e)
    {
        Dispose();

        if (ShouldShutdownOnClose)
        {
            // This runs after Dispose, so this window's subscriptions are already released when
            // shutdown starts.
            System.Windows.Application.Current.Shutdown();
        }
    }


    protected virtual void Dispose(bool disposing)
    {
        m_disposables?.Dispose();
    }

    public void Dispose()
    {
        // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }
    #endregion
}
