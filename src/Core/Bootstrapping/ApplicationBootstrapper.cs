/*
 * Base Caliburn.Micro bootstrapper backed by a Windsor container. The constructor builds the
 * container and an EyeX host, Configure registers the shared UI services, and Caliburn's instance
 * lookups are answered from the container. Derived bootstrappers call Configure with their
 * branding id, and on exit the host and container are disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Branding.Framework;
using Caliburn.Micro;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.Resolvers.SpecializedResolvers;
using Castle.Windsor;
using Tobii.EyeX.Framework;

namespace Tobii.EyeX.Interaction.Core.Bootstrapping
{
    public abstract class ApplicationBootstrapper : BootstrapperBase
    {
        protected ApplicationBootstrapper()
        {
            Container = new WindsorContainer();
            // Lets constructor dependencies on arrays or IEnumerable receive every registered
            // component of a service, or an empty collection when there are none.
            Container.Kernel.Resolver.AddSubResolver(new CollectionResolver(Container.Kernel, true));
            Host = new EyeXHost();
        }

        protected IWindsorContainer Container { get; }

        protected EyeXHost Host { get; }

        protected void Configure(string brandingConfigId)
        {
            Container.Register(
                Component.For<IWindowManager>().ImplementedBy<WindowManager>(),
                Component.For<IEventAggregator>().ImplementedBy<EventAggregator>(),
                Component.For<IBrandingManager>().Instance(new BrandingManager(brandingConfigId)));
        }

        protected override object GetInstance(Type service, string key)
        {
            // A null key resolves by service type; otherwise the component is resolved by the name
            // it was registered under.
            return key == null ? Container.Resolve(service) : Container.Resolve(key, service);
        }

        protected override IEnumerable<object> GetAllInstances(Type service)
        {
            return Container.ResolveAll(service).Cast<object>();
        }

        protected override void OnExit(object sender, EventArgs e)
        {
            // The host is disposed before the container, which then disposes the components it
            // created.
            Host.Dispose();
            Container.Dispose();
        }
    }
}
