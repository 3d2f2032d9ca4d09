/*
 * Exposes localized user-interface text as static, read-only string properties. Each property asks
 * the class's ResourceManager for one named entry under resourceCulture and returns whatever comes
 * back. Nothing is computed or cached in these getters: every read is a fresh GetString call, so
 * the result follows the culture in effect at that moment. The properties share only those two
 * class members and have no required order of use. Each one depends on nothing but its own key
 * literal.
 */
namespace Framework.UI.Localization {
    public partial class Strings {
        
        /// <summary>
        /// The property name and the key literal happen to match, but only the literal passed to
        /// GetString decides which entry is read. Renaming the property leaves the lookup
        /// unchanged. Editing the literal without renaming the resource entry makes the lookup
        /// miss.
        /// </summary>
        public static string RegisterVSE {
            get {
                // GetString with a culture argument first searches that culture's resources, then
                // each parent culture, then the neutral resources. If no level holds the key, it
                // returns null instead of throwing, so a missing entry reaches the caller as null.
                return ResourceManager.GetString("RegisterVSE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The property is static, so reading it needs no instance of the class. Every caller in
        /// the process shares the same ResourceManager and resourceCulture members.
        /// </summary>
        public static string Registration {
            get {
                // The text is fetched on every read rather than stored in a field of this class. A
                // string a caller obtained before a culture change keeps the old language, while
                // later reads return the new one.
                return ResourceManager.GetString("Registration", resourceCulture);
            }
        }
        
        /// <summary>
        /// Get-only with no setter, so the returned text can be changed only by editing the
        /// resource entries, never by assigning through this property.
        /// </summary>
        public static string RegistrationCodeInvalidPeriod {
            get {
                // When resourceCulture is null, the ResourceManager resolves the lookup against
                // the calling thread's CurrentUICulture. Two threads with different UI cultures
                // can therefore get different text from this same property.
                return ResourceManager.GetString("RegistrationCodeInvalidPeriod", resourceCulture);
            }
        }
        
        public static string RegistrationCodeRequiredPeriod {
            get {
                // Worked fallback example: with resourceCulture set to fr-CA, the lookup tries
                // fr-CA, then fr, then the neutral resources. It returns the first entry found for
                // this key, so a key missing only from fr-CA still yields the fr text.
                return ResourceManager.GetString("RegistrationCodeRequiredPeriod", resourceCulture);
            }
        }
        
        public static string RegistrationInThisRegionIsNotSupported {
            get {
                // Key matching is case-sensitive unless the ResourceManager's IgnoreCase flag is
                // set. By default, an entry whose name differs from this literal only in letter
                // case is not found, and the result is null.
                return ResourceManager.GetString("RegistrationInThisRegionIsNotSupported", resourceCulture);
            }
        }
        
        public static string RegistrationNumberFieldCantBeEmpty {
            get {
                // If the entry exists but holds a non-string value, GetString throws
                // InvalidOperationException instead of converting it. Entries read here must be
                // stored as strings.
                return ResourceManager.GetString("RegistrationNumberFieldCantBeEmpty", resourceCulture);
            }
        }
        
        public static string RegistrationNumberIsValidPleaseContinue {
            get {
                // If no resources at all can be located for the neutral culture, GetString throws
                // MissingManifestResourceException. By contrast, a single absent key only produces
                // null.
                return ResourceManager.GetString("RegistrationNumberIsValidPleaseContinue", resourceCulture);
            }
        }
        
        public static string RegistrationWindow_RegWebsiteButton {
            get {
                // The underscores are part of one opaque key. GetString does not split on them, so
                // the segments have no effect on how the entry is found.
                return ResourceManager.GetString("RegistrationWindow_RegWebsiteButton", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key and the _00 key below are separate entries. The lookup for one never falls back
        /// to the other, however alike their names are.
        /// </summary>
        public static string RegistrationWindow_Step_Text_Run_0 {
            get {
                return ResourceManager.GetString("RegistrationWindow_Step_Text_Run_0", resourceCulture);
            }
        }
        
        /// <summary>
        /// Resolved independently of the _0 key above. Either entry can be present or missing on
        /// its own, and its result is null when it is missing.
        /// </summary>
        public static string RegistrationWindow_Step_Text_Run_00 {
            get {
                return ResourceManager.GetString("RegistrationWindow_Step_Text_Run_00", resourceCulture);
            }
        }
        
        /// <summary>
        /// The numbered Run keys are read one at a time. Nothing here joins them or fixes their
        /// order, so any assembly into a longer text happens wherever they are read.
        /// </summary>
        public static string RegistrationWindow_Step_Text_Run_1 {
            get {
                return ResourceManager.GetString("RegistrationWindow_Step_Text_Run_1", resourceCulture);
            }
        }
        
        public static string RegistrationWindow_Step_Text_Run_2 {
            get {
                return ResourceManager.GetString("RegistrationWindow_Step_Text_Run_2", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Text1 prefix makes this a different key from the Step_Text series above. Its result
        /// comes from its own entry even when the number looks continuous with them.
        /// </summary>
        public static string RegistrationWindow_Step_Text1_Run_6 {
            get {
                return ResourceManager.GetString("RegistrationWindow_Step_Text1_Run_6", resourceCulture);
            }
        }
        
        public static string RegistrationWindow_Step_Text1_Run_7 {
            get {
                return ResourceManager.GetString("RegistrationWindow_Step_Text1_Run_7", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _Run_4_ properties differ only in their key suffix. No code here chooses among them,
        /// so the variant that appears depends entirely on which property a caller reads.
        /// </summary>
        public static string RegistrationWindow_TextBlock_1_Run_4_3Play {
            get {
                return ResourceManager.GetString("RegistrationWindow_TextBlock_1_Run_4_3Play", resourceCulture);
            }
        }
        
        public static string RegistrationWindow_TextBlock_1_Run_4_TalkShow {
            get {
                return ResourceManager.GetString("RegistrationWindow_TextBlock_1_Run_4_TalkShow", resourceCulture);
            }
        }
        
        public static string RegistrationWindow_TextBlock_1_Run_4_TriCaster {
            get {
                return ResourceManager.GetString("RegistrationWindow_TextBlock_1_Run_4_TriCaster", resourceCulture);
            }
        }
        
        public static string RegistrationWindow_TextBlock_1_Run_4_VSE {
            get {
                return ResourceManager.GetString("RegistrationWindow_TextBlock_1_Run_4_VSE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Run_5 carries no variant suffix, so every reader gets the same entry for the active
        /// culture.
        /// </summary>
        public static string RegistrationWindow_TextBlock_1_Run_5 {
            get {
                return ResourceManager.GetString("RegistrationWindow_TextBlock_1_Run_5", resourceCulture);
            }
        }
        
        public static string RegistrationWindow_textBlock4 {
            get {
                return ResourceManager.GetString("RegistrationWindow_textBlock4", resourceCulture);
            }
        }
        
        /// <summary>
        /// The textBlock5 family has specific variants and a _Generic member. No fallback from a
        /// specific variant to _Generic happens here: a missing variant entry returns null, not the
        /// generic text.
        /// </summary>
        public static string RegistrationWindow_textBlock5_3Play {
            get {
                return ResourceManager.GetString("RegistrationWindow_textBlock5_3Play", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _Generic entry is looked up only when this property itself is read. The variant
        /// properties never consult it.
        /// </summary>
        public static string RegistrationWindow_textBlock5_Generic {
            get {
                return ResourceManager.GetString("RegistrationWindow_textBlock5_Generic", resourceCulture);
            }
        }
        
        public static string RegistrationWindow_textBlock5_TalkShow {
            get {
                return ResourceManager.GetString("RegistrationWindow_textBlock5_TalkShow", resourceCulture);
            }
        }
        
        public static string RegistrationWindow_textBlock5_TriCaster {
            get {
                return ResourceManager.GetString("RegistrationWindow_textBlock5_TriCaster", resourceCulture);
            }
        }
        
        public static string RegistrationWindow_textBlock5_VSE {
            get {
                return ResourceManager.GetString("RegistrationWindow_textBlock5_VSE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The title and the window label below are separate entries, so they can differ in any
        /// language even if they read the same in one.
        /// </summary>
        public static string RegistrationWindow_Title {
            get {
                return ResourceManager.GetString("RegistrationWindow_Title", resourceCulture);
            }
        }
        
        public static string RegistrationWindow_Window_Label {
            get {
                return ResourceManager.GetString("RegistrationWindow_Window_Label", resourceCulture);
            }
        }
        
        /// <summary>
        /// Whatever text the entry holds is returned unchanged. This getter does no parsing,
        /// validation or escaping of the value.
        /// </summary>
        public static string RegularExpression {
            get {
                return ResourceManager.GetString("RegularExpression", resourceCulture);
            }
        }
        
        public static string Rehearse {
            get {
                return ResourceManager.GetString("Rehearse", resourceCulture);
            }
        }
        
        public static string Relearn {
            get {
                return ResourceManager.GetString("Relearn", resourceCulture);
            }
        }
        
        /// <summary>
        /// Resource lookups happen entirely in the ResourceManager. The getter adds no formatting,
        /// so any placeholders in the stored text stay unfilled until a caller formats them.
        /// </summary>
        public static string RelearnCallerPositions {
            get {
                return ResourceManager.GetString("RelearnCallerPositions", resourceCulture);
            }
        }
        
        public static string Release {
            get {
                return ResourceManager.GetString("Release", resourceCulture);
            }
        }
        
        public static string RemindMeLater {
            get {
                return ResourceManager.GetString("RemindMeLater", resourceCulture);
            }
        }
        
        public static string RemoteRecorders {
            get {
                return ResourceManager.GetString("RemoteRecorders", resourceCulture);
            }
        }
        
        /// <summary>
        /// The literal's exact casing is what GetString matches, including lowercase letters inside
        /// the word. An entry named with different casing is missed unless IgnoreCase is on.
        /// </summary>
        public static string Remotestreammain {
            get {
                return ResourceManager.GetString("Remotestreammain", resourceCulture);
            }
        }
        
        public static string RemoteSurfaceConfigurationHelp {
            get {
                return ResourceManager.GetString("RemoteSurfaceConfigurationHelp", resourceCulture);
            }
        }
        
        public static string Remove {
            get {
                return ResourceManager.GetString("Remove", resourceCulture);
            }
        }
        
        public static string RemoveBackground {
            get {
                return ResourceManager.GetString("RemoveBackground", resourceCulture);
            }
        }
        
        public static string RemoveFromList {
            get {
                return ResourceManager.GetString("RemoveFromList", resourceCulture);
            }
        }
        
        public static string RemoveHeadroom {
            get {
                return ResourceManager.GetString("RemoveHeadroom", resourceCulture);
            }
        }
        
        /// <summary>
        /// Read from its own key, apart from the shorter key above. The two entries can be missing
        /// or present independently, and a missing one yields null regardless of the other.
        /// </summary>
        public static string RemoveHeadroom_Info {
            get {
                return ResourceManager.GetString("RemoveHeadroom_Info", resourceCulture);
            }
        }
        
        public static string RemoveOverlay {
            get {
                return ResourceManager.GetString("RemoveOverlay", resourceCulture);
            }
        }
        
        public static string RemoveTransition {
            get {
                return ResourceManager.GetString("RemoveTransition", resourceCulture);
            }
        }
        
        public static string Rename {
            get {
                return ResourceManager.GetString("Rename", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _CM suffix makes a key distinct from the plain key above. The two are never
        /// substituted for each other at lookup time.
        /// </summary>
        public static string Rename_CM {
            get {
                return ResourceManager.GetString("Rename_CM", resourceCulture);
            }
        }
        
        public static string RenameFolder {
            get {
                return ResourceManager.GetString("RenameFolder", resourceCulture);
            }
        }
        
        public static string RenameInput {
            get {
                return ResourceManager.GetString("RenameInput", resourceCulture);
            }
        }
        
        public static string RenameSystem {
            get {
                return ResourceManager.GetString("RenameSystem", resourceCulture);
            }
        }
        
        public static string RenamingSession {
            get {
                return ResourceManager.GetString("RenamingSession", resourceCulture);
            }
        }
        
        /// <summary>
        /// Casing inside this key literal is significant for the default case-sensitive lookup. The
        /// resource entry name must use the same letters in the same case.
        /// </summary>
        public static string Rendertransformorigin {
            get {
                return ResourceManager.GetString("Rendertransformorigin", resourceCulture);
            }
        }
        
        public static string RenewLater {
            get {
                return ResourceManager.GetString("RenewLater", resourceCulture);
            }
        }
        
        public static string Replace {
            get {
                return ResourceManager.GetString("Replace", resourceCulture);
            }
        }
        
        public static string Replay {
            get {
                return ResourceManager.GetString("Replay", resourceCulture);
            }
        }
        
        public static string RequestSupport {
            get {
                return ResourceManager.GetString("RequestSupport", resourceCulture);
            }
        }
        
        public static string RequiredForRegistration {
            get {
                return ResourceManager.GetString("RequiredForRegistration", resourceCulture);
            }
        }
        
        public static string Reserved {
            get {
                return ResourceManager.GetString("Reserved", resourceCulture);
            }
        }
        
        public static string Reset {
            get {
                return ResourceManager.GetString("Reset", resourceCulture);
            }
        }
        
        /// <summary>
        /// This suffixed key is looked up independently of the plain key above. Its text is
        /// whatever the entry stores, with no transformation applied.
        /// </summary>
        public static string Reset_Shortcut {
            get {
                return ResourceManager.GetString("Reset_Shortcut", resourceCulture);
            }
        }
        
        public static string ResetAdvancedColor {
            get {
                return ResourceManager.GetString("ResetAdvancedColor", resourceCulture);
            }
        }
        
        public static string ResetAll {
            get {
                return ResourceManager.GetString("ResetAll", resourceCulture);
            }
        }
        
        public static string ResetAllInfo {
            get {
                return ResourceManager.GetString("ResetAllInfo", resourceCulture);
            }
        }
        
        public static string ResetToDefault {
            get {
                return ResourceManager.GetString("ResetToDefault", resourceCulture);
            }
        }
        
        /// <summary>
        /// The unsuffixed key and the numbered 01 and 02 keys below are three separate entries.
        /// Nothing relates their values, so each must be maintained on its own in every language.
        /// </summary>
        public static string Resolution {
            get {
                return ResourceManager.GetString("Resolution", resourceCulture);
            }
        }
        
        public static string Resolution01 {
            get {
                return ResourceManager.GetString("Resolution01", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each numbered key is an exact literal. The lookup does not strip or interpret the
        /// digits, so 02 is found only under an entry named with 02.
        /// </summary>
        public static string Resolution02 {
            get {
                return ResourceManager.GetString("Resolution02", resourceCulture);
            }
        }
        
        public static string Restart {
            get {
                return ResourceManager.GetString("Restart", resourceCulture);
            }
        }
        
        public static string Restart_Confirm_Message {
            get {
                return ResourceManager.GetString("Restart_Confirm_Message", resourceCulture);
            }
        }
        
        public static string RestartSession {
            get {
                return ResourceManager.GetString("RestartSession", resourceCulture);
            }
        }
        
        public static string RestartTriCaster {
            get {
                return ResourceManager.GetString("RestartTriCaster", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like the other numbered keys, the 01 suffix names an entry of its own. A missing 01
        /// entry returns null rather than the unsuffixed key's text.
        /// </summary>
        public static string RestartTriCaster01 {
            get {
                return ResourceManager.GetString("RestartTriCaster01", resourceCulture);
            }
        }
        
        public static string Restore {
            get {
                return ResourceManager.GetString("Restore", resourceCulture);
            }
        }
        
        public static string Restore_Affirm {
            get {
                return ResourceManager.GetString("Restore_Affirm", resourceCulture);
            }
        }
        
        public static string Restore_Message_ControlPanel {
            get {
                return ResourceManager.GetString("Restore_Message_ControlPanel", resourceCulture);
            }
        }
        
        /// <summary>
        /// The P1 and P2 message keys are fetched separately. This class never concatenates them,
        /// so each property returns only its own part.
        /// </summary>
        public static string Restore_MessageP1 {
            get {
                return ResourceManager.GetString("Restore_MessageP1", resourceCulture);
            }
        }
        
        public static string Restore_MessageP2 {
            get {
                return ResourceManager.GetString("Restore_MessageP2", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looked up on its own like every other key. Its presence says nothing about whether the
        /// P1 and P2 entries exist in the active culture.
        /// </summary>
        public static string Restore_MessageReg1 {
            get {
                return ResourceManager.GetString("Restore_MessageReg1", resourceCulture);
            }
        }
        
        public static string RestoreBackupSessionEllipsis {
            get {
                return ResourceManager.GetString("RestoreBackupSessionEllipsis", resourceCulture);
            }
        }
        
        public static string RestoreDefaults {
            get {
                return ResourceManager.GetString("RestoreDefaults", resourceCulture);
            }
        }
        
        public static string RestoreNow {
            get {
                return ResourceManager.GetString("RestoreNow", resourceCulture);
            }
        }
        
        public static string RestoreSession {
            get {
                return ResourceManager.GetString("RestoreSession", resourceCulture);
            }
        }
        
        public static string RestoreSessionFailedPeriod {
            get {
                return ResourceManager.GetString("RestoreSessionFailedPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        /// The numbered warning texts are two independent lookups. Reading one does not read or
        /// check the other.
        /// </summary>
        public static string RestoreSessionHLCWarningText1 {
            get {
                return ResourceManager.GetString("RestoreSessionHLCWarningText1", resourceCulture);
            }
        }
        
        public static string RestoreSessionHLCWarningText2 {
            get {
                return ResourceManager.GetString("RestoreSessionHLCWarningText2", resourceCulture);
            }
        }
        
        /// <summary>
        /// The whole identifier is the key as written. GetString treats it as one literal name and
        /// returns the matching entry's value untouched.
        /// </summary>
        public static string RestreamPeriodio {
            get {
                return ResourceManager.GetString("RestreamPeriodio", resourceCulture);
            }
        }
        
        public static string Resume {
            get {
                return ResourceManager.GetString("Resume", resourceCulture);
            }
        }
        
        public static string Retry {
            get {
                return ResourceManager.GetString("Retry", resourceCulture);
            }
        }
        
        /// <summary>
        /// No case conversion happens in code. Any capitalization in the returned text is exactly
        /// what the resource entry stores.
        /// </summary>
        public static string ReturnAllCaps {
            get {
                return ResourceManager.GetString("ReturnAllCaps", resourceCulture);
            }
        }
        
        public static string ReturnMonitor {
            get {
                return ResourceManager.GetString("ReturnMonitor", resourceCulture);
            }
        }
        
        public static string ReturnToCaller {
            get {
                return ResourceManager.GetString("ReturnToCaller", resourceCulture);
            }
        }
        
        public static string Reverse {
            get {
                return ResourceManager.GetString("Reverse", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from the unsuffixed key above. Each resolves through its own fallback chain, so
        /// in a partially translated culture one can be localized while the other falls back to the
        /// neutral text.
        /// </summary>
        public static string Reverse01 {
            get {
                return ResourceManager.GetString("Reverse01", resourceCulture);
            }
        }
        
        public static string ReverseDirection {
            get {
                return ResourceManager.GetString("ReverseDirection", resourceCulture);
            }
        }
        
        public static string Right {
            get {
                return ResourceManager.GetString("Right", resourceCulture);
            }
        }
        
        public static string RightHalf {
            get {
                return ResourceManager.GetString("RightHalf", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returned as stored. Nothing here enforces the casing the name suggests; that lives only
        /// in the resource value.
        /// </summary>
        public static string ROneAllCaps {
            get {
                return ResourceManager.GetString("ROneAllCaps", resourceCulture);
            }
        }
        
        public static string RossTalk {
            get {
                return ResourceManager.GetString("RossTalk", resourceCulture);
            }
        }
        
        public static string RossTalkTitle {
            get {
                return ResourceManager.GetString("RossTalkTitle", resourceCulture);
            }
        }
        
        public static string Rotate {
            get {
                return ResourceManager.GetString("Rotate", resourceCulture);
            }
        }
        
        public static string Rotation {
            get {
                return ResourceManager.GetString("Rotation", resourceCulture);
            }
        }
        
        public static string Rotational {
            get {
                return ResourceManager.GetString("Rotational", resourceCulture);
            }
        }
        
        public static string Router {
            get {
                return ResourceManager.GetString("Router", resourceCulture);
            }
        }
        
        public static string RouterInputs {
            get {
                return ResourceManager.GetString("RouterInputs", resourceCulture);
            }
        }
        
        public static string Routing {
            get {
                return ResourceManager.GetString("Routing", resourceCulture);
            }
        }
        
        public static string RssAllCaps {
            get {
                return ResourceManager.GetString("RssAllCaps", resourceCulture);
            }
        }
        
        public static string RtmpColonSlashSlashExamplePeriodComSlashVodSlashMpFourColonMyfolderSlashMyvideoPeriodMpFour {
            get {
                // C# treats the concatenation of two string constants as one constant, so the key
                // is the two literals joined with nothing between them. Adding a space or line
                // break inside either literal at the split would change the key and make the
                // lookup return null.
                return ResourceManager.GetString("RtmpColonSlashSlashExamplePeriodComSlashVodSlashMpFourColonMyfolderSlashMyvideoPeri" +
                        "odMpFour", resourceCulture);
            }
        }
        
        public static string RTMPDoesNotAllowHEVC {
            get {
                return ResourceManager.GetString("RTMPDoesNotAllowHEVC", resourceCulture);
            }
        }
        
        /// <summary>
        /// Key length places no limit on the lookup. The long literal must still match the entry
        /// name character for character.
        /// </summary>
        public static string RTMPPublishDeniedPeriodPossibleDuplicateMBRStreamIDsPeriodCheckAccountSettings {
            get {
                return ResourceManager.GetString("RTMPPublishDeniedPeriodPossibleDuplicateMBRStreamIDsPeriodCheckAccountSettings", resourceCulture);
            }
        }
        
        public static string RTMPPublishFailedPeriodCheckAccountSettings {
            get {
                return ResourceManager.GetString("RTMPPublishFailedPeriodCheckAccountSettings", resourceCulture);
            }
        }
        
        public static string RtmpServerRequestedClose {
            get {
                return ResourceManager.GetString("RtmpServerRequestedClose", resourceCulture);
            }
        }
        
        public static string RTMPServerSaysAuthenticationFailed {
            get {
                return ResourceManager.GetString("RTMPServerSaysAuthenticationFailed", resourceCulture);
            }
        }
        
        public static string RTMPServerSaysNoSuchApplication {
            get {
                return ResourceManager.GetString("RTMPServerSaysNoSuchApplication", resourceCulture);
            }
        }
        
        public static string RtmpServerSentError {
            get {
                return ResourceManager.GetString("RtmpServerSentError", resourceCulture);
            }
        }
        
        public static string RTMPStreaming {
            get {
                return ResourceManager.GetString("RTMPStreaming", resourceCulture);
            }
        }
        
        public static string RtpColonSlashSlashExamplePeriodVideoPeriodComSlash {
            get {
                return ResourceManager.GetString("RtpColonSlashSlashExamplePeriodVideoPeriodComSlash", resourceCulture);
            }
        }
        
        public static string RtspColonSlashSlashUsernameColonPasswordAscii64AddressSlashHelloPeriodMpFour {
            get {
                return ResourceManager.GetString("RtspColonSlashSlashUsernameColonPasswordAscii64AddressSlashHelloPeriodMpFour", resourceCulture);
            }
        }
        
        /// <summary>
        /// A short key resolves the same way as the long ones. Only the exact literal and the
        /// active culture determine the result.
        /// </summary>
        public static string RTT {
            get {
                return ResourceManager.GetString("RTT", resourceCulture);
            }
        }
        
        public static string RTwoAllCaps {
            get {
                return ResourceManager.GetString("RTwoAllCaps", resourceCulture);
            }
        }
        
        public static string RunMacroAt {
            get {
                return ResourceManager.GetString("RunMacroAt", resourceCulture);
            }
        }
        
        public static string RunNow {
            get {
                return ResourceManager.GetString("RunNow", resourceCulture);
            }
        }
        
        public static string SampleAscii48Four {
            get {
                return ResourceManager.GetString("SampleAscii48Four", resourceCulture);
            }
        }
        
        public static string SampleAscii48Six {
            get {
                return ResourceManager.GetString("SampleAscii48Six", resourceCulture);
            }
        }
        
        /// <summary>
        /// The value comes back as plain text. No conversion of any kind is applied to it here.
        /// </summary>
        public static string SampleOneOne {
            get {
                return ResourceManager.GetString("SampleOneOne", resourceCulture);
            }
        }
        
        public static string SampleRate {
            get {
                return ResourceManager.GetString("SampleRate", resourceCulture);
            }
        }
        
        public static string Sat {
            get {
                return ResourceManager.GetString("Sat", resourceCulture);
            }
        }
        
        public static string Saturation {
            get {
                return ResourceManager.GetString("Saturation", resourceCulture);
            }
        }
        
        public static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }
        
        public static string SaveAs {
            get {
                return ResourceManager.GetString("SaveAs", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key, the unsuffixed key above and the Ellipsis key below are three separate
        /// entries. Their values are not derived from one another.
        /// </summary>
        public static string SaveAs01 {
            get {
                return ResourceManager.GetString("SaveAs01", resourceCulture);
            }
        }
        
        public static string SaveAsDefault {
            get {
                return ResourceManager.GetString("SaveAsDefault", resourceCulture);
            }
        }
        
        /// <summary>
        /// Any trailing characters implied by the name exist only if the stored value contains
        /// them. The getter appends nothing.
        /// </summary>
        public static string SaveAsEllipsis {
            get {
                return ResourceManager.GetString("SaveAsEllipsis", resourceCulture);
            }
        }
        
        /// <summary>
        /// Lowercase letters after the first word are part of the key. The default case-sensitive
        /// lookup needs the entry named exactly this way.
        /// </summary>
        public static string Savecheck {
            get {
                return ResourceManager.GetString("Savecheck", resourceCulture);
            }
        }
        
        public static string SaveConfiguration {
            get {
                return ResourceManager.GetString("SaveConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        /// Matches only an entry spelled with this exact casing. A differently cased entry is
        /// treated as absent and yields null.
        /// </summary>
        public static string Saveconfirmation {
            get {
                return ResourceManager.GetString("Saveconfirmation", resourceCulture);
            }
        }
        
        public static string SaveGlobalVars {
            get {
                return ResourceManager.GetString("SaveGlobalVars", resourceCulture);
            }
        }
        
        public static string SaveHere {
            get {
                return ResourceManager.GetString("SaveHere", resourceCulture);
            }
        }
        
        public static string SaveImage {
            get {
                return ResourceManager.GetString("SaveImage", resourceCulture);
            }
        }
        
        public static string SaveList {
            get {
                return ResourceManager.GetString("SaveList", resourceCulture);
            }
        }
        
        public static string SaveProject {
            get {
                return ResourceManager.GetString("SaveProject", resourceCulture);
            }
        }
        
        public static string SaveStillsPlaylist {
            get {
                return ResourceManager.GetString("SaveStillsPlaylist", resourceCulture);
            }
        }
        
        public static string SaveToFile {
            get {
                return ResourceManager.GetString("SaveToFile", resourceCulture);
            }
        }
        
        public static string Scale {
            get {
                return ResourceManager.GetString("Scale", resourceCulture);
            }
        }
        
        public static string ScanCodeToView {
            get {
                return ResourceManager.GetString("ScanCodeToView", resourceCulture);
            }
        }
        
        public static string ScanThisCodeWithYourMobileDeviceToViewTheAnimationStoreCreatorUserGuidePeriod {
            get {
                return ResourceManager.GetString("ScanThisCodeWithYourMobileDeviceToViewTheAnimationStoreCreatorUserGuidePeriod", resourceCulture);
            }
        }
        
        public static string ScanThisCodeWithYourMobileDeviceToViewTheVSETmUserGuidePeriod {
            get {
                return ResourceManager.GetString("ScanThisCodeWithYourMobileDeviceToViewTheVSETmUserGuidePeriod", resourceCulture);
            }
        }
        
        public static string Scene {
            get {
                return ResourceManager.GetString("Scene", resourceCulture);
            }
        }
        
        /// <summary>
        /// The casing here differs from the other Ellipsis keys. Each literal must match its own
        /// entry, so no single naming pattern can be assumed across keys.
        /// </summary>
        public static string ScheduleMacrosellipsis {
            get {
                return ResourceManager.GetString("ScheduleMacrosellipsis", resourceCulture);
            }
        }
        
        public static string Scopes {
            get {
                return ResourceManager.GetString("Scopes", resourceCulture);
            }
        }
        
        public static string ScopesAllCaps {
            get {
                return ResourceManager.GetString("ScopesAllCaps", resourceCulture);
            }
        }
        
        public static string ScopesSource {
            get {
                return ResourceManager.GetString("ScopesSource", resourceCulture);
            }
        }
        
        public static string Score {
            get {
                return ResourceManager.GetString("Score", resourceCulture);
            }
        }
        
        public static string Scoreboard {
            get {
                return ResourceManager.GetString("Scoreboard", resourceCulture);
            }
        }
        
        public static string ScreenID {
            get {
                return ResourceManager.GetString("ScreenID", resourceCulture);
            }
        }
        
        public static string ScreenLayout {
            get {
                return ResourceManager.GetString("ScreenLayout", resourceCulture);
            }
        }
        
        public static string ScriptEditor {
            get {
                return ResourceManager.GetString("ScriptEditor", resourceCulture);
            }
        }
        
        /// <summary>
        /// Matches only its own entry. Entries with related names, such as the SDI keys below, are
        /// separate lookups.
        /// </summary>
        public static string SdAllCaps {
            get {
                return ResourceManager.GetString("SdAllCaps", resourceCulture);
            }
        }
        
        public static string SDAnalogConnections {
            get {
                return ResourceManager.GetString("SDAnalogConnections", resourceCulture);
            }
        }
        
        public static string SdBiLevel01 {
            get {
                return ResourceManager.GetString("SdBiLevel01", resourceCulture);
            }
        }
        
        public static string SdiAllCaps {
            get {
                return ResourceManager.GetString("SdiAllCaps", resourceCulture);
            }
        }
        
        public static string SDIConnectorConflict {
            get {
                return ResourceManager.GetString("SDIConnectorConflict", resourceCulture);
            }
        }
        
        public static string SDIConnectorConflictConfirmationMessage {
            get {
                return ResourceManager.GetString("SDIConnectorConflictConfirmationMessage", resourceCulture);
            }
        }
        
        public static string SDIEmbedded {
            get {
                return ResourceManager.GetString("SDIEmbedded", resourceCulture);
            }
        }
        
        public static string SDRDisplayLUT {
            get {
                return ResourceManager.GetString("SDRDisplayLUT", resourceCulture);
            }
        }
        
        public static string Search {
            get {
                return ResourceManager.GetString("Search", resourceCulture);
            }
        }
        
        public static string SearchAllCaps {
            get {
                return ResourceManager.GetString("SearchAllCaps", resourceCulture);
            }
        }
        
        public static string Secondary {
            get {
                return ResourceManager.GetString("Secondary", resourceCulture);
            }
        }
        
        public static string Seconds {
            get {
                return ResourceManager.GetString("Seconds", resourceCulture);
            }
        }
        
        public static string Section {
            get {
                return ResourceManager.GetString("Section", resourceCulture);
            }
        }
        
        public static string Secure {
            get {
                return ResourceManager.GetString("Secure", resourceCulture);
            }
        }
        
        /// <summary>
        /// The underscore suffix names a separate entry from the key above. The two resolve through
        /// independent fallback chains.
        /// </summary>
        public static string Secure_Msg_Facebook {
            get {
                return ResourceManager.GetString("Secure_Msg_Facebook", resourceCulture);
            }
        }
        
        public static string Select {
            get {
                return ResourceManager.GetString("Select", resourceCulture);
            }
        }
        
        public static string SelectAll {
            get {
                return ResourceManager.GetString("SelectAll", resourceCulture);
            }
        }
        
        public static string SelectAnInput {
            get {
                return ResourceManager.GetString("SelectAnInput", resourceCulture);
            }
        }
        
        public static string SelectAPicture {
            get {
                return ResourceManager.GetString("SelectAPicture", resourceCulture);
            }
        }
        
        public static string SelectDisplay {
            get {
                return ResourceManager.GetString("SelectDisplay", resourceCulture);
            }
        }
        
        public static string SelectedMediaFileName {
            get {
                return ResourceManager.GetString("SelectedMediaFileName", resourceCulture);
            }
        }
        
        public static string SelectedSources {
            get {
                return ResourceManager.GetString("SelectedSources", resourceCulture);
            }
        }
        
        public static string SelectFlare {
            get {
                return ResourceManager.GetString("SelectFlare", resourceCulture);
            }
        }
        
        public static string SelectFrameColon {
            get {
                return ResourceManager.GetString("SelectFrameColon", resourceCulture);
            }
        }
        
        public static string SelectLogoOne {
            get {
                return ResourceManager.GetString("SelectLogoOne", resourceCulture);
            }
        }
        
        public static string SelectMultipleFiles {
            get {
                return ResourceManager.GetString("SelectMultipleFiles", resourceCulture);
            }
        }
        
        public static string SelectNCSProtocol {
            get {
                return ResourceManager.GetString("SelectNCSProtocol", resourceCulture);
            }
        }
        
        public static string SelectNCSProtocolInfoHelp {
            get {
                return ResourceManager.GetString("SelectNCSProtocolInfoHelp", resourceCulture);
            }
        }
        
        public static string SelectServer {
            get {
                return ResourceManager.GetString("SelectServer", resourceCulture);
            }
        }
        
        public static string SelectSingleFile {
            get {
                return ResourceManager.GetString("SelectSingleFile", resourceCulture);
            }
        }
        
        /// <summary>
        /// The lookup uses this literal's spelling letter for letter. Changing the spelling here
        /// without changing the resource entry name would turn the result into null.
        /// </summary>
        public static string SelectTtheClosestServer {
            get {
                return ResourceManager.GetString("SelectTtheClosestServer", resourceCulture);
            }
        }
        
        public static string Send {
            get {
                return ResourceManager.GetString("Send", resourceCulture);
            }
        }
        
        public static string SendBps {
            get {
                return ResourceManager.GetString("SendBps", resourceCulture);
            }
        }
        
        public static string Sender {
            get {
                return ResourceManager.GetString("Sender", resourceCulture);
            }
        }
        
        public static string SendTo {
            get {
                return ResourceManager.GetString("SendTo", resourceCulture);
            }
        }
        
        public static string SendXml {
            get {
                return ResourceManager.GetString("SendXml", resourceCulture);
            }
        }
        
        public static string Serial {
            get {
                return ResourceManager.GetString("Serial", resourceCulture);
            }
        }
        
        public static string SerialNumberColon {
            get {
                return ResourceManager.GetString("SerialNumberColon", resourceCulture);
            }
        }
        
        public static string SerialNumberInvalidPeriod {
            get {
                return ResourceManager.GetString("SerialNumberInvalidPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        /// Distinct from the two single-subject keys above. Each message is stored and fetched
        /// separately, so editing one entry leaves the others as they were.
        /// </summary>
        public static string SerialNumberOrRegistrationCodeInvalidPeriod {
            get {
                return ResourceManager.GetString("SerialNumberOrRegistrationCodeInvalidPeriod", resourceCulture);
            }
        }
        
        public static string Server {
            get {
                return ResourceManager.GetString("Server", resourceCulture);
            }
        }
        
        /// <summary>
        /// The underscore-joined Server keys are four independent entries. Reading one does not
        /// load or validate the others.
        /// </summary>
        public static string Server_Address {
            get {
                return ResourceManager.GetString("Server_Address", resourceCulture);
            }
        }
        
        public static string Server_Name {
            get {
                return ResourceManager.GetString("Server_Name", resourceCulture);
            }
        }
        
        public static string Server_Port {
            get {
                return ResourceManager.GetString("Server_Port", resourceCulture);
            }
        }
        
        public static string ServerURL {
            get {
                return ResourceManager.GetString("ServerURL", resourceCulture);
            }
        }
        
        public static string Session {
            get {
                return ResourceManager.GetString("Session", resourceCulture);
            }
        }
        
        /// <summary>
        /// The underscore key and the 01 key below are both separate from the plain key above. None
        /// of the three falls back to another.
        /// </summary>
        public static string Session_Utilities {
            get {
                return ResourceManager.GetString("Session_Utilities", resourceCulture);
            }
        }
        
        public static string Session01 {
            get {
                return ResourceManager.GetString("Session01", resourceCulture);
            }
        }
        
        public static string SessionAlreadyExistsWithThisNamePeriod {
            get {
                return ResourceManager.GetString("SessionAlreadyExistsWithThisNamePeriod", resourceCulture);
            }
        }
        
        public static string SessionCleanup {
            get {
                return ResourceManager.GetString("SessionCleanup", resourceCulture);
            }
        }
        
        /// <summary>
        /// Read only when this property is accessed. Its absence in a culture produces null for
        /// this property alone and does not affect the other SessionCleanup keys.
        /// </summary>
        public static string SessionCleanup_ConfirmRunNow {
            get {
                return ResourceManager.GetString("SessionCleanup_ConfirmRunNow", resourceCulture);
            }
        }
        
        public static string SessionCleanupActive {
            get {
                return ResourceManager.GetString("SessionCleanupActive", resourceCulture);
            }
        }
        
        public static string SessionCleanupInactive {
            get {
                return ResourceManager.GetString("SessionCleanupInactive", resourceCulture);
            }
        }
        
        public static string SessionCleanupProgress {
            get {
                return ResourceManager.GetString("SessionCleanupProgress", resourceCulture);
            }
        }
        
        public static string SessionCleanupUseSetup {
            get {
                return ResourceManager.GetString("SessionCleanupUseSetup", resourceCulture);
            }
        }
        
        public static string SessionExists {
            get {
                return ResourceManager.GetString("SessionExists", resourceCulture);
            }
        }
        
        public static string SessionMalformedPeriodPleaseCreateANewSessionOrCallCustomerSupportPeriod {
            get {
                return ResourceManager.GetString("SessionMalformedPeriodPleaseCreateANewSessionOrCallCustomerSupportPeriod", resourceCulture);
            }
        }
        
        public static string SessionName {
            get {
                return ResourceManager.GetString("SessionName", resourceCulture);
            }
        }
        
        /// <summary>
        /// The 01 suffix makes this key independent of the unsuffixed key above. Both entries must
        /// exist for both properties to return text.
        /// </summary>
        public static string SessionName01 {
            get {
                return ResourceManager.GetString("SessionName01", resourceCulture);
            }
        }
        
        public static string SessionNameContainsInvalidCharactersPeriod {
            get {
                return ResourceManager.GetString("SessionNameContainsInvalidCharactersPeriod", resourceCulture);
            }
        }
        
        public static string SessionsNotOpenedIn {
            get {
                return ResourceManager.GetString("SessionsNotOpenedIn", resourceCulture);
            }
        }
        
        public static string SessionTagHere {
            get {
                return ResourceManager.GetString("SessionTagHere", resourceCulture);
            }
        }
        
        public static string SessionVolume {
            get {
                return ResourceManager.GetString("SessionVolume", resourceCulture);
            }
        }
        
        public static string SessionWithSameNameExistsCommaOverwriteQmark {
            get {
                return ResourceManager.GetString("SessionWithSameNameExistsCommaOverwriteQmark", resourceCulture);
            }
        }
        
        public static string Set {
            get {
                return ResourceManager.GetString("Set", resourceCulture);
            }
        }
        
        /// <summary>
        /// Any all-capitals form comes from the stored entry, not from a ToUpper call here.
        /// Translators control that casing per culture.
        /// </summary>
        public static string SetAllCaps {
            get {
                return ResourceManager.GetString("SetAllCaps", resourceCulture);
            }
        }
        
        public static string SetAudioLevel {
            get {
                return ResourceManager.GetString("SetAudioLevel", resourceCulture);
            }
        }
        
        public static string SetCommentellipsis {
            get {
                return ResourceManager.GetString("SetCommentellipsis", resourceCulture);
            }
        }
        
        public static string SetDisplayNameEllipsis {
            get {
                return ResourceManager.GetString("SetDisplayNameEllipsis", resourceCulture);
            }
        }
        
        public static string SetDuration {
            get {
                return ResourceManager.GetString("SetDuration", resourceCulture);
            }
        }
        
        public static string SetEffectIcon {
            get {
                return ResourceManager.GetString("SetEffectIcon", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returned exactly as stored. This property and the SetOut property below are separate
        /// lookups with no shared value.
        /// </summary>
        public static string SetInAllCaps {
            get {
                return ResourceManager.GetString("SetInAllCaps", resourceCulture);
            }
        }
        
        public static string SetOutAllCaps {
            get {
                return ResourceManager.GetString("SetOutAllCaps", resourceCulture);
            }
        }
        
        /// <summary>
        /// Resolved like every getter here: one GetString call with this key and resourceCulture,
        /// yielding the localized entry, a parent-culture fallback, or null when no level defines
        /// the key.
        /// </summary>
        public static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }
    }
}
