/*
 * A Caliburn.Micro screen that reports whether the running OS supports it.
 */
using Caliburn.Micro;

namespace Tobii.EyeX.Interaction.Settings.UI.ViewModels
{
    internal interface IOsVersionConstrainedViewModel : IScreen
    {
        bool IsOsSupported { get; }
    }
}
