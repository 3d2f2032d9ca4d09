/*
 * Flattens a nested collection of machines, their input groups and their receivers into one
 * observable row list for a TreeView, and keeps that list current as the collections and expand
 * flags change. Initialize subscribes at every level and builds the rows. A change to the machine
 * list schedules a full rebuild, while receiver and input-group changes schedule a rebuild of only
 * the owning machine's section. Scheduled work is marshalled to the UI dispatcher and merged into
 * one DataBind-priority pass, but expand toggles rebuild a section at once. FlatListCommands
 * supplies the routed command that flips those expand flags.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Windows.Input;
using System.Windows.Threading;
using Application.TORRALIX.DiscoveryService.UI.ViewModels;

namespace Application.TORRALIX.DiscoveryService.UI.Classes
{
    /// <summary>Additional commands for the flat receiver TreeView.</summary>
    public static class FlatListCommands
    {
        public static readonly RoutedCommand ToggleExpandCommand = new(nameof(ToggleExpandCommand), typeof(FlatListCommands));

        /// <summary>
        /// Each call returns a new binding; a view adds it to its CommandBindings so the command
        /// can execute within that view.
        /// </summary>
        public static CommandBinding CreateToggleExpandBinding()
        {
            return new CommandBinding(ToggleExpandCommand, OnToggleExpand, CanToggleExpand);
        }

        private static void CanToggleExpand(object sender, CanExecuteRoutedEventArgs e)
        {
            // Any other parameter, including null, a receiver row or a footer marker, disables the
            // command.
            e.CanExecute = e.Parameter is ListenerViewModel or InputReceiverViewModel;
        }

        /// <summary>
        /// Only flips IsExpanded; the manager's PropertyChanged handlers then rebuild the affected
        /// rows.
        /// </summary>
        private static void OnToggleExpand(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Parameter is ListenerViewModel listener)
                listener.IsExpanded = !listener.IsExpanded;
            else if (e.Parameter is InputReceiverViewModel inputGroup)
                inputGroup.IsExpanded = !inputGroup.IsExpanded;
        }
    }

    /// <summary>A row in the flat receiver TreeView — machine headers, input groups, and receivers all share one list.</summary>
    public class FlatListItem
    {
        /// <summary>
        /// The manager builds rows whose Data is a listener, input group, receiver or footer
        /// marker, and it finds a machine's header by comparing Data by reference. Owner is the
        /// machine the row belongs to; for a header row it is the listener itself.
        /// </summary>
        public FlatListItem(object data, bool isInInputGroup = false, ListenerViewModel? owner = null)
        {
            Data = data;
            // True for receivers and the footer inside an expanded input group, and false for the
            // group's own header row.
            IsInInputGroup = isInInputGroup;
            Owner = owner;
        }

        public object Data { get; }
        public bool IsInInputGroup { get; }
        public ListenerViewModel? Owner { get; }
    }

    /// <summary>Bottom row of an expanded machine; sits below its last receiver, visible only when the machine is expanded.</summary>
    public sealed class MachineGroupFooter
    {
    }

    /// <summary>Bottom row of an expanded input group; sits below its last receiver, visible only when the group is expanded.</summary>
    public sealed class InputGroupFooter
    {
    }

    /// <summary>
    /// Keeps a flat Items list in sync with the nested Listeners collection. Headers and re-orders
    /// fold into one dispatcher-posted full rebuild; receiver/input-group changes are scoped to the
    /// affected machine via _pendingRebuildListeners.
    /// </summary>
    public sealed class FlatReceiverListManager : IDisposable
    {
        /// <summary>
        /// Items is changed in place with Clear, Insert and RemoveAt rather than replaced, so a
        /// bound view keeps the same instance. Event-driven changes happen on the UI dispatcher,
        /// while Initialize and direct Rebuild calls run on the caller's thread.
        /// </summary>
        public ObservableCollection<FlatListItem> Items { get; } = new ObservableCollection<FlatListItem>();

        // Handlers mutate Items, which WPF guards against anywhere except the UI thread; the nested
        // collections' own events can fire on background threads during discovery.
        private readonly Dispatcher _uiDispatcher = System.Windows.Application.Current?.Dispatcher ?? Dispatcher.CurrentDispatcher;

        /// <summary>
        /// Null before Initialize and after Dispose. In that state Rebuild leaves Items empty and
        /// Dispose returns early.
        /// </summary>
        private ObservableCollection<ListenerViewModel>? _listeners;
        /// <summary>
        /// Set when the machine list itself changed; it overrides any per-machine work in the same
        /// pass.
        /// </summary>
        private bool _pendingFullRebuild;
        /// <summary>
        /// A set, so repeated changes to one machine during a burst rebuild its section only once.
        /// </summary>
        private readonly HashSet<ListenerViewModel> _pendingRebuildListeners = new HashSet<ListenerViewModel>();
        /// <summary>
        /// True while a ProcessPendingRebuilds call is posted and has not yet run; it stops a
        /// second call from being posted.
        /// </summary>
        private bool _dispatcherQueued;

        // Maps each subscribed sub-collection, and each input group's Receivers collection, back
        // to its owning ListenerViewModel so collection-changed handlers can scope a rebuild to
        // just that machine.
        private readonly Dictionary<object, ListenerViewModel> _collectionToListener = new Dictionary<object, ListenerViewModel>();
        /// <summary>
        /// Keyed by an input group's Receivers collection. The value also carries the group, so the
        /// handler can check both the machine's and the group's IsExpanded.
        /// </summary>
        private readonly Dictionary<object, (ListenerViewModel Listener, InputReceiverViewModel InputGroup)> _inputGroupReceiverToOwner =
            new Dictionary<object, (ListenerViewModel, InputReceiverViewModel)>();

        /// <summary>
        /// A second call (the view loads again when it is re-parented) first detaches from the
        /// collection it follows, so nothing is subscribed twice.
        /// </summary>
        public void Initialize(ObservableCollection<ListenerViewModel> listeners)
        {
            // On a first call _listeners is still null, so Dispose does nothing.
            Dispose();
            _listeners = listeners;
            _listeners.CollectionChanged += OnListenersCollectionChanged;
            foreach (ListenerViewModel listener in _listeners)
                SubscribeListener(listener);
            // Runs synchronously, unlike the batched rebuilds triggered by change events.
            Rebuild();
        }

        public void Rebuild()
        {
            // Clearing first means that with no collection the list ends up empty rather than
            // holding stale rows.
            Items.Clear();
            if (_listeners == null)
                return;

            // Machines are sorted by MachineName through NaturalStringComparer, so row positions
            // do not follow source positions; RebuildListenerSection therefore looks up a header
            // by reference.
            foreach (ListenerViewModel listener in _listeners.OrderBy(l => l.MachineName, NaturalStringComparer.Instance))
                AppendListenerItems(listener);
        }

        public void Dispose()
        {
            if (_listeners == null)
                return;
            _listeners.CollectionChanged -= OnListenersCollectionChanged;
            foreach (ListenerViewModel listener in _listeners)
                UnsubscribeListener(listener);
            // Only subscriptions and lookup maps are dropped here; Items is left as it is.
            _collectionToListener.Clear();
            _inputGroupReceiverToOwner.Clear();
            _listeners = null;
        }

        private void SubscribeListener(ListenerViewModel listener)
        {
            listener.PropertyChanged += OnListenerPropertyChanged;
            listener.Receivers.CollectionChanged += OnReceiverCollectionChanged;
            listener.InputReceivers.CollectionChanged += OnInputReceiverCollectionChanged;
            // Both collections map back to this machine because the collection handlers receive
            // only the collection as sender.
            _collectionToListener[listener.Receivers] = listener;
            _collectionToListener[listener.InputReceivers] = listener;

            // Groups already present are hooked now; later additions are hooked in
            // OnInputReceiverCollectionChanged.
            foreach (InputReceiverViewModel inputGroup in listener.InputReceivers)
                SubscribeInputGroup(inputGroup, listener);
        }

        private void UnsubscribeListener(ListenerViewModel listener)
        {
            listener.PropertyChanged -= OnListenerPropertyChanged;
            listener.Receivers.CollectionChanged -= OnReceiverCollectionChanged;
            listener.InputReceivers.CollectionChanged -= OnInputReceiverCollectionChanged;
            _collectionToListener.Remove(listener.Receivers);
            _collectionToListener.Remove(listener.InputReceivers);

            foreach (InputReceiverViewModel inputGroup in listener.InputReceivers)
                UnsubscribeInputGroup(inputGroup);
        }

        private void SubscribeInputGroup(InputReceiverViewModel inputGroup, ListenerViewModel owner)
        {
            inputGroup.PropertyChanged += OnInputGroupPropertyChanged;
            inputGroup.Receivers.CollectionChanged += OnInputGroupReceiverCollectionChanged;
            // Uses indexer assignment, so hooking a group whose Receivers is already mapped
            // overwrites the entry instead of throwing.
            _inputGroupReceiverToOwner[inputGroup.Receivers] = (owner, inputGroup);
        }

        private void UnsubscribeInputGroup(InputReceiverViewModel inputGroup)
        {
            inputGroup.PropertyChanged -= OnInputGroupPropertyChanged;
            inputGroup.Receivers.CollectionChanged -= OnInputGroupReceiverCollectionChanged;
            _inputGroupReceiverToOwner.Remove(inputGroup.Receivers);
        }

        private void OnListenersCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                // A Reset reports no old items, so the machines to unhook are recovered from the
                // map values. Each machine appears there twice (under Receivers and under
                // InputReceivers), hence Distinct. ToArray takes a snapshot because
                // UnsubscribeListener removes entries from the map being enumerated.
                foreach (ListenerViewModel listener in _collectionToListener.Values.Distinct().ToArray())
                    UnsubscribeListener(listener);
                _collectionToListener.Clear();
                _inputGroupReceiverToOwner.Clear();
                if (_listeners != null)
                {
                    foreach (ListenerViewModel listener in _listeners)
                        SubscribeListener(listener);
                }
            }
            else
            {
                if (e.OldItems != null)
                {
                    // For a Move, the same listener is in both OldItems and NewItems, so it is
                    // unhooked and then hooked again.
                    foreach (ListenerViewModel listener in e.OldItems)
                        UnsubscribeListener(listener);
                }
                if (e.NewItems != null)
                {
                    foreach (ListenerViewModel listener in e.NewItems)
                        SubscribeListener(listener);
                }
            }

            // Any add, remove, move, replace or reset of machines rebuilds every row, because
            // headers are sorted and section positions shift.
            ScheduleFullRebuild();
        }

        private void OnListenerPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ListenerViewModel.IsExpanded)
                && sender is ListenerViewModel listener)
            {
                // Expand toggles skip the batching: the section is rebuilt at once, or posted at
                // normal priority from another thread, rather than waiting for the DataBind pass.
                if (!_uiDispatcher.CheckAccess())
                    _uiDispatcher.BeginInvoke(() => RebuildListenerSection(listener));
                else
                    RebuildListenerSection(listener);
            }
        }

        private void OnInputGroupPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(InputReceiverViewModel.IsExpanded)
                && sender is InputReceiverViewModel inputGroup)
            {
                if (!_uiDispatcher.CheckAccess())
                    _uiDispatcher.BeginInvoke(() => RebuildForInputGroupChange(inputGroup));
                else
                    RebuildForInputGroupChange(inputGroup);
            }
        }

        private void OnReceiverCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            // A collapsed machine shows none of its receivers, so its changes are ignored. Its
            // section is built from the live collections the next time it is expanded.
            if (sender != null && _collectionToListener.TryGetValue(sender, out ListenerViewModel? listener) && listener.IsExpanded)
                ScheduleListenerRebuild(listener);
        }

        private void OnInputReceiverCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            if (!_uiDispatcher.CheckAccess())
            {
                // Re-posts the whole handler to the UI thread so that subscription changes and map
                // lookups happen there; the captured event args are reused unchanged.
                _uiDispatcher.BeginInvoke(() => OnInputReceiverCollectionChanged(sender, e));
                return;
            }
            if (e.OldItems != null)
            {
                // Removed groups are unhooked even when the machine is collapsed, so their
                // handlers do not stay attached.
                foreach (InputReceiverViewModel removed in e.OldItems)
                    UnsubscribeInputGroup(removed);
            }

            ListenerViewModel? listener = null;
            if (sender != null)
                _collectionToListener.TryGetValue(sender, out listener);

            // New groups are hooked under the machine found from the sender. If the sender is no
            // longer mapped, they are not hooked.
            if (e.NewItems != null && listener != null)
            {
                foreach (InputReceiverViewModel added in e.NewItems)
                    SubscribeInputGroup(added, listener);
            }

            if (listener != null && listener.IsExpanded)
                ScheduleListenerRebuild(listener);
        }

        private void OnInputGroupReceiverCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            // A group's receivers are visible only when both the machine and the group are
            // expanded, so only then is the section rebuilt.
            if (sender != null && _inputGroupReceiverToOwner.TryGetValue(sender, out var owner)
                && owner.Listener.IsExpanded && owner.InputGroup.IsExpanded)
                ScheduleListenerRebuild(owner.Listener);
        }

        private void ScheduleFullRebuild()
        {
            if (!_uiDispatcher.CheckAccess())
            {
                // Marshalled so that _pendingFullRebuild and _dispatcherQueued are only read and
                // written on the UI thread.
                _uiDispatcher.BeginInvoke(ScheduleFullRebuild);
                return;
            }
            _pendingFullRebuild = true;
            EnqueueDispatcherUpdate();
        }

        private void ScheduleListenerRebuild(ListenerViewModel listener)
        {
            if (!_uiDispatcher.CheckAccess())
            {
                // Marshalled for the same reason, so the pending set is also touched only on the
                // UI thread.
                _uiDispatcher.BeginInvoke(() => ScheduleListenerRebuild(listener));
                return;
            }
            _pendingRebuildListeners.Add(listener);
            EnqueueDispatcherUpdate();
        }

        /// <summary>Defers a burst of nested-collection changes to one DataBind-priority pass, so a
        /// poll that adds several receivers/headers triggers a single rebuild instead of many.</summary>
        private void EnqueueDispatcherUpdate()
        {
            // Example: a poll adds three receivers to an expanded machine. The first call posts
            // ProcessPendingRebuilds, the next two return here, and the single pass rebuilds that
            // machine once.
            if (_dispatcherQueued)
                return;
            _dispatcherQueued = true;
            _uiDispatcher.BeginInvoke(ProcessPendingRebuilds, DispatcherPriority.DataBind);
        }

        private void ProcessPendingRebuilds()
        {
            // Cleared first so that a change raised while this pass runs posts a fresh pass
            // instead of being lost.
            _dispatcherQueued = false;
            if (_pendingFullRebuild)
            {
                _pendingFullRebuild = false;
                // A full rebuild already covers every machine, so the per-machine requests are
                // discarded.
                _pendingRebuildListeners.Clear();
                Rebuild();
                return;
            }

            foreach (ListenerViewModel listener in _pendingRebuildListeners)
                RebuildListenerSection(listener);
            _pendingRebuildListeners.Clear();
        }

        private void RebuildForInputGroupChange(InputReceiverViewModel inputGroup)
        {
            // The owner is found through the group's Receivers key, so a group that is no longer
            // mapped is ignored. A collapsed machine hides the group, so then nothing is rebuilt.
            if (_inputGroupReceiverToOwner.TryGetValue(inputGroup.Receivers, out var owner)
                && owner.Listener.IsExpanded)
            {
                RebuildListenerSection(owner.Listener);
            }
        }

        private void RebuildListenerSection(ListenerViewModel listener)
        {
            // Header rows are the only rows whose Data is a ListenerViewModel, so a reference
            // match finds this machine's header.
            int start = -1;
            for (int i = 0; i < Items.Count; i++)
            {
                if (ReferenceEquals(Items[i].Data, listener))
                {
                    start = i;
                    break;
                }
            }
            if (start < 0)
            {
                // A missing header means the rows are out of step with the machines, so everything
                // is rebuilt instead.
                Rebuild();
                return;
            }

            // The section runs up to the next header or the end of the list. Example: rows [A, gA,
            // rA, footerA, B] give start 0 and end 4.
            int end = start + 1;
            while (end < Items.Count && !(Items[end].Data is ListenerViewModel))
                end++;

            // Rows are removed from the back so earlier indexes stay valid, and the header itself
            // is kept. In the example, indexes 3, 2 and 1 are removed and B moves to index 1.
            for (int i = end - 1; i >= start + 1; i--)
                Items.RemoveAt(i);

            // A collapsed machine keeps only its header; an expanded one gets its content
            // reinserted directly after it.
            if (listener.IsExpanded)
            {
                int insertAt = start + 1;
                InsertListenerContent(listener, ref insertAt);
            }
        }

        private void AppendListenerItems(ListenerViewModel listener)
        {
            // The header passes the listener as its own Owner, so every row of a section, header
            // included, names its machine.
            Items.Add(new FlatListItem(listener, false, listener));
            if (listener.IsExpanded)
            {
                // Inserting at Items.Count appends, which lets this share InsertListenerContent
                // with the in-place section rebuild.
                int index = Items.Count;
                InsertListenerContent(listener, ref index);
            }
        }

        private void InsertListenerContent(ListenerViewModel listener, ref int index)
        {
            // Order within a machine: input groups by InputName, each expanded group's receivers
            // (ordered with VideoFirstReceiverComparer) followed by that group's footer, then the
            // machine's own receivers by ReceiverName, then the machine footer. A collapsed group
            // contributes only its header row.
            foreach (InputReceiverViewModel inputGroup in listener.InputReceivers.OrderBy(g => g.InputName, NaturalStringComparer.Instance))
            {
                Items.Insert(index++, new FlatListItem(inputGroup, false, listener));
                if (inputGroup.IsExpanded)
                {
                    foreach (ReceiverViewModel receiver in inputGroup.Receivers.OrderBy(r => r, VideoFirstReceiverComparer.Instance))
                        Items.Insert(index++, new FlatListItem(receiver, isInInputGroup: true, listener));
                    // The footer belongs to the group, so it is marked IsInInputGroup like the
                    // group's receivers.
                    Items.Insert(index++, new FlatListItem(new InputGroupFooter(), isInInputGroup: true, listener));
                }
            }
            foreach (ReceiverViewModel receiver in listener.Receivers.OrderBy(r => r.ReceiverName, NaturalStringComparer.Instance))
                Items.Insert(index++, new FlatListItem(receiver, false, listener));
            // Added even when the machine has no groups or receivers. Example: one expanded group
            // with two receivers, plus one direct receiver, inserts six rows after the header.
            Items.Insert(index++, new FlatListItem(new MachineGroupFooter(), false, listener));
        }
    }
}
