namespace Tobii.EyeX.Interaction.Modules.KeyboardLight.Api.Facade
{
    /// <summary>
    /// Interface that declares no members, so implementers are identified by type alone.
    /// </summary>
    public interface ILoadBrightnessApiInfo
    {
    }
}
