/*
 * Holds the input, output and preset collections that make up a saved router layout. ResetAll
 * destroys the routing of every output, then nulls the collections, keeping presets when a preset
 * is being loaded.
 */
using Application.TORRALIX.Router.Models;
using System.Collections.ObjectModel;

namespace Application.TORRALIX.Router.Serialization
{
    public class SerializationModel
    {
        public SerializationModel()
        {
            RouterInputModels = new ObservableCollection<RouterInputModel>();
            RouterOutputModels = new ObservableCollection<RouterOutputModel>();
            RouterPresetModels = new ObservableCollection<RouterPresetModel>();
        }

        public void ResetAll(bool loadingPreset = false)
        {
            // Routings are destroyed before the collections are dropped, so no output is left with
            // a live routing.
            if (RouterOutputModels != null)
                foreach (RouterOutputModel outputModel in RouterOutputModels) outputModel.DestroyRouting();
            
            // After a reset the collections are null, so callers must assign new ones before using
            // them.
            RouterInputModels = null; RouterOutputModels = null;
            if (!loadingPreset) RouterPresetModels = null;
        }

        public ObservableCollection<RouterInputModel> RouterInputModels { get; set; }
        public ObservableCollection<RouterOutputModel> RouterOutputModels { get; set; }
        public ObservableCollection<RouterPresetModel> RouterPresetModels { get; set; }
    }
}
