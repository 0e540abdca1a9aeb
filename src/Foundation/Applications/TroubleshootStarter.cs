/*
 * Looks up a troubleshooting tool's executable path in the machine-wide registry and launches it
 * on a thread-pool task. The task returns true only once the process has been started.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Microsoft.Win32;
using Tobii.Common.Logging;

namespace Tobii.EyeX.Interaction.Foundation.Applications
{
    public class TroubleshootStarter : ITroubleshootStarter
    {
        public Task<bool> Start()
        {
            return Task.Run(() =>
            {
                try
                {
                    // Registry.GetValue yields null when the key or value is absent, and the as
                    // cast yields null for a non-string value, so both cases take the
                    // not-installed branch.
                    var path = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Tobii\Troubleshoot", "Path", null) as string;
                    if (string.IsNullOrEmpty(path))
                    {
                        this.LogInfo("No troubleshoot tool is installed");
                        return false;
                    }

                    // Exceptions from the registry read or from Process.Start are caught below and
                    // become false, so the returned task does not fault.
                    Process.Start(path);
                    return true;
                }
                catch (Exception ex)
                {
                    this.LogError("Failed to start the troubleshoot tool", ex);
                    return false;
                }
            });
        }
    }
}
