/*
 * Runs an external updater on a thread-pool task and reports whether it succeeded. The updater
 * path comes from the registry. A missing or empty path, a nonzero exit code or an exception
 * inside the try all produce false, so callers await a bool instead of handling errors.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Microsoft.Win32;
using Tobii.Common.Logging;

namespace Tobii.EyeX.Interaction.Core.InterProcessUtils
{
    public static class CheckForUpdateSignaller
    {
        public static Task<bool> CheckForUpdates()
        {
            return Task.Run(() =>
            {
                try
                {
                    var path = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Tobii\Updater", "Path", null) as string;
                    if (string.IsNullOrEmpty(path))
                    {
                        nameof(CheckForUpdateSignaller).LogInfo("No updater is installed");
                        return false;
                    }

                    // Blocks the task's thread until the updater exits; only exit code 0 counts as
                    // success.
                    using (var process = Process.Start(path))
                    {
                        process.WaitForExit();
                        return process.ExitCode == 0;
                    }
                }
                catch (Exception ex)
                {
                    // Covers failures such as a registry read that throws or a path that cannot be
                    // started, turning them into false.
                    nameof(CheckForUpdateSignaller).LogError("Failed to run the updater", ex);
                    return false;
                }
            });
        }
    }
}
