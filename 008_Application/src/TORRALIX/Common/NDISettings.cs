/*
 * Settings object for the machine-wide NDI configuration file. It holds that file's "ndi" JSON
 * section in a reactive NDIRoot property, which starts as a new, empty NDIRoot.
 */
using Application.TORRALIX.Common;
using Application.TORRALIX.Common.Attributes;
using Application.TORRALIX.Common.Serialization.NDI;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System;
using System.Text.Json.Serialization;

namespace TORRALIX.Common
{
    [ReadOnlySettings]
    public sealed class NDISettings : ApplicationSettings
    {
        private static readonly string _NDI_CONFIG_DIR = Environment.GetEnvironmentVariable("AllUsersProfile") + "\\NDI\\";
        public static readonly string _NET_CONFIG_PATH =  _NDI_CONFIG_DIR + "ndi-config.v1.json";
        private NDIRoot _ndiRoot;

        public NDISettings()
        {
            NDIRoot = new NDIRoot();
        }

        [Reactive, JsonPropertyName("ndi")]
        public NDIRoot NDIRoot { get => _ndiRoot; set => this.RaiseAndSetIfChanged(ref _ndiRoot, value); }

        /// <summary>
        /// Returns an absolute path, so Path.Combine in GetSettingsFilePath returns it unchanged
        /// instead of placing it under the per-user folder.
        /// </summary>
        public override string GetSettingsFileName() => _NET_CONFIG_PATH;
    }
}
