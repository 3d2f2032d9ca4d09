namespace Framework.UI.Localization {
    using System;
    
    
    public partial class Strings {
        
        public static string Audio18 {
            get {
                return ResourceManager.GetString("Audio18", resourceCulture);
            }
        }
        
        public static string Audio19 {
            get {
                return ResourceManager.GetString("Audio19", resourceCulture);
            }
        }
        
        public static string Audio2 {
            get {
                return ResourceManager.GetString("Audio2", resourceCulture);
            }
        }
        
        public static string Audio20 {
            get {
                return ResourceManager.GetString("Audio20", resourceCulture);
            }
        }
        
        public static string Audio21 {
            get {
                return ResourceManager.GetString("Audio21", resourceCulture);
            }
        }
        
        public static string Audio22 {
            get {
                return ResourceManager.GetString("Audio22", resourceCulture);
            }
        }
        
        public static string Audio23 {
            get {
                return ResourceManager.GetString("Audio23", resourceCulture);
            }
        }
        
        public static string Audio24 {
            get {
                return ResourceManager.GetString("Audio24", resourceCulture);
            }
        }
        
        public static string Audio25 {
            get {
                return ResourceManager.GetString("Audio25", resourceCulture);
            }
        }
        
        public static string Audio26 {
            get {
                return ResourceManager.GetString("Audio26", resourceCulture);
            }
        }
        
        public static string Audio27 {
            get {
                return ResourceManager.GetString("Audio27", resourceCulture);
            }
        }
        
        public static string Audio28 {
            get {
                return ResourceManager.GetString("Audio28", resourceCulture);
            }
        }
        
        public static string Audio29 {
            get {
                return ResourceManager.GetString("Audio29", resourceCulture);
            }
        }
        
        public static string Audio3 {
            get {
                return ResourceManager.GetString("Audio3", resourceCulture);
            }
        }
        
        public static string Audio30 {
            get {
                return ResourceManager.GetString("Audio30", resourceCulture);
            }
        }
        
        public static string Audio31 {
            get {
                return ResourceManager.GetString("Audio31", resourceCulture);
            }
        }
        
        public static string Audio32 {
            get {
                return ResourceManager.GetString("Audio32", resourceCulture);
            }
        }
        
        public static string Audio33 {
            get {
                return ResourceManager.GetString("Audio33", resourceCulture);
            }
        }
        
        public static string Audio34 {
            get {
                return ResourceManager.GetString("Audio34", resourceCulture);
            }
        }
        
        public static string Audio35 {
            get {
                return ResourceManager.GetString("Audio35", resourceCulture);
            }
        }
        
        public static string Audio36 {
            get {
                return ResourceManager.GetString("Audio36", resourceCulture);
            }
        }
        
        public static string Audio37 {
            get {
                return ResourceManager.GetString("Audio37", resourceCulture);
            }
        }
        
        public static string Audio38 {
            get {
                return ResourceManager.GetString("Audio38", resourceCulture);
            }
        }
        
        public static string Audio39 {
            get {
                return ResourceManager.GetString("Audio39", resourceCulture);
            }
        }
        
        public static string Audio4 {
            get {
                return ResourceManager.GetString("Audio4", resourceCulture);
            }
        }
        
        public static string Audio40 {
            get {
                return ResourceManager.GetString("Audio40", resourceCulture);
            }
        }
        
        public static string Audio41 {
            get {
                return ResourceManager.GetString("Audio41", resourceCulture);
            }
        }
        
        public static string Audio42 {
            get {
                return ResourceManager.GetString("Audio42", resourceCulture);
            }
        }
        
        public static string Audio43 {
            get {
                return ResourceManager.GetString("Audio43", resourceCulture);
            }
        }
        
        public static string Audio44 {
            get {
                return ResourceManager.GetString("Audio44", resourceCulture);
            }
        }
        
        public static string Audio5 {
            get {
                return ResourceManager.GetString("Audio5", resourceCulture);
            }
        }
        
        public static string Audio6 {
            get {
                return ResourceManager.GetString("Audio6", resourceCulture);
            }
        }
        
        public static string Audio7 {
            get {
                return ResourceManager.GetString("Audio7", resourceCulture);
            }
        }
        
        public static string Audio8 {
            get {
                return ResourceManager.GetString("Audio8", resourceCulture);
            }
        }
        
        public static string Audio9 {
            get {
                return ResourceManager.GetString("Audio9", resourceCulture);
            }
        }
        
        public static string AudioBitrate {
            get {
                return ResourceManager.GetString("AudioBitrate", resourceCulture);
            }
        }
        
        public static string AudioConfig_Label_1 {
            get {
                return ResourceManager.GetString("AudioConfig_Label_1", resourceCulture);
            }
        }
        
        public static string AudioConfig_Label_2 {
            get {
                return ResourceManager.GetString("AudioConfig_Label_2", resourceCulture);
            }
        }
        
        public static string AudioConfig_Label_3 {
            get {
                return ResourceManager.GetString("AudioConfig_Label_3", resourceCulture);
            }
        }
        
        public static string AudioConfig_Label_4 {
            get {
                return ResourceManager.GetString("AudioConfig_Label_4", resourceCulture);
            }
        }
        
        public static string AudioConfig_Label_5 {
            get {
                return ResourceManager.GetString("AudioConfig_Label_5", resourceCulture);
            }
        }
        
        public static string AudioConfig_Label_6 {
            get {
                return ResourceManager.GetString("AudioConfig_Label_6", resourceCulture);
            }
        }
        
        public static string AudioConfig_Label_7 {
            get {
                return ResourceManager.GetString("AudioConfig_Label_7", resourceCulture);
            }
        }
        
        public static string AudioConfig_Label_8 {
            get {
                return ResourceManager.GetString("AudioConfig_Label_8", resourceCulture);
            }
        }
        
        public static string AudioDelay {
            get {
                return ResourceManager.GetString("AudioDelay", resourceCulture);
            }
        }
        
        public static string AudioDestination {
            get {
                return ResourceManager.GetString("AudioDestination", resourceCulture);
            }
        }
        
        public static string AudioEight {
            get {
                return ResourceManager.GetString("AudioEight", resourceCulture);
            }
        }
        
        public static string AudioFileMissing {
            get {
                return ResourceManager.GetString("AudioFileMissing", resourceCulture);
            }
        }
        
        public static string AudioFileMustBeLessThan15SecondsLongPeriod {
            get {
                return ResourceManager.GetString("AudioFileMustBeLessThan15SecondsLongPeriod", resourceCulture);
            }
        }
        
        public static string AudioFive {
            get {
                return ResourceManager.GetString("AudioFive", resourceCulture);
            }
        }
        
        public static string AudioFormat {
            get {
                return ResourceManager.GetString("AudioFormat", resourceCulture);
            }
        }
        
        public static string AudioFour {
            get {
                return ResourceManager.GetString("AudioFour", resourceCulture);
            }
        }
        
        public static string AudioHeadroom {
            get {
                return ResourceManager.GetString("AudioHeadroom", resourceCulture);
            }
        }
        
        public static string AudioLevelOparendbfsCparen {
            get {
                return ResourceManager.GetString("AudioLevelOparendbfsCparen", resourceCulture);
            }
        }
        
        public static string AudioLevels {
            get {
                return ResourceManager.GetString("AudioLevels", resourceCulture);
            }
        }
        
        public static string AudioMixer {
            get {
                return ResourceManager.GetString("AudioMixer", resourceCulture);
            }
        }
        
        public static string AudioMixer_800Internal_Label_1 {
            get {
                return ResourceManager.GetString("AudioMixer_800Internal_Label_1", resourceCulture);
            }
        }
        
        public static string AudioMixer_Label_1 {
            get {
                return ResourceManager.GetString("AudioMixer_Label_1", resourceCulture);
            }
        }
        
        public static string Audiomixer_Values_textBlock_1 {
            get {
                return ResourceManager.GetString("Audiomixer_Values_textBlock_1", resourceCulture);
            }
        }
        
        public static string AudioName {
            get {
                return ResourceManager.GetString("AudioName", resourceCulture);
            }
        }
        
        public static string AudioOneCommaTwo {
            get {
                return ResourceManager.GetString("AudioOneCommaTwo", resourceCulture);
            }
        }
        
        public static string AudioOnly {
            get {
                return ResourceManager.GetString("AudioOnly", resourceCulture);
            }
        }
        
        public static string AudioOutputA {
            get {
                return ResourceManager.GetString("AudioOutputA", resourceCulture);
            }
        }
        
        public static string AudioOutputB {
            get {
                return ResourceManager.GetString("AudioOutputB", resourceCulture);
            }
        }
        
        public static string AudioPlusVideo {
            get {
                return ResourceManager.GetString("AudioPlusVideo", resourceCulture);
            }
        }
        
        public static string AudioRouting {
            get {
                return ResourceManager.GetString("AudioRouting", resourceCulture);
            }
        }
        
        public static string AudioSettings {
            get {
                return ResourceManager.GetString("AudioSettings", resourceCulture);
            }
        }
        
        public static string AudioSeven {
            get {
                return ResourceManager.GetString("AudioSeven", resourceCulture);
            }
        }
        
        public static string AudioSix {
            get {
                return ResourceManager.GetString("AudioSix", resourceCulture);
            }
        }
        
        public static string AudioSlider_Textblock_1 {
            get {
                return ResourceManager.GetString("AudioSlider_Textblock_1", resourceCulture);
            }
        }
        
        public static string AudioSource {
            get {
                return ResourceManager.GetString("AudioSource", resourceCulture);
            }
        }
        
        public static string AudioSourceInfo {
            get {
                return ResourceManager.GetString("AudioSourceInfo", resourceCulture);
            }
        }
        
        public static string AudioThree {
            get {
                return ResourceManager.GetString("AudioThree", resourceCulture);
            }
        }
        
        public static string AudioThreeCommaFour {
            get {
                return ResourceManager.GetString("AudioThreeCommaFour", resourceCulture);
            }
        }
        
        public static string AudioTwo {
            get {
                return ResourceManager.GetString("AudioTwo", resourceCulture);
            }
        }
        
        public static string AudioType {
            get {
                return ResourceManager.GetString("AudioType", resourceCulture);
            }
        }
        
        public static string AudioTypes {
            get {
                return ResourceManager.GetString("AudioTypes", resourceCulture);
            }
        }
        
        public static string AudioVolume {
            get {
                return ResourceManager.GetString("AudioVolume", resourceCulture);
            }
        }
        
        public static string AugmentedReality {
            get {
                return ResourceManager.GetString("AugmentedReality", resourceCulture);
            }
        }
        
        public static string Authenticate {
            get {
                return ResourceManager.GetString("Authenticate", resourceCulture);
            }
        }
        
        public static string AuthenticationFailed {
            get {
                return ResourceManager.GetString("AuthenticationFailed", resourceCulture);
            }
        }
        
        public static string AuthenticationFailedColonSpaceNoSuchUser {
            get {
                return ResourceManager.GetString("AuthenticationFailedColonSpaceNoSuchUser", resourceCulture);
            }
        }
        
        public static string AuthenticationFailedColonSpaceWrongPassword {
            get {
                return ResourceManager.GetString("AuthenticationFailedColonSpaceWrongPassword", resourceCulture);
            }
        }
        
        public static string AuthenticationFailedPeriodWrongCredentials {
            get {
                return ResourceManager.GetString("AuthenticationFailedPeriodWrongCredentials", resourceCulture);
            }
        }
        
        public static string AuthenticationRequired {
            get {
                return ResourceManager.GetString("AuthenticationRequired", resourceCulture);
            }
        }
        
        public static string AuthorizationRequired {
            get {
                return ResourceManager.GetString("AuthorizationRequired", resourceCulture);
            }
        }
        
        public static string AuthPopup_Alt {
            get {
                return ResourceManager.GetString("AuthPopup_Alt", resourceCulture);
            }
        }
        
        public static string AuthPopup_Label_1 {
            get {
                return ResourceManager.GetString("AuthPopup_Label_1", resourceCulture);
            }
        }
        
        public static string Auto {
            get {
                return ResourceManager.GetString("Auto", resourceCulture);
            }
        }
        
        public static string Auto_Config_Connection_Title {
            get {
                return ResourceManager.GetString("Auto_Config_Connection_Title", resourceCulture);
            }
        }
        
        public static string Auto_Config_Prompt {
            get {
                return ResourceManager.GetString("Auto_Config_Prompt", resourceCulture);
            }
        }
        
        public static string AutoAdvanceAllCaps {
            get {
                return ResourceManager.GetString("AutoAdvanceAllCaps", resourceCulture);
            }
        }
        
        public static string AutoAllCaps {
            get {
                return ResourceManager.GetString("AutoAllCaps", resourceCulture);
            }
        }
        
        public static string AutoCallerTrack {
            get {
                return ResourceManager.GetString("AutoCallerTrack", resourceCulture);
            }
        }
        
        public static string AutoColor {
            get {
                return ResourceManager.GetString("AutoColor", resourceCulture);
            }
        }
        
        public static string AutoConfig_Connection {
            get {
                return ResourceManager.GetString("AutoConfig_Connection", resourceCulture);
            }
        }
        
        public static string AutoConfig_Warning {
            get {
                return ResourceManager.GetString("AutoConfig_Warning", resourceCulture);
            }
        }
        
        public static string AutoConfig_Warning_Messsage {
            get {
                return ResourceManager.GetString("AutoConfig_Warning_Messsage", resourceCulture);
            }
        }
        
        public static string AutoDashdetect {
            get {
                return ResourceManager.GetString("AutoDashdetect", resourceCulture);
            }
        }
        
        public static string AutoDetect {
            get {
                return ResourceManager.GetString("AutoDetect", resourceCulture);
            }
        }
        
        public static string AutoExposure {
            get {
                return ResourceManager.GetString("AutoExposure", resourceCulture);
            }
        }
        
        public static string AutoFocus {
            get {
                return ResourceManager.GetString("AutoFocus", resourceCulture);
            }
        }
        
        public static string AutomaticGainControl {
            get {
                return ResourceManager.GetString("AutomaticGainControl", resourceCulture);
            }
        }
        
        public static string Automation {
            get {
                return ResourceManager.GetString("Automation", resourceCulture);
            }
        }
        
        public static string AutomationAllCaps {
            get {
                return ResourceManager.GetString("AutomationAllCaps", resourceCulture);
            }
        }
        
        public static string AutomationEllipsis {
            get {
                return ResourceManager.GetString("AutomationEllipsis", resourceCulture);
            }
        }
        
        public static string Autoplay {
            get {
                return ResourceManager.GetString("Autoplay", resourceCulture);
            }
        }
        
        public static string AutoQueue {
            get {
                return ResourceManager.GetString("AutoQueue", resourceCulture);
            }
        }
        
        public static string AutoRecord {
            get {
                return ResourceManager.GetString("AutoRecord", resourceCulture);
            }
        }
        
        public static string AutoStream {
            get {
                return ResourceManager.GetString("AutoStream", resourceCulture);
            }
        }
        
        public static string AutoTo {
            get {
                return ResourceManager.GetString("AutoTo", resourceCulture);
            }
        }
        
        public static string AutoUpload {
            get {
                return ResourceManager.GetString("AutoUpload", resourceCulture);
            }
        }
        
        public static string AutoWb {
            get {
                return ResourceManager.GetString("AutoWb", resourceCulture);
            }
        }
        
        public static string Aux {
            get {
                return ResourceManager.GetString("Aux", resourceCulture);
            }
        }
        
        public static string Aux1 {
            get {
                return ResourceManager.GetString("Aux1", resourceCulture);
            }
        }
        
        public static string Aux1AllCaps {
            get {
                return ResourceManager.GetString("Aux1AllCaps", resourceCulture);
            }
        }
        
        public static string Aux2 {
            get {
                return ResourceManager.GetString("Aux2", resourceCulture);
            }
        }
        
        public static string Aux2AllCaps {
            get {
                return ResourceManager.GetString("Aux2AllCaps", resourceCulture);
            }
        }
        
        public static string Aux3 {
            get {
                return ResourceManager.GetString("Aux3", resourceCulture);
            }
        }
        
        public static string Aux3AllCaps {
            get {
                return ResourceManager.GetString("Aux3AllCaps", resourceCulture);
            }
        }
        
        public static string AuxOut {
            get {
                return ResourceManager.GetString("AuxOut", resourceCulture);
            }
        }
        
        public static string AuxOut_Caps {
            get {
                return ResourceManager.GetString("AuxOut_Caps", resourceCulture);
            }
        }
        
        public static string AuxOutputs_TextBlock_title {
            get {
                return ResourceManager.GetString("AuxOutputs_TextBlock_title", resourceCulture);
            }
        }
        
        public static string AV {
            get {
                return ResourceManager.GetString("AV", resourceCulture);
            }
        }
        
        public static string AVirtualSetExistsWithThisNamePeriod {
            get {
                return ResourceManager.GetString("AVirtualSetExistsWithThisNamePeriod", resourceCulture);
            }
        }
        
        public static string AVTestModePeriod {
            get {
                return ResourceManager.GetString("AVTestModePeriod", resourceCulture);
            }
        }
        
        public static string AWatermarkWillBeDisplayedOnOutputPeriodOnceYourProductHasBeenRegisteredThisWillBePermanentlyRemovedPeriod {
            get {
                return ResourceManager.GetString("AWatermarkWillBeDisplayedOnOutputPeriodOnceYourProductHasBeenRegisteredThisWillBePermanentlyRemovedPeriod", resourceCulture);
            }
        }
        
        public static string AzurePortal {
            get {
                return ResourceManager.GetString("AzurePortal", resourceCulture);
            }
        }
        
        public static string B {
            get {
                return ResourceManager.GetString("B", resourceCulture);
            }
        }
        
        public static string Background {
            get {
                return ResourceManager.GetString("Background", resourceCulture);
            }
        }
        
        public static string BackgroundFileNotFoundPeriod {
            get {
                return ResourceManager.GetString("BackgroundFileNotFoundPeriod", resourceCulture);
            }
        }
        
        public static string BackgroundImageDoesNotExistEmarkDoYouWantToOpenTheProjectWithTheDefaultBackgroundImageQmark {
            get {
                return ResourceManager.GetString("BackgroundImageDoesNotExistEmarkDoYouWantToOpenTheProjectWithTheDefaultBackgroundIm" +
                        "ageQmark", resourceCulture);
            }
        }
        
        public static string BackToTriCaster {
            get {
                return ResourceManager.GetString("BackToTriCaster", resourceCulture);
            }
        }
        
        public static string Backup {
            get {
                return ResourceManager.GetString("Backup", resourceCulture);
            }
        }
        
        public static string BackupAlert {
            get {
                return ResourceManager.GetString("BackupAlert", resourceCulture);
            }
        }
        
        public static string BackupDialog_Title {
            get {
                return ResourceManager.GetString("BackupDialog_Title", resourceCulture);
            }
        }
        
        public static string BackupDialog_Window_Label {
            get {
                return ResourceManager.GetString("BackupDialog_Window_Label", resourceCulture);
            }
        }
        
        public static string BackupDialog_Window_Label_2 {
            get {
                return ResourceManager.GetString("BackupDialog_Window_Label_2", resourceCulture);
            }
        }
        
        public static string BackupOrRestoreSystem {
            get {
                return ResourceManager.GetString("BackupOrRestoreSystem", resourceCulture);
            }
        }
        
        public static string BackupSession {
            get {
                return ResourceManager.GetString("BackupSession", resourceCulture);
            }
        }
        
        public static string BackupWithoutImporting {
            get {
                return ResourceManager.GetString("BackupWithoutImporting", resourceCulture);
            }
        }
        
        public static string Bank {
            get {
                return ResourceManager.GetString("Bank", resourceCulture);
            }
        }
        
        public static string BaseName {
            get {
                return ResourceManager.GetString("BaseName", resourceCulture);
            }
        }
        
        public static string BaseName01 {
            get {
                return ResourceManager.GetString("BaseName01", resourceCulture);
            }
        }
        
        public static string Baud {
            get {
                return ResourceManager.GetString("Baud", resourceCulture);
            }
        }
        
        public static string BehindMask {
            get {
                return ResourceManager.GetString("BehindMask", resourceCulture);
            }
        }
        
        public static string BetaAllCaps {
            get {
                return ResourceManager.GetString("BetaAllCaps", resourceCulture);
            }
        }
        
        public static string Between {
            get {
                return ResourceManager.GetString("Between", resourceCulture);
            }
        }
        
        public static string Bfr1 {
            get {
                return ResourceManager.GetString("Bfr1", resourceCulture);
            }
        }
        
        public static string Bfr10 {
            get {
                return ResourceManager.GetString("Bfr10", resourceCulture);
            }
        }
        
        public static string Bfr11 {
            get {
                return ResourceManager.GetString("Bfr11", resourceCulture);
            }
        }
        
        public static string Bfr12 {
            get {
                return ResourceManager.GetString("Bfr12", resourceCulture);
            }
        }
        
        public static string Bfr13 {
            get {
                return ResourceManager.GetString("Bfr13", resourceCulture);
            }
        }
        
        public static string Bfr14 {
            get {
                return ResourceManager.GetString("Bfr14", resourceCulture);
            }
        }
        
        public static string Bfr15 {
            get {
                return ResourceManager.GetString("Bfr15", resourceCulture);
            }
        }
        
        public static string Bfr2 {
            get {
                return ResourceManager.GetString("Bfr2", resourceCulture);
            }
        }
        
        public static string Bfr3 {
            get {
                return ResourceManager.GetString("Bfr3", resourceCulture);
            }
        }
        
        public static string Bfr4 {
            get {
                return ResourceManager.GetString("Bfr4", resourceCulture);
            }
        }
        
        public static string Bfr5 {
            get {
                return ResourceManager.GetString("Bfr5", resourceCulture);
            }
        }
        
        public static string Bfr6 {
            get {
                return ResourceManager.GetString("Bfr6", resourceCulture);
            }
        }
        
        public static string Bfr7 {
            get {
                return ResourceManager.GetString("Bfr7", resourceCulture);
            }
        }
        
        public static string Bfr8 {
            get {
                return ResourceManager.GetString("Bfr8", resourceCulture);
            }
        }
        
        public static string Bfr9 {
            get {
                return ResourceManager.GetString("Bfr9", resourceCulture);
            }
        }
        
        public static string BfrAllCaps {
            get {
                return ResourceManager.GetString("BfrAllCaps", resourceCulture);
            }
        }
        
        public static string BIMServerErrorCompanyName {
            get {
                return ResourceManager.GetString("BIMServerErrorCompanyName", resourceCulture);
            }
        }
        
        public static string BIMServerErrorCompanySize {
            get {
                return ResourceManager.GetString("BIMServerErrorCompanySize", resourceCulture);
            }
        }
        
        public static string BIMServerErrorCustomerEmail {
            get {
                return ResourceManager.GetString("BIMServerErrorCustomerEmail", resourceCulture);
            }
        }
        
        public static string BIMServerErrorCustomerFirstName {
            get {
                return ResourceManager.GetString("BIMServerErrorCustomerFirstName", resourceCulture);
            }
        }
        
        public static string BIMServerErrorUserCity {
            get {
                return ResourceManager.GetString("BIMServerErrorUserCity", resourceCulture);
            }
        }
        
        public static string BIMServerErrorUserPostalCode {
            get {
                return ResourceManager.GetString("BIMServerErrorUserPostalCode", resourceCulture);
            }
        }
        
        public static string BitmapDashInformationViewer {
            get {
                return ResourceManager.GetString("BitmapDashInformationViewer", resourceCulture);
            }
        }
        
        public static string Bitrate {
            get {
                return ResourceManager.GetString("Bitrate", resourceCulture);
            }
        }
        
        public static string BitrateColon {
            get {
                return ResourceManager.GetString("BitrateColon", resourceCulture);
            }
        }
        
        public static string BitrateInfo {
            get {
                return ResourceManager.GetString("BitrateInfo", resourceCulture);
            }
        }
        
        public static string BKGD {
            get {
                return ResourceManager.GetString("BKGD", resourceCulture);
            }
        }
        
        public static string Bkgdcolon {
            get {
                return ResourceManager.GetString("Bkgdcolon", resourceCulture);
            }
        }
        
        public static string Black {
            get {
                return ResourceManager.GetString("Black", resourceCulture);
            }
        }
        
        public static string Black001 {
            get {
                return ResourceManager.GetString("Black001", resourceCulture);
            }
        }
        
        public static string BlahBlah {
            get {
                return ResourceManager.GetString("BlahBlah", resourceCulture);
            }
        }
        
        public static string Blck {
            get {
                return ResourceManager.GetString("Blck", resourceCulture);
            }
        }
        
        public static string BlendsBetweenChosenColorsDependingOnTheMouseSpeed {
            get {
                return ResourceManager.GetString("BlendsBetweenChosenColorsDependingOnTheMouseSpeed", resourceCulture);
            }
        }
        
        public static string BlendsBetweenSelectedColors {
            get {
                return ResourceManager.GetString("BlendsBetweenSelectedColors", resourceCulture);
            }
        }
        
        public static string Blk {
            get {
                return ResourceManager.GetString("Blk", resourceCulture);
            }
        }
        
        public static string Blue {
            get {
                return ResourceManager.GetString("Blue", resourceCulture);
            }
        }
        
        public static string BlueAllCaps {
            get {
                return ResourceManager.GetString("BlueAllCaps", resourceCulture);
            }
        }
        
        public static string BlueChannel {
            get {
                return ResourceManager.GetString("BlueChannel", resourceCulture);
            }
        }
        
        public static string BlueMaskColon {
            get {
                return ResourceManager.GetString("BlueMaskColon", resourceCulture);
            }
        }
        
        public static string BlueOnly {
            get {
                return ResourceManager.GetString("BlueOnly", resourceCulture);
            }
        }
        
        public static string BlurBackground {
            get {
                return ResourceManager.GetString("BlurBackground", resourceCulture);
            }
        }
        
        public static string Board {
            get {
                return ResourceManager.GetString("Board", resourceCulture);
            }
        }
        
        public static string BorderEdgesShadows {
            get {
                return ResourceManager.GetString("BorderEdgesShadows", resourceCulture);
            }
        }
        
        public static string Borders {
            get {
                return ResourceManager.GetString("Borders", resourceCulture);
            }
        }
        
        public static string Borderthickness {
            get {
                return ResourceManager.GetString("Borderthickness", resourceCulture);
            }
        }
        
        public static string BothSequencesMustHaveTheSameNumberOfFramesPeriod {
            get {
                return ResourceManager.GetString("BothSequencesMustHaveTheSameNumberOfFramesPeriod", resourceCulture);
            }
        }
        
        public static string Bottom {
            get {
                return ResourceManager.GetString("Bottom", resourceCulture);
            }
        }
        
        public static string BottomHalf {
            get {
                return ResourceManager.GetString("BottomHalf", resourceCulture);
            }
        }
        
        public static string BottomLeft {
            get {
                return ResourceManager.GetString("BottomLeft", resourceCulture);
            }
        }
        
        public static string BottomRight {
            get {
                return ResourceManager.GetString("BottomRight", resourceCulture);
            }
        }
        
        public static string BoxAndColor {
            get {
                return ResourceManager.GetString("BoxAndColor", resourceCulture);
            }
        }
        
        public static string BppColonAscii48 {
            get {
                return ResourceManager.GetString("BppColonAscii48", resourceCulture);
            }
        }
        
        public static string Breadcrumb {
            get {
                return ResourceManager.GetString("Breadcrumb", resourceCulture);
            }
        }
        
        public static string Bridge {
            get {
                return ResourceManager.GetString("Bridge", resourceCulture);
            }
        }
        
        public static string BridgeEncoderGPUTooltip {
            get {
                return ResourceManager.GetString("BridgeEncoderGPUTooltip", resourceCulture);
            }
        }
        
        public static string BridgeGPU {
            get {
                return ResourceManager.GetString("BridgeGPU", resourceCulture);
            }
        }
        
        public static string BridgeRequiresNdiTools {
            get {
                return ResourceManager.GetString("BridgeRequiresNdiTools", resourceCulture);
            }
        }
        
        public static string BridgeStatusRunning {
            get {
                return ResourceManager.GetString("BridgeStatusRunning", resourceCulture);
            }
        }
        
        public static string Brightness {
            get {
                return ResourceManager.GetString("Brightness", resourceCulture);
            }
        }
        
        public static string BringWebPagesAndWebDataIntoYourShow {
            get {
                return ResourceManager.GetString("BringWebPagesAndWebDataIntoYourShow", resourceCulture);
            }
        }
        
        public static string Browse {
            get {
                return ResourceManager.GetString("Browse", resourceCulture);
            }
        }
        
        public static string Browse_Warning {
            get {
                return ResourceManager.GetString("Browse_Warning", resourceCulture);
            }
        }
        
        public static string Browse001 {
            get {
                return ResourceManager.GetString("Browse001", resourceCulture);
            }
        }
        
        public static string Browse01 {
            get {
                return ResourceManager.GetString("Browse01", resourceCulture);
            }
        }
        
        public static string BrowseLocationEllipsis {
            get {
                return ResourceManager.GetString("BrowseLocationEllipsis", resourceCulture);
            }
        }
        
        public static string Browser_Popup {
            get {
                return ResourceManager.GetString("Browser_Popup", resourceCulture);
            }
        }
        
        public static string BrowserBased {
            get {
                return ResourceManager.GetString("BrowserBased", resourceCulture);
            }
        }
        
        public static string BrowserDialog_Title {
            get {
                return ResourceManager.GetString("BrowserDialog_Title", resourceCulture);
            }
        }
        
        public static string BrowserDialog_Window_Label {
            get {
                return ResourceManager.GetString("BrowserDialog_Window_Label", resourceCulture);
            }
        }
        
        public static string Buffer {
            get {
                return ResourceManager.GetString("Buffer", resourceCulture);
            }
        }
        
        public static string Buffer1 {
            get {
                return ResourceManager.GetString("Buffer1", resourceCulture);
            }
        }
        
        public static string Buffer10 {
            get {
                return ResourceManager.GetString("Buffer10", resourceCulture);
            }
        }
        
        public static string Buffer11 {
            get {
                return ResourceManager.GetString("Buffer11", resourceCulture);
            }
        }
        
        public static string Buffer12 {
            get {
                return ResourceManager.GetString("Buffer12", resourceCulture);
            }
        }
        
        public static string Buffer13 {
            get {
                return ResourceManager.GetString("Buffer13", resourceCulture);
            }
        }
        
        public static string Buffer14 {
            get {
                return ResourceManager.GetString("Buffer14", resourceCulture);
            }
        }
        
        public static string Buffer15 {
            get {
                return ResourceManager.GetString("Buffer15", resourceCulture);
            }
        }
        
        public static string Buffer2 {
            get {
                return ResourceManager.GetString("Buffer2", resourceCulture);
            }
        }
        
        public static string Buffer3 {
            get {
                return ResourceManager.GetString("Buffer3", resourceCulture);
            }
        }
        
        public static string Buffer4 {
            get {
                return ResourceManager.GetString("Buffer4", resourceCulture);
            }
        }
        
        public static string Buffer5 {
            get {
                return ResourceManager.GetString("Buffer5", resourceCulture);
            }
        }
        
        public static string Buffer6 {
            get {
                return ResourceManager.GetString("Buffer6", resourceCulture);
            }
        }
        
        public static string Buffer7 {
            get {
                return ResourceManager.GetString("Buffer7", resourceCulture);
            }
        }
        
        public static string Buffer8 {
            get {
                return ResourceManager.GetString("Buffer8", resourceCulture);
            }
        }
        
        public static string Buffer9 {
            get {
                return ResourceManager.GetString("Buffer9", resourceCulture);
            }
        }
        
        public static string BuffersAllCaps {
            get {
                return ResourceManager.GetString("BuffersAllCaps", resourceCulture);
            }
        }
        
        public static string BuildNumberColon {
            get {
                return ResourceManager.GetString("BuildNumberColon", resourceCulture);
            }
        }
        
        public static string BusyEmarkAllCaps {
            get {
                return ResourceManager.GetString("BusyEmarkAllCaps", resourceCulture);
            }
        }
        
        public static string Busyprogress {
            get {
                return ResourceManager.GetString("Busyprogress", resourceCulture);
            }
        }
        
        public static string Button {
            get {
                return ResourceManager.GetString("Button", resourceCulture);
            }
        }
        
        public static string ButWaitTheresMore {
            get {
                return ResourceManager.GetString("ButWaitTheresMore", resourceCulture);
            }
        }
        
        public static string BuyVirtualSetEditorAscii8482 {
            get {
                return ResourceManager.GetString("BuyVirtualSetEditorAscii8482", resourceCulture);
            }
        }
        
        public static string Bypass {
            get {
                return ResourceManager.GetString("Bypass", resourceCulture);
            }
        }
        
        public static string Calibrating {
            get {
                return ResourceManager.GetString("Calibrating", resourceCulture);
            }
        }
        
        public static string Calibration {
            get {
                return ResourceManager.GetString("Calibration", resourceCulture);
            }
        }
        
        public static string Caller1 {
            get {
                return ResourceManager.GetString("Caller1", resourceCulture);
            }
        }
        
        public static string Caller2 {
            get {
                return ResourceManager.GetString("Caller2", resourceCulture);
            }
        }
    }
}
