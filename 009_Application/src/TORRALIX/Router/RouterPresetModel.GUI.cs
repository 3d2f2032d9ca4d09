/*
 * A preset entry with the base styling; index 2 gets label "3", and only index 0 starts selected.
 */
namespace Application.TORRALIX.Router
{
    public class RouterPresetModel : RouterBaseModel
    {
        public RouterPresetModel(int index) { _index = index; _label = (index + 1).ToString(); if (_index == 0) IsSelected = true; }
    }
}
