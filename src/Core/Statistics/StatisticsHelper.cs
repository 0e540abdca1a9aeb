/*
 * Initializes a recorder only when it is the concrete StatisticRecorder; any other implementation
 * is left untouched.
 */
using Tobii.EyeX.Interaction.Settings.Configuration;

namespace Tobii.EyeX.Interaction.Core.Statistics
{
    public static class StatisticsHelper
    {
        public static void Init(IStatisticRecorder recorder, IUserSettings userSettings, string applicationName)
        {
            (recorder as StatisticRecorder)?.Init(userSettings, applicationName);
        }
    }
}
