/*
 * Groups the discovered sources of one machine: built from a first source, it copies that source's
 * machine name and IP address and exposes a live-sorted view of its source list for binding.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Data;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Application.TORRALIX.Common;
using Application.TORRALIX.DiscoveryService.UI.Classes;

namespace Application.TORRALIX.DiscoveryService.UI.ViewModels;

public class DeviceViewModel : BaseViewModel
{
    [Reactive] public bool Show { get; set; }
    [Reactive] public bool IsExpanded { get; set; }
    [Reactive] public bool HasSenderAdvertisers { get; set; }
    [Reactive] public string? MachineName { get; set; }
    [Reactive] public string IpAddress { get; set; }
    [Reactive] public ObservableCollection<SourceViewModel> Sources { get; set; }
    [Reactive] public ICollectionView SortedSources { get; set; }

    public DeviceViewModel(SourceViewModel sourceViewModel)
    {
        Show = true;
        Sources = new ObservableCollection<SourceViewModel>();
        
        this.MachineName = sourceViewModel.MachineName;
        this.IpAddress = sourceViewModel.IpAddress;
        this.Sources.Add(sourceViewModel);
        // Taken from the first source only; nothing here updates it when more sources are added.
        this.HasSenderAdvertisers = sourceViewModel.IsAdvertiser;
        
        // For an ObservableCollection the default view is a ListCollectionView, so the cast holds;
        // setting CustomSort replaces any SortDescriptions on that shared view.
        SortedSources = CollectionViewSource.GetDefaultView(Sources);
        ((ListCollectionView)SortedSources).CustomSort = new NaturalSortComparer<SourceViewModel>(c => c.Name);

        // Live sorting moves a source when its Name changes after it was added; the check skips
        // this on views that cannot support it.
        if (SortedSources is ICollectionViewLiveShaping liveView && liveView.CanChangeLiveSorting)
        {
            liveView.LiveSortingProperties.Add(nameof(SourceViewModel.Name));
            liveView.IsLiveSorting = true;
        }
    }
}
