using ReactiveUI.Fody.Helpers;

namespace Application.TORRALIX.DiscoveryService.UI.Models {
	/// <summary>
	/// Each property raises change notifications through ReactiveUI.Fody weaving, so bindings
	/// update when stream details change.
	/// </summary>
	public class AudioInformation : ReactiveUI.ReactiveObject {
		/// <summary>
		/// Called by the woven setters of the [Reactive] properties, so ReactiveUI observers see the change.
		/// </summary>
		protected void OnPropertyChanged(string propertyName) => ReactiveUI.IReactiveObjectExtensions.RaisePropertyChanged(this, propertyName);

		[Reactive]
		public string Codec { get; set; }

		[Reactive]
		public string Channels { get; set; }

		[Reactive]
		public string SampleRate { get; set; }

		[Reactive]
		public string ReceiveMode { get; set; }
	}
}
