// Stand-in for Tobii.Common.Input's shortcut data: a keyboard shortcut as kept in the settings. Format: modifiers then the key,
// joined by '+', e.g. "Ctrl+Shift+VK_F5"; a key given by scan code is "SC:<n>" or "SC:<n>:E" (extended); "" is no key.
using System.Collections.Generic;
using Tobii.Common.Input.BackparsingEngine.Analysis.InputTokens;

namespace Tobii.Common.Input
{
    public class ShortcutData
    {
        private const string ScanCodePrefix = "SC:";

        public ShortcutData(string serialized)
        {
            if (string.IsNullOrEmpty(serialized))
            {
                return;
            }

            foreach (var part in serialized.Split('+'))
            {
                switch (part)
                {
                    case "Ctrl":
                        IsCtrlKeyIncluded = true;
                        break;
                    case "Shift":
                        IsShiftKeyIncluded = true;
                        break;
                    case "Alt":
                        IsAltKeyIncluded = true;
                        break;
                    default:
                        if (part.StartsWith(ScanCodePrefix))
                        {
                            var fields = part.Split(':');
                            ScanCode = ushort.Parse(fields[1]);
                            IsExtendedKey = fields.Length > 2 && fields[2] == "E";
                        }
                        else
                        {
                            ActivationKey = (VirtualKey)System.Enum.Parse(typeof(VirtualKey), part);
                        }
                        break;
                }
            }
        }

        public ShortcutData(ButtonInputToken token)
        {
            ActivationKey = token.Button;
            IsCtrlKeyIncluded = token.Modifiers.HasFlag(ModifierKeys.Ctrl);
            IsShiftKeyIncluded = token.Modifiers.HasFlag(ModifierKeys.Shift);
            IsAltKeyIncluded = token.Modifiers.HasFlag(ModifierKeys.Alt);
        }

        public VirtualKey ActivationKey { get; }
        public ushort? ScanCode { get; }
        public bool IsExtendedKey { get; }
        public bool IsCtrlKeyIncluded { get; }
        public bool IsShiftKeyIncluded { get; }
        public bool IsAltKeyIncluded { get; }

        public string Serialize()
        {
            var parts = new List<string>();
            if (IsCtrlKeyIncluded)
            {
                parts.Add("Ctrl");
            }
            if (IsShiftKeyIncluded)
            {
                parts.Add("Shift");
            }
            if (IsAltKeyIncluded)
            {
                parts.Add("Alt");
            }

            if (ScanCode != null)
            {
                parts.Add(ScanCodePrefix + ScanCode + (IsExtendedKey ? ":E" : string.Empty));
            }
            else if (ActivationKey != VirtualKey.VK_NONE)
            {
                parts.Add(ActivationKey.ToString());
            }

            return string.Join("+", parts);
        }
    }
}
