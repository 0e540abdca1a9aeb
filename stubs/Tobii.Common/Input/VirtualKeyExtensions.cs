// Stand-in for Tobii.Common.Input's key-name helpers: mouse-button test, the text a key shows (US layout for characters,
// a readable name otherwise) and the spacing of such names ("PageUp" -> "Page Up").
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Tobii.Common.Input
{
    public static class VirtualKeyExtensions
    {
        private static readonly Dictionary<VirtualKey, string> _characters = new Dictionary<VirtualKey, string>
        {
            { VirtualKey.VK_OEM_1, ";" },
            { VirtualKey.VK_OEM_PLUS, "=" },
            { VirtualKey.VK_OEM_COMMA, "," },
            { VirtualKey.VK_OEM_MINUS, "-" },
            { VirtualKey.VK_OEM_PERIOD, "." },
            { VirtualKey.VK_OEM_2, "/" },
            { VirtualKey.VK_OEM_3, "`" },
            { VirtualKey.VK_OEM_4, "[" },
            { VirtualKey.VK_OEM_5, "\\" },
            { VirtualKey.VK_OEM_6, "]" },
            { VirtualKey.VK_OEM_7, "'" },
            { VirtualKey.VK_OEM_102, "\\" }
        };

        private static readonly Dictionary<VirtualKey, string> _names = new Dictionary<VirtualKey, string>
        {
            { VirtualKey.VK_PRIOR, "PageUp" },
            { VirtualKey.VK_NEXT, "PageDown" },
            { VirtualKey.VK_CAPITAL, "CapsLock" },
            { VirtualKey.VK_SCROLL, "ScrollLock" },
            { VirtualKey.VK_NUMLOCK, "NumLock" },
            { VirtualKey.VK_SNAPSHOT, "PrintScreen" },
            { VirtualKey.VK_CONTROL, "Ctrl" },
            { VirtualKey.VK_LCONTROL, "LeftCtrl" },
            { VirtualKey.VK_RCONTROL, "RightCtrl" },
            { VirtualKey.VK_MENU, "Alt" },
            { VirtualKey.VK_LMENU, "LeftAlt" },
            { VirtualKey.VK_RMENU, "RightAlt" },
            { VirtualKey.VK_LSHIFT, "LeftShift" },
            { VirtualKey.VK_RSHIFT, "RightShift" },
            { VirtualKey.VK_LWIN, "LeftWindows" },
            { VirtualKey.VK_RWIN, "RightWindows" },
            { VirtualKey.VK_APPS, "Menu" }
        };

        public static bool IsMouseButton(this VirtualKey key)
        {
            switch (key)
            {
                case VirtualKey.VK_LBUTTON:
                case VirtualKey.VK_RBUTTON:
                case VirtualKey.VK_MBUTTON:
                case VirtualKey.VK_XBUTTON1:
                case VirtualKey.VK_XBUTTON2:
                    return true;
                default:
                    return false;
            }
        }

        public static string ToUnicode(this VirtualKey key, bool upperCase)
        {
            if (key >= VirtualKey.VK_A && key <= VirtualKey.VK_Z)
            {
                var letter = ((char)key).ToString();
                return upperCase ? letter : letter.ToLowerInvariant();
            }
            if (key >= VirtualKey.VK_0 && key <= VirtualKey.VK_9)
            {
                return ((char)key).ToString();
            }
            if (_characters.TryGetValue(key, out var character))
            {
                return character;
            }
            if (_names.TryGetValue(key, out var name))
            {
                return name;
            }

            // VK_OEM_8 -> Oem8, VK_F5 -> F5
            return string.Concat(key.ToString().Replace("VK_", string.Empty).Split('_')
                .Select(word => word.Substring(0, 1) + word.Substring(1).ToLowerInvariant()));
        }

        public static string ToSpacedString(this string text)
        {
            return Regex.Replace(text, "(?<=[a-z])(?=[A-Z])", " ");
        }
    }
}
