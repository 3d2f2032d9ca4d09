/*
 * View-model for one router input. It adds a source item, a mixed-state flag and a list of
 * destination labels to the base model. Each setter returns early on an unchanged value, so
 * PropertyChanged fires only on a real change.
 */
using System.Collections.ObjectModel;
using Application.TORRALIX.Router;
using Application.TORRALIX.Common;
using Components.UI.Controls;
using Newtonsoft.Json;

namespace Application.TORRALIX.Router.Models
{
    public class RouterInputModel : RouterBaseModel
    {
        private Components.UI.Controls.NdiSourceControl.SourceItem _sourceItem;
        public Components.UI.Controls.NdiSourceControl.SourceItem SourceItem { get { return _sourceItem; } set
            {
                if(_sourceItem == value) return;
                _sourceItem = value;
                NotifyPropertyChanged(nameof(SourceItem));
            }
        }

        private bool _isMixedState;
        public bool IsMixedState { get { return _isMixedState; } set
            {
                if (_isMixedState == value) return;
                _isMixedState = value;
                NotifyPropertyChanged(nameof(IsMixedState));
            }
        }

        // NOTE: This is pure VM overhead and has no relationship to the mode state
        private ObservableCollection<string> _destinationLabels = new ObservableCollection<string>();
        /// <summary>
        /// JsonIgnore keeps the labels out of saved JSON.
        /// </summary>
        [JsonIgnore]
        public ObservableCollection<string> DestinationLabels {
            get{ return _destinationLabels;}
            set
            {
                if(_destinationLabels == value) return;
                _destinationLabels = value;
                NotifyPropertyChanged(nameof(DestinationLabels));
            }
        }

        /// <summary>
        /// Indexes are zero-based and labels one-based: index 2 gets label "3". Fields are set
        /// directly, so no notification fires. Only index 0 starts selected.
        /// </summary>
        public RouterInputModel(int index) { _index = index; _label = (index + 1).ToString(); if (_index == 0) IsSelected = true; }
    }
}
