using ReactiveUI.Fody.Helpers;

namespace Application.TORRALIX.DiscoveryService.UI.Models {
	/// <summary>
	/// Each property raises change notifications through ReactiveUI.Fody weaving, so bindings
	/// update when stream details change.
	/// </summary>
	public class AudioInformation : ReactiveUI.ReactiveObject {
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
