/*
 * Settings for the discovery service UI, named by their own settings file. Any property change
 * inside the nested DiscoverySettingsModel is raised as a change of that property, and Dispose
 * marks the first run as done.
 */
using System;

using Application.TORRALIX.Common;
using Application.TORRALIX.DiscoveryService.UI.Models;

using DynamicData.Binding;

using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Application.TORRALIX.DiscoveryService.UI.Common.Data {
	public sealed class DiscoveryServiceSettings : ApplicationSettings {
		private const string SETTINGS_FILE_NAME = "discovery_service_settings.json";

		[Reactive]
		public new uint SelectedTab { get; set; } = 2;
		[Reactive]
		public bool IsNotFirstRun { get; set; } = false;

		[Reactive]
		public DiscoverySettingsModel DiscoverySettingsModel { get; set; } = new DiscoverySettingsModel();

		public DiscoveryServiceSettings() :base(){
			// Only the model instance present at construction is watched; its subscription is
			// disposed along with these settings.
			_ = DiscoverySettingsModel
				.WhenAnyPropertyChanged()
				.Subscribe(x => {
					this.RaisePropertyChanged(nameof(DiscoverySettingsModel));
				})
				.AddToDisposables(this);
		}

		public override string GetSettingsFileName() => SETTINGS_FILE_NAME;

		public override void Dispose() {
			// Set before base.Dispose, so it is already true while the base disposes.
			IsNotFirstRun = true;
			base.Dispose();
		}

		private void DiscoverySettingsModelAnyPropertyChanged(DiscoverySettingsModel x) {
			this.RaisePropertyChanged(nameof(DiscoverySettingsModel));
		}
	}
}
