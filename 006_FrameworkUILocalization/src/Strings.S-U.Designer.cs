namespace Framework.UI.Localization {
    using System;
    
    
    public partial class Strings {
        
        public static string SupplementalAudioDeviceNotification {
            get {
                return ResourceManager.GetString("SupplementalAudioDeviceNotification", resourceCulture);
            }
        }
        
        public static string SupplementalOutputDevice {
            get {
                return ResourceManager.GetString("SupplementalOutputDevice", resourceCulture);
            }
        }
        
        public static string Surface {
            get {
                return ResourceManager.GetString("Surface", resourceCulture);
            }
        }
        
        public static string SurfaceConfiguration {
            get {
                return ResourceManager.GetString("SurfaceConfiguration", resourceCulture);
            }
        }
        
        public static string SurfaceConfigurationHelp2Stripe {
            get {
                return ResourceManager.GetString("SurfaceConfigurationHelp2Stripe", resourceCulture);
            }
        }
        
        public static string SurfaceConfigurationHelp4Stripe {
            get {
                return ResourceManager.GetString("SurfaceConfigurationHelp4Stripe", resourceCulture);
            }
        }
        
        public static string SwapPrimaryMonitor {
            get {
                return ResourceManager.GetString("SwapPrimaryMonitor", resourceCulture);
            }
        }
        
        public static string Switcher {
            get {
                return ResourceManager.GetString("Switcher", resourceCulture);
            }
        }
        
        public static string SwitcherButton {
            get {
                return ResourceManager.GetString("SwitcherButton", resourceCulture);
            }
        }
        
        public static string SwitcherErrorVizAiCorePlugin {
            get {
                return ResourceManager.GetString("SwitcherErrorVizAiCorePlugin", resourceCulture);
            }
        }
        
        public static string SwitcherErrorVizAiNvVFXPlugin {
            get {
                return ResourceManager.GetString("SwitcherErrorVizAiNvVFXPlugin", resourceCulture);
            }
        }
        
        public static string SwitcherErrorVizAiPoseTrackerPlugin {
            get {
                return ResourceManager.GetString("SwitcherErrorVizAiPoseTrackerPlugin", resourceCulture);
            }
        }
        
        public static string SwitcherMemory {
            get {
                return ResourceManager.GetString("SwitcherMemory", resourceCulture);
            }
        }
        
        public static string SwitcherMonitors {
            get {
                return ResourceManager.GetString("SwitcherMonitors", resourceCulture);
            }
        }
        
        public static string SwitcherOperations {
            get {
                return ResourceManager.GetString("SwitcherOperations", resourceCulture);
            }
        }
        
        public static string SymbAdd {
            get {
                return ResourceManager.GetString("SymbAdd", resourceCulture);
            }
        }
        
        public static string SymbBackslash {
            get {
                return ResourceManager.GetString("SymbBackslash", resourceCulture);
            }
        }
        
        public static string SymbBlank {
            get {
                return ResourceManager.GetString("SymbBlank", resourceCulture);
            }
        }
        
        public static string SymbBlue {
            get {
                return ResourceManager.GetString("SymbBlue", resourceCulture);
            }
        }
        
        public static string SymbBold {
            get {
                return ResourceManager.GetString("SymbBold", resourceCulture);
            }
        }
        
        public static string SymbBrightness {
            get {
                return ResourceManager.GetString("SymbBrightness", resourceCulture);
            }
        }
        
        public static string SymbCloseButton {
            get {
                return ResourceManager.GetString("SymbCloseButton", resourceCulture);
            }
        }
        
        public static string SymbFast {
            get {
                return ResourceManager.GetString("SymbFast", resourceCulture);
            }
        }
        
        public static string SymbGreen {
            get {
                return ResourceManager.GetString("SymbGreen", resourceCulture);
            }
        }
        
        public static string SymbHue {
            get {
                return ResourceManager.GetString("SymbHue", resourceCulture);
            }
        }
        
        public static string SymbItalic {
            get {
                return ResourceManager.GetString("SymbItalic", resourceCulture);
            }
        }
        
        public static string SymbMedium {
            get {
                return ResourceManager.GetString("SymbMedium", resourceCulture);
            }
        }
        
        public static string SymbQuestionMark {
            get {
                return ResourceManager.GetString("SymbQuestionMark", resourceCulture);
            }
        }
        
        public static string SymbRed {
            get {
                return ResourceManager.GetString("SymbRed", resourceCulture);
            }
        }
        
        public static string SymbSaturation {
            get {
                return ResourceManager.GetString("SymbSaturation", resourceCulture);
            }
        }
        
        public static string SymbSlow {
            get {
                return ResourceManager.GetString("SymbSlow", resourceCulture);
            }
        }
        
        public static string SymbTrademark {
            get {
                return ResourceManager.GetString("SymbTrademark", resourceCulture);
            }
        }
        
        public static string SymbUnderline {
            get {
                return ResourceManager.GetString("SymbUnderline", resourceCulture);
            }
        }
        
        public static string SymbXAxis {
            get {
                return ResourceManager.GetString("SymbXAxis", resourceCulture);
            }
        }
        
        public static string SymbYAxis {
            get {
                return ResourceManager.GetString("SymbYAxis", resourceCulture);
            }
        }
        
        public static string SymbZAxis {
            get {
                return ResourceManager.GetString("SymbZAxis", resourceCulture);
            }
        }
        
        public static string SymRemove {
            get {
                return ResourceManager.GetString("SymRemove", resourceCulture);
            }
        }
        
        public static string Synchronization {
            get {
                return ResourceManager.GetString("Synchronization", resourceCulture);
            }
        }
        
        public static string SynchSlashGenlock {
            get {
                return ResourceManager.GetString("SynchSlashGenlock", resourceCulture);
            }
        }
        
        public static string System {
            get {
                return ResourceManager.GetString("System", resourceCulture);
            }
        }
        
        public static string SystemConfiguration {
            get {
                return ResourceManager.GetString("SystemConfiguration", resourceCulture);
            }
        }
        
        public static string SystemGPU {
            get {
                return ResourceManager.GetString("SystemGPU", resourceCulture);
            }
        }
        
        public static string SystemUtilities {
            get {
                return ResourceManager.GetString("SystemUtilities", resourceCulture);
            }
        }
        
        public static string Tab {
            get {
                return ResourceManager.GetString("Tab", resourceCulture);
            }
        }
        
        public static string TabsFollowAllDelegates {
            get {
                return ResourceManager.GetString("TabsFollowAllDelegates", resourceCulture);
            }
        }
        
        public static string TabsFollowOutput {
            get {
                return ResourceManager.GetString("TabsFollowOutput", resourceCulture);
            }
        }
        
        public static string TabsFollowPreviewforAllInputs {
            get {
                return ResourceManager.GetString("TabsFollowPreviewforAllInputs", resourceCulture);
            }
        }
        
        public static string TabsFollowPreviewforVirtualInputs {
            get {
                return ResourceManager.GetString("TabsFollowPreviewforVirtualInputs", resourceCulture);
            }
        }
        
        public static string Tag {
            get {
                return ResourceManager.GetString("Tag", resourceCulture);
            }
        }
        
        public static string Tagline3P1 {
            get {
                return ResourceManager.GetString("Tagline3P1", resourceCulture);
            }
        }
        
        public static string TaglineCaptivAIte {
            get {
                return ResourceManager.GetString("TaglineCaptivAIte", resourceCulture);
            }
        }
        
        public static string TaglineTriCaster {
            get {
                return ResourceManager.GetString("TaglineTriCaster", resourceCulture);
            }
        }
        
        public static string TaglineVectarPlus {
            get {
                return ResourceManager.GetString("TaglineVectarPlus", resourceCulture);
            }
        }
        
        public static string TaglineVMC1 {
            get {
                return ResourceManager.GetString("TaglineVMC1", resourceCulture);
            }
        }
        
        public static string TagsAllCaps {
            get {
                return ResourceManager.GetString("TagsAllCaps", resourceCulture);
            }
        }
        
        public static string TagsPane {
            get {
                return ResourceManager.GetString("TagsPane", resourceCulture);
            }
        }
        
        public static string Take {
            get {
                return ResourceManager.GetString("Take", resourceCulture);
            }
        }
        
        public static string TakeAllCaps {
            get {
                return ResourceManager.GetString("TakeAllCaps", resourceCulture);
            }
        }
        
        public static string Talk {
            get {
                return ResourceManager.GetString("Talk", resourceCulture);
            }
        }
        
        public static string TalkAllCaps {
            get {
                return ResourceManager.GetString("TalkAllCaps", resourceCulture);
            }
        }
        
        public static string TalkBack {
            get {
                return ResourceManager.GetString("TalkBack", resourceCulture);
            }
        }
        
        public static string Talkback_dBFS {
            get {
                return ResourceManager.GetString("Talkback_dBFS", resourceCulture);
            }
        }
        
        public static string TalkBackAll {
            get {
                return ResourceManager.GetString("TalkBackAll", resourceCulture);
            }
        }
        
        public static string TalkbackAllCaps {
            get {
                return ResourceManager.GetString("TalkbackAllCaps", resourceCulture);
            }
        }
        
        public static string TalkBackInput {
            get {
                return ResourceManager.GetString("TalkBackInput", resourceCulture);
            }
        }
        
        public static string Talkshowmain {
            get {
                return ResourceManager.GetString("Talkshowmain", resourceCulture);
            }
        }
        
        public static string Tally {
            get {
                return ResourceManager.GetString("Tally", resourceCulture);
            }
        }
        
        public static string TallyBorders {
            get {
                return ResourceManager.GetString("TallyBorders", resourceCulture);
            }
        }
        
        public static string TallyFromTricaster {
            get {
                return ResourceManager.GetString("TallyFromTricaster", resourceCulture);
            }
        }
        
        public static string TallyOparenonAirCparen {
            get {
                return ResourceManager.GetString("TallyOparenonAirCparen", resourceCulture);
            }
        }
        
        public static string TallyOverlay {
            get {
                return ResourceManager.GetString("TallyOverlay", resourceCulture);
            }
        }
        
        public static string Target {
            get {
                return ResourceManager.GetString("Target", resourceCulture);
            }
        }
        
        public static string Target001 {
            get {
                return ResourceManager.GetString("Target001", resourceCulture);
            }
        }
        
        public static string TargetFcThreeNameColon {
            get {
                return ResourceManager.GetString("TargetFcThreeNameColon", resourceCulture);
            }
        }
        
        public static string TCXD850CS {
            get {
                return ResourceManager.GetString("TCXD850CS", resourceCulture);
            }
        }
        
        public static string Template {
            get {
                return ResourceManager.GetString("Template", resourceCulture);
            }
        }
        
        public static string Templateddialogmodel {
            get {
                return ResourceManager.GetString("Templateddialogmodel", resourceCulture);
            }
        }
        
        public static string TencentVoov {
            get {
                return ResourceManager.GetString("TencentVoov", resourceCulture);
            }
        }
        
        public static string TestConnection {
            get {
                return ResourceManager.GetString("TestConnection", resourceCulture);
            }
        }
        
        public static string Testing {
            get {
                return ResourceManager.GetString("Testing", resourceCulture);
            }
        }
        
        public static string Testwindow {
            get {
                return ResourceManager.GetString("Testwindow", resourceCulture);
            }
        }
        
        public static string TetraShortcutMessage {
            get {
                return ResourceManager.GetString("TetraShortcutMessage", resourceCulture);
            }
        }
        
        public static string TetraShortcutMessageCaption {
            get {
                return ResourceManager.GetString("TetraShortcutMessageCaption", resourceCulture);
            }
        }
        
        public static string Text {
            get {
                return ResourceManager.GetString("Text", resourceCulture);
            }
        }
        
        public static string TextBlock {
            get {
                return ResourceManager.GetString("TextBlock", resourceCulture);
            }
        }
        
        public static string Textbox {
            get {
                return ResourceManager.GetString("Textbox", resourceCulture);
            }
        }
        
        public static string TextColor {
            get {
                return ResourceManager.GetString("TextColor", resourceCulture);
            }
        }
        
        public static string TextSize {
            get {
                return ResourceManager.GetString("TextSize", resourceCulture);
            }
        }
        
        public static string Textwrapping {
            get {
                return ResourceManager.GetString("Textwrapping", resourceCulture);
            }
        }
        
        public static string TheActivationCodeEnteredIsInvalidPleaseCheckTheEmailYouReceived {
            get {
                return ResourceManager.GetString("TheActivationCodeEnteredIsInvalidPleaseCheckTheEmailYouReceived", resourceCulture);
            }
        }
        
        public static string TheEffectWasNotCreatedPeriod {
            get {
                return ResourceManager.GetString("TheEffectWasNotCreatedPeriod", resourceCulture);
            }
        }
        
        public static string theImpliedWarrantyOf {
            get {
                return ResourceManager.GetString("theImpliedWarrantyOf", resourceCulture);
            }
        }
        
        public static string TheZennoNiaDigitalMediaStorageVolumeNamedBelowHasBeenDetectedColon {
            get {
                return ResourceManager.GetString("TheZennoNiaDigitalMediaStorageVolumeNamedBelowHasBeenDetectedColon", resourceCulture);
            }
        }
        
        public static string ThePreset_isSetForMBRPeriodTheFormatShouldBeQuoteStream1SemicolonStream2QuotePeriod {
            get {
                return ResourceManager.GetString("ThePreset_isSetForMBRPeriodTheFormatShouldBeQuoteStream1SemicolonStream2QuotePeriod", resourceCulture);
            }
        }
        
        public static string ThePreset_isSetForMBRPeriodTheStreaimIDMustContainPercentIOrAPairOfIDsSeparatedWithACommaPeriod {
            get {
                return ResourceManager.GetString("ThePreset_isSetForMBRPeriodTheStreaimIDMustContainPercentIOrAPairOfIDsSeparatedWithACommaPeriod", resourceCulture);
            }
        }
        
        public static string ThereAreALotOfFilesInThisLocationPeriodThisMaytakeAWhileCommaDoYouWantToContinueQmark {
            get {
                return ResourceManager.GetString("ThereAreALotOfFilesInThisLocationPeriodThisMaytakeAWhileCommaDoYouWantToContinueQmark", resourceCulture);
            }
        }
        
        public static string ThereAreNoRecordersRunning {
            get {
                return ResourceManager.GetString("ThereAreNoRecordersRunning", resourceCulture);
            }
        }
        
        public static string TheRegistrationCodeForThisSerialNumberHasExpiredPeriodPleaseContactTheProviderOfYourSerialNumberAndRegistrationCodePeriod {
            get {
                return ResourceManager.GetString("TheRegistrationCodeForThisSerialNumberHasExpiredPeriodPleaseContactTheProviderOfYourSerialNumberAndRegistrationCodePeriod", resourceCulture);
            }
        }
        
        public static string ThereIsAStreamingPluginUpdate {
            get {
                return ResourceManager.GetString("ThereIsAStreamingPluginUpdate", resourceCulture);
            }
        }
        
        public static string TheSelectedForwardAudioFileCanNotBeFoundPeriod {
            get {
                return ResourceManager.GetString("TheSelectedForwardAudioFileCanNotBeFoundPeriod", resourceCulture);
            }
        }
        
        public static string TheSelectedReverseAudioFileCanNotBeFoundPeriod {
            get {
                return ResourceManager.GetString("TheSelectedReverseAudioFileCanNotBeFoundPeriod", resourceCulture);
            }
        }
        
        public static string ThisInputFieldContainsRestrictedCharacters {
            get {
                return ResourceManager.GetString("ThisInputFieldContainsRestrictedCharacters", resourceCulture);
            }
        }
        
        public static string ThisLicenseHasAlreadyBeenRegisteredPleaseEnterAnUnusedRegistrationNumberOrVisitSelrotoComSupportForAssistance {
            get {
                return ResourceManager.GetString("ThisLicenseHasAlreadyBeenRegisteredPleaseEnterAnUnusedRegistrationNumberOrVisitSelrotoComSupportForAssistance", resourceCulture);
            }
        }
        
        public static string ThisLicenseHasExpiredPleaseContactYourReseller {
            get {
                return ResourceManager.GetString("ThisLicenseHasExpiredPleaseContactYourReseller", resourceCulture);
            }
        }
        
        public static string ThisLicenseKeyHasAlreadyBeenActivatedWarning {
            get {
                return ResourceManager.GetString("ThisLicenseKeyHasAlreadyBeenActivatedWarning", resourceCulture);
            }
        }
        
        public static string ThisMachine {
            get {
                return ResourceManager.GetString("ThisMachine", resourceCulture);
            }
        }
        
        public static string ThisNameIsAlreadyInUsePeriod {
            get {
                return ResourceManager.GetString("ThisNameIsAlreadyInUsePeriod", resourceCulture);
            }
        }
        
        public static string ThisTricaster {
            get {
                return ResourceManager.GetString("ThisTricaster", resourceCulture);
            }
        }
        
        public static string ThreeAscii48Seconds {
            get {
                return ResourceManager.GetString("ThreeAscii48Seconds", resourceCulture);
            }
        }
        
        public static string ThreePlayLivePanelAdvertisement {
            get {
                return ResourceManager.GetString("ThreePlayLivePanelAdvertisement", resourceCulture);
            }
        }
        
        public static string ThreePlaymain {
            get {
                return ResourceManager.GetString("ThreePlaymain", resourceCulture);
            }
        }
        
        public static string ThreePlayRestoreMode {
            get {
                return ResourceManager.GetString("ThreePlayRestoreMode", resourceCulture);
            }
        }
        
        public static string ThreePlaySessionCleanupLocation {
            get {
                return ResourceManager.GetString("ThreePlaySessionCleanupLocation", resourceCulture);
            }
        }
        
        public static string ThreePlaySessionCleanupRule {
            get {
                return ResourceManager.GetString("ThreePlaySessionCleanupRule", resourceCulture);
            }
        }
        
        public static string ThreePlaySessionCleanupSchedule {
            get {
                return ResourceManager.GetString("ThreePlaySessionCleanupSchedule", resourceCulture);
            }
        }
        
        public static string ThreePlayUserGuide {
            get {
                return ResourceManager.GetString("ThreePlayUserGuide", resourceCulture);
            }
        }
        
        public static string ThreePlayVirtualControlSurfaceDescription {
            get {
                return ResourceManager.GetString("ThreePlayVirtualControlSurfaceDescription", resourceCulture);
            }
        }
        
        public static string Threshold {
            get {
                return ResourceManager.GetString("Threshold", resourceCulture);
            }
        }
        
        public static string Thu {
            get {
                return ResourceManager.GetString("Thu", resourceCulture);
            }
        }
        
        public static string Thumbnail {
            get {
                return ResourceManager.GetString("Thumbnail", resourceCulture);
            }
        }
        
        public static string Time {
            get {
                return ResourceManager.GetString("Time", resourceCulture);
            }
        }
        
        public static string Timecode {
            get {
                return ResourceManager.GetString("Timecode", resourceCulture);
            }
        }
        
        public static string TimecodeConfig_AdvanceCheckbox {
            get {
                return ResourceManager.GetString("TimecodeConfig_AdvanceCheckbox", resourceCulture);
            }
        }
        
        public static string TimecodeConfiguration {
            get {
                return ResourceManager.GetString("TimecodeConfiguration", resourceCulture);
            }
        }
        
        public static string TimecodeOnly {
            get {
                return ResourceManager.GetString("TimecodeOnly", resourceCulture);
            }
        }
        
        public static string TimecodeRecordedToFiles {
            get {
                return ResourceManager.GetString("TimecodeRecordedToFiles", resourceCulture);
            }
        }
        
        public static string TimecodeReference {
            get {
                return ResourceManager.GetString("TimecodeReference", resourceCulture);
            }
        }
        
        public static string Timeout {
            get {
                return ResourceManager.GetString("Timeout", resourceCulture);
            }
        }
        
        public static string TimeoutOparenmsCparen {
            get {
                return ResourceManager.GetString("TimeoutOparenmsCparen", resourceCulture);
            }
        }
        
        public static string TimeRange {
            get {
                return ResourceManager.GetString("TimeRange", resourceCulture);
            }
        }
        
        public static string TimeRecorded {
            get {
                return ResourceManager.GetString("TimeRecorded", resourceCulture);
            }
        }
        
        public static string TimeRecordedColon {
            get {
                return ResourceManager.GetString("TimeRecordedColon", resourceCulture);
            }
        }
        
        public static string TimeWarpTW42 {
            get {
                return ResourceManager.GetString("TimeWarpTW42", resourceCulture);
            }
        }
        
        public static string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }
        
        public static string TitleExport {
            get {
                return ResourceManager.GetString("TitleExport", resourceCulture);
            }
        }
        
        public static string Titles {
            get {
                return ResourceManager.GetString("Titles", resourceCulture);
            }
        }
        
        public static string TitleSafe {
            get {
                return ResourceManager.GetString("TitleSafe", resourceCulture);
            }
        }
        
        public static string TitleSaveAndDuplicate {
            get {
                return ResourceManager.GetString("TitleSaveAndDuplicate", resourceCulture);
            }
        }
        
        public static string Tlkover {
            get {
                return ResourceManager.GetString("Tlkover", resourceCulture);
            }
        }
        
        public static string TM {
            get {
                return ResourceManager.GetString("TM", resourceCulture);
            }
        }
        
        public static string ToAccessYourVirtualThreePlayControlSurfaceCommaOpenTheFollowingUrlInAWebBrowserAddressOnADeviceConnectedToTheSameLocalNetworkAsThreePlayPeriod {
            get {
                return ResourceManager.GetString("ToAccessYourVirtualThreePlayControlSurfaceCommaOpenTheFollowingUrlInAWebBrowserAddressOnADeviceConnectedToTheSameLocalNetworkAsThreePlayPeriod", resourceCulture);
            }
        }
        
        public static string ToAssignToTheBrowser {
            get {
                return ResourceManager.GetString("ToAssignToTheBrowser", resourceCulture);
            }
        }
        
        public static string ToContinueOperatingThisProductInRegisteredModeCommaPleaseVisitTheOnlineZennoNiaStoreToAttachASubscriptionToYourProductPeriod {
            get {
                return ResourceManager.GetString("ToContinueOperatingThisProductInRegisteredModeCommaPleaseVisitTheOnlineZennoNiaStoreToAttachASubscriptionToYourProductPeriod", resourceCulture);
            }
        }
        
        public static string ToContinueOperatingThisProductInRegisteredModeCommaPleaseVisitTheOnlineZennoNiaStoreToExtendYourSubscriptionPeriod {
            get {
                return ResourceManager.GetString("ToContinueOperatingThisProductInRegisteredModeCommaPleaseVisitTheOnlineZennoNiaStoreToExtendYourSubscriptionPeriod", resourceCulture);
            }
        }
        
        public static string ToContinueToActivateTheProductPleaseReviewThePrivacyPolicyAndCheckTheBoxToAcceptItsTerms {
            get {
                return ResourceManager.GetString("ToContinueToActivateTheProductPleaseReviewThePrivacyPolicyAndCheckTheBoxToAcceptItsTerms", resourceCulture);
            }
        }
        
        public static string Togglebutton {
            get {
                return ResourceManager.GetString("Togglebutton", resourceCulture);
            }
        }
        
        public static string Tolerance {
            get {
                return ResourceManager.GetString("Tolerance", resourceCulture);
            }
        }
        
        public static string ToMountThisVolumeAutomaticallyCommaEnterYouUserNameAndPasswordCommaAmpPoundXaScolonChooseAShareCommaSelectADriveLetterToIdentifyTheVolumeCommaThenClickOkPeriod {
            get {
                return ResourceManager.GetString("ToMountThisVolumeAutomaticallyCommaEnterYouUserNameAndPasswordCommaAmpPoundXaScolonChooseAShareCommaSelectADriveLetterToIdentifyTheVolumeCommaThenClickOkPeriod", resourceCulture);
            }
        }
        
        public static string ToolTip_appLayoutAutoTrack {
            get {
                return ResourceManager.GetString("ToolTip_appLayoutAutoTrack", resourceCulture);
            }
        }
        
        public static string ToolTip_appLayoutHelp {
            get {
                return ResourceManager.GetString("ToolTip_appLayoutHelp", resourceCulture);
            }
        }
        
        public static string ToolTip_appLayoutRelearn {
            get {
                return ResourceManager.GetString("ToolTip_appLayoutRelearn", resourceCulture);
            }
        }
        
        public static string ToolTip_appLayoutSetupCallers {
            get {
                return ResourceManager.GetString("ToolTip_appLayoutSetupCallers", resourceCulture);
            }
        }
        
        public static string ToolTip_facebook {
            get {
                return ResourceManager.GetString("ToolTip_facebook", resourceCulture);
            }
        }
        
        public static string ToolTip_Generic {
            get {
                return ResourceManager.GetString("ToolTip_Generic", resourceCulture);
            }
        }
        
        public static string ToolTip_msazure {
            get {
                return ResourceManager.GetString("ToolTip_msazure", resourceCulture);
            }
        }
        
        public static string ToolTip_showcaster {
            get {
                return ResourceManager.GetString("ToolTip_showcaster", resourceCulture);
            }
        }
        
        public static string ToolTip_twitchtv {
            get {
                return ResourceManager.GetString("ToolTip_twitchtv", resourceCulture);
            }
        }
        
        public static string ToolTip_ustream {
            get {
                return ResourceManager.GetString("ToolTip_ustream", resourceCulture);
            }
        }
        
        public static string ToolTip_youtube {
            get {
                return ResourceManager.GetString("ToolTip_youtube", resourceCulture);
            }
        }
        
        public static string TooManyInstancesCurrentlyRunningPeriod {
            get {
                return ResourceManager.GetString("TooManyInstancesCurrentlyRunningPeriod", resourceCulture);
            }
        }
        
        public static string Top {
            get {
                return ResourceManager.GetString("Top", resourceCulture);
            }
        }
        
        public static string TopHalf {
            get {
                return ResourceManager.GetString("TopHalf", resourceCulture);
            }
        }
        
        public static string TopLeft {
            get {
                return ResourceManager.GetString("TopLeft", resourceCulture);
            }
        }
        
        public static string TopRight {
            get {
                return ResourceManager.GetString("TopRight", resourceCulture);
            }
        }
        
        public static string ToPurchaseALicensePleaseVisitHttpsSelrotoComForMoreInformation {
            get {
                return ResourceManager.GetString("ToPurchaseALicensePleaseVisitHttpsSelrotoComForMoreInformation", resourceCulture);
            }
        }
        
        public static string TraceAllCaps {
            get {
                return ResourceManager.GetString("TraceAllCaps", resourceCulture);
            }
        }
        
        public static string Tracker {
            get {
                return ResourceManager.GetString("Tracker", resourceCulture);
            }
        }
        
        public static string TrackerUsesPtzMotion {
            get {
                return ResourceManager.GetString("TrackerUsesPtzMotion", resourceCulture);
            }
        }
        
        public static string Tracking {
            get {
                return ResourceManager.GetString("Tracking", resourceCulture);
            }
        }
        
        public static string TrackingMarkers {
            get {
                return ResourceManager.GetString("TrackingMarkers", resourceCulture);
            }
        }
        
        public static string TrainCamera {
            get {
                return ResourceManager.GetString("TrainCamera", resourceCulture);
            }
        }
        
        public static string Transcode {
            get {
                return ResourceManager.GetString("Transcode", resourceCulture);
            }
        }
        
        public static string TranscodeError {
            get {
                return ResourceManager.GetString("TranscodeError", resourceCulture);
            }
        }
        
        public static string Transform {
            get {
                return ResourceManager.GetString("Transform", resourceCulture);
            }
        }
        
        public static string Transition {
            get {
                return ResourceManager.GetString("Transition", resourceCulture);
            }
        }
        
        public static string TransitionIn {
            get {
                return ResourceManager.GetString("TransitionIn", resourceCulture);
            }
        }
        
        public static string TransitionOut {
            get {
                return ResourceManager.GetString("TransitionOut", resourceCulture);
            }
        }
        
        public static string Transitions {
            get {
                return ResourceManager.GetString("Transitions", resourceCulture);
            }
        }
        
        public static string TransitionVolume {
            get {
                return ResourceManager.GetString("TransitionVolume", resourceCulture);
            }
        }
        
        public static string Translux {
            get {
                return ResourceManager.GetString("Translux", resourceCulture);
            }
        }
        
        public static string TransportMode {
            get {
                return ResourceManager.GetString("TransportMode", resourceCulture);
            }
        }
        
        public static string TrialLicensesCannotBeUsedWithVirtualInstallations {
            get {
                return ResourceManager.GetString("TrialLicensesCannotBeUsedWithVirtualInstallations", resourceCulture);
            }
        }
        
        public static string TriCaster01 {
            get {
                return ResourceManager.GetString("TriCaster01", resourceCulture);
            }
        }
        
        public static string TricasterHd {
            get {
                return ResourceManager.GetString("TricasterHd", resourceCulture);
            }
        }
        
        public static string TricasterHelp {
            get {
                return ResourceManager.GetString("TricasterHelp", resourceCulture);
            }
        }
        
        public static string TriCasterInstallationNotDetected {
            get {
                return ResourceManager.GetString("TriCasterInstallationNotDetected", resourceCulture);
            }
        }
        
        public static string TriCasterTelestrator {
            get {
                return ResourceManager.GetString("TriCasterTelestrator", resourceCulture);
            }
        }
        
        public static string Trigger {
            get {
                return ResourceManager.GetString("Trigger", resourceCulture);
            }
        }
        
        public static string Triggers {
            get {
                return ResourceManager.GetString("Triggers", resourceCulture);
            }
        }
        
        public static string Trim {
            get {
                return ResourceManager.GetString("Trim", resourceCulture);
            }
        }
        
        public static string TryThemOutRightNowByClickingTheWebToolsButtonPeriod {
            get {
                return ResourceManager.GetString("TryThemOutRightNowByClickingTheWebToolsButtonPeriod", resourceCulture);
            }
        }
        
        public static string TslTally {
            get {
                return ResourceManager.GetString("TslTally", resourceCulture);
            }
        }
        
        public static string TTLS {
            get {
                return ResourceManager.GetString("TTLS", resourceCulture);
            }
        }
        
        public static string Tue {
            get {
                return ResourceManager.GetString("Tue", resourceCulture);
            }
        }
        
        public static string TwoColorWave {
            get {
                return ResourceManager.GetString("TwoColorWave", resourceCulture);
            }
        }
        
        public static string TwoHundredandSeventyDegrees {
            get {
                return ResourceManager.GetString("TwoHundredandSeventyDegrees", resourceCulture);
            }
        }
        
        public static string TwoStateButton {
            get {
                return ResourceManager.GetString("TwoStateButton", resourceCulture);
            }
        }
        
        public static string TxtAllCaps {
            get {
                return ResourceManager.GetString("TxtAllCaps", resourceCulture);
            }
        }
        
        public static string TxtNvidiaDisplayWarningMessage {
            get {
                return ResourceManager.GetString("TxtNvidiaDisplayWarningMessage", resourceCulture);
            }
        }
        
        public static string Type {
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }
        
        public static string Types {
            get {
                return ResourceManager.GetString("Types", resourceCulture);
            }
        }
        
        public static string U {
            get {
                return ResourceManager.GetString("U", resourceCulture);
            }
        }
        
        public static string UDashOffset {
            get {
                return ResourceManager.GetString("UDashOffset", resourceCulture);
            }
        }
        
        public static string UDashScale {
            get {
                return ResourceManager.GetString("UDashScale", resourceCulture);
            }
        }
        
        public static string UdpAllCaps {
            get {
                return ResourceManager.GetString("UdpAllCaps", resourceCulture);
            }
        }
        
        public static string Uiframe {
            get {
                return ResourceManager.GetString("Uiframe", resourceCulture);
            }
        }
        
        public static string Ultra {
            get {
                return ResourceManager.GetString("Ultra", resourceCulture);
            }
        }
        
        public static string UnableToConnectYourRestreamAccountCommaPleaseTryAgainExclaimation {
            get {
                return ResourceManager.GetString("UnableToConnectYourRestreamAccountCommaPleaseTryAgainExclaimation", resourceCulture);
            }
        }
        
        public static string UnableToLaunchRTMPProcess {
            get {
                return ResourceManager.GetString("UnableToLaunchRTMPProcess", resourceCulture);
            }
        }
        
        public static string Undo {
            get {
                return ResourceManager.GetString("Undo", resourceCulture);
            }
        }
        
        public static string UngroupThisRow {
            get {
                return ResourceManager.GetString("UngroupThisRow", resourceCulture);
            }
        }
        
        public static string UnhandledException {
            get {
                return ResourceManager.GetString("UnhandledException", resourceCulture);
            }
        }
        
        public static string Uninstall {
            get {
                return ResourceManager.GetString("Uninstall", resourceCulture);
            }
        }
        
        public static string UnknownError {
            get {
                return ResourceManager.GetString("UnknownError", resourceCulture);
            }
        }
        
        public static string UnknownFree {
            get {
                return ResourceManager.GetString("UnknownFree", resourceCulture);
            }
        }
    }
}
