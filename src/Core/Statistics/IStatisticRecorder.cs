/*
 * Records a statistic under a key together with any number of values.
 */
namespace Tobii.EyeX.Interaction.Core.Statistics
{
    public interface IStatisticRecorder
    {
        void Record(string key, params object[] values);
    }
}
