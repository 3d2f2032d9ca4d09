namespace Framework.UI.Localization {
    using System;
    
    
    public partial class Strings {
        
        /// <summary>
        ///   Looks up a localized string similar to Parity.
        /// </summary>
        public static string Parity {
            get {
                return ResourceManager.GetString("Parity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password.
        /// </summary>
        public static string Password {
            get {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password:.
        /// </summary>
        public static string PasswordColon {
            get {
                return ResourceManager.GetString("PasswordColon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Paste.
        /// </summary>
        public static string Paste {
            get {
                return ResourceManager.GetString("Paste", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Paste©.
        /// </summary>
        public static string PasteCopyrightSymbolAscii169 {
            get {
                return ResourceManager.GetString("PasteCopyrightSymbolAscii169", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Paste®.
        /// </summary>
        public static string PasteRegisteredTrademarkSymbolAscii174 {
            get {
                return ResourceManager.GetString("PasteRegisteredTrademarkSymbolAscii174", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Paste™.
        /// </summary>
        public static string PasteTrademarkSymbolAscii8482 {
            get {
                return ResourceManager.GetString("PasteTrademarkSymbolAscii8482", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Path.
        /// </summary>
        public static string Path {
            get {
                return ResourceManager.GetString("Path", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PATH.
        /// </summary>
        public static string PathAllCaps {
            get {
                return ResourceManager.GetString("PathAllCaps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pause.
        /// </summary>
        public static string Pause {
            get {
                return ResourceManager.GetString("Pause", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PAW/B.
        /// </summary>
        public static string PAWB_A {
            get {
                return ResourceManager.GetString("PAWB_A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PAW.
        /// </summary>
        public static string PAWB_B {
            get {
                return ResourceManager.GetString("PAWB_B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to . The resolution minimum height is .
        /// </summary>
        public static string PeriodTheResolutionMinimumHeightIs {
            get {
                return ResourceManager.GetString("PeriodTheResolutionMinimumHeightIs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to . This may affect video performance.
        /// </summary>
        public static string PeriodThisMayAffectVideoPerformancePeriod {
            get {
                return ResourceManager.GetString("PeriodThisMayAffectVideoPerformancePeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PGM.
        /// </summary>
        public static string PgmAllCaps {
            get {
                return ResourceManager.GetString("PgmAllCaps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PGM .
        /// </summary>
        public static string PgmRow {
            get {
                return ResourceManager.GetString("PgmRow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Phase.
        /// </summary>
        public static string Phase {
            get {
                return ResourceManager.GetString("Phase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Phone.
        /// </summary>
        public static string Phone {
            get {
                return ResourceManager.GetString("Phone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Phone field can&apos;t be empty!.
        /// </summary>
        public static string PhoneFieldCantBeEmpty {
            get {
                return ResourceManager.GetString("PhoneFieldCantBeEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Phone number.
        /// </summary>
        public static string PhoneNumber {
            get {
                return ResourceManager.GetString("PhoneNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Phone number has an invalid format!.
        /// </summary>
        public static string PhoneNumberHasAnInvalidFormat {
            get {
                return ResourceManager.GetString("PhoneNumberHasAnInvalidFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pick Color.
        /// </summary>
        public static string PickColor {
            get {
                return ResourceManager.GetString("PickColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to picture in picture.
        /// </summary>
        public static string PictureInPicture {
            get {
                return ResourceManager.GetString("PictureInPicture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PingPong.
        /// </summary>
        public static string PingPong {
            get {
                return ResourceManager.GetString("PingPong", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Play.
        /// </summary>
        public static string Play {
            get {
                return ResourceManager.GetString("Play", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Play All.
        /// </summary>
        public static string Play_All {
            get {
                return ResourceManager.GetString("Play_All", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PLAY ALL.
        /// </summary>
        public static string PlayAllCaps {
            get {
                return ResourceManager.GetString("PlayAllCaps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Playlist.
        /// </summary>
        public static string Playlist {
            get {
                return ResourceManager.GetString("Playlist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PLAYLIST.
        /// </summary>
        public static string PlayListAllCaps {
            get {
                return ResourceManager.GetString("PlayListAllCaps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Play List Configuration.
        /// </summary>
        public static string PlayListConfiguration {
            get {
                return ResourceManager.GetString("PlayListConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Playlist duration.
        /// </summary>
        public static string PlaylistDuration {
            get {
                return ResourceManager.GetString("PlaylistDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insecure guest authentication must be enabled to share playlists on a SMB server.
        ///Ensure that the setting is enabled on the setting pannel of Windows.
        ///(Go to: &quot;Local Security Policy&quot; &gt; &quot;Computer Configuration&quot; &gt; &quot;Administrative Templates&quot; &gt; &quot;Network&quot; &gt; &quot;Lanman Workstation&quot; &gt; &quot;Enable insecure guest authentication&quot;).
        ///Please note that Insecure guest authentication is a security risk and that enabling this setting can also reguire to uninstall and reinstall the newtork protocols.
        ///Do you still want to share the playlist?.
        /// </summary>
        public static string PlaylistSharing_InsecureGuestAuthDisabled {
            get {
                return ResourceManager.GetString("PlaylistSharing_InsecureGuestAuthDisabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The playlist sharing can not be password protected.
        ///Do you still want to share the playlist?.
        /// </summary>
        public static string PlaylistSharing_PasswordProtectedSharing {
            get {
                return ResourceManager.GetString("PlaylistSharing_PasswordProtectedSharing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The UNC path can not be resolved with at least one of the local IP addresses.
        ///Make sure the system is connected to a network.
        ///Do you still want to share the playlist?.
        /// </summary>
        public static string PlaylistSharing_UncPathNotAvailable {
            get {
                return ResourceManager.GetString("PlaylistSharing_UncPathNotAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Play Mode.
        /// </summary>
        public static string PlayMode {
            get {
                return ResourceManager.GetString("PlayMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Playout.
        /// </summary>
        public static string Playout {
            get {
                return ResourceManager.GetString("Playout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Playout Channel Routing.
        /// </summary>
        public static string PlayoutChannelRouting {
            get {
                return ResourceManager.GetString("PlayoutChannelRouting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Play Speed.
        /// </summary>
        public static string PlaySpeed {
            get {
                return ResourceManager.GetString("PlaySpeed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Play Start Time.
        /// </summary>
        public static string PlayStartTime {
            get {
                return ResourceManager.GetString("PlayStartTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please assign a network source that supports remote recording to one of TriCaster&apos;s switcher inputs..
        /// </summary>
        public static string PleaseAssignANetworkSourceThatSupportsRemoteRecordingToOneOfTriCasterSquotesSwitcherInputsPeriod {
            get {
                return ResourceManager.GetString("PleaseAssignANetworkSourceThatSupportsRemoteRecordingToOneOfTriCasterSquotesSwitcherInputsPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please check your internet connection, and click &quot;Retry&quot;.
        ///Click Administrator Mode to access network configuration, or click &quot;Register Later&quot; to operate in unregistered (watermarked) mode..
        /// </summary>
        public static string PleaseCheckYourInternetConnectionCommaAndClickRetryPeriodClickAdministratorModeToAccessNetworkConfigurationPeriodOrClickRegisterLaterToOperateInUnregisteredOparenwatermarkedCparenModePeriod {
            get {
                return ResourceManager.GetString("PleaseCheckYourInternetConnectionCommaAndClickRetryPeriodClickAdministratorModeToAccessNetworkConfigurationPeriodOrClickRegisterLaterToOperateInUnregisteredOparenwatermarkedCparenModePeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please click the link below to complete the online registration process for your new product..
        ///Or click &quot;Register Later&quot; to run the system in unregistered (watermarked) mode..
        /// </summary>
        public static string PleaseClickTheLinkBelowToCompleteTheOnlineRegistrationProcessForYourZennoNiaProductPeriodOrClickRegisterLaterToRunTheSystemInUnregisteredOparenwatermarkedCparenModePeriod {
            get {
                return ResourceManager.GetString("PleaseClickTheLinkBelowToCompleteTheOnlineRegistrationProcessForYourZennoNiaProductPeriodOrClickRegisterLaterToRunTheSystemInUnregisteredOparenwatermarkedCparenModePeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please connect to the internet, and enter the information requested below..
        /// </summary>
        public static string PleaseConnectToTheInternetCommaAndEnterTheInformationRequestedBelowPeriod {
            get {
                return ResourceManager.GetString("PleaseConnectToTheInternetCommaAndEnterTheInformationRequestedBelowPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please connect to the internet, and enter the information requested below..
        ///
        ///(Video output is watermarked until registration is validated.).
        /// </summary>
        public static string PleaseConnectToTheInternetCommaAndEnterTheInformationRequestedBelowPeriodOparenVideoOutputIsWatermarkedUntilRegistrationIsValidatedPeriodCparen {
            get {
                return ResourceManager.GetString("PleaseConnectToTheInternetCommaAndEnterTheInformationRequestedBelowPeriodOparenVideoOutputIsWatermarkedUntilRegistrationIsValidatedPeriodCparen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please contact customer support.
        /// </summary>
        public static string PleaseContactCustomerSupport {
            get {
                return ResourceManager.GetString("PleaseContactCustomerSupport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please create a new session!.
        /// </summary>
        public static string PleaseCreateANewSession {
            get {
                return ResourceManager.GetString("PleaseCreateANewSession", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please do not run more than one bridge.
        /// </summary>
        public static string PleaseDoNotRunMoreThanOneBridge {
            get {
                return ResourceManager.GetString("PleaseDoNotRunMoreThanOneBridge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please enter AAD tenent domain and REST-API endpoint from the Azure portal page.
        ///Click on &quot;Sign in&quot; to open the browser..
        /// </summary>
        public static string PleaseEnterAADTenentDomainAndRESTapiEndpointFromTheAzurePortalPagePeriodClickOnSignInToOpenTheBrowserPeriod {
            get {
                return ResourceManager.GetString("PleaseEnterAADTenentDomainAndRESTapiEndpointFromTheAzurePortalPagePeriodClickOnSignInToOpenTheBrowserPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please enter a valid drive letter (D through Z)..
        /// </summary>
        public static string PleaseEnterAValidDriveLetterDThroughZPeriod {
            get {
                return ResourceManager.GetString("PleaseEnterAValidDriveLetterDThroughZPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please enter a valid license key.
        /// </summary>
        public static string PleaseEnterAValidLicenseKey {
            get {
                return ResourceManager.GetString("PleaseEnterAValidLicenseKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please enter your name and email below to register for update notifications and continue the installation..
        /// </summary>
        public static string PleaseEnterYourNameAndEmailBelowToRegisterForUpdateNotificationsAndContinueTheInstallationPeriod {
            get {
                return ResourceManager.GetString("PleaseEnterYourNameAndEmailBelowToRegisterForUpdateNotificationsAndContinueTheInstallationPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to . Please lower quality setting or reduce length .
        /// </summary>
        public static string PleaseLowerQualitySettingOrReduceLengthPeriod {
            get {
                return ResourceManager.GetString("PleaseLowerQualitySettingOrReduceLengthPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please wait.
        /// </summary>
        public static string PleaseWait {
            get {
                return ResourceManager.GetString("PleaseWait", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please wait as.
        /// </summary>
        public static string PleaseWaitAs {
            get {
                return ResourceManager.GetString("PleaseWaitAs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please wait as installs your restored session. This typically takes a few minutes..
        /// </summary>
        public static string PleaseWaitAsInstallsYourRestoredSession {
            get {
                return ResourceManager.GetString("PleaseWaitAsInstallsYourRestoredSession", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please wait....
        /// </summary>
        public static string PleaseWaitEllipsis {
            get {
                return ResourceManager.GetString("PleaseWaitEllipsis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Plugin failed to download..
        /// </summary>
        public static string PluginFailedToDownload {
            get {
                return ResourceManager.GetString("PluginFailedToDownload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Plugin failed to install..
        /// </summary>
        public static string PluginFailedToInstall {
            get {
                return ResourceManager.GetString("PluginFailedToInstall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Plugin installation failed..
        /// </summary>
        public static string PluginInstallationFailed {
            get {
                return ResourceManager.GetString("PluginInstallationFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Plugin name:.
        /// </summary>
        public static string Pluginnamelabel {
            get {
                return ResourceManager.GetString("Pluginnamelabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PM.
        /// </summary>
        public static string PM {
            get {
                return ResourceManager.GetString("PM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Port.
        /// </summary>
        public static string Port {
            get {
                return ResourceManager.GetString("Port", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Port:.
        /// </summary>
        public static string PortColon {
            get {
                return ResourceManager.GetString("PortColon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pos.
        /// </summary>
        public static string Pos {
            get {
                return ResourceManager.GetString("Pos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Position.
        /// </summary>
        public static string Position {
            get {
                return ResourceManager.GetString("Position", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to POSITION.
        /// </summary>
        public static string PositionAllCaps {
            get {
                return ResourceManager.GetString("PositionAllCaps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Postal Code.
        /// </summary>
        public static string PostalCode {
            get {
                return ResourceManager.GetString("PostalCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Postal code field can&apos;t be empty!.
        /// </summary>
        public static string PostalCodeFieldCantBeEmpty {
            get {
                return ResourceManager.GetString("PostalCodeFieldCantBeEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Premultiplied Alpha.
        /// </summary>
        public static string PremultipliedAlpha {
            get {
                return ResourceManager.GetString("PremultipliedAlpha", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Premultiply Alpha.
        /// </summary>
        public static string PremultiplyAlpha {
            get {
                return ResourceManager.GetString("PremultiplyAlpha", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preset.
        /// </summary>
        public static string Preset {
            get {
                return ResourceManager.GetString("Preset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preset 1.
        /// </summary>
        public static string Preset1 {
            get {
                return ResourceManager.GetString("Preset1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preset 2.
        /// </summary>
        public static string Preset2 {
            get {
                return ResourceManager.GetString("Preset2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preset 3.
        /// </summary>
        public static string Preset3 {
            get {
                return ResourceManager.GetString("Preset3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preset 4.
        /// </summary>
        public static string Preset4 {
            get {
                return ResourceManager.GetString("Preset4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preset 5.
        /// </summary>
        public static string Preset5 {
            get {
                return ResourceManager.GetString("Preset5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preset 6.
        /// </summary>
        public static string Preset6 {
            get {
                return ResourceManager.GetString("Preset6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preset 7.
        /// </summary>
        public static string Preset7 {
            get {
                return ResourceManager.GetString("Preset7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preset 8.
        /// </summary>
        public static string Preset8 {
            get {
                return ResourceManager.GetString("Preset8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PRESET.
        /// </summary>
        public static string PresetAllCaps {
            get {
                return ResourceManager.GetString("PresetAllCaps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preset Key.
        /// </summary>
        public static string PresetKey {
            get {
                return ResourceManager.GetString("PresetKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preset Name.
        /// </summary>
        public static string PresetName {
            get {
                return ResourceManager.GetString("PresetName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preset Name:.
        /// </summary>
        public static string PresetNamecolon {
            get {
                return ResourceManager.GetString("PresetNamecolon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Presets.
        /// </summary>
        public static string Presets {
            get {
                return ResourceManager.GetString("Presets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Presets malformed. Please create a new session or call Customer Support..
        /// </summary>
        public static string PresetsMalformedPeriodPleaseCreateANewSessionOrCallCustomerSupportPeriod {
            get {
                return ResourceManager.GetString("PresetsMalformedPeriodPleaseCreateANewSessionOrCallCustomerSupportPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PREV.
        /// </summary>
        public static string PrevAllCaps {
            get {
                return ResourceManager.GetString("PrevAllCaps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Crash Prevention - Tetra will not launch on Intel ARC GPU.
        ///Please do not enable Dual GPU mode..
        /// </summary>
        public static string PreventTetraLaunchingOnIntelArc {
            get {
                return ResourceManager.GetString("PreventTetraLaunchingOnIntelArc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preview.
        /// </summary>
        public static string Preview {
            get {
                return ResourceManager.GetString("Preview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PREVIEW.
        /// </summary>
        public static string PreviewAllCaps {
            get {
                return ResourceManager.GetString("PreviewAllCaps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preview Scopes.
        /// </summary>
        public static string PreviewScopes {
            get {
                return ResourceManager.GetString("PreviewScopes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preview Tally.
        /// </summary>
        public static string PreviewTally {
            get {
                return ResourceManager.GetString("PreviewTally", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preview URL.
        /// </summary>
        public static string PreviewURL {
            get {
                return ResourceManager.GetString("PreviewURL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preview Window.
        /// </summary>
        public static string PreviewWindow {
            get {
                return ResourceManager.GetString("PreviewWindow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Previous.
        /// </summary>
        public static string Previous {
            get {
                return ResourceManager.GetString("Previous", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Previous Title.
        /// </summary>
        public static string PreviousTitle {
            get {
                return ResourceManager.GetString("PreviousTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PREVIZ.
        /// </summary>
        public static string PREVIZ {
            get {
                return ResourceManager.GetString("PREVIZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PREVIZ.
        /// </summary>
        public static string PrevizAllCaps {
            get {
                return ResourceManager.GetString("PrevizAllCaps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PREV .
        /// </summary>
        public static string PrevRow {
            get {
                return ResourceManager.GetString("PrevRow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prg 1.
        /// </summary>
        public static string Prg1 {
            get {
                return ResourceManager.GetString("Prg1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prg 10.
        /// </summary>
        public static string Prg10 {
            get {
                return ResourceManager.GetString("Prg10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prg 11.
        /// </summary>
        public static string Prg11 {
            get {
                return ResourceManager.GetString("Prg11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prg 12.
        /// </summary>
        public static string Prg12 {
            get {
                return ResourceManager.GetString("Prg12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prg 2.
        /// </summary>
        public static string Prg2 {
            get {
                return ResourceManager.GetString("Prg2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prg 3.
        /// </summary>
        public static string Prg3 {
            get {
                return ResourceManager.GetString("Prg3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prg 4.
        /// </summary>
        public static string Prg4 {
            get {
                return ResourceManager.GetString("Prg4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prg 5.
        /// </summary>
        public static string Prg5 {
            get {
                return ResourceManager.GetString("Prg5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prg 6.
        /// </summary>
        public static string Prg6 {
            get {
                return ResourceManager.GetString("Prg6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prg 7.
        /// </summary>
        public static string Prg7 {
            get {
                return ResourceManager.GetString("Prg7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prg 8.
        /// </summary>
        public static string Prg8 {
            get {
                return ResourceManager.GetString("Prg8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prg 9.
        /// </summary>
        public static string Prg9 {
            get {
                return ResourceManager.GetString("Prg9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Primary.
        /// </summary>
        public static string Primary {
            get {
                return ResourceManager.GetString("Primary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Priority.
        /// </summary>
        public static string Priority {
            get {
                return ResourceManager.GetString("Priority", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Privacy.
        /// </summary>
        public static string Privacy {
            get {
                return ResourceManager.GetString("Privacy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Privacy:.
        /// </summary>
        public static string PrivacyColon {
            get {
                return ResourceManager.GetString("PrivacyColon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Privacy policy not accepted!.
        /// </summary>
        public static string PrivacyPolicyNotAccepted {
            get {
                return ResourceManager.GetString("PrivacyPolicyNotAccepted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PROC.
        /// </summary>
        public static string ProcAllCaps {
            get {
                return ResourceManager.GetString("ProcAllCaps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Procamp.
        /// </summary>
        public static string Procamp {
            get {
                return ResourceManager.GetString("Procamp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PROCAMP.
        /// </summary>
        public static string ProcampAllCaps {
            get {
                return ResourceManager.GetString("ProcampAllCaps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Proceed.
        /// </summary>
        public static string Proceed {
            get {
                return ResourceManager.GetString("Proceed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Processing....
        /// </summary>
        public static string Processing {
            get {
                return ResourceManager.GetString("Processing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to processing flash files.
        /// </summary>
        public static string ProcessingFlashFiles {
            get {
                return ResourceManager.GetString("ProcessingFlashFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Product Config Error.
        /// </summary>
        public static string ProductConfigError {
            get {
                return ResourceManager.GetString("ProductConfigError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Production Clock.
        /// </summary>
        public static string ProductionClock {
            get {
                return ResourceManager.GetString("ProductionClock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Production End.
        /// </summary>
        public static string ProductionEnd {
            get {
                return ResourceManager.GetString("ProductionEnd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Production Start.
        /// </summary>
        public static string ProductionStart {
            get {
                return ResourceManager.GetString("ProductionStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Production Time.
        /// </summary>
        public static string ProductionTime {
            get {
                return ResourceManager.GetString("ProductionTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Production Time 001.
        /// </summary>
        public static string ProductionTime001 {
            get {
                return ResourceManager.GetString("ProductionTime001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Production Times.
        /// </summary>
        public static string ProductionTimes {
            get {
                return ResourceManager.GetString("ProductionTimes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Product is not registered!.
        /// </summary>
        public static string ProductIsNotRegistered {
            get {
                return ResourceManager.GetString("ProductIsNotRegistered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Product license key not found!.
        /// </summary>
        public static string ProductLicenseKeyNotFound {
            get {
                return ResourceManager.GetString("ProductLicenseKeyNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Product Registration.
        /// </summary>
        public static string ProductRegistration {
            get {
                return ResourceManager.GetString("ProductRegistration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Product is not registered!.
        /// </summary>
        public static string ProductRegistrationInfo {
            get {
                return ResourceManager.GetString("ProductRegistrationInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Profile.
        /// </summary>
        public static string Profile {
            get {
                return ResourceManager.GetString("Profile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Profile Name.
        /// </summary>
        public static string ProfileName {
            get {
                return ResourceManager.GetString("ProfileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Program.
        /// </summary>
        public static string Program {
            get {
                return ResourceManager.GetString("Program", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PROGRAM.
        /// </summary>
        public static string ProgramAllCaps {
            get {
                return ResourceManager.GetString("ProgramAllCaps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PROGRAM CLEAN.
        /// </summary>
        public static string ProgramCleanAllCaps {
            get {
                return ResourceManager.GetString("ProgramCleanAllCaps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Program Out.
        /// </summary>
        public static string ProgramOut {
            get {
                return ResourceManager.GetString("ProgramOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PROGRAM-OUT.
        /// </summary>
        public static string ProgramOutAllCaps {
            get {
                return ResourceManager.GetString("ProgramOutAllCaps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Program Tally.
        /// </summary>
        public static string ProgramTally {
            get {
                return ResourceManager.GetString("ProgramTally", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Project.
        /// </summary>
        public static string Project {
            get {
                return ResourceManager.GetString("Project", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Project has changed!.
        /// </summary>
        public static string ProjectHasChanged {
            get {
                return ResourceManager.GetString("ProjectHasChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Projection Method.
        /// </summary>
        public static string ProjectionMethod {
            get {
                return ResourceManager.GetString("ProjectionMethod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Project must be saved!.
        /// </summary>
        public static string ProjectMustBeSaved {
            get {
                return ResourceManager.GetString("ProjectMustBeSaved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Project must be saved before this installer can be created..
        /// </summary>
        public static string ProjectMustBeSavedBeforeCreatingAnInstallerPeriod {
            get {
                return ResourceManager.GetString("ProjectMustBeSavedBeforeCreatingAnInstallerPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Project Name.
        /// </summary>
        public static string ProjectName {
            get {
                return ResourceManager.GetString("ProjectName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Project Name	 .
        /// </summary>
        public static string ProjectName01 {
            get {
                return ResourceManager.GetString("ProjectName01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Project name contains invalid characters!.
        /// </summary>
        public static string ProjectNameContainsInvalidCharactersPeriod {
            get {
                return ResourceManager.GetString("ProjectNameContainsInvalidCharactersPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Project not supported on this platform!.
        /// </summary>
        public static string ProjectNotSupportedOnThisPlatform {
            get {
                return ResourceManager.GetString("ProjectNotSupportedOnThisPlatform", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Properties.
        /// </summary>
        public static string Properties {
            get {
                return ResourceManager.GetString("Properties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Properties..
        /// </summary>
        public static string Properties_Ell {
            get {
                return ResourceManager.GetString("Properties_Ell", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Properties....
        /// </summary>
        public static string PropertiesEllipsis {
            get {
                return ResourceManager.GetString("PropertiesEllipsis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pro Res.
        /// </summary>
        public static string ProRes {
            get {
                return ResourceManager.GetString("ProRes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Protocols not supported.
        /// </summary>
        public static string ProtocolsNotSupported {
            get {
                return ResourceManager.GetString("ProtocolsNotSupported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PSD.
        /// </summary>
        public static string PsdAllCaps {
            get {
                return ResourceManager.GetString("PsdAllCaps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PTZ.
        /// </summary>
        public static string PtzAllCaps {
            get {
                return ResourceManager.GetString("PtzAllCaps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PTZ Control.
        /// </summary>
        public static string PtzControl {
            get {
                return ResourceManager.GetString("PtzControl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PTZ data on Link to NLE (MacOS).
        /// </summary>
        public static string PTZDataLinkHeaderPattern {
            get {
                return ResourceManager.GetString("PTZDataLinkHeaderPattern", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Publish.
        /// </summary>
        public static string Publish {
            get {
                return ResourceManager.GetString("Publish", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Publish Queue.
        /// </summary>
        public static string PublishQueue {
            get {
                return ResourceManager.GetString("PublishQueue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PulseButton.
        /// </summary>
        public static string Pulsebutton {
            get {
                return ResourceManager.GetString("Pulsebutton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Purchase ASC.
        /// </summary>
        public static string PurchaseAsc {
            get {
                return ResourceManager.GetString("PurchaseAsc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Purchase VSE.
        /// </summary>
        public static string PurchaseVse {
            get {
                return ResourceManager.GetString("PurchaseVse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to QL 1.
        /// </summary>
        public static string QlOneAllCaps {
            get {
                return ResourceManager.GetString("QlOneAllCaps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to QL 2.
        /// </summary>
        public static string QlTwoAllCaps {
            get {
                return ResourceManager.GetString("QlTwoAllCaps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Quad.
        /// </summary>
        public static string Quad {
            get {
                return ResourceManager.GetString("Quad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Quality.
        /// </summary>
        public static string Quality {
            get {
                return ResourceManager.GetString("Quality", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Query.
        /// </summary>
        public static string Query {
            get {
                return ResourceManager.GetString("Query", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Queue.
        /// </summary>
        public static string Queue {
            get {
                return ResourceManager.GetString("Queue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Quit.
        /// </summary>
        public static string Quit {
            get {
                return ResourceManager.GetString("Quit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rate.
        /// </summary>
        public static string Rate {
            get {
                return ResourceManager.GetString("Rate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ratio.
        /// </summary>
        public static string Ratio {
            get {
                return ResourceManager.GetString("Ratio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to READ ME.
        /// </summary>
        public static string ReadMe01 {
            get {
                return ResourceManager.GetString("ReadMe01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Read Me file not found.
        /// </summary>
        public static string ReadMeFileNotFoundPeriod {
            get {
                return ResourceManager.GetString("ReadMeFileNotFoundPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ready.
        /// </summary>
        public static string Ready {
            get {
                return ResourceManager.GetString("Ready", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Real-time Clock.
        /// </summary>
        public static string RealTimeClock {
            get {
                return ResourceManager.GetString("RealTimeClock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reboot Cancel.
        /// </summary>
        public static string RebootCancel {
            get {
                return ResourceManager.GetString("RebootCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reboot Countdown.
        /// </summary>
        public static string RebootCountdown {
            get {
                return ResourceManager.GetString("RebootCountdown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Receive.
        /// </summary>
        public static string Receive {
            get {
                return ResourceManager.GetString("Receive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Receive BPS.
        /// </summary>
        public static string ReceiveBps {
            get {
                return ResourceManager.GetString("ReceiveBps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Receive from IP Addresses.
        /// </summary>
        public static string ReceiveFromIPAddresses {
            get {
                return ResourceManager.GetString("ReceiveFromIPAddresses", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Receive Groups.
        /// </summary>
        public static string ReceiveGroups {
            get {
                return ResourceManager.GetString("ReceiveGroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recent.
        /// </summary>
        public static string Recent {
            get {
                return ResourceManager.GetString("Recent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recent Five.
        /// </summary>
        public static string RecentFive {
            get {
                return ResourceManager.GetString("RecentFive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recent Folders.
        /// </summary>
        public static string RecentFolders {
            get {
                return ResourceManager.GetString("RecentFolders", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recent Four.
        /// </summary>
        public static string RecentFour {
            get {
                return ResourceManager.GetString("RecentFour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recent One.
        /// </summary>
        public static string RecentOne {
            get {
                return ResourceManager.GetString("RecentOne", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recent Thre.
        /// </summary>
        public static string RecentThree {
            get {
                return ResourceManager.GetString("RecentThree", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recent Two.
        /// </summary>
        public static string RecentTwo {
            get {
                return ResourceManager.GetString("RecentTwo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recipient.
        /// </summary>
        public static string Recipient {
            get {
                return ResourceManager.GetString("Recipient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Record.
        /// </summary>
        public static string Record {
            get {
                return ResourceManager.GetString("Record", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add Recorded Clips to the Playlist.
        /// </summary>
        public static string Record_AddToDRRPlaylistCheckbox800 {
            get {
                return ResourceManager.GetString("Record_AddToDRRPlaylistCheckbox800", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Don&apos;t show me this warning in the future.
        /// </summary>
        public static string Record_DoNotShow {
            get {
                return ResourceManager.GetString("Record_DoNotShow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Record.
        /// </summary>
        public static string Record_Tab {
            get {
                return ResourceManager.GetString("Record_Tab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This may take a while depending on the length of the recording.
        ///
        ///Are you sure you&apos;d like to record?.
        /// </summary>
        public static string Record_WarningText {
            get {
                return ResourceManager.GetString("Record_WarningText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RECORD.
        /// </summary>
        public static string RecordAllCaps {
            get {
                return ResourceManager.GetString("RecordAllCaps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Record Configuration.
        /// </summary>
        public static string RecordConfiguration {
            get {
                return ResourceManager.GetString("RecordConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Record Configuration	 .
        /// </summary>
        public static string RecordConfiguration01 {
            get {
                return ResourceManager.GetString("RecordConfiguration01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Record Directory.
        /// </summary>
        public static string RecordDirectory {
            get {
                return ResourceManager.GetString("RecordDirectory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recorder Channel Routing.
        /// </summary>
        public static string RecorderChannelRouting {
            get {
                return ResourceManager.GetString("RecorderChannelRouting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Record filename is invalid!.
        /// </summary>
        public static string RecordFilenameIsInvalid {
            get {
                return ResourceManager.GetString("RecordFilenameIsInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recording config file error!.
        /// </summary>
        public static string RecordingConfigFileErrorPeriod {
            get {
                return ResourceManager.GetString("RecordingConfigFileErrorPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recording to the system drive is not supported!.
        /// </summary>
        public static string RecordingToTheSystemDriveIsNotSupportedPeriod {
            get {
                return ResourceManager.GetString("RecordingToTheSystemDriveIsNotSupportedPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Record Mode.
        /// </summary>
        public static string RecordMode {
            get {
                return ResourceManager.GetString("RecordMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Record Name.
        /// </summary>
        public static string RecordName {
            get {
                return ResourceManager.GetString("RecordName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Record/Grab Path.
        /// </summary>
        public static string RecordSlashgrabPath {
            get {
                return ResourceManager.GetString("RecordSlashgrabPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RECORD / GRAB PATH.
        /// </summary>
        public static string RecordSlashGrabPathAllCaps {
            get {
                return ResourceManager.GetString("RecordSlashGrabPathAllCaps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RECORD/REPLAY.
        /// </summary>
        public static string RecordSlashReplayAllCaps {
            get {
                return ResourceManager.GetString("RecordSlashReplayAllCaps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Record / Stream.
        /// </summary>
        public static string RecordSlashStream {
            get {
                return ResourceManager.GetString("RecordSlashStream", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Record filename invalid.
        /// </summary>
        public static string RecordWarningMessageTxt {
            get {
                return ResourceManager.GetString("RecordWarningMessageTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rectangle.
        /// </summary>
        public static string Rectangle {
            get {
                return ResourceManager.GetString("Rectangle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Red.
        /// </summary>
        public static string Red {
            get {
                return ResourceManager.GetString("Red", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Red Channel.
        /// </summary>
        public static string RedChannel {
            get {
                return ResourceManager.GetString("RedChannel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Red Mask:.
        /// </summary>
        public static string RedMaskColon {
            get {
                return ResourceManager.GetString("RedMaskColon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Redo.
        /// </summary>
        public static string Redo {
            get {
                return ResourceManager.GetString("Redo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Redundant &lt;Four Channel&gt;.
        /// </summary>
        public static string RedundantOparenFourChannelCparen {
            get {
                return ResourceManager.GetString("RedundantOparenFourChannelCparen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reference Clock.
        /// </summary>
        public static string ReferenceClock {
            get {
                return ResourceManager.GetString("ReferenceClock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reference Type.
        /// </summary>
        public static string ReferenceType {
            get {
                return ResourceManager.GetString("ReferenceType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Refresh.
        /// </summary>
        public static string Refresh {
            get {
                return ResourceManager.GetString("Refresh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Refresh Rate (sec).
        /// </summary>
        public static string RefreshRateOparensecCparen {
            get {
                return ResourceManager.GetString("RefreshRateOparensecCparen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Region.
        /// </summary>
        public static string Region {
            get {
                return ResourceManager.GetString("Region", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Region and Language.
        /// </summary>
        public static string RegionAndLanguage {
            get {
                return ResourceManager.GetString("RegionAndLanguage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Register.
        /// </summary>
        public static string Register {
            get {
                return ResourceManager.GetString("Register", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Register&lt;3Play&gt;.
        /// </summary>
        public static string Register3Play {
            get {
                return ResourceManager.GetString("Register3Play", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Register later.
        /// </summary>
        public static string RegisterLater {
            get {
                return ResourceManager.GetString("RegisterLater", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Register TalkShow.
        /// </summary>
        public static string RegisterTalkShow {
            get {
                return ResourceManager.GetString("RegisterTalkShow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Register TriCaster.
        /// </summary>
        public static string RegisterTriCaster {
            get {
                return ResourceManager.GetString("RegisterTriCaster", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Register TriCaster™.
        /// </summary>
        public static string RegisterTricasterAscii8482 {
            get {
                return ResourceManager.GetString("RegisterTricasterAscii8482", resourceCulture);
            }
        }
    }
}
