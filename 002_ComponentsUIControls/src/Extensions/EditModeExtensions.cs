/*
 * Keeps one process-wide edit-mode flag and mirrors it into the EditModeEnabled attached property
 * of every control that opts in through SupportsEditMode. Opting in registers a Control in a
 * static list and hands it the current flag. Opting out, or being unloaded, removes it from the
 * list. SetEditModeEnabled pushes a changed flag to each registered control, whose
 * property-changed callback raises the bubbling EditModeChanged routed event. A control that
 * unloads is registered again when it loads, if SupportsEditMode is still true.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Visibility = System.Windows.Visibility;

namespace Components.UI.Controls.Extensions;

public sealed class EditModeExtensions
{
    /// <summary>
    /// Shared by all controls; the getter and setter read and write this rather than a per-object
    /// value.
    /// </summary>
    private static bool bIsInEditMode = false;

    public static readonly RoutedEvent EditModeChangedEvent = EventManager.RegisterRoutedEvent(
        "EditModeChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(EditModeExtensions));

    public static readonly DependencyProperty SupportsEditModeProperty = DependencyProperty.RegisterAttached(
        "SupportsEditMode", typeof(bool), typeof(EditModeExtensions), new PropertyMetadata(false, OnSupportsEditModeChanged));

    public static readonly DependencyProperty EditModeEnabledProperty = DependencyProperty.RegisterAttached(
        "EditModeEnabled", typeof(bool), typeof(EditModeExtensions), new PropertyMetadata(false, OnEditModeEnabledChanged));

    /// <summary>
    /// Holds references to registered controls until they unload or opt out.
    /// </summary>
    private static List<DependencyObject> RegisteredControls = new();

    public static bool Initialize()
    {
        return true;
    }

    [System.Diagnostics.DebuggerStepThrough]
    public static bool GetEditModeEnabled(DependencyObject obj)
    {
        // Reading also realigns the object: if its stored value is missing or differs from the
        // shared flag, the flag is written into it, which can raise EditModeChanged. The shared
        // flag is returned even when obj is null.
        if (obj?.GetValue(EditModeEnabledProperty) is not bool isEditModeEnabled || isEditModeEnabled != bIsInEditMode)
            obj?.SetValue(EditModeEnabledProperty, bIsInEditMode);

        return bIsInEditMode;
    }

    [System.Diagnostics.DebuggerStepThrough]
    public static bool GetSupportsEditMode(DependencyObject? obj)
    {
        return obj != null && obj.GetValue(SupportsEditModeProperty) is bool isEnabled && isEnabled == true;
    }

    [System.Diagnostics.DebuggerStepThrough]
    public static void SetEditModeEnabled(DependencyObject? obj, bool value)
    {
        // Only a real change of the shared flag reaches the registered controls; obj itself is
        // updated on that path only if it is registered.
        if (bIsInEditMode != value)
        {
            bIsInEditMode = value;

            foreach (var control in RegisteredControls)
            {
                control?.SetValue(EditModeEnabledProperty, bIsInEditMode);
            }

            return;
        }
        else if (obj != null)
        {
            // only update if new object passed..and enabled value isnt changed
            obj?.SetValue(EditModeEnabledProperty, bIsInEditMode);
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    public static void SetSupportsEditMode(DependencyObject? obj, bool value)
    {
        if (obj != null)
        {
            obj?.SetValue(SupportsEditModeProperty, value);

            // Only Control instances are registered, and setting false unregisters a control.
            if (value == true)
                TryRegisterControl(obj as Control);
        }
    }

    private static void OnSupportsEditModeChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
    {
        // Anything other than a boxed true, including false, counts as opting out.
        if (args.NewValue is not true)
        {
            if (sender is Control unsupported)
                UnregisterControl(unsupported);
            return;
        }
        // Attempt to register any controls that support edit mode.
        if (TryRegisterControl(sender as Control))
        {
            // Set the initial edit mode state based on the currently set state.
            sender.SetValue(EditModeEnabledProperty, bIsInEditMode);
        }
    }

    private static void OnEditModeEnabledChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
    {
        // Only Control instances raise EditModeChanged; other objects just keep the new value.
        if (sender is Control control)
        {
            if (sender is not Control ctrl)
                return;

            ctrl.SetValue(EditModeEnabledProperty, args.NewValue);

            if (control == null)
                return;

            control.RaiseEvent(new RoutedEventArgs(EditModeChangedEvent));
        }
    }

    /// <summary>
    /// Attaches a handler for the bubbling EditModeChanged event; senders that are not UIElements
    /// are ignored.
    /// </summary>
    private static void AddEditModeChangedEvent(DependencyObject sender, RoutedEventHandler handler)
    {
        if (sender is UIElement)
            (sender as UIElement)?.AddHandler(EditModeChangedEvent, handler);
    }

    private static void RemoveEditModeChangedEvent(DependencyObject sender, RoutedEventHandler handler)
    {
        if (sender is UIElement)
            (sender as UIElement)?.RemoveHandler(EditModeChangedEvent, handler);
    }

    private static bool TryRegisterControl(Control? control)
    {
        bool hasRegistered = false;
        // Returns true only for a newly added control, so duplicates and non-Control objects get
        // no second sync.
        if (control != null &&
            !RegisteredControls.Contains(control))
        {
            RegisteredControls.Add(control);
            // Removing before adding keeps at most one Unloaded subscription per control.
            control.Unloaded -= OnRegisteredControlUnloaded;
            control.Unloaded += OnRegisteredControlUnloaded;
            control?.SetValue(EditModeEnabledProperty, bIsInEditMode);
            hasRegistered = true;
        }

        return hasRegistered;
    }

    private static void OnRegisteredControlUnloaded(object sender, RoutedEventArgs e)
    {
        if (sender is not Control control)
            return;

        // Order matters: UnregisterControl also detaches the Loaded handler, so it must run before
        // the handler is attached.
        UnregisterControl(control);
        control.Loaded += OnUnregisteredControlLoaded;
    }

    private static void OnUnregisteredControlLoaded(object sender, RoutedEventArgs e)
    {
        if (sender is not Control control)
            return;

        // One-shot handler; re-registration pushes the current flag, so changes made while
        // unloaded are picked up.
        control.Loaded -= OnUnregisteredControlLoaded;
        if (GetSupportsEditMode(control))
            TryRegisterControl(control);
    }

    private static void UnregisterControl(Control control)
    {
        RegisteredControls.Remove(control);
        control.Unloaded -= OnRegisteredControlUnloaded;
        control.Loaded -= OnUnregisteredControlLoaded;
    }
}
