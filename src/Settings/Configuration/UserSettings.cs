/*
 * Root of the user settings tree, built over one ISettingsProvider with an empty base path. The
 * constructor creates each feature group under a top-level path named after it. It also re-raises
 * the provider's SettingsUpdated events with this object as the sender. The top-level values are
 * read and written through the inherited Get and Set, defaulting to Production maturity and no
 * usage or logging transmission.
 */
using System;
using Tobii.EyeX.Interaction.Settings.Configuration.JustType;
using Tobii.EyeX.Interaction.Settings.Configuration.Moonshot;
using Tobii.EyeX.Interaction.Settings.Configuration.Pointers;
using Tobii.EyeX.Interaction.Settings.Configuration.PrecisionTouchpad;
using Tobii.EyeX.Interaction.Settings.Configuration.Presence;
using Tobii.EyeX.Interaction.Settings.Configuration.Touchpad;
using Tobii.EyeX.Interaction.Settings.Configuration.WindowsCore;
using Tobii.EyeX.Interaction.Settings.Framework;

namespace Tobii.EyeX.Interaction.Settings.Configuration
{
    public class UserSettings : SettingsGroup, IUserSettings
    {
        private readonly ISettingsProvider _provider;

        public UserSettings(ISettingsProvider provider) : base(provider, "")
        {
            _provider = provider;
            // The subscription is made before any group is built. The provider's event then holds
            // this lambda, which keeps the root reachable for as long as the provider is.
            _provider.SettingsUpdated += (s, e) => SettingsUpdated?.Invoke(this, e);
            WindowsCore = new WindowsCoreSettings(provider, "WindowsCore");
            JustType = new JustTypeSettings(provider, "JustType");
            // BetaMode receives this object, not the provider, because it reads
            // ReleaseMaturityLevel through IUserSettings. It therefore sees the same Get and
            // default of Production.
            BetaMode = new BetaModeSettings(this);
            Localization = new LocalizationSettings(provider, "Localization");
            Security = new SecuritySettings(provider, "Security");
            Presence = new PresenceSettings(provider, "Presence");
            Moonshot = new MoonshotSettings(provider, "Moonshot");
            Pointers = new PointersSettings(provider, "Pointers");
            PrecisionTouchpad = new PrecisionTouchpadSettings(provider, "PrecisionTouchpad");
            Touchpad = new TouchpadSettings(provider, "Touchpad");
        }

        public event EventHandler<SettingsUpdatedEventArgs> SettingsUpdated;

        public WindowsCoreSettings WindowsCore { get; }

        public JustTypeSettings JustType { get; }

        public BetaModeSettings BetaMode { get; }

        /// <summary>
        /// Absent a stored value, the level is Production, so BetaMode.Enabled is false.
        /// </summary>
        public ReleaseMaturity ReleaseMaturityLevel { get => Get(ReleaseMaturity.Production); set => Set(value); }

        public bool TransmitUsageData { get => Get(false); set => Set(value); }

        public bool TransmitLogging { get => Get(false); set => Set(value); }

        public LocalizationSettings Localization { get; }

        public SecuritySettings Security { get; }

        public PresenceSettings Presence { get; }

        public MoonshotSettings Moonshot { get; }

        public PointersSettings Pointers { get; }

        public PrecisionTouchpadSettings PrecisionTouchpad { get; }

        public TouchpadSettings Touchpad { get; }

        public void Reset()
        {
            // Hands the provider the names of the two transmission flags alongside the reset.
            // nameof keeps those names in step with the property names if the properties are
            // renamed.
            _provider.Reset(new[] { nameof(TransmitUsageData), nameof(TransmitLogging) });
        }
    }
}
