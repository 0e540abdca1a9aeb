/*
 * Constant keys passed to the statistics recorder, grouped by area.
 */
namespace Tobii.EyeX.Interaction.Core.Statistics
{
    public static class EyeXInteractionStatisticsKeys
    {
        public static class Settings
        {
            public const string Changed = "settings.changed";
        }
    }
}
