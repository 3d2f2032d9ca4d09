namespace Framework.UI.Localization {
    using System;
    
    
    public partial class Strings {
        
        public static string FrameSequence {
            get {
                return ResourceManager.GetString("FrameSequence", resourceCulture);
            }
        }
        
        public static string FrameSyncInfo {
            get {
                return ResourceManager.GetString("FrameSyncInfo", resourceCulture);
            }
        }
        
        public static string Freq01 {
            get {
                return ResourceManager.GetString("Freq01", resourceCulture);
            }
        }
        
        public static string Fri {
            get {
                return ResourceManager.GetString("Fri", resourceCulture);
            }
        }
        
        public static string FrmBfr {
            get {
                return ResourceManager.GetString("FrmBfr", resourceCulture);
            }
        }
        
        public static string FromSource {
            get {
                return ResourceManager.GetString("FromSource", resourceCulture);
            }
        }
        
        public static string FTB {
            get {
                return ResourceManager.GetString("FTB", resourceCulture);
            }
        }
        
        public static string FTDIAddOn {
            get {
                return ResourceManager.GetString("FTDIAddOn", resourceCulture);
            }
        }
        
        public static string FTDIAddOnAlreadyInstalled {
            get {
                return ResourceManager.GetString("FTDIAddOnAlreadyInstalled", resourceCulture);
            }
        }
        
        public static string FTDIAddOnInstalled {
            get {
                return ResourceManager.GetString("FTDIAddOnInstalled", resourceCulture);
            }
        }
        
        public static string FTDIAddOnUpdate {
            get {
                return ResourceManager.GetString("FTDIAddOnUpdate", resourceCulture);
            }
        }
        
        public static string FTP_Authorization_Text {
            get {
                return ResourceManager.GetString("FTP_Authorization_Text", resourceCulture);
            }
        }
        
        public static string FTP_Config_ConnectedTo {
            get {
                return ResourceManager.GetString("FTP_Config_ConnectedTo", resourceCulture);
            }
        }
        
        public static string FTP_Read_Only_Text {
            get {
                return ResourceManager.GetString("FTP_Read_Only_Text", resourceCulture);
            }
        }
        
        public static string FtpAllCaps {
            get {
                return ResourceManager.GetString("FtpAllCaps", resourceCulture);
            }
        }
        
        public static string FtpDirectory {
            get {
                return ResourceManager.GetString("FtpDirectory", resourceCulture);
            }
        }
        
        public static string FtpDirectoryColon {
            get {
                return ResourceManager.GetString("FtpDirectoryColon", resourceCulture);
            }
        }
        
        public static string FtpSite {
            get {
                return ResourceManager.GetString("FtpSite", resourceCulture);
            }
        }
        
        public static string FullApplicationCapturesTheWholeBrowserWindow {
            get {
                return ResourceManager.GetString("FullApplicationCapturesTheWholeBrowserWindow", resourceCulture);
            }
        }
        
        public static string FullColor {
            get {
                return ResourceManager.GetString("FullColor", resourceCulture);
            }
        }
        
        public static string FX {
            get {
                return ResourceManager.GetString("FX", resourceCulture);
            }
        }
        
        public static string FXAudio {
            get {
                return ResourceManager.GetString("FXAudio", resourceCulture);
            }
        }
        
        public static string Gain {
            get {
                return ResourceManager.GetString("Gain", resourceCulture);
            }
        }
        
        public static string GarbageMatte {
            get {
                return ResourceManager.GetString("GarbageMatte", resourceCulture);
            }
        }
        
        public static string GazeCorrection {
            get {
                return ResourceManager.GetString("GazeCorrection", resourceCulture);
            }
        }
        
        public static string GemAddOns {
            get {
                return ResourceManager.GetString("GemAddOns", resourceCulture);
            }
        }
        
        public static string GemEdit {
            get {
                return ResourceManager.GetString("GemEdit", resourceCulture);
            }
        }
        
        public static string GemGraphics {
            get {
                return ResourceManager.GetString("GemGraphics", resourceCulture);
            }
        }
        
        public static string GemHelp {
            get {
                return ResourceManager.GetString("GemHelp", resourceCulture);
            }
        }
        
        public static string GemLive {
            get {
                return ResourceManager.GetString("GemLive", resourceCulture);
            }
        }
        
        public static string GemManage {
            get {
                return ResourceManager.GetString("GemManage", resourceCulture);
            }
        }
        
        public static string GemNew {
            get {
                return ResourceManager.GetString("GemNew", resourceCulture);
            }
        }
        
        public static string GemOpen {
            get {
                return ResourceManager.GetString("GemOpen", resourceCulture);
            }
        }
        
        public static string GemShutdown {
            get {
                return ResourceManager.GetString("GemShutdown", resourceCulture);
            }
        }
        
        public static string GemUtilities {
            get {
                return ResourceManager.GetString("GemUtilities", resourceCulture);
            }
        }
        
        public static string General {
            get {
                return ResourceManager.GetString("General", resourceCulture);
            }
        }
        
        public static string Generic {
            get {
                return ResourceManager.GetString("Generic", resourceCulture);
            }
        }
        
        public static string Genlock {
            get {
                return ResourceManager.GetString("Genlock", resourceCulture);
            }
        }
        
        public static string GenlockAmpAmpScolonFailsafe {
            get {
                return ResourceManager.GetString("GenlockAmpAmpScolonFailsafe", resourceCulture);
            }
        }
        
        public static string GenlockOffsets {
            get {
                return ResourceManager.GetString("GenlockOffsets", resourceCulture);
            }
        }
        
        public static string GenlockToExternalNDISource {
            get {
                return ResourceManager.GetString("GenlockToExternalNDISource", resourceCulture);
            }
        }
        
        public static string GenlockToExternalVideoClockSDI {
            get {
                return ResourceManager.GetString("GenlockToExternalVideoClockSDI", resourceCulture);
            }
        }
        
        public static string GettingStartedDialog_Alert1 {
            get {
                return ResourceManager.GetString("GettingStartedDialog_Alert1", resourceCulture);
            }
        }
        
        public static string GettingStartedDialog_Do_Not_Show {
            get {
                return ResourceManager.GetString("GettingStartedDialog_Do_Not_Show", resourceCulture);
            }
        }
        
        public static string GettingStartedDialog_Message {
            get {
                return ResourceManager.GetString("GettingStartedDialog_Message", resourceCulture);
            }
        }
        
        public static string GettingStartedDialog_OK {
            get {
                return ResourceManager.GetString("GettingStartedDialog_OK", resourceCulture);
            }
        }
        
        public static string GettingStartedDialog_Title {
            get {
                return ResourceManager.GetString("GettingStartedDialog_Title", resourceCulture);
            }
        }
        
        public static string GFX {
            get {
                return ResourceManager.GetString("GFX", resourceCulture);
            }
        }
        
        public static string Gfx1 {
            get {
                return ResourceManager.GetString("Gfx1", resourceCulture);
            }
        }
        
        public static string Gfx2 {
            get {
                return ResourceManager.GetString("Gfx2", resourceCulture);
            }
        }
        
        public static string GfxOneAllCaps {
            get {
                return ResourceManager.GetString("GfxOneAllCaps", resourceCulture);
            }
        }
        
        public static string GfxTwoAllCaps {
            get {
                return ResourceManager.GetString("GfxTwoAllCaps", resourceCulture);
            }
        }
        
        public static string GiveThisAddressToYourViewer {
            get {
                return ResourceManager.GetString("GiveThisAddressToYourViewer", resourceCulture);
            }
        }
        
        public static string GlobalVariableInfo {
            get {
                return ResourceManager.GetString("GlobalVariableInfo", resourceCulture);
            }
        }
        
        public static string Go {
            get {
                return ResourceManager.GetString("Go", resourceCulture);
            }
        }
        
        public static string Go_Caps {
            get {
                return ResourceManager.GetString("Go_Caps", resourceCulture);
            }
        }
        
        public static string Gold {
            get {
                return ResourceManager.GetString("Gold", resourceCulture);
            }
        }
        
        public static string GoodAllCaps {
            get {
                return ResourceManager.GetString("GoodAllCaps", resourceCulture);
            }
        }
        
        public static string GoToAllCaps {
            get {
                return ResourceManager.GetString("GoToAllCaps", resourceCulture);
            }
        }
        
        public static string GoToMeeting {
            get {
                return ResourceManager.GetString("GoToMeeting", resourceCulture);
            }
        }
        
        public static string GpiAllCaps {
            get {
                return ResourceManager.GetString("GpiAllCaps", resourceCulture);
            }
        }
        
        public static string Grab {
            get {
                return ResourceManager.GetString("Grab", resourceCulture);
            }
        }
        
        public static string GrabAllCaps {
            get {
                return ResourceManager.GetString("GrabAllCaps", resourceCulture);
            }
        }
        
        public static string GrabDirectory {
            get {
                return ResourceManager.GetString("GrabDirectory", resourceCulture);
            }
        }
        
        public static string GrabFolder {
            get {
                return ResourceManager.GetString("GrabFolder", resourceCulture);
            }
        }
        
        public static string GrabName {
            get {
                return ResourceManager.GetString("GrabName", resourceCulture);
            }
        }
        
        public static string GrabStillConfiguration {
            get {
                return ResourceManager.GetString("GrabStillConfiguration", resourceCulture);
            }
        }
        
        public static string GradientEditor {
            get {
                return ResourceManager.GetString("GradientEditor", resourceCulture);
            }
        }
        
        public static string Graphics {
            get {
                return ResourceManager.GetString("Graphics", resourceCulture);
            }
        }
        
        public static string Graphics1 {
            get {
                return ResourceManager.GetString("Graphics1", resourceCulture);
            }
        }
        
        public static string Graphics2 {
            get {
                return ResourceManager.GetString("Graphics2", resourceCulture);
            }
        }
        
        public static string Green {
            get {
                return ResourceManager.GetString("Green", resourceCulture);
            }
        }
        
        public static string GreenAllCaps {
            get {
                return ResourceManager.GetString("GreenAllCaps", resourceCulture);
            }
        }
        
        public static string GreenChannel {
            get {
                return ResourceManager.GetString("GreenChannel", resourceCulture);
            }
        }
        
        public static string GreenMaskColon {
            get {
                return ResourceManager.GetString("GreenMaskColon", resourceCulture);
            }
        }
        
        public static string GreenScreen {
            get {
                return ResourceManager.GetString("GreenScreen", resourceCulture);
            }
        }
        
        public static string GridPeriodColumn {
            get {
                return ResourceManager.GetString("GridPeriodColumn", resourceCulture);
            }
        }
        
        public static string Group {
            get {
                return ResourceManager.GetString("Group", resourceCulture);
            }
        }
        
        public static string GroupManager {
            get {
                return ResourceManager.GetString("GroupManager", resourceCulture);
            }
        }
        
        public static string GroupName {
            get {
                return ResourceManager.GetString("GroupName", resourceCulture);
            }
        }
        
        public static string Groups {
            get {
                return ResourceManager.GetString("Groups", resourceCulture);
            }
        }
        
        public static string Guide {
            get {
                return ResourceManager.GetString("Guide", resourceCulture);
            }
        }
        
        public static string HardwareAudioDestination {
            get {
                return ResourceManager.GetString("HardwareAudioDestination", resourceCulture);
            }
        }
        
        public static string HardwareAudioOutputsNotDetected {
            get {
                return ResourceManager.GetString("HardwareAudioOutputsNotDetected", resourceCulture);
            }
        }
        
        public static string HardwareConfiguration {
            get {
                return ResourceManager.GetString("HardwareConfiguration", resourceCulture);
            }
        }
        
        public static string HardwareRow3 {
            get {
                return ResourceManager.GetString("HardwareRow3", resourceCulture);
            }
        }
        
        public static string HardwareVersionColon {
            get {
                return ResourceManager.GetString("HardwareVersionColon", resourceCulture);
            }
        }
        
        public static string HardwareVersionUnknown {
            get {
                return ResourceManager.GetString("HardwareVersionUnknown", resourceCulture);
            }
        }
        
        public static string HardwareVideoDestination {
            get {
                return ResourceManager.GetString("HardwareVideoDestination", resourceCulture);
            }
        }
        
        public static string HardwareVideoOutputsNotDetected {
            get {
                return ResourceManager.GetString("HardwareVideoOutputsNotDetected", resourceCulture);
            }
        }
        
        public static string HdAllCaps {
            get {
                return ResourceManager.GetString("HdAllCaps", resourceCulture);
            }
        }
        
        public static string HDMI {
            get {
                return ResourceManager.GetString("HDMI", resourceCulture);
            }
        }
        
        public static string HdmiAllCaps {
            get {
                return ResourceManager.GetString("HdmiAllCaps", resourceCulture);
            }
        }
        
        public static string HdThreeGAllCaps {
            get {
                return ResourceManager.GetString("HdThreeGAllCaps", resourceCulture);
            }
        }
        
        public static string HdTriLevel01 {
            get {
                return ResourceManager.GetString("HdTriLevel01", resourceCulture);
            }
        }
        
        public static string Headphone {
            get {
                return ResourceManager.GetString("Headphone", resourceCulture);
            }
        }
        
        public static string HeadsetListenGain {
            get {
                return ResourceManager.GetString("HeadsetListenGain", resourceCulture);
            }
        }
        
        public static string Height {
            get {
                return ResourceManager.GetString("Height", resourceCulture);
            }
        }
        
        public static string HeightColon {
            get {
                return ResourceManager.GetString("HeightColon", resourceCulture);
            }
        }
        
        public static string HeightColonAscii48 {
            get {
                return ResourceManager.GetString("HeightColonAscii48", resourceCulture);
            }
        }
        
        public static string Help {
            get {
                return ResourceManager.GetString("Help", resourceCulture);
            }
        }
        
        public static string HelpDialog_Title {
            get {
                return ResourceManager.GetString("HelpDialog_Title", resourceCulture);
            }
        }
        
        public static string HelpDialog_Window_Label {
            get {
                return ResourceManager.GetString("HelpDialog_Window_Label", resourceCulture);
            }
        }
        
        public static string HevcMain {
            get {
                return ResourceManager.GetString("HevcMain", resourceCulture);
            }
        }
        
        public static string HEVCRecordingErrorMessage {
            get {
                return ResourceManager.GetString("HEVCRecordingErrorMessage", resourceCulture);
            }
        }
        
        public static string HevcWarning {
            get {
                return ResourceManager.GetString("HevcWarning", resourceCulture);
            }
        }
        
        public static string HevcWarningLiveCallConnect {
            get {
                return ResourceManager.GetString("HevcWarningLiveCallConnect", resourceCulture);
            }
        }
        
        public static string Hide {
            get {
                return ResourceManager.GetString("Hide", resourceCulture);
            }
        }
        
        public static string High {
            get {
                return ResourceManager.GetString("High", resourceCulture);
            }
        }
        
        public static string HighProfile {
            get {
                return ResourceManager.GetString("HighProfile", resourceCulture);
            }
        }
        
        public static string HighRes {
            get {
                return ResourceManager.GetString("HighRes", resourceCulture);
            }
        }
        
        public static string HintColonAddSlashResourcesPeriodHtmlToTheUrlShownAboveToViewManyValuableThreePlayResourcesPeriod {
            get {
                return ResourceManager.GetString("HintColonAddSlashResourcesPeriodHtmlToTheUrlShownAboveToViewManyValuableThreePlayResourcesPeriod", resourceCulture);
            }
        }
        
        public static string Holoset {
            get {
                return ResourceManager.GetString("Holoset", resourceCulture);
            }
        }
        
        public static string HolosetsProjectFileIsCorruptedPeriod {
            get {
                return ResourceManager.GetString("HolosetsProjectFileIsCorruptedPeriod", resourceCulture);
            }
        }
        
        public static string Home {
            get {
                return ResourceManager.GetString("Home", resourceCulture);
            }
        }
        
        public static string Horizontal {
            get {
                return ResourceManager.GetString("Horizontal", resourceCulture);
            }
        }
        
        public static string Horizontalalignment {
            get {
                return ResourceManager.GetString("Horizontalalignment", resourceCulture);
            }
        }
        
        public static string HorizontalPosition {
            get {
                return ResourceManager.GetString("HorizontalPosition", resourceCulture);
            }
        }
        
        public static string Host {
            get {
                return ResourceManager.GetString("Host", resourceCulture);
            }
        }
        
        public static string HostSettings {
            get {
                return ResourceManager.GetString("HostSettings", resourceCulture);
            }
        }
        
        public static string HostSRTStream {
            get {
                return ResourceManager.GetString("HostSRTStream", resourceCulture);
            }
        }
        
        public static string HotSpotMarkers {
            get {
                return ResourceManager.GetString("HotSpotMarkers", resourceCulture);
            }
        }
        
        public static string HotspotsOparenallCparen {
            get {
                return ResourceManager.GetString("HotspotsOparenallCparen", resourceCulture);
            }
        }
        
        public static string HotspotsOparenonOutputCparen {
            get {
                return ResourceManager.GetString("HotspotsOparenonOutputCparen", resourceCulture);
            }
        }
        
        public static string HPeriodTwoSixFourProfile {
            get {
                return ResourceManager.GetString("HPeriodTwoSixFourProfile", resourceCulture);
            }
        }
        
        public static string HTwoSixFourBaseline {
            get {
                return ResourceManager.GetString("HTwoSixFourBaseline", resourceCulture);
            }
        }
        
        public static string HTwoSixFourHigh {
            get {
                return ResourceManager.GetString("HTwoSixFourHigh", resourceCulture);
            }
        }
        
        public static string HTwoSixFourMain {
            get {
                return ResourceManager.GetString("HTwoSixFourMain", resourceCulture);
            }
        }
        
        public static string HTwoSixFourProfile {
            get {
                return ResourceManager.GetString("HTwoSixFourProfile", resourceCulture);
            }
        }
        
        public static string Hue {
            get {
                return ResourceManager.GetString("Hue", resourceCulture);
            }
        }
        
        public static string HwAllCaps {
            get {
                return ResourceManager.GetString("HwAllCaps", resourceCulture);
            }
        }
        
        public static string i {
            get {
                return ResourceManager.GetString("i", resourceCulture);
            }
        }
        
        public static string IAccept {
            get {
                return ResourceManager.GetString("IAccept", resourceCulture);
            }
        }
        
        public static string Icon {
            get {
                return ResourceManager.GetString("Icon", resourceCulture);
            }
        }
        
        public static string IconFileNotFoundPeriod {
            get {
                return ResourceManager.GetString("IconFileNotFoundPeriod", resourceCulture);
            }
        }
        
        public static string ID {
            get {
                return ResourceManager.GetString("ID", resourceCulture);
            }
        }
        
        public static string IfYourThreePlayAscii8482IsNotCurrentlyConnectedToTheInternetCommaPleaseVisitColon {
            get {
                return ResourceManager.GetString("IfYourThreePlayAscii8482IsNotCurrentlyConnectedToTheInternetCommaPleaseVisitColon", resourceCulture);
            }
        }
        
        public static string Ignore {
            get {
                return ResourceManager.GetString("Ignore", resourceCulture);
            }
        }
        
        public static string IgnoreInputsThatAreBlack {
            get {
                return ResourceManager.GetString("IgnoreInputsThatAreBlack", resourceCulture);
            }
        }
        
        public static string Image {
            get {
                return ResourceManager.GetString("Image", resourceCulture);
            }
        }
        
        public static string ImageAllCaps {
            get {
                return ResourceManager.GetString("ImageAllCaps", resourceCulture);
            }
        }
        
        public static string ImageDashCommentColon {
            get {
                return ResourceManager.GetString("ImageDashCommentColon", resourceCulture);
            }
        }
        
        public static string ImageDashFormatColon {
            get {
                return ResourceManager.GetString("ImageDashFormatColon", resourceCulture);
            }
        }
        
        public static string ImageProperties {
            get {
                return ResourceManager.GetString("ImageProperties", resourceCulture);
            }
        }
        
        public static string ImageSequenceLengthsDoNotMatch {
            get {
                return ResourceManager.GetString("ImageSequenceLengthsDoNotMatch", resourceCulture);
            }
        }
        
        public static string ImageSource {
            get {
                return ResourceManager.GetString("ImageSource", resourceCulture);
            }
        }
        
        public static string ImageTypeColon {
            get {
                return ResourceManager.GetString("ImageTypeColon", resourceCulture);
            }
        }
        
        public static string ImOffline {
            get {
                return ResourceManager.GetString("ImOffline", resourceCulture);
            }
        }
        
        public static string Import {
            get {
                return ResourceManager.GetString("Import", resourceCulture);
            }
        }
        
        public static string ImportAndBackup {
            get {
                return ResourceManager.GetString("ImportAndBackup", resourceCulture);
            }
        }
        
        public static string ImportAscii95MediaAscii95Dialog {
            get {
                return ResourceManager.GetString("ImportAscii95MediaAscii95Dialog", resourceCulture);
            }
        }
        
        public static string ImportBin {
            get {
                return ResourceManager.GetString("ImportBin", resourceCulture);
            }
        }
        
        public static string ImportComplete {
            get {
                return ResourceManager.GetString("ImportComplete", resourceCulture);
            }
        }
        
        public static string Importellipsis {
            get {
                return ResourceManager.GetString("Importellipsis", resourceCulture);
            }
        }
        
        public static string ImportExternalMedia {
            get {
                return ResourceManager.GetString("ImportExternalMedia", resourceCulture);
            }
        }
        
        public static string ImportFile {
            get {
                return ResourceManager.GetString("ImportFile", resourceCulture);
            }
        }
        
        public static string ImportFrom3Play {
            get {
                return ResourceManager.GetString("ImportFrom3Play", resourceCulture);
            }
        }
        
        public static string ImportGlobals {
            get {
                return ResourceManager.GetString("ImportGlobals", resourceCulture);
            }
        }
        
        public static string ImportingAdobeAscii174PhotoshopAscii174File {
            get {
                return ResourceManager.GetString("ImportingAdobeAscii174PhotoshopAscii174File", resourceCulture);
            }
        }
        
        public static string ImportMedia {
            get {
                return ResourceManager.GetString("ImportMedia", resourceCulture);
            }
        }
        
        public static string ImportMediaEllipsis {
            get {
                return ResourceManager.GetString("ImportMediaEllipsis", resourceCulture);
            }
        }
        
        public static string ImportMediaUndreadable {
            get {
                return ResourceManager.GetString("ImportMediaUndreadable", resourceCulture);
            }
        }
        
        public static string ImportPreset {
            get {
                return ResourceManager.GetString("ImportPreset", resourceCulture);
            }
        }
        
        public static string ImportSettings {
            get {
                return ResourceManager.GetString("ImportSettings", resourceCulture);
            }
        }
        
        public static string ImportSettingsFromFile {
            get {
                return ResourceManager.GetString("ImportSettingsFromFile", resourceCulture);
            }
        }
        
        public static string ImportTags {
            get {
                return ResourceManager.GetString("ImportTags", resourceCulture);
            }
        }
        
        public static string ImportTagsAllCaps {
            get {
                return ResourceManager.GetString("ImportTagsAllCaps", resourceCulture);
            }
        }
        
        public static string In {
            get {
                return ResourceManager.GetString("In", resourceCulture);
            }
        }
        
        public static string Inactive {
            get {
                return ResourceManager.GetString("Inactive", resourceCulture);
            }
        }
        
        public static string InAllCaps {
            get {
                return ResourceManager.GetString("InAllCaps", resourceCulture);
            }
        }
        
        public static string InAndOutPoints {
            get {
                return ResourceManager.GetString("InAndOutPoints", resourceCulture);
            }
        }
        
        public static string IncludePortPublishingPoint {
            get {
                return ResourceManager.GetString("IncludePortPublishingPoint", resourceCulture);
            }
        }
        
        public static string Includeseparatemp3file {
            get {
                return ResourceManager.GetString("Includeseparatemp3file", resourceCulture);
            }
        }
        
        public static string Index {
            get {
                return ResourceManager.GetString("Index", resourceCulture);
            }
        }
        
        public static string IndexNumber {
            get {
                return ResourceManager.GetString("IndexNumber", resourceCulture);
            }
        }
        
        public static string IndicateEventTime {
            get {
                return ResourceManager.GetString("IndicateEventTime", resourceCulture);
            }
        }
        
        public static string IndicateProductionEnd {
            get {
                return ResourceManager.GetString("IndicateProductionEnd", resourceCulture);
            }
        }
        
        public static string IndicateProductionEnd001 {
            get {
                return ResourceManager.GetString("IndicateProductionEnd001", resourceCulture);
            }
        }
        
        public static string IndicateProductionStart {
            get {
                return ResourceManager.GetString("IndicateProductionStart", resourceCulture);
            }
        }
        
        public static string IndicateProductionStart001 {
            get {
                return ResourceManager.GetString("IndicateProductionStart001", resourceCulture);
            }
        }
        
        public static string IndicateProductionTime {
            get {
                return ResourceManager.GetString("IndicateProductionTime", resourceCulture);
            }
        }
        
        public static string Indoor {
            get {
                return ResourceManager.GetString("Indoor", resourceCulture);
            }
        }
        
        public static string iNewsFTPNewsroomWorkflow {
            get {
                return ResourceManager.GetString("iNewsFTPNewsroomWorkflow", resourceCulture);
            }
        }
        
        public static string Info {
            get {
                return ResourceManager.GetString("Info", resourceCulture);
            }
        }
        
        public static string InfoMsg01 {
            get {
                return ResourceManager.GetString("InfoMsg01", resourceCulture);
            }
        }
        
        public static string InfoMsg02 {
            get {
                return ResourceManager.GetString("InfoMsg02", resourceCulture);
            }
        }
        
        public static string InfoMsg03 {
            get {
                return ResourceManager.GetString("InfoMsg03", resourceCulture);
            }
        }
        
        public static string InfoMsg04 {
            get {
                return ResourceManager.GetString("InfoMsg04", resourceCulture);
            }
        }
        
        public static string InfoMsg05 {
            get {
                return ResourceManager.GetString("InfoMsg05", resourceCulture);
            }
        }
        
        public static string InfoMsg06 {
            get {
                return ResourceManager.GetString("InfoMsg06", resourceCulture);
            }
        }
        
        public static string InfoMsg07 {
            get {
                return ResourceManager.GetString("InfoMsg07", resourceCulture);
            }
        }
        
        public static string InfoMsg08 {
            get {
                return ResourceManager.GetString("InfoMsg08", resourceCulture);
            }
        }
        
        public static string InfoMsg09 {
            get {
                return ResourceManager.GetString("InfoMsg09", resourceCulture);
            }
        }
        
        public static string InfoMsg10 {
            get {
                return ResourceManager.GetString("InfoMsg10", resourceCulture);
            }
        }
        
        public static string InfoMsg11 {
            get {
                return ResourceManager.GetString("InfoMsg11", resourceCulture);
            }
        }
        
        public static string InfoMsg12 {
            get {
                return ResourceManager.GetString("InfoMsg12", resourceCulture);
            }
        }
        
        public static string InfoMsg13 {
            get {
                return ResourceManager.GetString("InfoMsg13", resourceCulture);
            }
        }
        
        public static string InfoMsg14 {
            get {
                return ResourceManager.GetString("InfoMsg14", resourceCulture);
            }
        }
        
        public static string InfoMsg15 {
            get {
                return ResourceManager.GetString("InfoMsg15", resourceCulture);
            }
        }
        
        public static string InfoMsg16 {
            get {
                return ResourceManager.GetString("InfoMsg16", resourceCulture);
            }
        }
        
        public static string InfoMsg17 {
            get {
                return ResourceManager.GetString("InfoMsg17", resourceCulture);
            }
        }
        
        public static string InfoMsg18 {
            get {
                return ResourceManager.GetString("InfoMsg18", resourceCulture);
            }
        }
        
        public static string InfoMsg19 {
            get {
                return ResourceManager.GetString("InfoMsg19", resourceCulture);
            }
        }
        
        public static string InfoMsg20 {
            get {
                return ResourceManager.GetString("InfoMsg20", resourceCulture);
            }
        }
        
        public static string InfoMsg21 {
            get {
                return ResourceManager.GetString("InfoMsg21", resourceCulture);
            }
        }
        
        public static string InfoMsg22 {
            get {
                return ResourceManager.GetString("InfoMsg22", resourceCulture);
            }
        }
        
        public static string InfoMsg23 {
            get {
                return ResourceManager.GetString("InfoMsg23", resourceCulture);
            }
        }
        
        public static string InfoMsg24 {
            get {
                return ResourceManager.GetString("InfoMsg24", resourceCulture);
            }
        }
        
        public static string InfoMsg25 {
            get {
                return ResourceManager.GetString("InfoMsg25", resourceCulture);
            }
        }
        
        public static string InfoMsg26 {
            get {
                return ResourceManager.GetString("InfoMsg26", resourceCulture);
            }
        }
        
        public static string InfoMsg27 {
            get {
                return ResourceManager.GetString("InfoMsg27", resourceCulture);
            }
        }
        
        public static string InfoMsg28 {
            get {
                return ResourceManager.GetString("InfoMsg28", resourceCulture);
            }
        }
        
        public static string InfoMsg29 {
            get {
                return ResourceManager.GetString("InfoMsg29", resourceCulture);
            }
        }
        
        public static string InfoMsg30 {
            get {
                return ResourceManager.GetString("InfoMsg30", resourceCulture);
            }
        }
        
        public static string InfoMsg31 {
            get {
                return ResourceManager.GetString("InfoMsg31", resourceCulture);
            }
        }
        
        public static string InfoMsg32 {
            get {
                return ResourceManager.GetString("InfoMsg32", resourceCulture);
            }
        }
        
        public static string InfoMsg33 {
            get {
                return ResourceManager.GetString("InfoMsg33", resourceCulture);
            }
        }
        
        public static string InfoMsg34 {
            get {
                return ResourceManager.GetString("InfoMsg34", resourceCulture);
            }
        }
        
        public static string InfoMsg35 {
            get {
                return ResourceManager.GetString("InfoMsg35", resourceCulture);
            }
        }
        
        public static string InfoMsg36 {
            get {
                return ResourceManager.GetString("InfoMsg36", resourceCulture);
            }
        }
        
        public static string InfoMsg37 {
            get {
                return ResourceManager.GetString("InfoMsg37", resourceCulture);
            }
        }
        
        public static string InfoMsg38 {
            get {
                return ResourceManager.GetString("InfoMsg38", resourceCulture);
            }
        }
        
        public static string InfoMsg39 {
            get {
                return ResourceManager.GetString("InfoMsg39", resourceCulture);
            }
        }
        
        public static string InfoMsg40 {
            get {
                return ResourceManager.GetString("InfoMsg40", resourceCulture);
            }
        }
        
        public static string InfoMsg41 {
            get {
                return ResourceManager.GetString("InfoMsg41", resourceCulture);
            }
        }
        
        public static string InfoMsg42 {
            get {
                return ResourceManager.GetString("InfoMsg42", resourceCulture);
            }
        }
        
        public static string InfoMsg43 {
            get {
                return ResourceManager.GetString("InfoMsg43", resourceCulture);
            }
        }
        
        public static string InfoMsg44 {
            get {
                return ResourceManager.GetString("InfoMsg44", resourceCulture);
            }
        }
        
        public static string InfoMsg45 {
            get {
                return ResourceManager.GetString("InfoMsg45", resourceCulture);
            }
        }
        
        public static string InfoMsg46 {
            get {
                return ResourceManager.GetString("InfoMsg46", resourceCulture);
            }
        }
        
        public static string InfoMsg47 {
            get {
                return ResourceManager.GetString("InfoMsg47", resourceCulture);
            }
        }
        
        public static string InfoMsg48 {
            get {
                return ResourceManager.GetString("InfoMsg48", resourceCulture);
            }
        }
        
        public static string InfoMsg49 {
            get {
                return ResourceManager.GetString("InfoMsg49", resourceCulture);
            }
        }
        
        public static string InfoMsg50 {
            get {
                return ResourceManager.GetString("InfoMsg50", resourceCulture);
            }
        }
        
        public static string InfoMsg51 {
            get {
                return ResourceManager.GetString("InfoMsg51", resourceCulture);
            }
        }
        
        public static string InfoMsg52 {
            get {
                return ResourceManager.GetString("InfoMsg52", resourceCulture);
            }
        }
        
        public static string InfoMsgAnalogAudioOut_STX {
            get {
                return ResourceManager.GetString("InfoMsgAnalogAudioOut_STX", resourceCulture);
            }
        }
        
        public static string InfoMsgAutomationMode {
            get {
                return ResourceManager.GetString("InfoMsgAutomationMode", resourceCulture);
            }
        }
        
        public static string InfoMsgFastImport {
            get {
                return ResourceManager.GetString("InfoMsgFastImport", resourceCulture);
            }
        }
        
        public static string InfoMsgGenlockOffsets {
            get {
                return ResourceManager.GetString("InfoMsgGenlockOffsets", resourceCulture);
            }
        }
        
        public static string InfoMsgGenlockReferenceClock {
            get {
                return ResourceManager.GetString("InfoMsgGenlockReferenceClock", resourceCulture);
            }
        }
    }
}
