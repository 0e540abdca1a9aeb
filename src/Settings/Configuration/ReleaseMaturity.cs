/*
 * Release tracks a user can select; ExperimentalBeta turns beta mode on.
 */
namespace Tobii.EyeX.Interaction.Settings.Configuration
{
    public enum ReleaseMaturity
    {
        Production,
        ExperimentalBeta
    }
}
