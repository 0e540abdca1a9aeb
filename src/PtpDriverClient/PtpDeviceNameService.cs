/*
 * Reads the touchpad device name from the machine-wide registry. A missing key, a missing value or
 * a non-string value each yields null.
 */
using Microsoft.Win32;

namespace Tobii.EyeX.Interaction.PtpDriverClient
{
    public class PtpDeviceNameService : IPtpDeviceNameService
    {
        public string GetDeviceName()
        {
            return Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Tobii\PrecisionTouchpad", "DeviceName", null) as string;
        }
    }
}
