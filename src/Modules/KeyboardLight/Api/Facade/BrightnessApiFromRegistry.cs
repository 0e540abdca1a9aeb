/*
 * Implements ILoadBrightnessApiInfo and declares no members of its own.
 */
namespace Tobii.EyeX.Interaction.Modules.KeyboardLight.Api.Facade
{
    public class BrightnessApiFromRegistry : ILoadBrightnessApiInfo
    {
    }
}
