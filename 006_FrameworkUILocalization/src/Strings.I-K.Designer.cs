namespace Framework.UI.Localization;


public partial class Strings {
    
    public static string InfoMsgGenlockReferenceClockNoExternalToNDI {
        get {
            return ResourceManager.GetString("InfoMsgGenlockReferenceClockNoExternalToNDI", resourceCulture);
        }
    }
    
    public static string InfoMsgLiveMattePA {
        get {
            return ResourceManager.GetString("InfoMsgLiveMattePA", resourceCulture);
        }
    }
    
    public static string InfoMsgNc1ioInCfg {
        get {
            return ResourceManager.GetString("InfoMsgNc1ioInCfg", resourceCulture);
        }
    }
    
    public static string InfoMsgNc1ioOutCfg1 {
        get {
            return ResourceManager.GetString("InfoMsgNc1ioOutCfg1", resourceCulture);
        }
    }
    
    public static string InfoMsgRouting {
        get {
            return ResourceManager.GetString("InfoMsgRouting", resourceCulture);
        }
    }
    
    public static string Information {
        get {
            return ResourceManager.GetString("Information", resourceCulture);
        }
    }
    
    public static string InPoint {
        get {
            return ResourceManager.GetString("InPoint", resourceCulture);
        }
    }
    
    public static string InProgress {
        get {
            return ResourceManager.GetString("InProgress", resourceCulture);
        }
    }
    
    public static string Input {
        get {
            return ResourceManager.GetString("Input", resourceCulture);
        }
    }
    
    public static string Input1 {
        get {
            return ResourceManager.GetString("Input1", resourceCulture);
        }
    }
    
    public static string Input10 {
        get {
            return ResourceManager.GetString("Input10", resourceCulture);
        }
    }
    
    public static string Input11 {
        get {
            return ResourceManager.GetString("Input11", resourceCulture);
        }
    }
    
    public static string Input12 {
        get {
            return ResourceManager.GetString("Input12", resourceCulture);
        }
    }
    
    public static string Input13 {
        get {
            return ResourceManager.GetString("Input13", resourceCulture);
        }
    }
    
    public static string Input14 {
        get {
            return ResourceManager.GetString("Input14", resourceCulture);
        }
    }
    
    public static string Input15 {
        get {
            return ResourceManager.GetString("Input15", resourceCulture);
        }
    }
    
    public static string Input16 {
        get {
            return ResourceManager.GetString("Input16", resourceCulture);
        }
    }
    
    public static string Input17 {
        get {
            return ResourceManager.GetString("Input17", resourceCulture);
        }
    }
    
    public static string Input18 {
        get {
            return ResourceManager.GetString("Input18", resourceCulture);
        }
    }
    
    public static string Input19 {
        get {
            return ResourceManager.GetString("Input19", resourceCulture);
        }
    }
    
    public static string Input2 {
        get {
            return ResourceManager.GetString("Input2", resourceCulture);
        }
    }
    
    public static string Input20 {
        get {
            return ResourceManager.GetString("Input20", resourceCulture);
        }
    }
    
    public static string Input21 {
        get {
            return ResourceManager.GetString("Input21", resourceCulture);
        }
    }
    
    public static string Input22 {
        get {
            return ResourceManager.GetString("Input22", resourceCulture);
        }
    }
    
    public static string Input23 {
        get {
            return ResourceManager.GetString("Input23", resourceCulture);
        }
    }
    
    public static string Input24 {
        get {
            return ResourceManager.GetString("Input24", resourceCulture);
        }
    }
    
    public static string Input25 {
        get {
            return ResourceManager.GetString("Input25", resourceCulture);
        }
    }
    
    public static string Input26 {
        get {
            return ResourceManager.GetString("Input26", resourceCulture);
        }
    }
    
    public static string Input27 {
        get {
            return ResourceManager.GetString("Input27", resourceCulture);
        }
    }
    
    public static string Input28 {
        get {
            return ResourceManager.GetString("Input28", resourceCulture);
        }
    }
    
    public static string Input29 {
        get {
            return ResourceManager.GetString("Input29", resourceCulture);
        }
    }
    
    public static string Input3 {
        get {
            return ResourceManager.GetString("Input3", resourceCulture);
        }
    }
    
    public static string Input30 {
        get {
            return ResourceManager.GetString("Input30", resourceCulture);
        }
    }
    
    public static string Input31 {
        get {
            return ResourceManager.GetString("Input31", resourceCulture);
        }
    }
    
    public static string Input32 {
        get {
            return ResourceManager.GetString("Input32", resourceCulture);
        }
    }
    
    public static string Input33 {
        get {
            return ResourceManager.GetString("Input33", resourceCulture);
        }
    }
    
    public static string Input34 {
        get {
            return ResourceManager.GetString("Input34", resourceCulture);
        }
    }
    
    public static string Input35 {
        get {
            return ResourceManager.GetString("Input35", resourceCulture);
        }
    }
    
    public static string Input36 {
        get {
            return ResourceManager.GetString("Input36", resourceCulture);
        }
    }
    
    public static string Input37 {
        get {
            return ResourceManager.GetString("Input37", resourceCulture);
        }
    }
    
    public static string Input38 {
        get {
            return ResourceManager.GetString("Input38", resourceCulture);
        }
    }
    
    public static string Input39 {
        get {
            return ResourceManager.GetString("Input39", resourceCulture);
        }
    }
    
    public static string Input4 {
        get {
            return ResourceManager.GetString("Input4", resourceCulture);
        }
    }
    
    public static string Input40 {
        get {
            return ResourceManager.GetString("Input40", resourceCulture);
        }
    }
    
    public static string Input41 {
        get {
            return ResourceManager.GetString("Input41", resourceCulture);
        }
    }
    
    public static string Input42 {
        get {
            return ResourceManager.GetString("Input42", resourceCulture);
        }
    }
    
    public static string Input43 {
        get {
            return ResourceManager.GetString("Input43", resourceCulture);
        }
    }
    
    public static string Input44 {
        get {
            return ResourceManager.GetString("Input44", resourceCulture);
        }
    }
    
    public static string Input5 {
        get {
            return ResourceManager.GetString("Input5", resourceCulture);
        }
    }
    
    public static string Input6 {
        get {
            return ResourceManager.GetString("Input6", resourceCulture);
        }
    }
    
    public static string Input7 {
        get {
            return ResourceManager.GetString("Input7", resourceCulture);
        }
    }
    
    public static string Input8 {
        get {
            return ResourceManager.GetString("Input8", resourceCulture);
        }
    }
    
    public static string Input9 {
        get {
            return ResourceManager.GetString("Input9", resourceCulture);
        }
    }
    
    public static string InputA {
        get {
            return ResourceManager.GetString("InputA", resourceCulture);
        }
    }
    
    public static string InputB {
        get {
            return ResourceManager.GetString("InputB", resourceCulture);
        }
    }
    
    public static string InputC {
        get {
            return ResourceManager.GetString("InputC", resourceCulture);
        }
    }
    
    public static string InputConfigPanel_Alpha_FormatString {
        get {
            return ResourceManager.GetString("InputConfigPanel_Alpha_FormatString", resourceCulture);
        }
    }
    
    public static string InputD {
        get {
            return ResourceManager.GetString("InputD", resourceCulture);
        }
    }
    
    public static string InputError {
        get {
            return ResourceManager.GetString("InputError", resourceCulture);
        }
    }
    
    public static string InputName {
        get {
            return ResourceManager.GetString("InputName", resourceCulture);
        }
    }
    
    public static string InputNames {
        get {
            return ResourceManager.GetString("InputNames", resourceCulture);
        }
    }
    
    public static string Inputs {
        get {
            return ResourceManager.GetString("Inputs", resourceCulture);
        }
    }
    
    public static string Inputs01 {
        get {
            return ResourceManager.GetString("Inputs01", resourceCulture);
        }
    }
    
    public static string InputSettings {
        get {
            return ResourceManager.GetString("InputSettings", resourceCulture);
        }
    }
    
    public static string InputSettingsOverlay {
        get {
            return ResourceManager.GetString("InputSettingsOverlay", resourceCulture);
        }
    }
    
    public static string InsertCopiedCells {
        get {
            return ResourceManager.GetString("InsertCopiedCells", resourceCulture);
        }
    }
    
    public static string InsertDSKSource {
        get {
            return ResourceManager.GetString("InsertDSKSource", resourceCulture);
        }
    }
    
    public static string InsertDSKSourceHelp {
        get {
            return ResourceManager.GetString("InsertDSKSourceHelp", resourceCulture);
        }
    }
    
    public static string InsertRow {
        get {
            return ResourceManager.GetString("InsertRow", resourceCulture);
        }
    }
    
    public static string InSRTListenerModeCommaTheStreamWillWaitUntilTheOtherSideConnectsComaaThenBeginsSendingPeriod {
        get {
            return ResourceManager.GetString("InSRTListenerModeCommaTheStreamWillWaitUntilTheOtherSideConnectsComaaThenBeginsSendingPeriod", resourceCulture);
        }
    }
    
    public static string Install {
        get {
            return ResourceManager.GetString("Install", resourceCulture);
        }
    }
    
    public static string InstallationPeriod {
        get {
            return ResourceManager.GetString("InstallationPeriod", resourceCulture);
        }
    }
    
    public static string InstalledColon {
        get {
            return ResourceManager.GetString("InstalledColon", resourceCulture);
        }
    }
    
    public static string InstalledPrograms {
        get {
            return ResourceManager.GetString("InstalledPrograms", resourceCulture);
        }
    }
    
    public static string InstallerBackground {
        get {
            return ResourceManager.GetString("InstallerBackground", resourceCulture);
        }
    }
    
    public static string InstallingRestoredSession {
        get {
            return ResourceManager.GetString("InstallingRestoredSession", resourceCulture);
        }
    }
    
    public static string InstallingStreamingPluginContent {
        get {
            return ResourceManager.GetString("InstallingStreamingPluginContent", resourceCulture);
        }
    }
    
    public static string InstallingStreamingPluginTitle {
        get {
            return ResourceManager.GetString("InstallingStreamingPluginTitle", resourceCulture);
        }
    }
    
    public static string InstallPlugin {
        get {
            return ResourceManager.GetString("InstallPlugin", resourceCulture);
        }
    }
    
    public static string InstallsYourRestoredSessionPeriod {
        get {
            return ResourceManager.GetString("InstallsYourRestoredSessionPeriod", resourceCulture);
        }
    }
    
    public static string InstallTheDataLinkExtension {
        get {
            return ResourceManager.GetString("InstallTheDataLinkExtension", resourceCulture);
        }
    }
    
    public static string Interface {
        get {
            return ResourceManager.GetString("Interface", resourceCulture);
        }
    }
    
    public static string Interlaced {
        get {
            return ResourceManager.GetString("Interlaced", resourceCulture);
        }
    }
    
    public static string Internal {
        get {
            return ResourceManager.GetString("Internal", resourceCulture);
        }
    }
    
    public static string InternalAudio {
        get {
            return ResourceManager.GetString("InternalAudio", resourceCulture);
        }
    }
    
    public static string InternalGPUClock {
        get {
            return ResourceManager.GetString("InternalGPUClock", resourceCulture);
        }
    }
    
    public static string InternalMonitors {
        get {
            return ResourceManager.GetString("InternalMonitors", resourceCulture);
        }
    }
    
    public static string InternalSystemClock {
        get {
            return ResourceManager.GetString("InternalSystemClock", resourceCulture);
        }
    }
    
    public static string InternalVideoClock {
        get {
            return ResourceManager.GetString("InternalVideoClock", resourceCulture);
        }
    }
    
    public static string InternationalOptions {
        get {
            return ResourceManager.GetString("InternationalOptions", resourceCulture);
        }
    }
    
    public static string InternetConnectionProblem {
        get {
            return ResourceManager.GetString("InternetConnectionProblem", resourceCulture);
        }
    }
    
    public static string Invalid_Key_Combo {
        get {
            return ResourceManager.GetString("Invalid_Key_Combo", resourceCulture);
        }
    }
    
    public static string InvalidCharacters {
        get {
            return ResourceManager.GetString("InvalidCharacters", resourceCulture);
        }
    }
    
    public static string InvalidFilename {
        get {
            return ResourceManager.GetString("InvalidFilename", resourceCulture);
        }
    }
    
    public static string InvalidRegistrationNumberPleaseContactYourReseller {
        get {
            return ResourceManager.GetString("InvalidRegistrationNumberPleaseContactYourReseller", resourceCulture);
        }
    }
    
    public static string InvalidSerialNumberForThisProductPeriod {
        get {
            return ResourceManager.GetString("InvalidSerialNumberForThisProductPeriod", resourceCulture);
        }
    }
    
    public static string InvalidValueInTheCompanySizeField {
        get {
            return ResourceManager.GetString("InvalidValueInTheCompanySizeField", resourceCulture);
        }
    }
    
    public static string Invert {
        get {
            return ResourceManager.GetString("Invert", resourceCulture);
        }
    }
    
    public static string IPAddress {
        get {
            return ResourceManager.GetString("IPAddress", resourceCulture);
        }
    }
    
    public static string IpAddressEntryColon {
        get {
            return ResourceManager.GetString("IpAddressEntryColon", resourceCulture);
        }
    }
    
    public static string IpAllCaps {
        get {
            return ResourceManager.GetString("IpAllCaps", resourceCulture);
        }
    }
    
    public static string IpCameraSourceRecordingErrorMessage {
        get {
            return ResourceManager.GetString("IpCameraSourceRecordingErrorMessage", resourceCulture);
        }
    }
    
    public static string IPColon {
        get {
            return ResourceManager.GetString("IPColon", resourceCulture);
        }
    }
    
    public static string IPSourceManager {
        get {
            return ResourceManager.GetString("IPSourceManager", resourceCulture);
        }
    }
    
    public static string Iris {
        get {
            return ResourceManager.GetString("Iris", resourceCulture);
        }
    }
    
    public static string Ischecked {
        get {
            return ResourceManager.GetString("Ischecked", resourceCulture);
        }
    }

    public static string Jog {
        get {
            return ResourceManager.GetString("Jog", resourceCulture);
        }
    }
    
    public static string JoinNDIBridge {
        get {
            return ResourceManager.GetString("JoinNDIBridge", resourceCulture);
        }
    }
    
    public static string JvcCameraConfiguration {
        get {
            return ResourceManager.GetString("JvcCameraConfiguration", resourceCulture);
        }
    }
    
    public static string Kbps {
        get {
            return ResourceManager.GetString("Kbps", resourceCulture);
        }
    }
    
    public static string KeepAspect {
        get {
            return ResourceManager.GetString("KeepAspect", resourceCulture);
        }
    }
    
    public static string Key0 {
        get {
            return ResourceManager.GetString("Key0", resourceCulture);
        }
    }
    
    public static string Key1 {
        get {
            return ResourceManager.GetString("Key1", resourceCulture);
        }
    }
    
    public static string Key2 {
        get {
            return ResourceManager.GetString("Key2", resourceCulture);
        }
    }
    
    public static string Key3 {
        get {
            return ResourceManager.GetString("Key3", resourceCulture);
        }
    }
    
    public static string Key4 {
        get {
            return ResourceManager.GetString("Key4", resourceCulture);
        }
    }
    
    public static string Key5 {
        get {
            return ResourceManager.GetString("Key5", resourceCulture);
        }
    }
    
    public static string Key6 {
        get {
            return ResourceManager.GetString("Key6", resourceCulture);
        }
    }
    
    public static string Key7 {
        get {
            return ResourceManager.GetString("Key7", resourceCulture);
        }
    }
    
    public static string Key8 {
        get {
            return ResourceManager.GetString("Key8", resourceCulture);
        }
    }
    
    public static string Keyable {
        get {
            return ResourceManager.GetString("Keyable", resourceCulture);
        }
    }
    
    public static string KeyAllCaps {
        get {
            return ResourceManager.GetString("KeyAllCaps", resourceCulture);
        }
    }
    
    public static string KeyDsk1PerformAuto {
        get {
            return ResourceManager.GetString("KeyDsk1PerformAuto", resourceCulture);
        }
    }
    
    public static string KeyDsk1PerformAutoHLC {
        get {
            return ResourceManager.GetString("KeyDsk1PerformAutoHLC", resourceCulture);
        }
    }
    
    public static string KeyDsk1PerformTake {
        get {
            return ResourceManager.GetString("KeyDsk1PerformTake", resourceCulture);
        }
    }
    
    public static string KeyDsk1PerformTakeHLC {
        get {
            return ResourceManager.GetString("KeyDsk1PerformTakeHLC", resourceCulture);
        }
    }
    
    public static string KeyDsk2PerformAuto {
        get {
            return ResourceManager.GetString("KeyDsk2PerformAuto", resourceCulture);
        }
    }
    
    public static string KeyDsk2PerformAutoHLC {
        get {
            return ResourceManager.GetString("KeyDsk2PerformAutoHLC", resourceCulture);
        }
    }
    
    public static string KeyDsk2PerformTake {
        get {
            return ResourceManager.GetString("KeyDsk2PerformTake", resourceCulture);
        }
    }
    
    public static string KeyDsk2PerformTakeHLC {
        get {
            return ResourceManager.GetString("KeyDsk2PerformTakeHLC", resourceCulture);
        }
    }
    
    public static string KeyDsk3PerformAuto {
        get {
            return ResourceManager.GetString("KeyDsk3PerformAuto", resourceCulture);
        }
    }
    
    public static string KeyDsk3PerformTake {
        get {
            return ResourceManager.GetString("KeyDsk3PerformTake", resourceCulture);
        }
    }
    
    public static string KeyDsk4PerformAuto {
        get {
            return ResourceManager.GetString("KeyDsk4PerformAuto", resourceCulture);
        }
    }
    
    public static string KeyDsk4PerformTake {
        get {
            return ResourceManager.GetString("KeyDsk4PerformTake", resourceCulture);
        }
    }
    
    public static string Keyframe {
        get {
            return ResourceManager.GetString("Keyframe", resourceCulture);
        }
    }
    
    public static string Keyframe_Export_Warning {
        get {
            return ResourceManager.GetString("Keyframe_Export_Warning", resourceCulture);
        }
    }
    
    public static string Keyframe_Export_Warning_CL {
        get {
            return ResourceManager.GetString("Keyframe_Export_Warning_CL", resourceCulture);
        }
    }
    
    public static string Keyframe_Export_Warning_PL {
        get {
            return ResourceManager.GetString("Keyframe_Export_Warning_PL", resourceCulture);
        }
    }
    
    public static string KeyframeConflictMessage {
        get {
            return ResourceManager.GetString("KeyframeConflictMessage", resourceCulture);
        }
    }
    
    public static string KeyframeMismatchMessage {
        get {
            return ResourceManager.GetString("KeyframeMismatchMessage", resourceCulture);
        }
    }
    
    public static string Keyframes_format {
        get {
            return ResourceManager.GetString("Keyframes_format", resourceCulture);
        }
    }
    
    public static string KeyHlcPipSource1 {
        get {
            return ResourceManager.GetString("KeyHlcPipSource1", resourceCulture);
        }
    }
    
    public static string KeyHlcPipSource10 {
        get {
            return ResourceManager.GetString("KeyHlcPipSource10", resourceCulture);
        }
    }
    
    public static string KeyHlcPipSource2 {
        get {
            return ResourceManager.GetString("KeyHlcPipSource2", resourceCulture);
        }
    }
    
    public static string KeyHlcPipSource3 {
        get {
            return ResourceManager.GetString("KeyHlcPipSource3", resourceCulture);
        }
    }
    
    public static string KeyHlcPipSource4 {
        get {
            return ResourceManager.GetString("KeyHlcPipSource4", resourceCulture);
        }
    }
    
    public static string KeyHlcPipSource5 {
        get {
            return ResourceManager.GetString("KeyHlcPipSource5", resourceCulture);
        }
    }
    
    public static string KeyHlcPipSource6 {
        get {
            return ResourceManager.GetString("KeyHlcPipSource6", resourceCulture);
        }
    }
    
    public static string KeyHlcPipSource7 {
        get {
            return ResourceManager.GetString("KeyHlcPipSource7", resourceCulture);
        }
    }
    
    public static string KeyHlcPipSource8 {
        get {
            return ResourceManager.GetString("KeyHlcPipSource8", resourceCulture);
        }
    }
    
    public static string KeyHlcPipSource9 {
        get {
            return ResourceManager.GetString("KeyHlcPipSource9", resourceCulture);
        }
    }
    
    public static string KeyHlcTitleSource1 {
        get {
            return ResourceManager.GetString("KeyHlcTitleSource1", resourceCulture);
        }
    }
    
    public static string KeyHlcTitleSource10 {
        get {
            return ResourceManager.GetString("KeyHlcTitleSource10", resourceCulture);
        }
    }
    
    public static string KeyHlcTitleSource11 {
        get {
            return ResourceManager.GetString("KeyHlcTitleSource11", resourceCulture);
        }
    }
    
    public static string KeyHlcTitleSource2 {
        get {
            return ResourceManager.GetString("KeyHlcTitleSource2", resourceCulture);
        }
    }
    
    public static string KeyHlcTitleSource3 {
        get {
            return ResourceManager.GetString("KeyHlcTitleSource3", resourceCulture);
        }
    }
    
    public static string KeyHlcTitleSource4 {
        get {
            return ResourceManager.GetString("KeyHlcTitleSource4", resourceCulture);
        }
    }
    
    public static string KeyHlcTitleSource5 {
        get {
            return ResourceManager.GetString("KeyHlcTitleSource5", resourceCulture);
        }
    }
    
    public static string KeyHlcTitleSource6 {
        get {
            return ResourceManager.GetString("KeyHlcTitleSource6", resourceCulture);
        }
    }
    
    public static string KeyHlcTitleSource7 {
        get {
            return ResourceManager.GetString("KeyHlcTitleSource7", resourceCulture);
        }
    }
    
    public static string KeyHlcTitleSource8 {
        get {
            return ResourceManager.GetString("KeyHlcTitleSource8", resourceCulture);
        }
    }
    
    public static string KeyHlcTitleSource9 {
        get {
            return ResourceManager.GetString("KeyHlcTitleSource9", resourceCulture);
        }
    }
    
    public static string Keying {
        get {
            return ResourceManager.GetString("Keying", resourceCulture);
        }
    }
    
    public static string KeyMacrosContinuePausedMacro {
        get {
            return ResourceManager.GetString("KeyMacrosContinuePausedMacro", resourceCulture);
        }
    }
    
    public static string KeyMacrosStopAll {
        get {
            return ResourceManager.GetString("KeyMacrosStopAll", resourceCulture);
        }
    }
    
    public static string KeyMediaPlayerAddFadeToSelectedItems {
        get {
            return ResourceManager.GetString("KeyMediaPlayerAddFadeToSelectedItems", resourceCulture);
        }
    }
    
    public static string KeyMediaPlayerClearInAndOutPoints {
        get {
            return ResourceManager.GetString("KeyMediaPlayerClearInAndOutPoints", resourceCulture);
        }
    }
    
    public static string KeyMediaPlayerNext {
        get {
            return ResourceManager.GetString("KeyMediaPlayerNext", resourceCulture);
        }
    }
    
    public static string KeyMediaPlayerNextHLC {
        get {
            return ResourceManager.GetString("KeyMediaPlayerNextHLC", resourceCulture);
        }
    }
    
    public static string KeyMediaPlayerPlay {
        get {
            return ResourceManager.GetString("KeyMediaPlayerPlay", resourceCulture);
        }
    }
    
    public static string KeyMediaPlayerPlayHLC {
        get {
            return ResourceManager.GetString("KeyMediaPlayerPlayHLC", resourceCulture);
        }
    }
    
    public static string KeyMediaPlayerPrevious {
        get {
            return ResourceManager.GetString("KeyMediaPlayerPrevious", resourceCulture);
        }
    }
    
    public static string KeyMediaPlayerPreviousHLC {
        get {
            return ResourceManager.GetString("KeyMediaPlayerPreviousHLC", resourceCulture);
        }
    }
    
    public static string KeyMediaPlayerSetInPoint {
        get {
            return ResourceManager.GetString("KeyMediaPlayerSetInPoint", resourceCulture);
        }
    }
    
    public static string KeyMediaPlayerSetOutPoint {
        get {
            return ResourceManager.GetString("KeyMediaPlayerSetOutPoint", resourceCulture);
        }
    }
    
    public static string KeyMediaPlayerSplit {
        get {
            return ResourceManager.GetString("KeyMediaPlayerSplit", resourceCulture);
        }
    }
    
    public static string KeyMediaPlayerStop {
        get {
            return ResourceManager.GetString("KeyMediaPlayerStop", resourceCulture);
        }
    }
    
    public static string KeyMediaPlayerStopHLC {
        get {
            return ResourceManager.GetString("KeyMediaPlayerStopHLC", resourceCulture);
        }
    }
    
    public static string KeyMediaPlayerToggleAutoplay {
        get {
            return ResourceManager.GetString("KeyMediaPlayerToggleAutoplay", resourceCulture);
        }
    }
    
    public static string KeyMediaPlayerToggleAutoplayHLC {
        get {
            return ResourceManager.GetString("KeyMediaPlayerToggleAutoplayHLC", resourceCulture);
        }
    }
    
    public static string KeyMediaPlayerToggleLoop {
        get {
            return ResourceManager.GetString("KeyMediaPlayerToggleLoop", resourceCulture);
        }
    }
    
    public static string KeyMediaPlayerToggleSingle {
        get {
            return ResourceManager.GetString("KeyMediaPlayerToggleSingle", resourceCulture);
        }
    }
    
    public static string KeyMePaneHide {
        get {
            return ResourceManager.GetString("KeyMePaneHide", resourceCulture);
        }
    }
    
    public static string KeyMePaneShow {
        get {
            return ResourceManager.GetString("KeyMePaneShow", resourceCulture);
        }
    }
    
    public static string KeyMePaneToggle {
        get {
            return ResourceManager.GetString("KeyMePaneToggle", resourceCulture);
        }
    }
    
    public static string KeyMeTabCopyMeToPreviz {
        get {
            return ResourceManager.GetString("KeyMeTabCopyMeToPreviz", resourceCulture);
        }
    }
    
    public static string KeyMeTabCopyPrevizToMe {
        get {
            return ResourceManager.GetString("KeyMeTabCopyPrevizToMe", resourceCulture);
        }
    }
    
    public static string KeyMeTabSetMe1 {
        get {
            return ResourceManager.GetString("KeyMeTabSetMe1", resourceCulture);
        }
    }
    
    public static string KeyMeTabSetMe2 {
        get {
            return ResourceManager.GetString("KeyMeTabSetMe2", resourceCulture);
        }
    }
    
    public static string KeyMeTabSetMe3 {
        get {
            return ResourceManager.GetString("KeyMeTabSetMe3", resourceCulture);
        }
    }
    
    public static string KeyMeTabSetMe4 {
        get {
            return ResourceManager.GetString("KeyMeTabSetMe4", resourceCulture);
        }
    }
    
    public static string KeyMeTabSetMe5 {
        get {
            return ResourceManager.GetString("KeyMeTabSetMe5", resourceCulture);
        }
    }
    
    public static string KeyMeTabSetMe6 {
        get {
            return ResourceManager.GetString("KeyMeTabSetMe6", resourceCulture);
        }
    }
    
    public static string KeyMeTabSetMe7 {
        get {
            return ResourceManager.GetString("KeyMeTabSetMe7", resourceCulture);
        }
    }
    
    public static string KeyMeTabSetMe8 {
        get {
            return ResourceManager.GetString("KeyMeTabSetMe8", resourceCulture);
        }
    }
    
    public static string KeyName {
        get {
            return ResourceManager.GetString("KeyName", resourceCulture);
        }
    }
    
    public static string KeyOpenInput1ConfigHLC {
        get {
            return ResourceManager.GetString("KeyOpenInput1ConfigHLC", resourceCulture);
        }
    }
    
    public static string KeyOpenInput2ConfigHLC {
        get {
            return ResourceManager.GetString("KeyOpenInput2ConfigHLC", resourceCulture);
        }
    }
    
    public static string KeyOpenInput3ConfigHLC {
        get {
            return ResourceManager.GetString("KeyOpenInput3ConfigHLC", resourceCulture);
        }
    }
    
    public static string KeyOpenInput4ConfigHLC {
        get {
            return ResourceManager.GetString("KeyOpenInput4ConfigHLC", resourceCulture);
        }
    }
    
    public static string KeyOpenInput5ConfigHLC {
        get {
            return ResourceManager.GetString("KeyOpenInput5ConfigHLC", resourceCulture);
        }
    }
    
    public static string KeyOpenInput6ConfigHLC {
        get {
            return ResourceManager.GetString("KeyOpenInput6ConfigHLC", resourceCulture);
        }
    }
    
    public static string KeyOpenInput7ConfigHLC {
        get {
            return ResourceManager.GetString("KeyOpenInput7ConfigHLC", resourceCulture);
        }
    }
    
    public static string KeyOpenInput8ConfigHLC {
        get {
            return ResourceManager.GetString("KeyOpenInput8ConfigHLC", resourceCulture);
        }
    }
    
    public static string KeyOpenInputClipConfigHLC {
        get {
            return ResourceManager.GetString("KeyOpenInputClipConfigHLC", resourceCulture);
        }
    }
    
    public static string KeyOpenInputStillConfigHLC {
        get {
            return ResourceManager.GetString("KeyOpenInputStillConfigHLC", resourceCulture);
        }
    }
    
    public static string KeyPgmRowSetIndex01 {
        get {
            return ResourceManager.GetString("KeyPgmRowSetIndex01", resourceCulture);
        }
    }
    
    public static string KeyPgmRowSetIndex02 {
        get {
            return ResourceManager.GetString("KeyPgmRowSetIndex02", resourceCulture);
        }
    }
    
    public static string KeyPgmRowSetIndex03 {
        get {
            return ResourceManager.GetString("KeyPgmRowSetIndex03", resourceCulture);
        }
    }
    
    public static string KeyPgmRowSetIndex04 {
        get {
            return ResourceManager.GetString("KeyPgmRowSetIndex04", resourceCulture);
        }
    }
    
    public static string KeyPgmRowSetIndex05 {
        get {
            return ResourceManager.GetString("KeyPgmRowSetIndex05", resourceCulture);
        }
    }
    
    public static string KeyPgmRowSetIndex06 {
        get {
            return ResourceManager.GetString("KeyPgmRowSetIndex06", resourceCulture);
        }
    }
    
    public static string KeyPgmRowSetIndex07 {
        get {
            return ResourceManager.GetString("KeyPgmRowSetIndex07", resourceCulture);
        }
    }
    
    public static string KeyPgmRowSetIndex08 {
        get {
            return ResourceManager.GetString("KeyPgmRowSetIndex08", resourceCulture);
        }
    }
    
    public static string KeyPgmRowSetIndex09 {
        get {
            return ResourceManager.GetString("KeyPgmRowSetIndex09", resourceCulture);
        }
    }
    
    public static string KeyPgmRowSetIndex09HLC {
        get {
            return ResourceManager.GetString("KeyPgmRowSetIndex09HLC", resourceCulture);
        }
    }
    
    public static string KeyPgmRowSetIndex10 {
        get {
            return ResourceManager.GetString("KeyPgmRowSetIndex10", resourceCulture);
        }
    }
    
    public static string KeyPgmRowSetIndex10HLC {
        get {
            return ResourceManager.GetString("KeyPgmRowSetIndex10HLC", resourceCulture);
        }
    }
    
    public static string KeyPgmRowSetIndex11 {
        get {
            return ResourceManager.GetString("KeyPgmRowSetIndex11", resourceCulture);
        }
    }
    
    public static string KeyPgmRowSetIndex12 {
        get {
            return ResourceManager.GetString("KeyPgmRowSetIndex12", resourceCulture);
        }
    }
    
    public static string KeyPgmRowSetIndex13 {
        get {
            return ResourceManager.GetString("KeyPgmRowSetIndex13", resourceCulture);
        }
    }
    
    public static string KeyPgmRowSetIndex14 {
        get {
            return ResourceManager.GetString("KeyPgmRowSetIndex14", resourceCulture);
        }
    }
    
    public static string KeyPgmRowSetIndex15 {
        get {
            return ResourceManager.GetString("KeyPgmRowSetIndex15", resourceCulture);
        }
    }
    
    public static string KeyPgmRowSetIndex16 {
        get {
            return ResourceManager.GetString("KeyPgmRowSetIndex16", resourceCulture);
        }
    }
    
    public static string KeyPgmRowSetIndex17 {
        get {
            return ResourceManager.GetString("KeyPgmRowSetIndex17", resourceCulture);
        }
    }
    
    public static string KeyPgmRowSetIndex18 {
        get {
            return ResourceManager.GetString("KeyPgmRowSetIndex18", resourceCulture);
        }
    }
    
    public static string KeyPgmRowSetIndex19 {
        get {
            return ResourceManager.GetString("KeyPgmRowSetIndex19", resourceCulture);
        }
    }
    
    public static string KeyPgmRowSetIndex20 {
        get {
            return ResourceManager.GetString("KeyPgmRowSetIndex20", resourceCulture);
        }
    }
}
