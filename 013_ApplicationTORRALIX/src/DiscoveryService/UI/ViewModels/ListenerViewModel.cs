/*
 * Groups one machine's receivers by input. Receivers with no input name go into a flat list, and
 * receivers with an input name go under one InputReceiverViewModel per name. Both collections are
 * shown through default views with custom natural sorts that re-sort live when names change.
 * AddReceiver and RemoveReceiver decide placement by InputName, so MoveReceiver must remove the
 * receiver under its old name before renaming it.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Data;
using Application.TORRALIX.Common;
using Application.TORRALIX.DiscoveryService.UI.Classes;
using ReactiveUI.Fody.Helpers;

namespace Application.TORRALIX.DiscoveryService.UI.ViewModels;

public class ListenerViewModel : BaseViewModel
{
    #region Reactive Properties
    
    [Reactive] public bool IsExpanded { get; set; }
    [Reactive] public bool IsGroupHovered { get; set; }
    /// <summary>
    /// Taken from the receiver that creates the group; later receivers do not update it.
    /// </summary>
    [Reactive] public string? IPAddress { get; set; }
    [Reactive] public string? MachineName { get; set; }
    [Reactive] public ObservableCollection<ReceiverViewModel>? Receivers { get; set; }
    [Reactive] public ObservableCollection<InputReceiverViewModel>? InputReceivers { get; set; }
    
    #endregion
    
    public ICollectionView SortedReceivers { get; }
    public ICollectionView SortedInputReceivers { get; }
    
    public ListenerViewModel(ReceiverViewModel receiverViewModel)
    {
        // The collections must exist before their default views are fetched below, because each
        // view is bound to that collection instance.
        Receivers = [];
        InputReceivers = [];
        MachineName = receiverViewModel.MachineName;
        IPAddress = receiverViewModel.ReceiverAddress;
        
        SortedReceivers = CollectionViewSource.GetDefaultView(Receivers);
        SortedInputReceivers = CollectionViewSource.GetDefaultView(InputReceivers);
        var listCollectionView = (ListCollectionView)SortedReceivers;
        var listCollectionView2 = (ListCollectionView)SortedInputReceivers;
        listCollectionView.CustomSort = 
            new NaturalSortComparer<ReceiverViewModel>(receiver => receiver.ReceiverName, true);
        listCollectionView2.CustomSort = 
            new NaturalSortComparer<InputReceiverViewModel>(inputReceiver => inputReceiver.InputName, true);
        
        if (SortedReceivers is ICollectionViewLiveShaping liveShaping)
        {
            if (liveShaping.CanChangeLiveSorting)
            {
                liveShaping.LiveSortingProperties.Add("ReceiverName");
                liveShaping.IsLiveSorting = true;
            }
        }
        
        if (SortedInputReceivers is ICollectionViewLiveShaping liveShapingInput)
        {
            if (liveShapingInput.CanChangeLiveSorting)
            {
                liveShapingInput.LiveSortingProperties.Add("InputName");
                liveShapingInput.IsLiveSorting = true;
            }
        }
        
        // The seeding receiver goes through the same placement rule as any later one.
        AddReceiver(receiverViewModel);
    }
    
    /// <summary>
    /// Null or empty input names go to the flat list. Otherwise the receiver joins the group whose
    /// name matches exactly (case-sensitive), so "Cam 1" and "cam 1" end up in two separate groups.
    /// </summary>
    public void AddReceiver(ReceiverViewModel receiverToAdd)
    {
        if (!string.IsNullOrEmpty(receiverToAdd.InputName))
        {
            var input = InputReceivers!.FirstOrDefault(x => x.InputName == receiverToAdd.InputName);
            if (input != null)
            {
                input.Receivers!.Add(receiverToAdd);
            }
            else
            {
                // The new group's constructor already adds the receiver, so it is not added a
                // second time.
                var newInput = new InputReceiverViewModel(receiverToAdd);
                InputReceivers!.Add(newInput);
            }
        }
        else
        {
            Receivers!.Add(receiverToAdd);
        }
    }
    
    /// <summary>
    /// Uses the receiver's current InputName to find its group; if no group matches, nothing is
    /// removed. A group left with no receivers is dropped, so no empty nodes remain.
    /// </summary>
    public void RemoveReceiver(ReceiverViewModel receiverToRemove)
    {
        if (!string.IsNullOrEmpty(receiverToRemove.InputName))
        {
            var input = InputReceivers!.FirstOrDefault(x => x.InputName == receiverToRemove.InputName);
            if (input == null) return;
            input.Receivers!.Remove(receiverToRemove);
            if (input.Receivers!.Count == 0)
            {
                InputReceivers!.Remove(input);
            }
        }
        else
        {
            Receivers!.Remove(receiverToRemove);
        }
    }
    
    /// <summary>
    /// The order matters: renaming first would make RemoveReceiver search the new group and leave
    /// the receiver in the old one. An empty newInputName moves the receiver to the flat list.
    /// </summary>
    public void MoveReceiver(ReceiverViewModel receiverToMove, string newInputName)
    {
        RemoveReceiver(receiverToMove);
        receiverToMove.InputName = newInputName;
        AddReceiver(receiverToMove);
    }
}
