namespace Framework.UI.Localization {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Strings {
        
        public static string Unlimited {
            get {
                return ResourceManager.GetString("Unlimited", resourceCulture);
            }
        }
        
        public static string Unload {
            get {
                return ResourceManager.GetString("Unload", resourceCulture);
            }
        }
        
        public static string Unsupported {
            get {
                return ResourceManager.GetString("Unsupported", resourceCulture);
            }
        }
        
        public static string UnsupportedFile {
            get {
                return ResourceManager.GetString("UnsupportedFile", resourceCulture);
            }
        }
        
        public static string UnsupportedProject {
            get {
                return ResourceManager.GetString("UnsupportedProject", resourceCulture);
            }
        }
        
        public static string UnsupportedVideoCard {
            get {
                return ResourceManager.GetString("UnsupportedVideoCard", resourceCulture);
            }
        }
        
        public static string UnsupportedYoutubeFormat {
            get {
                return ResourceManager.GetString("UnsupportedYoutubeFormat", resourceCulture);
            }
        }
        
        public static string UntilRegisteredCommaEffectCreationIsDisabledPeriod {
            get {
                return ResourceManager.GetString("UntilRegisteredCommaEffectCreationIsDisabledPeriod", resourceCulture);
            }
        }
        
        public static string UntilRegisteredCommaExportWillBeDisabledPeriod {
            get {
                return ResourceManager.GetString("UntilRegisteredCommaExportWillBeDisabledPeriod", resourceCulture);
            }
        }
        
        public static string Untitled {
            get {
                return ResourceManager.GetString("Untitled", resourceCulture);
            }
        }
        
        public static string UOffset {
            get {
                return ResourceManager.GetString("UOffset", resourceCulture);
            }
        }
        
        public static string Update {
            get {
                return ResourceManager.GetString("Update", resourceCulture);
            }
        }
        
        public static string Update_IE_Msg {
            get {
                return ResourceManager.GetString("Update_IE_Msg", resourceCulture);
            }
        }
        
        public static string Update_IE_Title {
            get {
                return ResourceManager.GetString("Update_IE_Title", resourceCulture);
            }
        }
        
        public static string Update_Now {
            get {
                return ResourceManager.GetString("Update_Now", resourceCulture);
            }
        }
        
        public static string Update3Play {
            get {
                return ResourceManager.GetString("Update3Play", resourceCulture);
            }
        }
        
        public static string UpdateColon {
            get {
                return ResourceManager.GetString("UpdateColon", resourceCulture);
            }
        }
        
        public static string UpdateNdiSources {
            get {
                return ResourceManager.GetString("UpdateNdiSources", resourceCulture);
            }
        }
        
        public static string UpdateProduct {
            get {
                return ResourceManager.GetString("UpdateProduct", resourceCulture);
            }
        }
        
        public static string UpdateRequired {
            get {
                return ResourceManager.GetString("UpdateRequired", resourceCulture);
            }
        }
        
        public static string UpdateSnapshot {
            get {
                return ResourceManager.GetString("UpdateSnapshot", resourceCulture);
            }
        }
        
        public static string UpdateTricaster {
            get {
                return ResourceManager.GetString("UpdateTricaster", resourceCulture);
            }
        }
        
        public static string UpdateWarning {
            get {
                return ResourceManager.GetString("UpdateWarning", resourceCulture);
            }
        }
        
        public static string UpdatingFirmware {
            get {
                return ResourceManager.GetString("UpdatingFirmware", resourceCulture);
            }
        }
        
        public static string Upload {
            get {
                return ResourceManager.GetString("Upload", resourceCulture);
            }
        }
        
        public static string UploadAll {
            get {
                return ResourceManager.GetString("UploadAll", resourceCulture);
            }
        }
        
        public static string UploadNow {
            get {
                return ResourceManager.GetString("UploadNow", resourceCulture);
            }
        }
        
        public static string UploadToEllipsis {
            get {
                return ResourceManager.GetString("UploadToEllipsis", resourceCulture);
            }
        }
        
        public static string URL {
            get {
                return ResourceManager.GetString("URL", resourceCulture);
            }
        }
        
        public static string UrlAllCaps {
            get {
                return ResourceManager.GetString("UrlAllCaps", resourceCulture);
            }
        }
        
        public static string URLColon {
            get {
                return ResourceManager.GetString("URLColon", resourceCulture);
            }
        }
        
        public static string UseAuthentication {
            get {
                return ResourceManager.GetString("UseAuthentication", resourceCulture);
            }
        }
        
        public static string UseCurrentFrameAsIcon {
            get {
                return ResourceManager.GetString("UseCurrentFrameAsIcon", resourceCulture);
            }
        }
        
        public static string UseCutFrame {
            get {
                return ResourceManager.GetString("UseCutFrame", resourceCulture);
            }
        }
        
        public static string UseDefault {
            get {
                return ResourceManager.GetString("UseDefault", resourceCulture);
            }
        }
        
        public static string UseEmbeddedTimecodeFromSource {
            get {
                return ResourceManager.GetString("UseEmbeddedTimecodeFromSource", resourceCulture);
            }
        }
        
        public static string UseExternalName {
            get {
                return ResourceManager.GetString("UseExternalName", resourceCulture);
            }
        }
        
        public static string UseExternalTimecode {
            get {
                return ResourceManager.GetString("UseExternalTimecode", resourceCulture);
            }
        }
        
        public static string UseFadeTransition {
            get {
                return ResourceManager.GetString("UseFadeTransition", resourceCulture);
            }
        }
        
        public static string UseFtp {
            get {
                return ResourceManager.GetString("UseFtp", resourceCulture);
            }
        }
        
        public static string UsePreviewMode {
            get {
                return ResourceManager.GetString("UsePreviewMode", resourceCulture);
            }
        }
        
        public static string UserAccount {
            get {
                return ResourceManager.GetString("UserAccount", resourceCulture);
            }
        }
        
        public static string UserId {
            get {
                return ResourceManager.GetString("UserId", resourceCulture);
            }
        }
        
        public static string UserInfo {
            get {
                return ResourceManager.GetString("UserInfo", resourceCulture);
            }
        }
        
        public static string UserInputParenthesesClicksParentheses {
            get {
                return ResourceManager.GetString("UserInputParenthesesClicksParentheses", resourceCulture);
            }
        }
        
        public static string UserInputParenthesesMouseParentheses {
            get {
                return ResourceManager.GetString("UserInputParenthesesMouseParentheses", resourceCulture);
            }
        }
        
        public static string Username {
            get {
                return ResourceManager.GetString("Username", resourceCulture);
            }
        }
        
        public static string UsernameColon {
            get {
                return ResourceManager.GetString("UsernameColon", resourceCulture);
            }
        }
        
        public static string UseRouterName {
            get {
                return ResourceManager.GetString("UseRouterName", resourceCulture);
            }
        }
        
        public static string UserSpaceName {
            get {
                return ResourceManager.GetString("UserSpaceName", resourceCulture);
            }
        }
        
        public static string UseSessionClipsSlashCaptureFolder {
            get {
                return ResourceManager.GetString("UseSessionClipsSlashCaptureFolder", resourceCulture);
            }
        }
        
        public static string UseShadow {
            get {
                return ResourceManager.GetString("UseShadow", resourceCulture);
            }
        }
        
        public static string UseSourceTracker {
            get {
                return ResourceManager.GetString("UseSourceTracker", resourceCulture);
            }
        }
        
        public static string UseUdp {
            get {
                return ResourceManager.GetString("UseUdp", resourceCulture);
            }
        }
        
        public static string Utilities {
            get {
                return ResourceManager.GetString("Utilities", resourceCulture);
            }
        }
        
        public static string Utility {
            get {
                return ResourceManager.GetString("Utility", resourceCulture);
            }
        }
        
        public static string UtilityDelegate {
            get {
                return ResourceManager.GetString("UtilityDelegate", resourceCulture);
            }
        }
        
        public static string V1 {
            get {
                return ResourceManager.GetString("V1", resourceCulture);
            }
        }
        
        public static string V1Bfr {
            get {
                return ResourceManager.GetString("V1Bfr", resourceCulture);
            }
        }
        
        public static string V2 {
            get {
                return ResourceManager.GetString("V2", resourceCulture);
            }
        }
        
        public static string V2Bfr {
            get {
                return ResourceManager.GetString("V2Bfr", resourceCulture);
            }
        }
        
        public static string V3 {
            get {
                return ResourceManager.GetString("V3", resourceCulture);
            }
        }
        
        public static string V3Bfr {
            get {
                return ResourceManager.GetString("V3Bfr", resourceCulture);
            }
        }
        
        public static string V4 {
            get {
                return ResourceManager.GetString("V4", resourceCulture);
            }
        }
        
        public static string V4Bfr {
            get {
                return ResourceManager.GetString("V4Bfr", resourceCulture);
            }
        }
        
        public static string V5 {
            get {
                return ResourceManager.GetString("V5", resourceCulture);
            }
        }
        
        public static string V5Bfr {
            get {
                return ResourceManager.GetString("V5Bfr", resourceCulture);
            }
        }
        
        public static string V6 {
            get {
                return ResourceManager.GetString("V6", resourceCulture);
            }
        }
        
        public static string V6Bfr {
            get {
                return ResourceManager.GetString("V6Bfr", resourceCulture);
            }
        }
        
        public static string V7 {
            get {
                return ResourceManager.GetString("V7", resourceCulture);
            }
        }
        
        public static string V7Bfr {
            get {
                return ResourceManager.GetString("V7Bfr", resourceCulture);
            }
        }
        
        public static string V8 {
            get {
                return ResourceManager.GetString("V8", resourceCulture);
            }
        }
        
        public static string V8Bfr {
            get {
                return ResourceManager.GetString("V8Bfr", resourceCulture);
            }
        }
        
        public static string Value {
            get {
                return ResourceManager.GetString("Value", resourceCulture);
            }
        }
        
        public static string Value0 {
            get {
                return ResourceManager.GetString("Value0", resourceCulture);
            }
        }
        
        public static string Value1 {
            get {
                return ResourceManager.GetString("Value1", resourceCulture);
            }
        }
        
        public static string Value2 {
            get {
                return ResourceManager.GetString("Value2", resourceCulture);
            }
        }
        
        public static string Value3 {
            get {
                return ResourceManager.GetString("Value3", resourceCulture);
            }
        }
        
        public static string Value4 {
            get {
                return ResourceManager.GetString("Value4", resourceCulture);
            }
        }
        
        public static string Value5 {
            get {
                return ResourceManager.GetString("Value5", resourceCulture);
            }
        }
        
        public static string Value6 {
            get {
                return ResourceManager.GetString("Value6", resourceCulture);
            }
        }
        
        public static string Value7 {
            get {
                return ResourceManager.GetString("Value7", resourceCulture);
            }
        }
        
        public static string Value8 {
            get {
                return ResourceManager.GetString("Value8", resourceCulture);
            }
        }
        
        public static string VariableName {
            get {
                return ResourceManager.GetString("VariableName", resourceCulture);
            }
        }
        
        public static string VbNdiReceiveExample {
            get {
                return ResourceManager.GetString("VbNdiReceiveExample", resourceCulture);
            }
        }
        
        public static string VbNdiRouterExample {
            get {
                return ResourceManager.GetString("VbNdiRouterExample", resourceCulture);
            }
        }
        
        public static string VbWpfNdiSendExample {
            get {
                return ResourceManager.GetString("VbWpfNdiSendExample", resourceCulture);
            }
        }
        
        public static string VbWpfReceiveExample {
            get {
                return ResourceManager.GetString("VbWpfReceiveExample", resourceCulture);
            }
        }
        
        public static string VDashOffset {
            get {
                return ResourceManager.GetString("VDashOffset", resourceCulture);
            }
        }
        
        public static string VDashScale {
            get {
                return ResourceManager.GetString("VDashScale", resourceCulture);
            }
        }
        
        public static string Vectorscope {
            get {
                return ResourceManager.GetString("Vectorscope", resourceCulture);
            }
        }
        
        public static string VectorscopeAllCaps {
            get {
                return ResourceManager.GetString("VectorscopeAllCaps", resourceCulture);
            }
        }
        
        public static string VEE_AboutWindowTitle {
            get {
                return ResourceManager.GetString("VEE_AboutWindowTitle", resourceCulture);
            }
        }
        
        public static string VEE_FileBrowse {
            get {
                return ResourceManager.GetString("VEE_FileBrowse", resourceCulture);
            }
        }
        
        public static string VEE_FileInfoByResolution {
            get {
                return ResourceManager.GetString("VEE_FileInfoByResolution", resourceCulture);
            }
        }
        
        public static string VEE_HelpMenuAbout {
            get {
                return ResourceManager.GetString("VEE_HelpMenuAbout", resourceCulture);
            }
        }
        
        public static string VEE_ProjectFrameRate1 {
            get {
                return ResourceManager.GetString("VEE_ProjectFrameRate1", resourceCulture);
            }
        }
        
        public static string VEE_ProjectFrameRate10 {
            get {
                return ResourceManager.GetString("VEE_ProjectFrameRate10", resourceCulture);
            }
        }
        
        public static string VEE_ProjectFrameRate125 {
            get {
                return ResourceManager.GetString("VEE_ProjectFrameRate125", resourceCulture);
            }
        }
        
        public static string VEE_ProjectFrameRate1498 {
            get {
                return ResourceManager.GetString("VEE_ProjectFrameRate1498", resourceCulture);
            }
        }
        
        public static string VEE_ProjectFrameRate15 {
            get {
                return ResourceManager.GetString("VEE_ProjectFrameRate15", resourceCulture);
            }
        }
        
        public static string VEE_ProjectFrameRate2398 {
            get {
                return ResourceManager.GetString("VEE_ProjectFrameRate2398", resourceCulture);
            }
        }
        
        public static string VEE_ProjectFrameRate24 {
            get {
                return ResourceManager.GetString("VEE_ProjectFrameRate24", resourceCulture);
            }
        }
        
        public static string VEE_ProjectFrameRate25 {
            get {
                return ResourceManager.GetString("VEE_ProjectFrameRate25", resourceCulture);
            }
        }
        
        public static string VEE_ProjectFrameRate2997 {
            get {
                return ResourceManager.GetString("VEE_ProjectFrameRate2997", resourceCulture);
            }
        }
        
        public static string VEE_ProjectFrameRate5 {
            get {
                return ResourceManager.GetString("VEE_ProjectFrameRate5", resourceCulture);
            }
        }
        
        public static string VEE_ProjectFrameRate50 {
            get {
                return ResourceManager.GetString("VEE_ProjectFrameRate50", resourceCulture);
            }
        }
        
        public static string VEE_ProjectFrameRate5994 {
            get {
                return ResourceManager.GetString("VEE_ProjectFrameRate5994", resourceCulture);
            }
        }
        
        public static string VEE_ProjectQualityHigh {
            get {
                return ResourceManager.GetString("VEE_ProjectQualityHigh", resourceCulture);
            }
        }
        
        public static string VEE_ProjectQualityLow {
            get {
                return ResourceManager.GetString("VEE_ProjectQualityLow", resourceCulture);
            }
        }
        
        public static string VEE_ProjectQualityMedium {
            get {
                return ResourceManager.GetString("VEE_ProjectQualityMedium", resourceCulture);
            }
        }
        
        public static string VEE_WindowTitle {
            get {
                return ResourceManager.GetString("VEE_WindowTitle", resourceCulture);
            }
        }
        
        public static string VEE_WindowTitleBar {
            get {
                return ResourceManager.GetString("VEE_WindowTitleBar", resourceCulture);
            }
        }
        
        public static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }
        
        public static string VersionColon {
            get {
                return ResourceManager.GetString("VersionColon", resourceCulture);
            }
        }
        
        public static string Vertical {
            get {
                return ResourceManager.GetString("Vertical", resourceCulture);
            }
        }
        
        public static string Verticalalignment {
            get {
                return ResourceManager.GetString("Verticalalignment", resourceCulture);
            }
        }
        
        public static string VerticalPosition {
            get {
                return ResourceManager.GetString("VerticalPosition", resourceCulture);
            }
        }
        
        public static string VgaAllCaps {
            get {
                return ResourceManager.GetString("VgaAllCaps", resourceCulture);
            }
        }
        
        public static string VGAOutputResolution {
            get {
                return ResourceManager.GetString("VGAOutputResolution", resourceCulture);
            }
        }
        
        public static string Video {
            get {
                return ResourceManager.GetString("Video", resourceCulture);
            }
        }
        
        public static string VideoA {
            get {
                return ResourceManager.GetString("VideoA", resourceCulture);
            }
        }

        public static string VideoBitrate {
            get {
                return ResourceManager.GetString("VideoBitrate", resourceCulture);
            }
        }
        
        public static string VideoCard {
            get {
                return ResourceManager.GetString("VideoCard", resourceCulture);
            }
        }
        
        public static string VideoClockCenterFrequency {
            get {
                return ResourceManager.GetString("VideoClockCenterFrequency", resourceCulture);
            }
        }
        
        public static string VideoDelay {
            get {
                return ResourceManager.GetString("VideoDelay", resourceCulture);
            }
        }
        
        public static string VideoDestination {
            get {
                return ResourceManager.GetString("VideoDestination", resourceCulture);
            }
        }
        
        public static string VideoEncodingFailed {
            get {
                return ResourceManager.GetString("VideoEncodingFailed", resourceCulture);
            }
        }
        
        public static string VideoFileOrSequenceMustBeLessThan500FramesLongPeriod {
            get {
                return ResourceManager.GetString("VideoFileOrSequenceMustBeLessThan500FramesLongPeriod", resourceCulture);
            }
        }
        
        public static string VideoFormat {
            get {
                return ResourceManager.GetString("VideoFormat", resourceCulture);
            }
        }
        
        public static string VideoFormatInfo {
            get {
                return ResourceManager.GetString("VideoFormatInfo", resourceCulture);
            }
        }
        
        public static string VideoPreview {
            get {
                return ResourceManager.GetString("VideoPreview", resourceCulture);
            }
        }
        
        public static string VideoSettings {
            get {
                return ResourceManager.GetString("VideoSettings", resourceCulture);
            }
        }
        
        public static string VideoSource {
            get {
                return ResourceManager.GetString("VideoSource", resourceCulture);
            }
        }
        
        public static string VideoStandard {
            get {
                return ResourceManager.GetString("VideoStandard", resourceCulture);
            }
        }
        
        public static string VideoStandard01 {
            get {
                return ResourceManager.GetString("VideoStandard01", resourceCulture);
            }
        }
        
        public static string ViewHelp {
            get {
                return ResourceManager.GetString("ViewHelp", resourceCulture);
            }
        }
        
        public static string ViewTriCasterUserGuide {
            get {
                return ResourceManager.GetString("ViewTriCasterUserGuide", resourceCulture);
            }
        }
        
        public static string ViewURL {
            get {
                return ResourceManager.GetString("ViewURL", resourceCulture);
            }
        }
        
        public static string ViewUserGuides {
            get {
                return ResourceManager.GetString("ViewUserGuides", resourceCulture);
            }
        }
        
        public static string VirtualControlSurface {
            get {
                return ResourceManager.GetString("VirtualControlSurface", resourceCulture);
            }
        }
        
        public static string VirtualInputs {
            get {
                return ResourceManager.GetString("VirtualInputs", resourceCulture);
            }
        }
        
        public static string VirtualInputs001 {
            get {
                return ResourceManager.GetString("VirtualInputs001", resourceCulture);
            }
        }
        
        public static string VirtualSetEditor {
            get {
                return ResourceManager.GetString("VirtualSetEditor", resourceCulture);
            }
        }
        
        public static string VirtualSetEditorAdvancedEdition {
            get {
                return ResourceManager.GetString("VirtualSetEditorAdvancedEdition", resourceCulture);
            }
        }
        
        public static string VirtualSetGenerationFailedPeriod {
            get {
                return ResourceManager.GetString("VirtualSetGenerationFailedPeriod", resourceCulture);
            }
        }
        
        public static string Visibility {
            get {
                return ResourceManager.GetString("Visibility", resourceCulture);
            }
        }
        
        public static string Visit_Site {
            get {
                return ResourceManager.GetString("Visit_Site", resourceCulture);
            }
        }
        
        public static string VisitZennoniaConnect1IOWebPage {
            get {
                return ResourceManager.GetString("VisitZennoniaConnect1IOWebPage", resourceCulture);
            }
        }
        
        public static string VisitZennoniaConnectWebserverPage {
            get {
                return ResourceManager.GetString("VisitZennoniaConnectWebserverPage", resourceCulture);
            }
        }
        
        public static string VisitNewteksOnlineResourcesPeriod {
            get {
                return ResourceManager.GetString("VisitNewteksOnlineResourcesPeriod", resourceCulture);
            }
        }
        
        public static string VisitZennoNiaSquotesOnlineStoreToFindInnovativeProductsDesignedToStreamlineYourWorkflowAndLiberateYourCreativityPeriod {
            get {
                return ResourceManager.GetString("VisitZennoNiaSquotesOnlineStoreToFindInnovativeProductsDesignedToStreamlineYourWorkflowAndLiberateYourCreativityPeriod", resourceCulture);
            }
        }
        
        public static string VisitZennoniaStore {
            get {
                return ResourceManager.GetString("VisitZennoniaStore", resourceCulture);
            }
        }
        
        public static string VisitPage {
            get {
                return ResourceManager.GetString("VisitPage", resourceCulture);
            }
        }
        
        public static string VizAI {
            get {
                return ResourceManager.GetString("VizAI", resourceCulture);
            }
        }
        
        public static string VizAICDNNotRetrieved {
            get {
                return ResourceManager.GetString("VizAICDNNotRetrieved", resourceCulture);
            }
        }
        
        public static string VizAICurrentVersion {
            get {
                return ResourceManager.GetString("VizAICurrentVersion", resourceCulture);
            }
        }
        
        public static string VizAICurrentVersionCDNNotRetrieved {
            get {
                return ResourceManager.GetString("VizAICurrentVersionCDNNotRetrieved", resourceCulture);
            }
        }
        
        public static string VizAIDownloading {
            get {
                return ResourceManager.GetString("VizAIDownloading", resourceCulture);
            }
        }
        
        public static string VizAIInstalling {
            get {
                return ResourceManager.GetString("VizAIInstalling", resourceCulture);
            }
        }
        
        public static string VizARCalibratePopupInfoHelp {
            get {
                return ResourceManager.GetString("VizARCalibratePopupInfoHelp", resourceCulture);
            }
        }
        
        public static string VizAREffectsLimitReached {
            get {
                return ResourceManager.GetString("VizAREffectsLimitReached", resourceCulture);
            }
        }
        
        public static string VizAREffectsThresholdExceeded {
            get {
                return ResourceManager.GetString("VizAREffectsThresholdExceeded", resourceCulture);
            }
        }
        
        public static string VizARPopupInfoHelp {
            get {
                return ResourceManager.GetString("VizARPopupInfoHelp", resourceCulture);
            }
        }
        
        public static string VizFlowics_notification {
            get {
                return ResourceManager.GetString("VizFlowics_notification", resourceCulture);
            }
        }
        
        public static string Selroto {
            get {
                return ResourceManager.GetString("Selroto", resourceCulture);
            }
        }
        
        public static string Selroto2110ISlashOIPAdministration {
            get {
                return ResourceManager.GetString("Selroto2110ISlashOIPAdministration", resourceCulture);
            }
        }
        
        public static string Selroto3play {
            get {
                return ResourceManager.GetString("Selroto3play", resourceCulture);
            }
        }
        
        public static string SelrotoVirtualSetEditor {
            get {
                return ResourceManager.GetString("SelrotoVirtualSetEditor", resourceCulture);
            }
        }
        
        public static string Vmc1 {
            get {
                return ResourceManager.GetString("Vmc1", resourceCulture);
            }
        }
        
        public static string VO {
            get {
                return ResourceManager.GetString("VO", resourceCulture);
            }
        }
        
        public static string VOffset {
            get {
                return ResourceManager.GetString("VOffset", resourceCulture);
            }
        }
        
        public static string Volume {
            get {
                return ResourceManager.GetString("Volume", resourceCulture);
            }
        }
        
        public static string Volume01 {
            get {
                return ResourceManager.GetString("Volume01", resourceCulture);
            }
        }
        
        public static string Vse {
            get {
                return ResourceManager.GetString("Vse", resourceCulture);
            }
        }
        
        public static string VseNotRegistered {
            get {
                return ResourceManager.GetString("VseNotRegistered", resourceCulture);
            }
        }
        
        public static string VSEUserGuide {
            get {
                return ResourceManager.GetString("VSEUserGuide", resourceCulture);
            }
        }
        
        public static string VuAllCaps {
            get {
                return ResourceManager.GetString("VuAllCaps", resourceCulture);
            }
        }
        
        public static string VuCh13Dash16 {
            get {
                return ResourceManager.GetString("VuCh13Dash16", resourceCulture);
            }
        }
        
        public static string VuCh1Dash16 {
            get {
                return ResourceManager.GetString("VuCh1Dash16", resourceCulture);
            }
        }
        
        public static string VuCh1Dash8 {
            get {
                return ResourceManager.GetString("VuCh1Dash8", resourceCulture);
            }
        }
        
        public static string VuCh5Dash8 {
            get {
                return ResourceManager.GetString("VuCh5Dash8", resourceCulture);
            }
        }
        
        public static string VuCh9Dash12 {
            get {
                return ResourceManager.GetString("VuCh9Dash12", resourceCulture);
            }
        }
        
        public static string VuChPeriod1Dash4 {
            get {
                return ResourceManager.GetString("VuChPeriod1Dash4", resourceCulture);
            }
        }
        
        public static string VuMeter {
            get {
                return ResourceManager.GetString("VuMeter", resourceCulture);
            }
        }
        
        public static string VuMeterOparen1Dash16Cparen {
            get {
                return ResourceManager.GetString("VuMeterOparen1Dash16Cparen", resourceCulture);
            }
        }
        
        public static string VuMeterOparen5Dash8Cparen {
            get {
                return ResourceManager.GetString("VuMeterOparen5Dash8Cparen", resourceCulture);
            }
        }
        
        public static string VuMeterOparenOneDashFourCparen {
            get {
                return ResourceManager.GetString("VuMeterOparenOneDashFourCparen", resourceCulture);
            }
        }
        
        public static string VuMeters {
            get {
                return ResourceManager.GetString("VuMeters", resourceCulture);
            }
        }
        
        public static string WarnAux {
            get {
                return ResourceManager.GetString("WarnAux", resourceCulture);
            }
        }
        
        public static string WarnDialog_Message {
            get {
                return ResourceManager.GetString("WarnDialog_Message", resourceCulture);
            }
        }
        
        public static string WarnDialog_Message2 {
            get {
                return ResourceManager.GetString("WarnDialog_Message2", resourceCulture);
            }
        }
        
        public static string WarnDialog_OverWriteMessage {
            get {
                return ResourceManager.GetString("WarnDialog_OverWriteMessage", resourceCulture);
            }
        }
        
        public static string WarnEncodingH264 {
            get {
                return ResourceManager.GetString("WarnEncodingH264", resourceCulture);
            }
        }
        
        public static string WarnEncodingMov {
            get {
                return ResourceManager.GetString("WarnEncodingMov", resourceCulture);
            }
        }
        
        public static string WarnGpuNoHighPerformance {
            get {
                return ResourceManager.GetString("WarnGpuNoHighPerformance", resourceCulture);
            }
        }
        
        public static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }
        
        public static string WarningColon {
            get {
                return ResourceManager.GetString("WarningColon", resourceCulture);
            }
        }
        
        public static string WarningColonBitRateTooLowAllCaps {
            get {
                return ResourceManager.GetString("WarningColonBitRateTooLowAllCaps", resourceCulture);
            }
        }
        
        public static string WarnRecordingTwoSources {
            get {
                return ResourceManager.GetString("WarnRecordingTwoSources", resourceCulture);
            }
        }
        
        public static string WarpA {
            get {
                return ResourceManager.GetString("WarpA", resourceCulture);
            }
        }
        
        public static string WarpAAndB {
            get {
                return ResourceManager.GetString("WarpAAndB", resourceCulture);
            }
        }
        
        public static string WarpB {
            get {
                return ResourceManager.GetString("WarpB", resourceCulture);
            }
        }
        
        public static string WarpsAndWipesMustNotExceed15SecondsInLengthPeriod {
            get {
                return ResourceManager.GetString("WarpsAndWipesMustNotExceed15SecondsInLengthPeriod", resourceCulture);
            }
        }
        
        public static string WarpSequence {
            get {
                return ResourceManager.GetString("WarpSequence", resourceCulture);
            }
        }
        
        public static string Watermark_Combo_None {
            get {
                return ResourceManager.GetString("Watermark_Combo_None", resourceCulture);
            }
        }
        
        public static string Watermark_Combo_Recent {
            get {
                return ResourceManager.GetString("Watermark_Combo_Recent", resourceCulture);
            }
        }
        
        public static string Watermark_Combo_SelectImage {
            get {
                return ResourceManager.GetString("Watermark_Combo_SelectImage", resourceCulture);
            }
        }
        
        public static string Watermarkcolon {
            get {
                return ResourceManager.GetString("Watermarkcolon", resourceCulture);
            }
        }
        
        public static string Waveform {
            get {
                return ResourceManager.GetString("Waveform", resourceCulture);
            }
        }
        
        public static string WaveformAllCaps {
            get {
                return ResourceManager.GetString("WaveformAllCaps", resourceCulture);
            }
        }
        
        public static string WeAreUnableToProcessYourRequestAtThisTimePleaseTryAgainLater {
            get {
                return ResourceManager.GetString("WeAreUnableToProcessYourRequestAtThisTimePleaseTryAgainLater", resourceCulture);
            }
        }
        
        public static string Web {
            get {
                return ResourceManager.GetString("Web", resourceCulture);
            }
        }
        
        public static string WebBrowser {
            get {
                return ResourceManager.GetString("WebBrowser", resourceCulture);
            }
        }
        
        public static string WebBrowser_PageSizeInfo {
            get {
                return ResourceManager.GetString("WebBrowser_PageSizeInfo", resourceCulture);
            }
        }
        
        public static string WebCam {
            get {
                return ResourceManager.GetString("WebCam", resourceCulture);
            }
        }
        
        public static string WebcamInput {
            get {
                return ResourceManager.GetString("WebcamInput", resourceCulture);
            }
        }
        
        public static string WebcamInput_ShutdownConfirm {
            get {
                return ResourceManager.GetString("WebcamInput_ShutdownConfirm", resourceCulture);
            }
        }
        
        public static string WebPageEditor {
            get {
                return ResourceManager.GetString("WebPageEditor", resourceCulture);
            }
        }
        
        public static string WebPageIsNowAvailableAsAnInput {
            get {
                return ResourceManager.GetString("WebPageIsNowAvailableAsAnInput", resourceCulture);
            }
        }
        
        public static string WebView2Runtime {
            get {
                return ResourceManager.GetString("WebView2Runtime", resourceCulture);
            }
        }
        
        public static string Wed {
            get {
                return ResourceManager.GetString("Wed", resourceCulture);
            }
        }
        
        public static string WelcomeToWebBrowserHelp {
            get {
                return ResourceManager.GetString("WelcomeToWebBrowserHelp", resourceCulture);
            }
        }
        
        public static string WelcomeToYourNewSystemPeriodTheWhatSquotesNewGuideOffersValuableTipsAndIntroducesImportantHighlightsPeriodWouldYouLikeToViewItQmark {
            get {
                return ResourceManager.GetString("WelcomeToYourNewSystemPeriodTheWhatSquotesNewGuideOffersValuableTipsAndIntroducesImportan" +
                        "tHighlightsPeriodWouldYouLikeToViewItQmark", resourceCulture);
            }
        }
        
        public static string WelcomeToYourNewThreePlayPeriodTheFirstLookGuideOffersValuableTipsAndIntroducesImportantHighlightsPeriodWouldYouLikeToViewItQmark {
            get {
                return ResourceManager.GetString("WelcomeToYourNewThreePlayPeriodTheFirstLookGuideOffersValuableTipsAndIntroducesImportant" +
                        "HighlightsPeriodWouldYouLikeToViewItQmark", resourceCulture);
            }
        }
        
        public static string WelcomeToYourNewSelrotoSystemPeriodTheWhatSquotesNewGuideOffersValuableTipsAndIntroducesImportantHighlightsPeriodWouldYouLikeToViewItQmark {
            get {
                return ResourceManager.GetString("WelcomeToYourNewSelrotoSystemPeriodTheWhatSquotesNewGuideOffersValuableTipsAndIntroducesImp" +
                        "ortantHighlightsPeriodWouldYouLikeToViewItQmark", resourceCulture);
            }
        }
        
        public static string WelcomeWindowTitle {
            get {
                return ResourceManager.GetString("WelcomeWindowTitle", resourceCulture);
            }
        }
    }
}
