using System.Windows;
using System.Windows.Controls;
using Application.TORRALIX.DiscoveryService.UI.ViewModels;

namespace Application.TORRALIX.DiscoveryService.UI.Classes
{
    /// <summary>
    /// Selects the appropriate <see cref="DataTemplate"/> for items in the
    /// receivers' virtualized list, dispatching on the
    /// type of the wrapped <see cref="FlatListItem"/>'s inner model.
    /// </summary>
    /// <remarks>
    /// The templates are assigned from XAML.
    /// </remarks>
    public class ReceiverListTemplateSelector : DataTemplateSelector
    {
        /// <summary>Inner model is a <see cref="ListenerViewModel"/>.</summary>
        public DataTemplate? MachineGroupHeaderTemplate { get; set; }

        /// <summary>Inner model is an <see cref="InputReceiverViewModel"/>.</summary>
        public DataTemplate? InputGroupHeaderTemplate { get; set; }

        /// <summary>Receiver in Direct mode.</summary>
        public DataTemplate? DirectReceiverTemplate { get; set; }

        /// <summary>Receiver in Input mode.</summary>
        public DataTemplate? InputGroupReceiverTemplate { get; set; }

        /// <summary>Inner model is a <see cref="MachineGroupFooter"/>.</summary>
        public DataTemplate? MachineGroupFooterTemplate { get; set; }

        /// <summary>Inner model is an <see cref="InputGroupFooter"/>.</summary>
        public DataTemplate? InputGroupFooterTemplate { get; set; }

        /// <summary>
        /// Items that are not FlatListItem wrappers, and wrapped data of unknown types, fall back
        /// to the base selector, which returns null.
        /// </summary>
        public override DataTemplate? SelectTemplate(object item, DependencyObject container)
        {
            if (item is not FlatListItem wrapper)
            {
                return base.SelectTemplate(item, container);
            }

            // Case order matters: the guarded ReceiverViewModel case must come before the
            // unguarded one, or input-group receivers would get the direct template. A template
            // left unassigned in XAML yields null for its case.
            return wrapper.Data switch
            {
                ListenerViewModel              => MachineGroupHeaderTemplate,
                InputReceiverViewModel         => InputGroupHeaderTemplate,
                ReceiverViewModel when wrapper.IsInInputGroup => InputGroupReceiverTemplate,
                ReceiverViewModel              => DirectReceiverTemplate,
                MachineGroupFooter             => MachineGroupFooterTemplate,
                InputGroupFooter               => InputGroupFooterTemplate,
                _ => base.SelectTemplate(item, container),
            };
        }
    }
}
