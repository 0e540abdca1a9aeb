/*
 * Wires the settings panel into the Windsor container. It registers panel services, the agent as a
 * singleton and the touchpad constraint factories, and it configures the availability controller.
 * It then scans assemblies so every Caliburn.Micro Screen and WPF Window can be resolved. The
 * availability step resolves IAvailabilityController, IUserSettings and IBrandingManager during
 * installation, so those must already be registered when Install runs, or Windsor throws.
 */
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using Tobii.EyeX.Interaction.Core.Constraints;
using Tobii.EyeX.Interaction.Core.Settings.AvailabilityControl;
using Tobii.EyeX.Interaction.Foundation.States;
using Tobii.EyeX.Interaction.Modules.KeyboardLight.Api.Facade;
using Tobii.EyeX.Interaction.Modules.PrecisionTouchpad.Configuration;
using Tobii.EyeX.Interaction.Modules.TouchPad;
using Tobii.EyeX.Interaction.PtpDriverClient;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl.ConstraintAttributes;
using Tobii.EyeX.Interaction.Settings.Configuration;
using Tobii.EyeX.Interaction.Settings.UI.ViewModels;
using Tobii.EyeX.Interaction.Settings.UI.ViewModels.Dialogs;
using Tobii.EyeX.Interaction.Settings.UI.ViewModels.SettingsItem;
using Tobii.EyeX.Interaction.Settings.UI.Views;

namespace Tobii.EyeX.Interaction.Settings.UI.Bootstrapping
{
    public class SettingsPanelInstaller : IWindsorInstaller
    {
        public void Install(IWindsorContainer container, IConfigurationStore store)
        {
            container.Register(Component.For<ISettingItemFactory>().ImplementedBy<SettingItemFactory>());
            container.Register(Component.For<ISelectShortcutDialogShower>().ImplementedBy<SelectShortcutDialogShower>());
            container.Register(Component.For<IMessageDialogManager>().ImplementedBy<MessageDialogManager>());
            container.Register(Component.For<ICanUseKeyboardLight>().ImplementedBy<CanLoadIfDllExists>());
            container.Register(Component.For<ILoadBrightnessApiInfo>().ImplementedBy<BrightnessApiFromRegistry>());
            // Singleton so every consumer shares one agent, and with it one gaze-aware events
            // flag.
            container.Register(Component.For<SettingsPanelAgent>().LifeStyle.Singleton);
            
            RegisterAvailabilityController(container);

            RegisterKeyBindingObservers(container);

            RegisterViewModels(container);
            RegisterViews(container);
        }

        /// <summary>
        /// Registers the touchpad device services and constraint factories before the controller is
        /// resolved. It then gives the controller the settings types, then the branding
        /// constraints, then five further types, in that order.
        /// </summary>
        private void RegisterAvailabilityController(IWindsorContainer container)
        {
            container.Register(Component.For<IPtpDeviceNameService>().ImplementedBy<PtpDeviceNameService>());
            // Registered under its own concrete type, with Windsor's default singleton lifestyle.
            container.Register(Component.For<SynapticsTouchpadInfoProvider>().ImplementedBy<SynapticsTouchpadInfoProvider>());
            container.Register(Component.For<IConstraintFactory<PrecisionTouchpadConstraintAttribute>>().ImplementedBy<PrecisionTouchpadConstraintFactory>());
            container.Register(Component.For<IConstraintFactory<SynapticsTouchpadConstraintAttribute>>().ImplementedBy<SynapticsTouchpadConstraintFactory>());
            
            var availabilityController = container.Resolve<IAvailabilityController>();
            var userSettings = container.Resolve<IUserSettings>();
            availabilityController.InitializeWithSettingsTypes(userSettings);
            
            var brandingManager = container.Resolve<Branding.Framework.IBrandingManager>();
            availabilityController.ApplyBrandingConfigConstraints(brandingManager);

            availabilityController.AddType(typeof(EyeXFullAvailability));
            availabilityController.AddType(typeof(IsEyeXLiteConnected));
            availabilityController.AddType(typeof(CurrentDeviceGazeCapability));
            availabilityController.AddType(typeof(HighestEverDeviceGazeCapability));
            availabilityController.AddType(typeof(HighestEverDevicePresenceCapability));
        }

        private void RegisterKeyBindingObservers(IWindsorContainer container)
        {
            // Both observers are registered as their concrete types, so consumers depend on these
            // classes directly rather than on an interface.
            container.Register(Component.For<PanStepKeyBindingStateObserver>().ImplementedBy<PanStepKeyBindingStateObserver>());
            container.Register(Component.For<ZoomKeyBindingStateObserver>().ImplementedBy<ZoomKeyBindingStateObserver>());
        }

        private void RegisterViewModels(IWindsorContainer container)
        {
            // Takes each public concrete class in the view-model assembly that derives from
            // Caliburn.Micro.Screen. Each is exposed as itself and as all of its interfaces, so it
            // resolves by class or by interfaces such as ISettingTabItem. Transient gives each
            // resolve a new instance.
            container.Register(
                Classes
                .FromAssemblyContaining<SettingsPanelMainViewModel>()
                .BasedOn<Caliburn.Micro.Screen>()
                .WithServiceAllInterfaces()
                .WithServiceSelf()
                .LifestyleTransient());
        }

        private void RegisterViews(IWindsorContainer container)
        {
            // Views resolve only by their own class. Transient matters here because a closed WPF
            // Window cannot be shown again, so each resolve must build a fresh one.
            container.Register(
                Classes
                .FromAssemblyContaining<SettingsPanelMainView>()
                .BasedOn<System.Windows.Window>()
                .WithServiceSelf()
                .LifestyleTransient());
        }
    }
}
