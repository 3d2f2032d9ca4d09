/*
 * Groups the receivers that share one input name under an expandable node, seeded with the
 * receiver it is built from. The receivers are shown through the collection's default view, with a
 * custom natural sort that re-sorts live when ReceiverName changes. SortedReceivers is bound to
 * the collection instance created here, so assigning a new Receivers collection later would leave
 * the view on the old one.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Data;
using Application.TORRALIX.Common;
using Application.TORRALIX.DiscoveryService.UI.Classes;
using ReactiveUI.Fody.Helpers;

namespace Application.TORRALIX.DiscoveryService.UI.ViewModels;

public class InputReceiverViewModel : BaseViewModel
{
    #region Reactive Properties
    
    [Reactive] public bool IsExpanded { get; set; }
    [Reactive] public string? InputName { get; set; }
    [Reactive] public ObservableCollection<ReceiverViewModel>? Receivers { get; set; }
    
    #endregion
       
    public ICollectionView SortedReceivers { get; }
    
    public InputReceiverViewModel(ReceiverViewModel receiverViewModel)
    {
        IsExpanded = true;
        Receivers = [];
        InputName = receiverViewModel.InputName;
        Receivers.Add(receiverViewModel);

        SortedReceivers = CollectionViewSource.GetDefaultView(Receivers);
        var listCollectionView = (ListCollectionView)SortedReceivers;
        // The replacement builds only the sort key, so the receiver's displayed name is untouched;
        // it changes how names containing "| video", in any letter case, compare against the
        // others.
        listCollectionView.CustomSort = 
            new NaturalSortComparer<ReceiverViewModel>(r => r.ReceiverName?.Replace("| video", "| !video", StringComparison.OrdinalIgnoreCase), true);
        if (SortedReceivers is ICollectionViewLiveShaping liveShaping)
        {
            if (liveShaping.CanChangeLiveSorting)
            {
                liveShaping.LiveSortingProperties.Add("ReceiverName");
                liveShaping.IsLiveSorting = true;
            }
        }
    }
}
