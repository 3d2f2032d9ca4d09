/*
 * Settings for a machine-wide configuration file under AllUsersProfile, holding one TORRALIXRoot
 * object serialized under the "torralix" JSON name.
 */
using Application.TORRALIX.Common;
using Application.TORRALIX.Common.Attributes;
using Application.TORRALIX.Common.Serialization.TORRALIX;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System;
using System.Text.Json.Serialization;

namespace TORRALIX.Common
{
    [ReadOnlySettings]
    public sealed class TORRALIXSettings : ApplicationSettings
    {
        /// <summary>
        /// If AllUsersProfile is unset, the variable expands to empty and the path starts with a
        /// backslash, rooted on the current drive.
        /// </summary>
        private static readonly string _TORRALIX_CONFIG_DIR = $"{ Environment.GetEnvironmentVariable("AllUsersProfile") }\\TORRALIX\\";
        public static readonly string _NET_CONFIG_PATH = $"{ _TORRALIX_CONFIG_DIR }torralix-config.v1.json";

        /// <summary>
        /// Returns an absolute path, so Path.Combine in GetSettingsFilePath ignores the per-program
        /// folder and yields this path unchanged.
        /// </summary>
        public override string GetSettingsFileName() => _NET_CONFIG_PATH;

        #region Private Fields

        private TORRALIXRoot? bk;

        #endregion

        #region Public Properties

        [Reactive]
        [JsonPropertyName("torralix")]
        public TORRALIXRoot? TORRALIXRoot
        {
            get => bk;
            set => this.RaiseAndSetIfChanged(ref bk, value);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// TORRALIXRoot is set here so a fresh instance is never null before any file is loaded.
        /// </summary>
        public TORRALIXSettings() : base()
        {
            TORRALIXRoot = new TORRALIXRoot();
        }
        #endregion
    }
}
