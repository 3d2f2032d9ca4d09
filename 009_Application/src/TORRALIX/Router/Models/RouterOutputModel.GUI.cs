/*
 * View-model for one router output. Each instance owns a RouterController, created in the
 * constructor, and forwards routing calls to it. A new RoutingName triggers CreateRouting, and a
 * new SelectedSource triggers UpdateRouting, each before listeners are notified. A static map from
 * native instance pointers to routing names is shared by all outputs. When an output is built with
 * a name already in the map, it adopts that instance and removes its entry instead of creating a
 * new routing. Dispose releases the controller.
 */
using Application.TORRALIX.Router;
using Application.TORRALIX.Common;
using Application.TORRALIX.Router.Controls;
using Framework.UI;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Application.TORRALIX.Router.Models
{
    public sealed class RouterOutputModel : RouterBaseModel, IDisposable
    {
        /// <summary>
        /// Raised after RoutingName changes and the routing has been recreated.
        /// </summary>
        public event EventHandler OnRoutingNameChanged;

        private RouterController _routerController;
        private string _routingName;
        private RouterInputModel _routerInputModel;

        /// <summary>
        /// Static, so one map is shared by every output in the process. An entry is consumed when
        /// an output with the same routing name initialises.
        /// </summary>
        private static readonly Dictionary<IntPtr, string> _routerOutputInstances = new Dictionary<IntPtr, string>();

        public static Dictionary<IntPtr, string> RouterOutputInstances => _routerOutputInstances;

        [JsonIgnore]
        public RouterController RouterController => _routerController;

        public RouterInputModel RouterInputModel { get { return _routerInputModel; } set
            {
                if(value != _routerInputModel)
                {
                    _routerInputModel = value;
                    NotifyPropertyChanged(nameof(RouterInputModel));
                }
            }
        }

        public string RoutingName { get { return _routingName; } set
            {
                if (value != _routingName)
                {
                    _routingName = value;
                    // The routing is rebuilt under the new name before PropertyChanged and
                    // OnRoutingNameChanged fire, so handlers see the new routing.
                    CreateRouting();
                    NotifyPropertyChanged(nameof(RoutingName));
                    OnRoutingNameChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        private string _selectedSource = string.Empty;
        public string SelectedSource { get { return _selectedSource; } set
            {
                // The controller gets the new source before bindings are notified; an unchanged
                // value does nothing.
                if (value != _selectedSource) { _selectedSource = value; UpdateRouting(); NotifyPropertyChanged(nameof(SelectedSource)); }
            }
        }

        public RouterOutputModel(int index, string routingName="") 
        {
            _index = index; 
            _label = (index + 1).ToString();
            // An empty or null name falls back to a one-based default: index 0 becomes "Router
            // Dest 1".
            _routingName = string.IsNullOrEmpty(routingName) ? $"Router Dest {_index + 1}" : routingName;
            if (_index == 0) IsSelected = true;
            // Must run after _routingName is set, because that name builds the controller and is
            // used for the map lookup.
            InitRouterController();
        }

        public void Dispose()
        {
            if (_routerController != null) _routerController.Dispose();
        }

        public void InitRouterController()
        {
            // The controller is created only once; later calls reuse it.
            if (_routerController == null)
                _routerController = new RouterController(_routingName, null);

            // With no stored instance under this name, a new routing is created. Otherwise the
            // first matching pointer is handed to the controller and its entry removed.
            if (!_routerOutputInstances.ContainsValue(_routingName))
                CreateRouting();
            else
            {
                foreach (var outputInstance in RouterOutputInstances)
                    if (outputInstance.Value == _routingName) { UpdateRoutingInstance(outputInstance.Key); RouterOutputInstances.Remove(outputInstance.Key); break; }
            }
        }

        public void UpdateRouterSelectedSource()
        {
            if (_routerController != null && RouterInputModel != null)
            {
                var sourceItem = RouterInputModel.SourceItem;
                // A missing source item or an empty FullName selects "None". The SelectedSource
                // setter then calls UpdateRouting only if the value differs.
                SelectedSource = sourceItem != null && !string.IsNullOrEmpty(sourceItem.FullName) ? sourceItem.FullName : "None";
            }
        }

        public void CreateRouting()
        {
            // These forwarding methods do nothing while there is no controller.
            _routerController?.CreateRouting(_routingName);
        }
        public void UpdateRouting()
        {
            // A null source is sent as an empty string.
            string str = _selectedSource ?? "";
            _routerController?.UpdateRouting(str);
        }
        public void UpdateRoutingInstance(IntPtr routerInstance)
        {
            _routerController?.UpdateRoutingInstance(routerInstance);
        }
        public void ClearRouting()
        {
            _routerController?.ClearRouting();
        }
        public void DestroyRouting()
        {
            _routerController?.DestroyRouting();
        }
    }
}
