using System.Windows;
using System.Windows.Input;
using Application.TORRALIX.DiscoveryService.UI.ViewModels;

namespace Application.TORRALIX.DiscoveryService.UI.Classes
{
    /// <summary>
    /// Attached behavior that synchronizes <c>IsGroupHovered</c> on a
    /// <see cref="ListenerViewModel"/> with the mouse-over state of a
    /// specific element in the visual tree.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Used by templates like <c>MachineGroupHeaderTemplate</c> which contain
    /// nested visual subtrees (the Input Connected Devices sub-expander,
    /// which itself contains its own <c>InputGroupHeaderTemplate</c> wrappers
    /// for any nested input groups). Putting an
    /// <c>&lt;i:Interaction.Triggers&gt;</c> block directly on the outer
    /// template's root element leaves the trigger registered on the
    /// original root element when WPF applies the template — but the
    /// visual tree contains more than one element to hover over (the
    /// GroupBox border, the visible header rectangle, the bulk-toggle
    /// button row, plus mouse-enter/leave events bubbling up from
    /// descendant expanders). Hovering somewhere the trigger doesn't
    /// fire on (or where the Enter/Leave events have already been
    /// merged by descendant handlers) leaves <c>IsGroupHovered</c>
    /// stuck or unreachable.
    /// </para>
    /// <para>
    /// This attached property sidesteps the problem by putting the
    /// event subscriptions directly on the named outer element via
    /// the template's <c>x:Name</c> and binding it via
    /// <c>local:GroupHoverBehavior.Owner="{Binding}"</c>. The
    /// outer element's full bounds — borders, header, padding rows,
    /// everything — are the authoritative hover target.
    /// </para>
    /// </remarks>
    public static class GroupHoverBehavior
    {
        /// <summary>
        /// The view model whose <c>IsGroupHovered</c> should be updated
        /// from this element's mouse-enter / mouse-leave events.
        /// </summary>
        public static readonly DependencyProperty OwnerProperty =
            DependencyProperty.RegisterAttached(
                "Owner",
                typeof(ListenerViewModel),
                typeof(GroupHoverBehavior),
                new PropertyMetadata(null, OnOwnerChanged));

        /// <summary>
        /// Returns null when the property was never set on the element, so the mouse handlers treat
        /// an unset element as having no owner.
        /// </summary>
        public static ListenerViewModel? GetOwner(DependencyObject obj)
            => (ListenerViewModel?)obj.GetValue(OwnerProperty);

        public static void SetOwner(DependencyObject obj, ListenerViewModel? value)
            => obj.SetValue(OwnerProperty, value);

        /// <summary>
        /// Handlers are static and read the owner back from the element on each event, so swapping
        /// one view model for another needs no rewiring.
        /// </summary>
        private static void OnOwnerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Only a FrameworkElement raises MouseEnter and MouseLeave; on any other target the
            // value is stored but has no effect.
            if (d is not FrameworkElement element)
            {
                return;
            }

            // Wire/unwire MouseEnter/Leave. We avoid retaining strong
            // references back to the view model — the binding owns
            // that lifetime, this just forwards events to it.
            if (e.OldValue is ListenerViewModel)
            {
                // Removing before adding keeps one subscription per element when the owner changes
                // from one view model to another, so each event sets the flag once.
                element.MouseEnter -= OnMouseEnter;
                element.MouseLeave -= OnMouseLeave;
            }
            if (e.NewValue is ListenerViewModel)
            {
                element.MouseEnter += OnMouseEnter;
                element.MouseLeave += OnMouseLeave;
            }
        }

        private static void OnMouseEnter(object sender, MouseEventArgs e)
        {
            if (sender is DependencyObject dob && GetOwner(dob) is ListenerViewModel owner)
            {
                // Enter and Leave are raised for this element's own bounds, so moving between
                // nested children inside it does not clear the flag.
                owner.IsGroupHovered = true;
            }
        }

        private static void OnMouseLeave(object sender, MouseEventArgs e)
        {
            if (sender is DependencyObject dob && GetOwner(dob) is ListenerViewModel owner)
            {
                owner.IsGroupHovered = false;
            }
        }
    }
}
