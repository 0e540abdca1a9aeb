/*
 * Carries no data; handlers learn only that an update occurred.
 */
using System;

namespace Tobii.EyeX.Interaction.Settings.Framework
{
    public class SettingsUpdatedEventArgs : EventArgs
    {
    }
}
