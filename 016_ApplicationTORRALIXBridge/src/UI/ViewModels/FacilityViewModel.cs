/*
 * Wraps a facility name with an enabled flag for binding; the name is fixed once constructed, and
 * every instance starts enabled.
 */
namespace Application.TORRALIX.Bridge.UI.ViewModels
{
    #region Local ...
    using Application.TORRALIX.Common.Attributes;

    using Application.TORRALIX.Common;
    #endregion

    using ReactiveUI.Fody.Helpers;

    public sealed class FacilityViewModel : BaseViewModel
    {
        #region  Lifecycle ...
        public FacilityViewModel( string facility ) : base()
        {
            IsEnabled = true;
            Facility = facility;
        }
        #endregion

        #region Properties ...
        [Reactive]
        public bool IsEnabled { get; set; }
        [Reactive]
        public string Facility { get; init; }
        #endregion

        #region Methods ...
        /// <summary>
        /// Returns the name so lists without an item template display the facility as text.
        /// </summary>
        public override string ToString()
        {
            return Facility;
        }
        #endregion
    }
}
