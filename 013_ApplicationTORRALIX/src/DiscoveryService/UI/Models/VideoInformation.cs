using ReactiveUI.Fody.Helpers;

namespace Application.TORRALIX.DiscoveryService.UI.Models {
	/// <summary>
	/// All fields are strings and raise change notifications, so the view shows stream details
	/// exactly as set.
	/// </summary>
	public class VideoInformation : ReactiveUI.ReactiveObject {
		/// <summary>
		/// Called by the woven setters of the [Reactive] properties, so ReactiveUI observers see the change.
		/// </summary>
		protected void OnPropertyChanged(string propertyName) => ReactiveUI.IReactiveObjectExtensions.RaisePropertyChanged(this, propertyName);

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
