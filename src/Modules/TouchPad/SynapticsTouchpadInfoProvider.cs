/*
 * Reads the Synaptics DriverVersion registry string and returns the number before its first dot:
 * "19.2.17" gives 19, while a missing or non-numeric value gives null.
 */
using Microsoft.Win32;

namespace Tobii.EyeX.Interaction.Modules.TouchPad
{
    public class SynapticsTouchpadInfoProvider
    {
        public int? DriverMajorVersion
        {
            get
            {
                var version = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Synaptics\SynTP\Install", "DriverVersion", null) as string;
                return int.TryParse(version?.Split('.')[0], out var major) ? major : (int?)null;
            }
        }
    }
}
