using Tobii.EyeX.Interaction.Core.Constraints;

namespace Tobii.EyeX.Interaction.Modules.KeyboardLight.Api.Facade
{
    /// <summary>
    /// Implements ICanUseKeyboardLight and declares no members of its own.
    /// </summary>
    public class CanLoadIfDllExists : ICanUseKeyboardLight
    {
    }
}
