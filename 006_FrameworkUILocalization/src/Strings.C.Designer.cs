namespace Framework.UI.Localization {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Strings {
        
        public static string Caller3 {
            get {
                return ResourceManager.GetString("Caller3", resourceCulture);
            }
        }
        
        public static string Caller4 {
            get {
                return ResourceManager.GetString("Caller4", resourceCulture);
            }
        }
        
        public static string CallerAllCaps {
            get {
                return ResourceManager.GetString("CallerAllCaps", resourceCulture);
            }
        }

        public static string CamEight {
            get {
                return ResourceManager.GetString("CamEight", resourceCulture);
            }
        }
        
        public static string Camera {
            get {
                return ResourceManager.GetString("Camera", resourceCulture);
            }
        }
        
        public static string Camera1 {
            get {
                return ResourceManager.GetString("Camera1", resourceCulture);
            }
        }
        
        public static string Camera2 {
            get {
                return ResourceManager.GetString("Camera2", resourceCulture);
            }
        }
        
        public static string Camera3 {
            get {
                return ResourceManager.GetString("Camera3", resourceCulture);
            }
        }
        
        public static string Camera4 {
            get {
                return ResourceManager.GetString("Camera4", resourceCulture);
            }
        }

        public static string Camera5 {
            get {
                return ResourceManager.GetString("Camera5", resourceCulture);
            }
        }
        
        public static string Camera6 {
            get {
                return ResourceManager.GetString("Camera6", resourceCulture);
            }
        }
        
        public static string Camera7 {
            get {
                return ResourceManager.GetString("Camera7", resourceCulture);
            }
        }
        
        public static string Camera8 {
            get {
                return ResourceManager.GetString("Camera8", resourceCulture);
            }
        }

        public static string CameraAndFieldOfView {
            get {
                return ResourceManager.GetString("CameraAndFieldOfView", resourceCulture);
            }
        }
        
        public static string CameraAngleToolTip {
            get {
                return ResourceManager.GetString("CameraAngleToolTip", resourceCulture);
            }
        }
        
        public static string CameraEight {
            get {
                return ResourceManager.GetString("CameraEight", resourceCulture);
            }
        }
        
        public static string CameraFive {
            get {
                return ResourceManager.GetString("CameraFive", resourceCulture);
            }
        }
        
        public static string CameraFour {
            get {
                return ResourceManager.GetString("CameraFour", resourceCulture);
            }
        }

        public static string CameraName {
            get {
                return ResourceManager.GetString("CameraName", resourceCulture);
            }
        }
        
        public static string CameraOne {
            get {
                return ResourceManager.GetString("CameraOne", resourceCulture);
            }
        }
        
        public static string CameraPathColon {
            get {
                return ResourceManager.GetString("CameraPathColon", resourceCulture);
            }
        }
        
        public static string CameraSeven {
            get {
                return ResourceManager.GetString("CameraSeven", resourceCulture);
            }
        }
        
        public static string CameraSix {
            get {
                return ResourceManager.GetString("CameraSix", resourceCulture);
            }
        }
        
        public static string CameraSpeed {
            get {
                return ResourceManager.GetString("CameraSpeed", resourceCulture);
            }
        }
        
        public static string CameraThree {
            get {
                return ResourceManager.GetString("CameraThree", resourceCulture);
            }
        }
        
        public static string CameraTwo {
            get {
                return ResourceManager.GetString("CameraTwo", resourceCulture);
            }
        }
        
        public static string CameraType {
            get {
                return ResourceManager.GetString("CameraType", resourceCulture);
            }
        }
        
        public static string CamFive {
            get {
                return ResourceManager.GetString("CamFive", resourceCulture);
            }
        }
        
        public static string CamFour {
            get {
                return ResourceManager.GetString("CamFour", resourceCulture);
            }
        }
        
        public static string CamOne {
            get {
                return ResourceManager.GetString("CamOne", resourceCulture);
            }
        }
        
        public static string CamSeven {
            get {
                return ResourceManager.GetString("CamSeven", resourceCulture);
            }
        }
        
        public static string CamSix {
            get {
                return ResourceManager.GetString("CamSix", resourceCulture);
            }
        }
        
        public static string CamThree {
            get {
                return ResourceManager.GetString("CamThree", resourceCulture);
            }
        }
        
        public static string CamTwo {
            get {
                return ResourceManager.GetString("CamTwo", resourceCulture);
            }
        }
        
        public static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        public static string CancelBackup {
            get {
                return ResourceManager.GetString("CancelBackup", resourceCulture);
            }
        }
        
        public static string CanceledEllipsis {
            get {
                return ResourceManager.GetString("CanceledEllipsis", resourceCulture);
            }
        }
        
        public static string CancelExport {
            get {
                return ResourceManager.GetString("CancelExport", resourceCulture);
            }
        }

        public static string CancelImport {
            get {
                return ResourceManager.GetString("CancelImport", resourceCulture);
            }
        }
        
        public static string CancelInstallation {
            get {
                return ResourceManager.GetString("CancelInstallation", resourceCulture);
            }
        }
        
        public static string CancelTranscode {
            get {
                return ResourceManager.GetString("CancelTranscode", resourceCulture);
            }
        }
        
        public static string CannotConnectPeriodHandshakeFailed {
            get {
                return ResourceManager.GetString("CannotConnectPeriodHandshakeFailed", resourceCulture);
            }
        }
        
        public static string CannotConnectPeriodRTMPConnectToServerFailed {
            get {
                return ResourceManager.GetString("CannotConnectPeriodRTMPConnectToServerFailed", resourceCulture);
            }
        }
        
        public static string CannotConnectPeriodTLSConnectFailed {
            get {
                return ResourceManager.GetString("CannotConnectPeriodTLSConnectFailed", resourceCulture);
            }
        }
        
        public static string CannotConnectToRTMPServer {
            get {
                return ResourceManager.GetString("CannotConnectToRTMPServer", resourceCulture);
            }
        }
        
        public static string CannotConnectToSRTStreamPeriod {
            get {
                return ResourceManager.GetString("CannotConnectToSRTStreamPeriod", resourceCulture);
            }
        }

        public static string CannotGetStreamKeyPeriodPleaseSignInAgainPeriod {
            get {
                return ResourceManager.GetString("CannotGetStreamKeyPeriodPleaseSignInAgainPeriod", resourceCulture);
            }
        }
        
        public static string CannotRefreshAccessTokenPeriodPleaseSignInAgainPeriod {
            get {
                return ResourceManager.GetString("CannotRefreshAccessTokenPeriodPleaseSignInAgainPeriod", resourceCulture);
            }
        }
        
        public static string CannotRunNDI {
            get {
                return ResourceManager.GetString("CannotRunNDI", resourceCulture);
            }
        }
        
        public static string CantCopyToClipboard {
            get {
                return ResourceManager.GetString("CantCopyToClipboard", resourceCulture);
            }
        }
        
        public static string CantCreateOpenGLDevicePeriod {
            get {
                return ResourceManager.GetString("CantCreateOpenGLDevicePeriod", resourceCulture);
            }
        }
        
        public static string CantFindUserAgreement {
            get {
                return ResourceManager.GetString("CantFindUserAgreement", resourceCulture);
            }
        }
        
        public static string CantReadFromRTMPServerPeriodConnectionLost {
            get {
                return ResourceManager.GetString("CantReadFromRTMPServerPeriodConnectionLost", resourceCulture);
            }
        }
        
        public static string Capture {
            get {
                return ResourceManager.GetString("Capture", resourceCulture);
            }
        }
        
        public static string CaptureAppNDIOutputWarningMessage {
            get {
                return ResourceManager.GetString("CaptureAppNDIOutputWarningMessage", resourceCulture);
            }
        }
        
        public static string CaptureAppRecordingErrorMessage {
            get {
                return ResourceManager.GetString("CaptureAppRecordingErrorMessage", resourceCulture);
            }
        }
        
        public static string CaptureAudioFrom {
            get {
                return ResourceManager.GetString("CaptureAudioFrom", resourceCulture);
            }
        }
        
        public static string CaptureStillsFromAllInputs {
            get {
                return ResourceManager.GetString("CaptureStillsFromAllInputs", resourceCulture);
            }
        }
        
        public static string CaseAllCaps {
            get {
                return ResourceManager.GetString("CaseAllCaps", resourceCulture);
            }
        }
        
        public static string CaseDisplay {
            get {
                return ResourceManager.GetString("CaseDisplay", resourceCulture);
            }
        }
        
        public static string Category {
            get {
                return ResourceManager.GetString("Category", resourceCulture);
            }
        }
        
        public static string CategoryColon {
            get {
                return ResourceManager.GetString("CategoryColon", resourceCulture);
            }
        }
        
        public static string CategoryColonSpace {
            get {
                return ResourceManager.GetString("CategoryColonSpace", resourceCulture);
            }
        }
        
        public static string CdAllCaps {
            get {
                return ResourceManager.GetString("CdAllCaps", resourceCulture);
            }
        }
  
        public static string Center {
            get {
                return ResourceManager.GetString("Center", resourceCulture);
            }
        }

        public static string CenterCross {
            get {
                return ResourceManager.GetString("CenterCross", resourceCulture);
            }
        }
        
        public static string CenterFrequency {
            get {
                return ResourceManager.GetString("CenterFrequency", resourceCulture);
            }
        }
        
        public static string Ch {
            get {
                return ResourceManager.GetString("Ch", resourceCulture);
            }
        }
        
        public static string ChangeToHighPerformanceLabel {
            get {
                return ResourceManager.GetString("ChangeToHighPerformanceLabel", resourceCulture);
            }
        }
        
        public static string Channel {
            get {
                return ResourceManager.GetString("Channel", resourceCulture);
            }
        }
        
        public static string ChannelFour {
            get {
                return ResourceManager.GetString("ChannelFour", resourceCulture);
            }
        }
        
        public static string ChannelName {
            get {
                return ResourceManager.GetString("ChannelName", resourceCulture);
            }
        }
        
        public static string ChannelOne {
            get {
                return ResourceManager.GetString("ChannelOne", resourceCulture);
            }
        }
        
        public static string Channels {
            get {
                return ResourceManager.GetString("Channels", resourceCulture);
            }
        }
        
        public static string ChannelsColon {
            get {
                return ResourceManager.GetString("ChannelsColon", resourceCulture);
            }
        }
        
        public static string ChannelThree {
            get {
                return ResourceManager.GetString("ChannelThree", resourceCulture);
            }
        }

        public static string ChannelTwo {
            get {
                return ResourceManager.GetString("ChannelTwo", resourceCulture);
            }
        }
        
        public static string Checkbox {
            get {
                return ResourceManager.GetString("Checkbox", resourceCulture);
            }
        }
        
        public static string Checkboxlabelhere {
            get {
                return ResourceManager.GetString("Checkboxlabelhere", resourceCulture);
            }
        }
        
        public static string Checkerboard {
            get {
                return ResourceManager.GetString("Checkerboard", resourceCulture);
            }
        }
        
        public static string CheckForUpdates {
            get {
                return ResourceManager.GetString("CheckForUpdates", resourceCulture);
            }
        }
        
        public static string CheckForUpdates001 {
            get {
                return ResourceManager.GetString("CheckForUpdates001", resourceCulture);
            }
        }
        
        public static string CheckIfInstalled {
            get {
                return ResourceManager.GetString("CheckIfInstalled", resourceCulture);
            }
        }
        
        public static string ChooseConnectionType {
            get {
                return ResourceManager.GetString("ChooseConnectionType", resourceCulture);
            }
        }
        
        public static string ChooseFileCopyDestination {
            get {
                return ResourceManager.GetString("ChooseFileCopyDestination", resourceCulture);
            }
        }
        
        public static string ChooseFileSequence {
            get {
                return ResourceManager.GetString("ChooseFileSequence", resourceCulture);
            }
        }
        
        public static string ChooseFillColor {
            get {
                return ResourceManager.GetString("ChooseFillColor", resourceCulture);
            }
        }
        
        public static string ChooseLaunchpad {
            get {
                return ResourceManager.GetString("ChooseLaunchpad", resourceCulture);
            }
        }
        
        public static string Circle {
            get {
                return ResourceManager.GetString("Circle", resourceCulture);
            }
        }
        
        public static string City {
            get {
                return ResourceManager.GetString("City", resourceCulture);
            }
        }
        
        public static string CityFieldCantBeEmpty {
            get {
                return ResourceManager.GetString("CityFieldCantBeEmpty", resourceCulture);
            }
        }
        
        public static string Clean {
            get {
                return ResourceManager.GetString("Clean", resourceCulture);
            }
        }
        
        public static string CleanupRule {
            get {
                return ResourceManager.GetString("CleanupRule", resourceCulture);
            }
        }
        
        public static string CleanupSchedule {
            get {
                return ResourceManager.GetString("CleanupSchedule", resourceCulture);
            }
        }
        
        public static string Clear {
            get {
                return ResourceManager.GetString("Clear", resourceCulture);
            }
        }
        
        public static string ClearAll {
            get {
                return ResourceManager.GetString("ClearAll", resourceCulture);
            }
        }
        
        public static string ClearPreset {
            get {
                return ResourceManager.GetString("ClearPreset", resourceCulture);
            }
        }
        
        public static string ClearThisGroup {
            get {
                return ResourceManager.GetString("ClearThisGroup", resourceCulture);
            }
        }
        
        public static string Click {
            get {
                return ResourceManager.GetString("Click", resourceCulture);
            }
        }
        
        public static string ClickAdministratorModeToAccessNetworkConfigurationPeriod {
            get {
                return ResourceManager.GetString("ClickAdministratorModeToAccessNetworkConfigurationPeriod", resourceCulture);
            }
        }
        
        public static string ClickHereToDownloadTheDataLinkExtension {
            get {
                return ResourceManager.GetString("ClickHereToDownloadTheDataLinkExtension", resourceCulture);
            }
        }
        
        public static string ClickHereToRenewYourSubscription {
            get {
                return ResourceManager.GetString("ClickHereToRenewYourSubscription", resourceCulture);
            }
        }
        
        public static string ClickHereToVisitRegisterPeriodZennoNiaPeriodcom {
            get {
                return ResourceManager.GetString("ClickHereToVisitRegisterPeriodZennoNiaPeriodcom", resourceCulture);
            }
        }
        
        public static string ClickHereToVisitTheZennoNiaStorePeriod {
            get {
                return ResourceManager.GetString("ClickHereToVisitTheZennoNiaStorePeriod", resourceCulture);
            }
        }
        
        public static string ClickingTheBackupOrRestoreButtonExitsThe {
            get {
                return ResourceManager.GetString("ClickingTheBackupOrRestoreButtonExitsThe", resourceCulture);
            }
        }
        
        public static string ClickToDownloadNdiTools {
            get {
                return ResourceManager.GetString("ClickToDownloadNdiTools", resourceCulture);
            }
        }
        
        public static string ClickToUpdateNdiTools {
            get {
                return ResourceManager.GetString("ClickToUpdateNdiTools", resourceCulture);
            }
        }
        
        public static string ClickViewporttoShowonPGM {
            get {
                return ResourceManager.GetString("ClickViewporttoShowonPGM", resourceCulture);
            }
        }
        
        public static string ClickVisitWebsiteToLogIntoYourAccountCommaOrCreateOnePeriod {
            get {
                return ResourceManager.GetString("ClickVisitWebsiteToLogIntoYourAccountCommaOrCreateOnePeriod", resourceCulture);
            }
        }
        
        public static string ClipAllCaps {
            get {
                return ResourceManager.GetString("ClipAllCaps", resourceCulture);
            }
        }
        
        public static string ClipDuration {
            get {
                return ResourceManager.GetString("ClipDuration", resourceCulture);
            }
        }
        
        public static string ClipHandles {
            get {
                return ResourceManager.GetString("ClipHandles", resourceCulture);
            }
        }
        
        public static string ClipId {
            get {
                return ResourceManager.GetString("ClipId", resourceCulture);
            }
        }
        
        public static string ClipListAllCaps {
            get {
                return ResourceManager.GetString("ClipListAllCaps", resourceCulture);
            }
        }
        
        public static string ClipListPlayback {
            get {
                return ResourceManager.GetString("ClipListPlayback", resourceCulture);
            }
        }
        
        public static string ClipListPreviews {
            get {
                return ResourceManager.GetString("ClipListPreviews", resourceCulture);
            }
        }
        
        public static string ClipPlaylistPane {
            get {
                return ResourceManager.GetString("ClipPlaylistPane", resourceCulture);
            }
        }
        
        public static string ClipProperties {
            get {
                return ResourceManager.GetString("ClipProperties", resourceCulture);
            }
        }
        
        public static string Clips {
            get {
                return ResourceManager.GetString("Clips", resourceCulture);
            }
        }
        
        public static string ClipsLengthColon {
            get {
                return ResourceManager.GetString("ClipsLengthColon", resourceCulture);
            }
        }
        
        public static string ClipsListBrowser {
            get {
                return ResourceManager.GetString("ClipsListBrowser", resourceCulture);
            }
        }
        
        public static string ClipsPreset {
            get {
                return ResourceManager.GetString("ClipsPreset", resourceCulture);
            }
        }
        
        public static string ClipsSpace {
            get {
                return ResourceManager.GetString("ClipsSpace", resourceCulture);
            }
        }
        
        public static string Clock {
            get {
                return ResourceManager.GetString("Clock", resourceCulture);
            }
        }
        
        public static string ClockAllCaps {
            get {
                return ResourceManager.GetString("ClockAllCaps", resourceCulture);
            }
        }
        
        public static string Clone {
            get {
                return ResourceManager.GetString("Clone", resourceCulture);
            }
        }
        
        public static string Close {
            get {
                return ResourceManager.GetString("Close", resourceCulture);
            }
        }
        
        public static string CloseButton {
            get {
                return ResourceManager.GetString("CloseButton", resourceCulture);
            }
        }
        
        public static string Codec {
            get {
                return ResourceManager.GetString("Codec", resourceCulture);
            }
        }
        
        public static string CodeColon {
            get {
                return ResourceManager.GetString("CodeColon", resourceCulture);
            }
        }
        
        public static string CodecSlashProfileColon {
            get {
                return ResourceManager.GetString("CodecSlashProfileColon", resourceCulture);
            }
        }
        
        public static string Color {
            get {
                return ResourceManager.GetString("Color", resourceCulture);
            }
        }
        
        public static string Color1 {
            get {
                return ResourceManager.GetString("Color1", resourceCulture);
            }
        }
        
        public static string Color2 {
            get {
                return ResourceManager.GetString("Color2", resourceCulture);
            }
        }
        
        public static string Color3 {
            get {
                return ResourceManager.GetString("Color3", resourceCulture);
            }
        }
        
        public static string Color4 {
            get {
                return ResourceManager.GetString("Color4", resourceCulture);
            }
        }
        
        public static string ColorAllCaps {
            get {
                return ResourceManager.GetString("ColorAllCaps", resourceCulture);
            }
        }
        
        public static string ColorBalance {
            get {
                return ResourceManager.GetString("ColorBalance", resourceCulture);
            }
        }
        
        public static string ColorCycle1 {
            get {
                return ResourceManager.GetString("ColorCycle1", resourceCulture);
            }
        }
        
        public static string ColorCycle2 {
            get {
                return ResourceManager.GetString("ColorCycle2", resourceCulture);
            }
        }
        
        public static string ColorDepthColon {
            get {
                return ResourceManager.GetString("ColorDepthColon", resourceCulture);
            }
        }
        
        public static string ColorGroup {
            get {
                return ResourceManager.GetString("ColorGroup", resourceCulture);
            }
        }
        
        public static string ColorPickerDialog_Title {
            get {
                return ResourceManager.GetString("ColorPickerDialog_Title", resourceCulture);
            }
        }
        
        public static string ColorProfile {
            get {
                return ResourceManager.GetString("ColorProfile", resourceCulture);
            }
        }
        
        public static string ColorsColonAscii48 {
            get {
                return ResourceManager.GetString("ColorsColonAscii48", resourceCulture);
            }
        }
        
        public static string ColorSpace {
            get {
                return ResourceManager.GetString("ColorSpace", resourceCulture);
            }
        }
        
        public static string ColorTemperature {
            get {
                return ResourceManager.GetString("ColorTemperature", resourceCulture);
            }
        }
        
        public static string Combine2MonoTo1StereoFormatStr {
            get {
                return ResourceManager.GetString("Combine2MonoTo1StereoFormatStr", resourceCulture);
            }
        }
        
        public static string CommandBindings {
            get {
                return ResourceManager.GetString("CommandBindings", resourceCulture);
            }
        }
        
        public static string Commands {
            get {
                return ResourceManager.GetString("Commands", resourceCulture);
            }
        }
        
        public static string CommandWindow {
            get {
                return ResourceManager.GetString("CommandWindow", resourceCulture);
            }
        }
        
        public static string Comment {
            get {
                return ResourceManager.GetString("Comment", resourceCulture);
            }
        }
        
        public static string Comments {
            get {
                return ResourceManager.GetString("Comments", resourceCulture);
            }
        }
        
        public static string CommonDialog_Dialog_Warning {
            get {
                return ResourceManager.GetString("CommonDialog_Dialog_Warning", resourceCulture);
            }
        }
        
        public static string CommunicationFailurePeriod {
            get {
                return ResourceManager.GetString("CommunicationFailurePeriod", resourceCulture);
            }
        }
        
        public static string CompAllCaps {
            get {
                return ResourceManager.GetString("CompAllCaps", resourceCulture);
            }
        }
        
        public static string Company {
            get {
                return ResourceManager.GetString("Company", resourceCulture);
            }
        }
        
        public static string CompanyName {
            get {
                return ResourceManager.GetString("CompanyName", resourceCulture);
            }
        }
        
        public static string CompanyNamefieldCantBeEmpty {
            get {
                return ResourceManager.GetString("CompanyNamefieldCantBeEmpty", resourceCulture);
            }
        }
        
        public static string CompanyNameMustBeAValidFilenamePeriod {
            get {
                return ResourceManager.GetString("CompanyNameMustBeAValidFilenamePeriod", resourceCulture);
            }
        }
        
        public static string CompanyOrTeamName {
            get {
                return ResourceManager.GetString("CompanyOrTeamName", resourceCulture);
            }
        }
        
        public static string CompanySizeFieldCantBeEmpty {
            get {
                return ResourceManager.GetString("CompanySizeFieldCantBeEmpty", resourceCulture);
            }
        }
        public static string Compile {
            get {
                return ResourceManager.GetString("Compile", resourceCulture);
            }
        }
        
        public static string Complete {
            get {
                return ResourceManager.GetString("Complete", resourceCulture);
            }
        }
        
        public static string Component {
            get {
                return ResourceManager.GetString("Component", resourceCulture);
            }
        }
        
        public static string ComPort {
            get {
                return ResourceManager.GetString("ComPort", resourceCulture);
            }
        }
        
        public static string CompositeYC {
            get {
                return ResourceManager.GetString("CompositeYC", resourceCulture);
            }
        }
        
        public static string CompressorSlashLimiter {
            get {
                return ResourceManager.GetString("CompressorSlashLimiter", resourceCulture);
            }
        }
        
        public static string CompressVideoToHPeriodTwoSixFourOparenMpFourCparen {
            get {
                return ResourceManager.GetString("CompressVideoToHPeriodTwoSixFourOparenMpFourCparen", resourceCulture);
            }
        }
        
        public static string ComputerDisplayCorrection {
            get {
                return ResourceManager.GetString("ComputerDisplayCorrection", resourceCulture);
            }
        }
        
        public static string Configure {
            get {
                return ResourceManager.GetString("Configure", resourceCulture);
            }
        }
        
        public static string Configure_Advanced {
            get {
                return ResourceManager.GetString("Configure_Advanced", resourceCulture);
            }
        }
        
        public static string Configure_Custom {
            get {
                return ResourceManager.GetString("Configure_Custom", resourceCulture);
            }
        }
        
        public static string Configure_DataLink_Keys {
            get {
                return ResourceManager.GetString("Configure_DataLink_Keys", resourceCulture);
            }
        }
        
        public static string Configure_Ell {
            get {
                return ResourceManager.GetString("Configure_Ell", resourceCulture);
            }
        }
        
        public static string Configure_Flash {
            get {
                return ResourceManager.GetString("Configure_Flash", resourceCulture);
            }
        }
        
        public static string Configure_Plugin {
            get {
                return ResourceManager.GetString("Configure_Plugin", resourceCulture);
            }
        }
        
        public static string Configure_Pull {
            get {
                return ResourceManager.GetString("Configure_Pull", resourceCulture);
            }
        }
        
        public static string Configure_Push {
            get {
                return ResourceManager.GetString("Configure_Push", resourceCulture);
            }
        }
        
        public static string Configure_RTMP {
            get {
                return ResourceManager.GetString("Configure_RTMP", resourceCulture);
            }
        }

        public static string ConfigureArchiveFile {
            get {
                return ResourceManager.GetString("ConfigureArchiveFile", resourceCulture);
            }
        }
        
        public static string ConfigureCamera {
            get {
                return ResourceManager.GetString("ConfigureCamera", resourceCulture);
            }
        }
        
        public static string ConfigureCommandsellipsis {
            get {
                return ResourceManager.GetString("ConfigureCommandsellipsis", resourceCulture);
            }
        }
        
        public static string ConfigureCustomCamera {
            get {
                return ResourceManager.GetString("ConfigureCustomCamera", resourceCulture);
            }
        }
        
        public static string ConfigureDefaultDatalinkKeys {
            get {
                return ResourceManager.GetString("ConfigureDefaultDatalinkKeys", resourceCulture);
            }
        }
        
        public static string ConfigureEncoder {
            get {
                return ResourceManager.GetString("ConfigureEncoder", resourceCulture);
            }
        }
        
        public static string ConfigureGlobalVariables {
            get {
                return ResourceManager.GetString("ConfigureGlobalVariables", resourceCulture);
            }
        }
        
        public static string ConfigureGlobalVariablesellipsis {
            get {
                return ResourceManager.GetString("ConfigureGlobalVariablesellipsis", resourceCulture);
            }
        }
        
        public static string ConfigureIoConnectors {
            get {
                return ResourceManager.GetString("ConfigureIoConnectors", resourceCulture);
            }
        }
        
        public static string ConfigureJVCCamera {
            get {
                return ResourceManager.GetString("ConfigureJVCCamera", resourceCulture);
            }
        }
        
        public static string ConfigureMACAddress {
            get {
                return ResourceManager.GetString("ConfigureMACAddress", resourceCulture);
            }
        }
        
        public static string ConfigureMacrosellipsis {
            get {
                return ResourceManager.GetString("ConfigureMacrosellipsis", resourceCulture);
            }
        }
        
        public static string ConfigureNcOneISlashOConnectors {
            get {
                return ResourceManager.GetString("ConfigureNcOneISlashOConnectors", resourceCulture);
            }
        }
        
        public static string ConfigureNcTwoISlashOConnectors {
            get {
                return ResourceManager.GetString("ConfigureNcTwoISlashOConnectors", resourceCulture);
            }
        }
        
        public static string ConfigureNDIBridge {
            get {
                return ResourceManager.GetString("ConfigureNDIBridge", resourceCulture);
            }
        }
        
        public static string ConfigureNDINetworkItem {
            get {
                return ResourceManager.GetString("ConfigureNDINetworkItem", resourceCulture);
            }
        }
        
        public static string ConfigureNDIOutputGroup {
            get {
                return ResourceManager.GetString("ConfigureNDIOutputGroup", resourceCulture);
            }
        }
        
        public static string ConfigureNDIReceiveGroup {
            get {
                return ResourceManager.GetString("ConfigureNDIReceiveGroup", resourceCulture);
            }
        }
        
        public static string ConfigureNetwork {
            get {
                return ResourceManager.GetString("ConfigureNetwork", resourceCulture);
            }
        }
        
        public static string ConfigurePanasonicHandheldCamera {
            get {
                return ResourceManager.GetString("ConfigurePanasonicHandheldCamera", resourceCulture);
            }
        }
        
        public static string ConfigurePanasonicPTZCamera {
            get {
                return ResourceManager.GetString("ConfigurePanasonicPTZCamera", resourceCulture);
            }
        }
        
        public static string ConfigurePTZOpticsCamera {
            get {
                return ResourceManager.GetString("ConfigurePTZOpticsCamera", resourceCulture);
            }
        }
        
        public static string ConfigureRemoteSources {
            get {
                return ResourceManager.GetString("ConfigureRemoteSources", resourceCulture);
            }
        }
        
        public static string ConfigureSetup {
            get {
                return ResourceManager.GetString("ConfigureSetup", resourceCulture);
            }
        }
        
        public static string ConfigureShare {
            get {
                return ResourceManager.GetString("ConfigureShare", resourceCulture);
            }
        }
        
        public static string ConfigureSonyCamera {
            get {
                return ResourceManager.GetString("ConfigureSonyCamera", resourceCulture);
            }
        }
                
        public static string ConfigureSRTInput {
            get {
                return ResourceManager.GetString("ConfigureSRTInput", resourceCulture);
            }
        }
        
        public static string ConfigureStreamConnection {
            get {
                return ResourceManager.GetString("ConfigureStreamConnection", resourceCulture);
            }
        }
        
        public static string ConfigureTetraConnectors {
            get {
                return ResourceManager.GetString("ConfigureTetraConnectors", resourceCulture);
            }
        }
        
        public static string ConfigureVaddioCamera {
            get {
                return ResourceManager.GetString("ConfigureVaddioCamera", resourceCulture);
            }
        }
        
        public static string ConfigureVizEngine1 {
            get {
                return ResourceManager.GetString("ConfigureVizEngine1", resourceCulture);
            }
        }
        
        public static string ConfigureVizEngine2 {
            get {
                return ResourceManager.GetString("ConfigureVizEngine2", resourceCulture);
            }
        }
        
        public static string ConfigureSelrotoSDIISlashOConnectors {
            get {
                return ResourceManager.GetString("ConfigureSelrotoSDIISlashOConnectors", resourceCulture);
            }
        }

        public static string ConfigureWebstreamFile {
            get {
                return ResourceManager.GetString("ConfigureWebstreamFile", resourceCulture);
            }
        }
        
        public static string ConfirmStreamInstallMsg {
            get {
                return ResourceManager.GetString("ConfirmStreamInstallMsg", resourceCulture);
            }
        }
        
        public static string Connect {
            get {
                return ResourceManager.GetString("Connect", resourceCulture);
            }
        }
        
        public static string Connecting {
            get {
                return ResourceManager.GetString("Connecting", resourceCulture);
            }
        }
        
        public static string Connection {
            get {
                return ResourceManager.GetString("Connection", resourceCulture);
            }
        }
        
        public static string Connection_Name {
            get {
                return ResourceManager.GetString("Connection_Name", resourceCulture);
            }
        }
        
        public static string Connectionconfigurationwindow {
            get {
                return ResourceManager.GetString("Connectionconfigurationwindow", resourceCulture);
            }
        }
        
        public static string ConnectionLostPeriodAborted {
            get {
                return ResourceManager.GetString("ConnectionLostPeriodAborted", resourceCulture);
            }
        }
        
        public static string ConnectionName {
            get {
                return ResourceManager.GetString("ConnectionName", resourceCulture);
            }
        }
        
        public static string ConnectionRefusedByServer {
            get {
                return ResourceManager.GetString("ConnectionRefusedByServer", resourceCulture);
            }
        }
        
        public static string ConnectionToServerTimedOut {
            get {
                return ResourceManager.GetString("ConnectionToServerTimedOut", resourceCulture);
            }
        }
        
        public static string ConnectionType {
            get {
                return ResourceManager.GetString("ConnectionType", resourceCulture);
            }
        }
        
        public static string Connectors {
            get {
                return ResourceManager.GetString("Connectors", resourceCulture);
            }
        }
        
        public static string ConnectRemoteSRT {
            get {
                return ResourceManager.GetString("ConnectRemoteSRT", resourceCulture);
            }
        }
        
        public static string ContactingRemoteMachine {
            get {
                return ResourceManager.GetString("ContactingRemoteMachine", resourceCulture);
            }
        }
        
        public static string ContactingRemoteTricaster {
            get {
                return ResourceManager.GetString("ContactingRemoteTricaster", resourceCulture);
            }
        }
        
        public static string Content01 {
            get {
                return ResourceManager.GetString("Content01", resourceCulture);
            }
        }
        
        public static string ContentSave {
            get {
                return ResourceManager.GetString("ContentSave", resourceCulture);
            }
        }
        
        public static string ContentSaveAsEllipsis {
            get {
                return ResourceManager.GetString("ContentSaveAsEllipsis", resourceCulture);
            }
        }
        
        public static string Continue {
            get {
                return ResourceManager.GetString("Continue", resourceCulture);
            }
        }
        
        public static string ContinueWithout {
            get {
                return ResourceManager.GetString("ContinueWithout", resourceCulture);
            }
        }
        
        public static string Contrast {
            get {
                return ResourceManager.GetString("Contrast", resourceCulture);
            }
        }
  
    }
}
