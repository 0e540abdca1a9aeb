// Stand-in for Caliburn.Micro (MVVM framework), written from its callers: configures the application, points IoC at
// the container and shows the root view.
using System;
using System.Collections.Generic;
using System.Windows;

namespace Caliburn.Micro
{
    public abstract class BootstrapperBase
    {
        protected Application Application { get; private set; }

        /// <summary>
        /// Unlike Caliburn.Micro's Initialize, this one has no guard against a second call, so
        /// calling it again re-runs Configure and adds the Startup and Exit handlers twice.
        /// </summary>
        public void Initialize()
        {
            Execute.InitializeWithDispatcher();
            Configure();
            IoC.GetInstance = GetInstance;
            IoC.GetAllInstances = GetAllInstances;
            Application = Application.Current;
            Application.Startup += OnStartup;
            Application.Exit += OnExit;
        }

        protected virtual void Configure()
        {
        }

        protected virtual object GetInstance(Type service, string key)
        {
            return Activator.CreateInstance(service);
        }

        protected virtual IEnumerable<object> GetAllInstances(Type service)
        {
            return new[] { Activator.CreateInstance(service) };
        }

        protected virtual void OnStartup(object sender, StartupEventArgs e)
        {
        }

        protected virtual void OnExit(object sender, EventArgs e)
        {
        }

        protected void DisplayRootViewFor<TViewModel>()
        {
            IoC.Get<IWindowManager>().ShowWindow(IoC.GetInstance(typeof(TViewModel), null));
        }
    }
}
