// Stand-in for Caliburn.Micro (MVVM framework), written from its callers: finds the view of a view model by name
// (...ViewModels[.Sub].XViewModel -> ...Views.XView in the view model's assembly), shows it in a window bound to the
// model, activates the model and deactivates it when the window closes. The view comes from IoC.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace Caliburn.Micro
{
    public class WindowManager : IWindowManager
    {
        public bool? ShowDialog(object rootModel)
        {
            var window = CreateWindow(rootModel);
            window.Owner = Application.Current?.Windows.OfType<Window>().FirstOrDefault(x => x.IsActive);
            return window.ShowDialog();
        }

        public void ShowWindow(object rootModel)
        {
            CreateWindow(rootModel).Show();
        }

        private static Window CreateWindow(object model)
        {
            var modelType = model.GetType();
            var ns = modelType.Namespace;
            var viewTypeName = ns.Substring(0, ns.IndexOf(".ViewModels", StringComparison.Ordinal)) + ".Views."
                + modelType.Name.Substring(0, modelType.Name.Length - "Model".Length);
            var view = IoC.GetInstance(modelType.Assembly.GetType(viewTypeName, true), null);
            var window = view as Window ?? new Window { Content = view, SizeToContent = SizeToContent.WidthAndHeight };
            window.DataContext = model;
            if (model is IScreen screen)
            {
                if (window.ReadLocalValue(Window.TitleProperty) == DependencyProperty.UnsetValue)
                {
                    window.SetBinding(Window.TitleProperty, nameof(IScreen.DisplayName));
                }
                screen.Activate();
                window.Closed += (sender, e) => screen.Deactivate(true);
            }
            (model as IViewAware)?.AttachView(window);
            return window;
        }
    }
}
