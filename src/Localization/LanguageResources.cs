/*
 * Exposes each localized UI string as a static read-only property that looks itself up by name in
 * one shared ResourceManager. Every getter passes its own property name through nameof as the
 * resource key, so the key and the property name are always the same text. This class stores no
 * strings: each read calls GetString again with the current UI culture, so a culture change takes
 * effect on the next read. When a key or a culture is missing, the ResourceManager falls back from
 * that culture's satellite resources to the neutral ones.
 */
using System.Resources;

namespace Tobii.EyeX.Interaction.UI.Common.Localization
{
    public static class LanguageResources
    {
        /// <summary>
        /// Created once by the static initializer. The base name must equal the name of the
        /// embedded .resources in the assembly that holds this class; otherwise the first GetString
        /// throws MissingManifestResourceException instead of returning null.
        /// </summary>
        public static ResourceManager ResourceManager { get; } =
            new ResourceManager("Tobii.EyeX.Interaction.UI.Common.Localization.LanguageResources", typeof(LanguageResources).Assembly);

        /// <summary>
        /// Every property below follows this pattern. Renaming a property changes the key it looks
        /// up, and a key absent from every culture's resources makes the getter return null rather
        /// than throw.
        /// </summary>
        public static string AboutScreenBeta_Body_Description => ResourceManager.GetString(nameof(AboutScreenBeta_Body_Description));
        public static string AboutScreenBeta_SecondaryHeading_Title => ResourceManager.GetString(nameof(AboutScreenBeta_SecondaryHeading_Title));
        /// <summary>
        /// Lookup is exact and case-sensitive, so the resource entries must be spelled
        /// AboutScreenComponentes_ as these names are. A rename here needs the same rename in every
        /// culture's resources.
        /// </summary>
        public static string AboutScreenComponentes_MessageBody_EyeTrackerModel => ResourceManager.GetString(nameof(AboutScreenComponentes_MessageBody_EyeTrackerModel));
        public static string AboutScreenComponentes_MessageBody_Firmware => ResourceManager.GetString(nameof(AboutScreenComponentes_MessageBody_Firmware));
        public static string AboutScreenComponentes_MessageBody_SerialNumber => ResourceManager.GetString(nameof(AboutScreenComponentes_MessageBody_SerialNumber));
        /// <summary>
        /// Success and Fail come as separate heading and body keys, which makes four independent
        /// lookups. A culture that lacks one of them falls back for that key alone.
        /// </summary>
        public static string AboutScreenResetMessage_MessageBody_Fail => ResourceManager.GetString(nameof(AboutScreenResetMessage_MessageBody_Fail));
        public static string AboutScreenResetMessage_MessageBody_Success => ResourceManager.GetString(nameof(AboutScreenResetMessage_MessageBody_Success));
        public static string AboutScreenResetMessage_MessageHeading_Fail => ResourceManager.GetString(nameof(AboutScreenResetMessage_MessageHeading_Fail));
        public static string AboutScreenResetMessage_MessageHeading_Success => ResourceManager.GetString(nameof(AboutScreenResetMessage_MessageHeading_Success));
        public static string AboutScreen_Body_InfoNotAvailable => ResourceManager.GetString(nameof(AboutScreen_Body_InfoNotAvailable));
        public static string AboutScreen_SecondaryHeading_YouAreRunning => ResourceManager.GetString(nameof(AboutScreen_SecondaryHeading_YouAreRunning));
        public static string AboutSettings_PrimaryHeading_Title => ResourceManager.GetString(nameof(AboutSettings_PrimaryHeading_Title));
        public static string General_Button_Cancel => ResourceManager.GetString(nameof(General_Button_Cancel));
        public static string General_Button_Close => ResourceManager.GetString(nameof(General_Button_Close));
        public static string General_Button_Ok => ResourceManager.GetString(nameof(General_Button_Ok));
        /// <summary>
        /// The abbreviations are returned as stored. This class does no formatting or number
        /// insertion, so spacing and where a value goes depend on the resource text and the caller.
        /// </summary>
        public static string General_Status_AbbreviationCentimeters => ResourceManager.GetString(nameof(General_Status_AbbreviationCentimeters));
        public static string General_Status_AbbreviationMinutes => ResourceManager.GetString(nameof(General_Status_AbbreviationMinutes));
        public static string General_Status_AbbreviationSeconds => ResourceManager.GetString(nameof(General_Status_AbbreviationSeconds));
        public static string General_Status_NoKey => ResourceManager.GetString(nameof(General_Status_NoKey));
        public static string MouseClone_Body_Description => ResourceManager.GetString(nameof(MouseClone_Body_Description));
        public static string MouseWarpOnClick_Body_Description => ResourceManager.GetString(nameof(MouseWarpOnClick_Body_Description));
        public static string MouseWarpOnClick_Body_InactiveZone => ResourceManager.GetString(nameof(MouseWarpOnClick_Body_InactiveZone));
        public static string MouseWarpOnClick_MultipleChoice_PerformClickReleasingButton => ResourceManager.GetString(nameof(MouseWarpOnClick_MultipleChoice_PerformClickReleasingButton));
        public static string MouseWarpOnClick_SecondaryHeading_Title => ResourceManager.GetString(nameof(MouseWarpOnClick_SecondaryHeading_Title));
        public static string MouseWarpOnMove_Body_Description => ResourceManager.GetString(nameof(MouseWarpOnMove_Body_Description));
        public static string MouseWarpOnMove_SecondaryHeading_Title => ResourceManager.GetString(nameof(MouseWarpOnMove_SecondaryHeading_Title));
        /// <summary>
        /// The lowercase title is part of the key, unlike every other PrimaryHeading property here.
        /// GetString matches names case-sensitively unless IgnoreCase is set, so the resource must
        /// use this casing.
        /// </summary>
        public static string Mouse_PrimaryHeading_title => ResourceManager.GetString(nameof(Mouse_PrimaryHeading_title));
        /// <summary>
        /// Mouseclone here and MouseClone in the Body_Description key above are different keys
        /// under case-sensitive lookup. Each must exist in the resources with its own casing.
        /// </summary>
        public static string Mouseclone_SecondaryHeading_Title => ResourceManager.GetString(nameof(Mouseclone_SecondaryHeading_Title));
        /// <summary>
        /// MousewarpOnMove here and MouseWarpOnMove in the neighbouring keys differ in case, so
        /// they are separate resource entries.
        /// </summary>
        public static string MousewarpOnMove_MultipleChoice_WarpToMatchingDirection => ResourceManager.GetString(nameof(MousewarpOnMove_MultipleChoice_WarpToMatchingDirection));
        public static string PowerDimLogo_Body_Description => ResourceManager.GetString(nameof(PowerDimLogo_Body_Description));
        public static string PowerDimLogo_SecondaryHeading_Title => ResourceManager.GetString(nameof(PowerDimLogo_SecondaryHeading_Title));
        public static string PowerDimScreen_Body_Description => ResourceManager.GetString(nameof(PowerDimScreen_Body_Description));
        /// <summary>
        /// TimeBeforeDimming is a plain string too. Any number of minutes or seconds shown with it
        /// is combined outside this class.
        /// </summary>
        public static string PowerDimScreen_Body_TimeBeforeDimming => ResourceManager.GetString(nameof(PowerDimScreen_Body_TimeBeforeDimming));
        public static string PowerDimScreen_SecondaryHeading_Title => ResourceManager.GetString(nameof(PowerDimScreen_SecondaryHeading_Title));
        public static string PowerDisplayOff_Body_Description => ResourceManager.GetString(nameof(PowerDisplayOff_Body_Description));
        public static string PowerDisplayOff_SecondaryHeading_Title => ResourceManager.GetString(nameof(PowerDisplayOff_SecondaryHeading_Title));
        /// <summary>
        /// PowerKeyBoard (capital B) differs from PowerKeyboardLight on the next line. The keys are
        /// matched case-sensitively and must be stored with these spellings.
        /// </summary>
        public static string PowerKeyBoard_MultipleChoice_KeyboardZone => ResourceManager.GetString(nameof(PowerKeyBoard_MultipleChoice_KeyboardZone));
        public static string PowerKeyboardLight_Body_Description => ResourceManager.GetString(nameof(PowerKeyboardLight_Body_Description));
        /// <summary>
        /// The key is PowerKeyboardLigth exactly as spelled, while the Body_Description above uses
        /// PowerKeyboardLight. Each prefix must appear in the resources as written.
        /// </summary>
        public static string PowerKeyboardLigth_SecondaryHeading_Title => ResourceManager.GetString(nameof(PowerKeyboardLigth_SecondaryHeading_Title));
        public static string PowerStayAwake_Body_Description => ResourceManager.GetString(nameof(PowerStayAwake_Body_Description));
        public static string PowerStayAwake_SecondaryHeading_Title => ResourceManager.GetString(nameof(PowerStayAwake_SecondaryHeading_Title));
        public static string PowerWakeOnGaze_Body_Description => ResourceManager.GetString(nameof(PowerWakeOnGaze_Body_Description));
        public static string PowerWakeOnGaze_SecondaryHeading_Title => ResourceManager.GetString(nameof(PowerWakeOnGaze_SecondaryHeading_Title));
        public static string Power_Body_MoreThanOneMonitor => ResourceManager.GetString(nameof(Power_Body_MoreThanOneMonitor));
        public static string Power_Body_SettingsApplyToYourActiveWindowsPowerPlan => ResourceManager.GetString(nameof(Power_Body_SettingsApplyToYourActiveWindowsPowerPlan));
        public static string Power_Body_WindowsPowerplanDisabledInfo => ResourceManager.GetString(nameof(Power_Body_WindowsPowerplanDisabledInfo));
        public static string Power_PrimaryHeading_Title => ResourceManager.GetString(nameof(Power_PrimaryHeading_Title));
        public static string SecurityLockWindows_Body_Description => ResourceManager.GetString(nameof(SecurityLockWindows_Body_Description));
        public static string SecurityLockWindows_Body_TimeBeforeLocking => ResourceManager.GetString(nameof(SecurityLockWindows_Body_TimeBeforeLocking));
        public static string SecurityLockWindows_SecondaryHeading_Title => ResourceManager.GetString(nameof(SecurityLockWindows_SecondaryHeading_Title));
        public static string Security_PrimaryHeading_Title => ResourceManager.GetString(nameof(Security_PrimaryHeading_Title));
        /// <summary>
        /// The Ptp-suffixed descriptions are keys distinct from the unsuffixed ones. Both
        /// TouchpadTouchAtGaze variants below are exposed, and this class never chooses between
        /// them.
        /// </summary>
        public static string TouchpadScrollAndZoomAtGaze_Body_DescriptionPtp => ResourceManager.GetString(nameof(TouchpadScrollAndZoomAtGaze_Body_DescriptionPtp));
        public static string TouchpadScrollAndZoomAtGaze_SecondaryHeading_Title => ResourceManager.GetString(nameof(TouchpadScrollAndZoomAtGaze_SecondaryHeading_Title));
        /// <summary>
        /// The key ends in Descriptin exactly as written. Lookup uses that text, so the resource
        /// entry must match it letter for letter.
        /// </summary>
        public static string TouchpadScrollAtGaze_Body_Descriptin => ResourceManager.GetString(nameof(TouchpadScrollAtGaze_Body_Descriptin));
        public static string TouchpadScrollAtGaze_SecondaryHeading_Title => ResourceManager.GetString(nameof(TouchpadScrollAtGaze_SecondaryHeading_Title));
        public static string TouchpadTouchAtGaze_Body_DescriptionPtp => ResourceManager.GetString(nameof(TouchpadTouchAtGaze_Body_DescriptionPtp));
        /// <summary>
        /// The lowercase description is part of this key, which is distinct from DescriptionPtp
        /// above under case-sensitive matching.
        /// </summary>
        public static string TouchpadTouchAtGaze_Body_description => ResourceManager.GetString(nameof(TouchpadTouchAtGaze_Body_description));
        public static string TouchpadTouchAtGaze_MultipleChoice_ShouldPerformMouseClickOnRelease => ResourceManager.GetString(nameof(TouchpadTouchAtGaze_MultipleChoice_ShouldPerformMouseClickOnRelease));
        public static string TouchpadTouchAtGaze_SecondaryHeading_Title => ResourceManager.GetString(nameof(TouchpadTouchAtGaze_SecondaryHeading_Title));
        public static string TouchpadZoomAtGaze_Body_Description => ResourceManager.GetString(nameof(TouchpadZoomAtGaze_Body_Description));
        public static string TouchpadZoomAtGaze_SecondaryHeading_Title => ResourceManager.GetString(nameof(TouchpadZoomAtGaze_SecondaryHeading_Title));
        public static string Touchpad_PrimaryHeading_Title => ResourceManager.GetString(nameof(Touchpad_PrimaryHeading_Title));
        public static string WindowsAltTab_Body_Description => ResourceManager.GetString(nameof(WindowsAltTab_Body_Description));
        public static string WindowsAltTab_SecondaryHeading_Title => ResourceManager.GetString(nameof(WindowsAltTab_SecondaryHeading_Title));
        public static string WindowsJustType_Body_Description => ResourceManager.GetString(nameof(WindowsJustType_Body_Description));
        public static string WindowsJustType_SecondaryHeading_Title => ResourceManager.GetString(nameof(WindowsJustType_SecondaryHeading_Title));
        public static string WindowsNotificationDismiss_Body_Description => ResourceManager.GetString(nameof(WindowsNotificationDismiss_Body_Description));
        public static string WindowsNotificationDismiss_SecondaryHeading_Title => ResourceManager.GetString(nameof(WindowsNotificationDismiss_SecondaryHeading_Title));
        public static string WindowsSnapAssist_Body_Description => ResourceManager.GetString(nameof(WindowsSnapAssist_Body_Description));
        public static string WindowsSnapAssist_SecondaryHeading_Title => ResourceManager.GetString(nameof(WindowsSnapAssist_SecondaryHeading_Title));
        public static string WindowsWinTab_Body_Description => ResourceManager.GetString(nameof(WindowsWinTab_Body_Description));
        public static string WindowsWinTab_SecondaryHeading_Title => ResourceManager.GetString(nameof(WindowsWinTab_SecondaryHeading_Title));
        public static string Windows_PrimaryHeading_Title => ResourceManager.GetString(nameof(Windows_PrimaryHeading_Title));
    }
}
