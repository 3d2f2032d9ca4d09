/*
 * Provides the shared base for modal dialog windows. The constructor pulls a view model of type T
 * from the application's service container and sets it as DataContext. It then turns the view
 * model's CancelDialog, SubmitDialog and Drag signals into Close and DragMove calls. On Loaded the
 * XAML content is moved into row 1 of a DialogShell, and on Closed the subscriptions and the view
 * model are disposed through one CompositeDisposable. OpenDialog lets a dialog open an owned child
 * dialog and hand back its view model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Reactive.Disposables;
using System.Reactive;
using Application.TORRALIX.Bridge.UI.ViewModels;
using Application.TORRALIX.Common;
using Microsoft.Extensions.DependencyInjection;


namespace Application.TORRALIX.Bridge.UI.Views;


public abstract class BaseDialog<T> : Window, IBaseView<T> where T : BaseDialogViewModel
{
    #region Properties

    private CompositeDisposable m_disposables = new CompositeDisposable();

    public T ViewModel => DataContext as T;
    /// <summary>
    /// The container is recreated once it has been disposed, so anything added after Dispose lands
    /// in a fresh container rather than a dead one.
    /// </summary>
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

    public BaseDialog()
    {
        DataContext = NDIApplication._Host.Services.GetService<T>();
        Disposables.Add(ViewModel);

        ViewModel.CancelDialog.Subscribe(x =>
        {
            // This is set before Close so a caller returning from ShowDialog can tell a cancel
            // from a submit.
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

        Closed += BaseDialog_Closed;
        Loaded += BaseDialog_Loaded;
    }

    #endregion


    #region Methods

    /// <summary>
    /// ShowDialog blocks until the child closes, so the returned view model already holds the
    /// user's input. The owner defaults to this dialog for centering.
    /// </summary>
    protected R OpenDialog<Q, R>(Window owner = null) where Q : BaseDialog<R> where R : BaseDialogViewModel, IDataDefinition
    {
        var dlg = NDIApplication._Host.Services.GetService<Q>();
        dlg.Owner = owner ?? this;
        dlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
        dlg.ShowDialog();
        return dlg.ViewModel;
    }

    protected R OpenDialog<Q, R>(IDataDefinition initialData, Window owner = null) where Q : BaseDialog<R> where R : BaseDialogViewModel, IDataDefinition
    {
        var dlg = NDIApplication._Host.Services.GetService<Q>();
        if (initialData != null)
        {
            // A null initialData leaves the view model at the values it was resolved with.
            initialData.CopyTo(dlg.ViewModel);
        }
        dlg.Owner = owner ?? this;
        dlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
        dlg.ShowDialog();
        return dlg.ViewModel;
    }


    private void BaseDialog_Loaded(object sender, RoutedEventArgs e)
    {
        dynamic content = Content;

        var layout = new DialogShell();
        // Replacing Content first detaches the original element, which WPF requires before that
        // element can be added to MainGrid as a child.
        this.Content = layout;
        Grid.SetRow(content, 1);
        layout.MainGrid.Children.Add(content);
    }

    private void BaseDialog_Closed(object? sender, EventArgs e)
    {
        Dispose();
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
