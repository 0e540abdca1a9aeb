// Stand-in for Caliburn.Micro (MVVM framework), written from its callers: shows a view model in a window.
namespace Caliburn.Micro
{
    public interface IWindowManager
    {
        bool? ShowDialog(object rootModel);

        void ShowWindow(object rootModel);
    }
}
