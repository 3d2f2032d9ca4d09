using ReactiveUI.Fody.Helpers;

namespace Application.TORRALIX.DiscoveryService.UI.Models {
	/// <summary>
	/// All fields are strings and raise change notifications, so the view shows stream details
	/// exactly as set.
	/// </summary>
	public class VideoInformation : ReactiveUI.ReactiveObject {
		[Reactive]
		public string Alpha { get; set; }

		[Reactive]

		public string Codec { get; set; }
		[Reactive]
		public string ColorPrimaries { get; set; }

		[Reactive]
		public string FrameRate { get; set; }
		[Reactive]
		public string FrameType { get; set; }
		[Reactive]
		public string MatrixCoefficients { get; set; }

		[Reactive]
		public string Resolution { get; set; }
		[Reactive]
		public string ReceiveMode { get; set; }

		[Reactive]
		public string TransferFunction { get; set; }
	}
}
