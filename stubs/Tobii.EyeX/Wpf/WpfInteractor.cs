// Stand-in for the EyeX SDK WPF interactor and its command arguments (Tobii.EyeX.Wpf): the element an interaction event is about.
using System.Windows;

namespace Tobii.EyeX.Wpf
{
    public class WpfInteractor
    {
        public WpfInteractor(FrameworkElement element)
        {
            Element = element;
        }

        public FrameworkElement Element { get; }
    }

    public class ActivatedArgs
    {
        public ActivatedArgs(WpfInteractor interactor)
        {
            Interactor = interactor;
        }

        public WpfInteractor Interactor { get; }
    }

    public class HasGazeChangedArgs
    {
        public HasGazeChangedArgs(bool hasGaze, WpfInteractor interactor)
        {
            HasGaze = hasGaze;
            Interactor = interactor;
        }

        public bool HasGaze { get; }
        public WpfInteractor Interactor { get; }
    }
}
