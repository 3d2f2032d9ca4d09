namespace Framework.UI.Localization {
    
    
    public partial class Strings {
        
        public static string LoadImage {
            get {
                return ResourceManager.GetString("LoadImage", resourceCulture);
            }
        }
        
        public static string LoadImage001 {
            get {
                return ResourceManager.GetString("LoadImage001", resourceCulture);
            }
        }
        
        public static string LoadingAllCaps {
            get {
                return ResourceManager.GetString("LoadingAllCaps", resourceCulture);
            }
        }
        
        public static string LoadingEllipsis {
            get {
                return ResourceManager.GetString("LoadingEllipsis", resourceCulture);
            }
        }
        
        public static string LoadingEllipsisAllCaps {
            get {
                return ResourceManager.GetString("LoadingEllipsisAllCaps", resourceCulture);
            }
        }
        
        public static string LoadingSequence {
            get {
                return ResourceManager.GetString("LoadingSequence", resourceCulture);
            }
        }
        
        public static string LoadList {
            get {
                return ResourceManager.GetString("LoadList", resourceCulture);
            }
        }
        
        public static string LoadStillsPlaylist {
            get {
                return ResourceManager.GetString("LoadStillsPlaylist", resourceCulture);
            }
        }
        
        public static string Local {
            get {
                return ResourceManager.GetString("Local", resourceCulture);
            }
        }
        
        public static string LocalOnly {
            get {
                return ResourceManager.GetString("LocalOnly", resourceCulture);
            }
        }
        
        public static string LocalRecorders {
            get {
                return ResourceManager.GetString("LocalRecorders", resourceCulture);
            }
        }
        
        public static string Location {
            get {
                return ResourceManager.GetString("Location", resourceCulture);
            }
        }
        
        public static string Locations {
            get {
                return ResourceManager.GetString("Locations", resourceCulture);
            }
        }
        
        public static string Lock {
            get {
                return ResourceManager.GetString("Lock", resourceCulture);
            }
        }
        
        public static string LockPresets {
            get {
                return ResourceManager.GetString("LockPresets", resourceCulture);
            }
        }
        
        public static string LogFiles {
            get {
                return ResourceManager.GetString("LogFiles", resourceCulture);
            }
        }
        
        public static string LogIn {
            get {
                return ResourceManager.GetString("LogIn", resourceCulture);
            }
        }
        
        public static string Logo {
            get {
                return ResourceManager.GetString("Logo", resourceCulture);
            }
        }
        
        public static string LogOut {
            get {
                return ResourceManager.GetString("LogOut", resourceCulture);
            }
        }
        
        public static string LOneAllCaps {
            get {
                return ResourceManager.GetString("LOneAllCaps", resourceCulture);
            }
        }
        
        public static string LookUpTable {
            get {
                return ResourceManager.GetString("LookUpTable", resourceCulture);
            }
        }
        
        public static string Loop {
            get {
                return ResourceManager.GetString("Loop", resourceCulture);
            }
        }
        
        public static string Low {
            get {
                return ResourceManager.GetString("Low", resourceCulture);
            }
        }
        
        public static string LowBandwidth {
            get {
                return ResourceManager.GetString("LowBandwidth", resourceCulture);
            }
        }
        
        public static string LowRes {
            get {
                return ResourceManager.GetString("LowRes", resourceCulture);
            }
        }
        
        public static string LtcAllCaps {
            get {
                return ResourceManager.GetString("LtcAllCaps", resourceCulture);
            }
        }
        
        public static string LTwoAllCaps {
            get {
                return ResourceManager.GetString("LTwoAllCaps", resourceCulture);
            }
        }
        
        public static string Lumakey {
            get {
                return ResourceManager.GetString("Lumakey", resourceCulture);
            }
        }
        
        public static string LumaLimit {
            get {
                return ResourceManager.GetString("LumaLimit", resourceCulture);
            }
        }
        
        public static string LUT {
            get {
                return ResourceManager.GetString("LUT", resourceCulture);
            }
        }
        
        public static string MACAddress {
            get {
                return ResourceManager.GetString("MACAddress", resourceCulture);
            }
        }
        
        public static string Macro {
            get {
                return ResourceManager.GetString("Macro", resourceCulture);
            }
        }
        
        public static string MacroAllCaps {
            get {
                return ResourceManager.GetString("MacroAllCaps", resourceCulture);
            }
        }
        
        public static string MacroConfiguration {
            get {
                return ResourceManager.GetString("MacroConfiguration", resourceCulture);
            }
        }
        
        public static string MacroConfigurationEditor {
            get {
                return ResourceManager.GetString("MacroConfigurationEditor", resourceCulture);
            }
        }
        
        public static string MacroEditorDash {
            get {
                return ResourceManager.GetString("MacroEditorDash", resourceCulture);
            }
        }
        
        public static string MacroList {
            get {
                return ResourceManager.GetString("MacroList", resourceCulture);
            }
        }
        
        public static string Macros {
            get {
                return ResourceManager.GetString("Macros", resourceCulture);
            }
        }
        
        public static string MacrosEllipsis {
            get {
                return ResourceManager.GetString("MacrosEllipsis", resourceCulture);
            }
        }
        
        public static string MacroTrigger {
            get {
                return ResourceManager.GetString("MacroTrigger", resourceCulture);
            }
        }
        
        public static string MacroTriggers {
            get {
                return ResourceManager.GetString("MacroTriggers", resourceCulture);
            }
        }
        
        public static string Main {
            get {
                return ResourceManager.GetString("Main", resourceCulture);
            }
        }
        
        public static string MainAllCaps {
            get {
                return ResourceManager.GetString("MainAllCaps", resourceCulture);
            }
        }
        
        public static string Mainform {
            get {
                return ResourceManager.GetString("Mainform", resourceCulture);
            }
        }
        
        public static string Mainwindow {
            get {
                return ResourceManager.GetString("Mainwindow", resourceCulture);
            }
        }
        
        public static string MainWindow_QR_TextBlock_1 {
            get {
                return ResourceManager.GetString("MainWindow_QR_TextBlock_1", resourceCulture);
            }
        }
        
        public static string MainWindow_QR_TextBlock_2 {
            get {
                return ResourceManager.GetString("MainWindow_QR_TextBlock_2", resourceCulture);
            }
        }
        
        public static string MakeSelectionInTheCountryDropdown {
            get {
                return ResourceManager.GetString("MakeSelectionInTheCountryDropdown", resourceCulture);
            }
        }
        
        public static string MakeSelectionInTheIndustryDropdown {
            get {
                return ResourceManager.GetString("MakeSelectionInTheIndustryDropdown", resourceCulture);
            }
        }
        
        public static string MakeSelectionInTheProductionTypeDropdown {
            get {
                return ResourceManager.GetString("MakeSelectionInTheProductionTypeDropdown", resourceCulture);
            }
        }
        
        public static string MakeSelectionInTheStateRegionDropdown {
            get {
                return ResourceManager.GetString("MakeSelectionInTheStateRegionDropdown", resourceCulture);
            }
        }
        
        public static string MakeupGain {
            get {
                return ResourceManager.GetString("MakeupGain", resourceCulture);
            }
        }
        
        public static string Manage {
            get {
                return ResourceManager.GetString("Manage", resourceCulture);
            }
        }
        
        public static string ManagedNdiReceiveExample {
            get {
                return ResourceManager.GetString("ManagedNdiReceiveExample", resourceCulture);
            }
        }
        
        public static string ManagedNdiRouterExample {
            get {
                return ResourceManager.GetString("ManagedNdiRouterExample", resourceCulture);
            }
        }
        
        public static string Manual {
            get {
                return ResourceManager.GetString("Manual", resourceCulture);
            }
        }
        
        public static string ManusAdministratorNCSMode {
            get {
                return ResourceManager.GetString("ManusAdministratorNCSMode", resourceCulture);
            }
        }
        
        public static string Margin {
            get {
                return ResourceManager.GetString("Margin", resourceCulture);
            }
        }
        
        public static string Markers {
            get {
                return ResourceManager.GetString("Markers", resourceCulture);
            }
        }
        
        public static string MarkIn {
            get {
                return ResourceManager.GetString("MarkIn", resourceCulture);
            }
        }
        
        public static string MarkOut {
            get {
                return ResourceManager.GetString("MarkOut", resourceCulture);
            }
        }
        
        public static string Mask {
            get {
                return ResourceManager.GetString("Mask", resourceCulture);
            }
        }
        
        public static string MaskedByVideo {
            get {
                return ResourceManager.GetString("MaskedByVideo", resourceCulture);
            }
        }
        
        public static string Master {
            get {
                return ResourceManager.GetString("Master", resourceCulture);
            }
        }
        
        public static string MasterAllCaps {
            get {
                return ResourceManager.GetString("MasterAllCaps", resourceCulture);
            }
        }
        
        public static string Matte {
            get {
                return ResourceManager.GetString("Matte", resourceCulture);
            }
        }
        
        public static string MaxRebootsMatrox {
            get {
                return ResourceManager.GetString("MaxRebootsMatrox", resourceCulture);
            }
        }
        
        public static string Mbps {
            get {
                return ResourceManager.GetString("Mbps", resourceCulture);
            }
        }
        
        public static string Me1 {
            get {
                return ResourceManager.GetString("Me1", resourceCulture);
            }
        }
        
        public static string Me2 {
            get {
                return ResourceManager.GetString("Me2", resourceCulture);
            }
        }
        
        public static string Me3 {
            get {
                return ResourceManager.GetString("Me3", resourceCulture);
            }
        }
        
        public static string Me4 {
            get {
                return ResourceManager.GetString("Me4", resourceCulture);
            }
        }
        
        public static string Me5 {
            get {
                return ResourceManager.GetString("Me5", resourceCulture);
            }
        }
        
        public static string Me6 {
            get {
                return ResourceManager.GetString("Me6", resourceCulture);
            }
        }
        
        public static string Me7 {
            get {
                return ResourceManager.GetString("Me7", resourceCulture);
            }
        }
        
        public static string Me8 {
            get {
                return ResourceManager.GetString("Me8", resourceCulture);
            }
        }
        
        public static string Media {
            get {
                return ResourceManager.GetString("Media", resourceCulture);
            }
        }
        
        public static string Media1 {
            get {
                return ResourceManager.GetString("Media1", resourceCulture);
            }
        }
        
        public static string Media2 {
            get {
                return ResourceManager.GetString("Media2", resourceCulture);
            }
        }
        
        public static string MediaBrowser {
            get {
                return ResourceManager.GetString("MediaBrowser", resourceCulture);
            }
        }
        
        public static string MediaDriveDiskSpaceIsVeryLowOn {
            get {
                return ResourceManager.GetString("MediaDriveDiskSpaceIsVeryLowOn", resourceCulture);
            }
        }
        
        public static string MediaFile {
            get {
                return ResourceManager.GetString("MediaFile", resourceCulture);
            }
        }
        
        public static string MediaManager {
            get {
                return ResourceManager.GetString("MediaManager", resourceCulture);
            }
        }
        
        public static string MediaPush {
            get {
                return ResourceManager.GetString("MediaPush", resourceCulture);
            }
        }
        
        public static string MediaType {
            get {
                return ResourceManager.GetString("MediaType", resourceCulture);
            }
        }
        
        public static string MediaTypecolon {
            get {
                return ResourceManager.GetString("MediaTypecolon", resourceCulture);
            }
        }
        
        public static string MediumAllCaps {
            get {
                return ResourceManager.GetString("MediumAllCaps", resourceCulture);
            }
        }
        
        public static string Memo {
            get {
                return ResourceManager.GetString("Memo", resourceCulture);
            }
        }
        
        public static string MemoColon {
            get {
                return ResourceManager.GetString("MemoColon", resourceCulture);
            }
        }
        
        public static string MemoryLimitExceeded {
            get {
                return ResourceManager.GetString("MemoryLimitExceeded", resourceCulture);
            }
        }
        
        public static string MemoryUsage {
            get {
                return ResourceManager.GetString("MemoryUsage", resourceCulture);
            }
        }
        
        public static string MemoryUsage01 {
            get {
                return ResourceManager.GetString("MemoryUsage01", resourceCulture);
            }
        }
        
        public static string Menuitem {
            get {
                return ResourceManager.GetString("Menuitem", resourceCulture);
            }
        }
        
        public static string MePreviewAllCaps {
            get {
                return ResourceManager.GetString("MePreviewAllCaps", resourceCulture);
            }
        }
        
        public static string MeProgramAllCaps {
            get {
                return ResourceManager.GetString("MeProgramAllCaps", resourceCulture);
            }
        }
        
        public static string MERCHANTABILITYOrFITNESSFORAPARTICULARPURPOSEPeriodSeeThe {
            get {
                return ResourceManager.GetString("MERCHANTABILITYOrFITNESSFORAPARTICULARPURPOSEPeriodSeeThe", resourceCulture);
            }
        }
        
        public static string Metadata {
            get {
                return ResourceManager.GetString("Metadata", resourceCulture);
            }
        }
        
        public static string MetadataColonAscii48 {
            get {
                return ResourceManager.GetString("MetadataColonAscii48", resourceCulture);
            }
        }
        
        public static string Mic {
            get {
                return ResourceManager.GetString("Mic", resourceCulture);
            }
        }
        
        public static string Mic12 {
            get {
                return ResourceManager.GetString("Mic12", resourceCulture);
            }
        }
        
        public static string Mic12Phtm {
            get {
                return ResourceManager.GetString("Mic12Phtm", resourceCulture);
            }
        }
        
        public static string MicPhtm {
            get {
                return ResourceManager.GetString("MicPhtm", resourceCulture);
            }
        }
        
        public static string Mid {
            get {
                return ResourceManager.GetString("Mid", resourceCulture);
            }
        }
        
        public static string MidiAllCaps {
            get {
                return ResourceManager.GetString("MidiAllCaps", resourceCulture);
            }
        }
        
        public static string MidiLaunchpadConfiguration {
            get {
                return ResourceManager.GetString("MidiLaunchpadConfiguration", resourceCulture);
            }
        }
        
        public static string MissingBackgroundFilePeriod {
            get {
                return ResourceManager.GetString("MissingBackgroundFilePeriod", resourceCulture);
            }
        }
        
        public static string MissingIconFilePeriod {
            get {
                return ResourceManager.GetString("MissingIconFilePeriod", resourceCulture);
            }
        }
        
        public static string MissingLicenseFilePeriod {
            get {
                return ResourceManager.GetString("MissingLicenseFilePeriod", resourceCulture);
            }
        }
        
        public static string MissingOrInvalidBroadcastURLorStreamID {
            get {
                return ResourceManager.GetString("MissingOrInvalidBroadcastURLorStreamID", resourceCulture);
            }
        }
        
        public static string MissingOverlayAnimationSequence {
            get {
                return ResourceManager.GetString("MissingOverlayAnimationSequence", resourceCulture);
            }
        }
        
        public static string MissingOverlaySequence {
            get {
                return ResourceManager.GetString("MissingOverlaySequence", resourceCulture);
            }
        }
        
        public static string MissingReadmeFilePeriod {
            get {
                return ResourceManager.GetString("MissingReadmeFilePeriod", resourceCulture);
            }
        }
        
        public static string MissingTransitionAnimationSequence {
            get {
                return ResourceManager.GetString("MissingTransitionAnimationSequence", resourceCulture);
            }
        }
        
        public static string MissingVizAiCorePlugin {
            get {
                return ResourceManager.GetString("MissingVizAiCorePlugin", resourceCulture);
            }
        }
        
        public static string MissingVizAiNvVFXPlugin {
            get {
                return ResourceManager.GetString("MissingVizAiNvVFXPlugin", resourceCulture);
            }
        }
        
        public static string MissingVizAiPoseTrackerPlugin {
            get {
                return ResourceManager.GetString("MissingVizAiPoseTrackerPlugin", resourceCulture);
            }
        }
        
        public static string MissingWarpSequence {
            get {
                return ResourceManager.GetString("MissingWarpSequence", resourceCulture);
            }
        }
        
        public static string MixAllCaps {
            get {
                return ResourceManager.GetString("MixAllCaps", resourceCulture);
            }
        }
        
        public static string MixEffectsAllCaps {
            get {
                return ResourceManager.GetString("MixEffectsAllCaps", resourceCulture);
            }
        }
        
        public static string Mode {
            get {
                return ResourceManager.GetString("Mode", resourceCulture);
            }
        }
        
        public static string Mode_format {
            get {
                return ResourceManager.GetString("Mode_format", resourceCulture);
            }
        }
        
        public static string Mon {
            get {
                return ResourceManager.GetString("Mon", resourceCulture);
            }
        }
        
        public static string MOneAllCaps {
            get {
                return ResourceManager.GetString("MOneAllCaps", resourceCulture);
            }
        }
        
        public static string Monitor {
            get {
                return ResourceManager.GetString("Monitor", resourceCulture);
            }
        }
        
        public static string Monitor1 {
            get {
                return ResourceManager.GetString("Monitor1", resourceCulture);
            }
        }
        
        public static string Monitor2 {
            get {
                return ResourceManager.GetString("Monitor2", resourceCulture);
            }
        }
        
        public static string Mono {
            get {
                return ResourceManager.GetString("Mono", resourceCulture);
            }
        }
        
        public static string MOparenSixSixPercCparenAllCaps {
            get {
                return ResourceManager.GetString("MOparenSixSixPercCparenAllCaps", resourceCulture);
            }
        }
        
        public static string More {
            get {
                return ResourceManager.GetString("More", resourceCulture);
            }
        }
        
        public static string More01 {
            get {
                return ResourceManager.GetString("More01", resourceCulture);
            }
        }
        
        public static string MOSNewsroomWorkflow {
            get {
                return ResourceManager.GetString("MOSNewsroomWorkflow", resourceCulture);
            }
        }
        
        public static string Ms01 {
            get {
                return ResourceManager.GetString("Ms01", resourceCulture);
            }
        }
        
        public static string MsgEmpty {
            get {
                return ResourceManager.GetString("MsgEmpty", resourceCulture);
            }
        }
        
        public static string MsgQr1 {
            get {
                return ResourceManager.GetString("MsgQr1", resourceCulture);
            }
        }
        
        public static string MsgQr2 {
            get {
                return ResourceManager.GetString("MsgQr2", resourceCulture);
            }
        }
        
        public static string MsgQr3 {
            get {
                return ResourceManager.GetString("MsgQr3", resourceCulture);
            }
        }
        
        public static string MsgRequireAdministrator {
            get {
                return ResourceManager.GetString("MsgRequireAdministrator", resourceCulture);
            }
        }
        
        public static string MSlasheAnyRow {
            get {
                return ResourceManager.GetString("MSlasheAnyRow", resourceCulture);
            }
        }
        
        public static string MSlasheRowA {
            get {
                return ResourceManager.GetString("MSlasheRowA", resourceCulture);
            }
        }
        
        public static string MsSuffix {
            get {
                return ResourceManager.GetString("MsSuffix", resourceCulture);
            }
        }
        
        public static string MSTeams {
            get {
                return ResourceManager.GetString("MSTeams", resourceCulture);
            }
        }
        
        public static string MTwoAllCaps {
            get {
                return ResourceManager.GetString("MTwoAllCaps", resourceCulture);
            }
        }
        
        public static string Multicam {
            get {
                return ResourceManager.GetString("Multicam", resourceCulture);
            }
        }
        
        public static string Multicast {
            get {
                return ResourceManager.GetString("Multicast", resourceCulture);
            }
        }
        
        public static string MultipleSelections {
            get {
                return ResourceManager.GetString("MultipleSelections", resourceCulture);
            }
        }
        
        public static string Multiview {
            get {
                return ResourceManager.GetString("Multiview", resourceCulture);
            }
        }
        
        public static string Multiview1 {
            get {
                return ResourceManager.GetString("Multiview1", resourceCulture);
            }
        }
        
        public static string Multiview2 {
            get {
                return ResourceManager.GetString("Multiview2", resourceCulture);
            }
        }
        
        public static string Multiview3 {
            get {
                return ResourceManager.GetString("Multiview3", resourceCulture);
            }
        }
        
        public static string Multiview4 {
            get {
                return ResourceManager.GetString("Multiview4", resourceCulture);
            }
        }
        
        public static string MultiviewResolution {
            get {
                return ResourceManager.GetString("MultiviewResolution", resourceCulture);
            }
        }
        
        public static string MultiviewSpace {
            get {
                return ResourceManager.GetString("MultiviewSpace", resourceCulture);
            }
        }
        
        public static string MusicConfiguration {
            get {
                return ResourceManager.GetString("MusicConfiguration", resourceCulture);
            }
        }
        
        public static string MusicTrack {
            get {
                return ResourceManager.GetString("MusicTrack", resourceCulture);
            }
        }
        
        public static string MustBeAVideoFileOrImageSequencePeriod {
            get {
                return ResourceManager.GetString("MustBeAVideoFileOrImageSequencePeriod", resourceCulture);
            }
        }
        
        public static string Mute {
            get {
                return ResourceManager.GetString("Mute", resourceCulture);
            }
        }
        
        public static string MyMediaLocations {
            get {
                return ResourceManager.GetString("MyMediaLocations", resourceCulture);
            }
        }
        
        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        public static string NameColon {
            get {
                return ResourceManager.GetString("NameColon", resourceCulture);
            }
        }
        
        public static string NameOfSourceColon {
            get {
                return ResourceManager.GetString("NameOfSourceColon", resourceCulture);
            }
        }
        
        public static string NCOneStudioISlashOIPAdministration {
            get {
                return ResourceManager.GetString("NCOneStudioISlashOIPAdministration", resourceCulture);
            }
        }
        
        public static string NDIAccessManager {
            get {
                return ResourceManager.GetString("NDIAccessManager", resourceCulture);
            }
        }
        
        public static string NdiAllCaps {
            get {
                return ResourceManager.GetString("NdiAllCaps", resourceCulture);
            }
        }
        
        public static string NdiChannelName {
            get {
                return ResourceManager.GetString("NdiChannelName", resourceCulture);
            }
        }
        
        public static string NDIGenlock {
            get {
                return ResourceManager.GetString("NDIGenlock", resourceCulture);
            }
        }
        
        public static string NDIGroupManager {
            get {
                return ResourceManager.GetString("NDIGroupManager", resourceCulture);
            }
        }
        
        public static string Ndiisocordermain {
            get {
                return ResourceManager.GetString("Ndiisocordermain", resourceCulture);
            }
        }
        
        public static string NdiMonitor {
            get {
                return ResourceManager.GetString("NdiMonitor", resourceCulture);
            }
        }
        
        public static string NDINewTekcom {
            get {
                return ResourceManager.GetString("NDINewTekcom", resourceCulture);
            }
        }
        
        public static string NDISource {
            get {
                return ResourceManager.GetString("NDISource", resourceCulture);
            }
        }
        
        public static string NdiSources {
            get {
                return ResourceManager.GetString("NdiSources", resourceCulture);
            }
        }
        
        public static string NdiTelestrator {
            get {
                return ResourceManager.GetString("NdiTelestrator", resourceCulture);
            }
        }
        
        public static string NdiTestPatterns {
            get {
                return ResourceManager.GetString("NdiTestPatterns", resourceCulture);
            }
        }
        
        public static string NDIToolsBridgeIsAlreadyRunningMsg {
            get {
                return ResourceManager.GetString("NDIToolsBridgeIsAlreadyRunningMsg", resourceCulture);
            }
        }
        
        public static string NdiToolsLicenseAgreement {
            get {
                return ResourceManager.GetString("NdiToolsLicenseAgreement", resourceCulture);
            }
        }
        
        public static string NdiVersion {
            get {
                return ResourceManager.GetString("NdiVersion", resourceCulture);
            }
        }
        
        public static string NearestComplete {
            get {
                return ResourceManager.GetString("NearestComplete", resourceCulture);
            }
        }
        
        public static string Net {
            get {
                return ResourceManager.GetString("Net", resourceCulture);
            }
        }
        
        public static string Net1 {
            get {
                return ResourceManager.GetString("Net1", resourceCulture);
            }
        }
        
        public static string Net2 {
            get {
                return ResourceManager.GetString("Net2", resourceCulture);
            }
        }
        
        public static string NetConfiguration {
            get {
                return ResourceManager.GetString("NetConfiguration", resourceCulture);
            }
        }
        
        public static string Network {
            get {
                return ResourceManager.GetString("Network", resourceCulture);
            }
        }
        
        public static string Network2Source {
            get {
                return ResourceManager.GetString("Network2Source", resourceCulture);
            }
        }
        
        public static string Networkadd {
            get {
                return ResourceManager.GetString("Networkadd", resourceCulture);
            }
        }
        
        public static string Networkdel {
            get {
                return ResourceManager.GetString("Networkdel", resourceCulture);
            }
        }
        
        public static string NetworkError {
            get {
                return ResourceManager.GetString("NetworkError", resourceCulture);
            }
        }
        
        public static string NetworkInput {
            get {
                return ResourceManager.GetString("NetworkInput", resourceCulture);
            }
        }
        
        public static string NetworkMapping {
            get {
                return ResourceManager.GetString("NetworkMapping", resourceCulture);
            }
        }
        
        public static string Networks {
            get {
                return ResourceManager.GetString("Networks", resourceCulture);
            }
        }
        
        public static string NetworkSource {
            get {
                return ResourceManager.GetString("NetworkSource", resourceCulture);
            }
        }
        
        public static string NetworkVideoConfiguration {
            get {
                return ResourceManager.GetString("NetworkVideoConfiguration", resourceCulture);
            }
        }
        
        public static string NeuralVoiceIsolation {
            get {
                return ResourceManager.GetString("NeuralVoiceIsolation", resourceCulture);
            }
        }
        
        public static string New {
            get {
                return ResourceManager.GetString("New", resourceCulture);
            }
        }
        
        public static string NewAdvancedConnection {
            get {
                return ResourceManager.GetString("NewAdvancedConnection", resourceCulture);
            }
        }
        
        public static string NewChurchStreamingConnection {
            get {
                return ResourceManager.GetString("NewChurchStreamingConnection", resourceCulture);
            }
        }
        
        public static string NewConnection {
            get {
                return ResourceManager.GetString("NewConnection", resourceCulture);
            }
        }
        
        public static string NewConnectionDialog {
            get {
                return ResourceManager.GetString("NewConnectionDialog", resourceCulture);
            }
        }
        
        public static string NewCustomConnection {
            get {
                return ResourceManager.GetString("NewCustomConnection", resourceCulture);
            }
        }
        
        public static string NewFaceBookConnection {
            get {
                return ResourceManager.GetString("NewFaceBookConnection", resourceCulture);
            }
        }
        
        public static string NewFMLEConnection {
            get {
                return ResourceManager.GetString("NewFMLEConnection", resourceCulture);
            }
        }
        
        public static string NewFolder {
            get {
                return ResourceManager.GetString("NewFolder", resourceCulture);
            }
        }
        
        public static string NewJustintvConnection {
            get {
                return ResourceManager.GetString("NewJustintvConnection", resourceCulture);
            }
        }
        
        public static string NewLivestreamConnection {
            get {
                return ResourceManager.GetString("NewLivestreamConnection", resourceCulture);
            }
        }
        
        public static string NewMacro {
            get {
                return ResourceManager.GetString("NewMacro", resourceCulture);
            }
        }
        
        public static string NewMsAzureConnection {
            get {
                return ResourceManager.GetString("NewMsAzureConnection", resourceCulture);
            }
        }
        
        public static string NewNFHSConnection {
            get {
                return ResourceManager.GetString("NewNFHSConnection", resourceCulture);
            }
        }
        
        public static string NewPreset {
            get {
                return ResourceManager.GetString("NewPreset", resourceCulture);
            }
        }
        
        public static string NewPresetEllipsis {
            get {
                return ResourceManager.GetString("NewPresetEllipsis", resourceCulture);
            }
        }
        
        public static string NewProject {
            get {
                return ResourceManager.GetString("NewProject", resourceCulture);
            }
        }
        
        public static string NewRTMPConnection {
            get {
                return ResourceManager.GetString("NewRTMPConnection", resourceCulture);
            }
        }
        
        public static string NewShowCasterConnection {
            get {
                return ResourceManager.GetString("NewShowCasterConnection", resourceCulture);
            }
        }
        
        public static string NewSMHConnection {
            get {
                return ResourceManager.GetString("NewSMHConnection", resourceCulture);
            }
        }
        
        public static string NewSpeedEditProject01 {
            get {
                return ResourceManager.GetString("NewSpeedEditProject01", resourceCulture);
            }
        }
        
        public static string ZennoNia {
            get {
                return ResourceManager.GetString("ZennoNia", resourceCulture);
            }
        }
        
        public static string Zennonia3play {
            get {
                return ResourceManager.GetString("Zennonia3play", resourceCulture);
            }
        }
        
        public static string ZennoNia3PlayTelestrator {
            get {
                return ResourceManager.GetString("ZennoNia3PlayTelestrator", resourceCulture);
            }
        }
        
        public static string ZennoniaBlue {
            get {
                return ResourceManager.GetString("ZennoniaBlue", resourceCulture);
            }
        }
        
        public static string ZennoniaConnect {
            get {
                return ResourceManager.GetString("ZennoniaConnect", resourceCulture);
            }
        }
        
        public static string ZennoniaConnect1IO {
            get {
                return ResourceManager.GetString("ZennoniaConnect1IO", resourceCulture);
            }
        }
        
        public static string ZennoNiaConnect1IOIP {
            get {
                return ResourceManager.GetString("ZennoNiaConnect1IOIP", resourceCulture);
            }
        }
        
        public static string ZennoNiaConnectSourceManager {
            get {
                return ResourceManager.GetString("ZennoNiaConnectSourceManager", resourceCulture);
            }
        }
        
        public static string ZennoNiaContentDevelopment {
            get {
                return ResourceManager.GetString("ZennoNiaContentDevelopment", resourceCulture);
            }
        }
        
        public static string ZennoNiaCustomerService {
            get {
                return ResourceManager.GetString("ZennoNiaCustomerService", resourceCulture);
            }
        }
        
        public static string ZennoniaDigitalMediaStorageDetected {
            get {
                return ResourceManager.GetString("ZennoniaDigitalMediaStorageDetected", resourceCulture);
            }
        }
        
        public static string ZennoniaHoloset {
            get {
                return ResourceManager.GetString("ZennoniaHoloset", resourceCulture);
            }
        }
        
        public static string ZennoNiaInstallerCreator {
            get {
                return ResourceManager.GetString("ZennoNiaInstallerCreator", resourceCulture);
            }
        }
        
        public static string ZennoNiaLivePanelUrl {
            get {
                return ResourceManager.GetString("ZennoNiaLivePanelUrl", resourceCulture);
            }
        }
        
        public static string ZennoNiaMarketing {
            get {
                return ResourceManager.GetString("ZennoNiaMarketing", resourceCulture);
            }
        }
        
        public static string ZennoNiaMDS1 {
            get {
                return ResourceManager.GetString("ZennoNiaMDS1", resourceCulture);
            }
        }
        
        public static string ZennoniaNcOneIn {
            get {
                return ResourceManager.GetString("ZennoniaNcOneIn", resourceCulture);
            }
        }
        
        public static string ZennoniaNdiIsAwesomeEmark {
            get {
                return ResourceManager.GetString("ZennoniaNdiIsAwesomeEmark", resourceCulture);
            }
        }
        
        public static string ZennoniaNdiTelestrator {
            get {
                return ResourceManager.GetString("ZennoniaNdiTelestrator", resourceCulture);
            }
        }
        
        public static string ZennoNiaNdiTelestratorPro {
            get {
                return ResourceManager.GetString("ZennoNiaNdiTelestratorPro", resourceCulture);
            }
        }
        
        public static string ZennoniaPeriodCom {
            get {
                return ResourceManager.GetString("ZennoniaPeriodCom", resourceCulture);
            }
        }
        
        public static string ZennoNiaSales {
            get {
                return ResourceManager.GetString("ZennoNiaSales", resourceCulture);
            }
        }
        
        public static string ZennoniaScriptEditor {
            get {
                return ResourceManager.GetString("ZennoniaScriptEditor", resourceCulture);
            }
        }
        
        public static string ZennoniaStreaming {
            get {
                return ResourceManager.GetString("ZennoniaStreaming", resourceCulture);
            }
        }
        
        public static string ZennoniaTechincalSupport {
            get {
                return ResourceManager.GetString("ZennoniaTechincalSupport", resourceCulture);
            }
        }
        
        public static string ZennoniaTechnicalSupport {
            get {
                return ResourceManager.GetString("ZennoniaTechnicalSupport", resourceCulture);
            }
        }
        
        public static string ZennoNiaTriCaster {
            get {
                return ResourceManager.GetString("ZennoNiaTriCaster", resourceCulture);
            }
        }
        
        public static string ZennoNiaTriCasterTelestrator {
            get {
                return ResourceManager.GetString("ZennoNiaTriCasterTelestrator", resourceCulture);
            }
        }
        
        public static string ZennoniaVideoMixEngine {
            get {
                return ResourceManager.GetString("ZennoniaVideoMixEngine", resourceCulture);
            }
        }
        
        public static string ZennoNiaVirtualSetEditor {
            get {
                return ResourceManager.GetString("ZennoNiaVirtualSetEditor", resourceCulture);
            }
        }
        
        public static string ZennoniaVmcOneOut {
            get {
                return ResourceManager.GetString("ZennoniaVmcOneOut", resourceCulture);
            }
        }
    }
}
