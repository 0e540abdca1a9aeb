/*
 * Wraps one shortcut's data for display and serialization. The shortcut is built from a stored
 * string or from a captured button token. PresentationString adds the modifier prefixes to
 * PresentationKey. PresentationKey resolves the key name, preferring a scan code, which it maps
 * through User32 to a virtual key for the current layout, over the stored activation key.
 * GetSerializationString returns the data's own serialized form for saving.
 */
using Caliburn.Micro;
using Tobii.Common.ClrExtensions;
using Tobii.Common.Input;
using Tobii.Common.Input.BackparsingEngine;
using Tobii.Common.Input.BackparsingEngine.Analysis.InputTokens;
using Tobii.Common.Interop;
using Tobii.EyeX.Interaction.UI.Common.Localization;

namespace Tobii.EyeX.Interaction.Settings.UI.ViewModels.Dialogs
{
    using System;
    using System.Globalization;

    public class ShortcutViewModel : PropertyChangedBase
    {
        private readonly ShortcutData _shortcutData;
        /// <summary>
        /// Each instance creates its own User32 wrapper, used only to map scan codes to virtual
        /// keys.
        /// </summary>
        private readonly User32Facade _user32 = new User32();

        public ShortcutViewModel(string key)
        {
            _shortcutData = new ShortcutData(key);
        }

        public ShortcutViewModel(ButtonInputToken button)
        {
            _shortcutData = new ShortcutData(button);
        }

        public string PresentationString
        {
            get
            {
                if (_shortcutData.ScanCode == null && _shortcutData.ActivationKey == VirtualKey.VK_NONE)
                {
                    // Returned only when there is neither a scan code nor an activation key.
                    // Modifiers alone do not produce a prefixed string.
                    return LanguageResources.General_Status_NoKey;
                }

                // Modifiers are always written in the order CTRL, SHIFT, ALT, whatever order they
                // were pressed in. For example, Ctrl, Alt and Tab gives "CTRL+ALT+Tab".
                var builder = "";
                if (_shortcutData.IsCtrlKeyIncluded)
                {
                    builder += "CTRL+";
                }
                if (_shortcutData.IsShiftKeyIncluded)
                {
                    builder += "SHIFT+";
                }
                if (_shortcutData.IsAltKeyIncluded)
                {
                    builder += "ALT+";
                }

                builder += PresentationKey;
                return builder;
            }
        }

        public string PresentationKey
        {
            get
            {
                if (_shortcutData.ScanCode != null)
                {
                    var extended = _shortcutData.ScanCode.Value.ToUInt();

                    if (_shortcutData.IsExtendedKey)
                    {
                        // For an extended key the high byte is set to 0xE0, which
                        // MAPVK_VSC_TO_VK_EX uses to tell extended scan codes apart from plain
                        // ones; for example, 0x48 becomes 0xE048.
                        extended = extended | 0xE000;
                    }
                    var key = (VirtualKey)_user32.MapVirtualKey(extended, User32Facade.MapVirtualKeyMapTypes.MAPVK_VSC_TO_VK_EX);
                    return VirtualKeyToUnicode(key);
                }

                return VirtualKeyToUnicode(_shortcutData.ActivationKey);
            }
        }

        private string VirtualKeyToUnicode(VirtualKey key)
        {
            // Tab, Backspace, Return and Space get fixed names because their Unicode text would be
            // a control or whitespace character.
            if (key == VirtualKey.VK_TAB)
            {
                return "Tab";
            }

            if (key == VirtualKey.VK_BACK)
            {
                return "Backspace";
            }

            if (key == VirtualKey.VK_RETURN)
            {
                return "Return";
            }

            if (key == VirtualKey.VK_SPACE)
            {
                return "Space";
            }

            // Mouse buttons have no keyboard character, so their enum name is used instead.
            var keyAsString = key.IsMouseButton() ? key.ToString() : key.ToUnicode(true).ToSpacedString();

            // Make single character keys upper case
            if (keyAsString.Length == 1)
            {
                // Single characters are uppercased with the invariant culture, so "a" shows as "A"
                // regardless of the UI culture.
                keyAsString = keyAsString.ToUpper(CultureInfo.InvariantCulture);
            }

            return keyAsString;
        }

        public string GetSerializationString()
        {
            return _shortcutData.Serialize();
        }

        public ShortcutData ShortcutData { get { return _shortcutData; } }
    }
}
