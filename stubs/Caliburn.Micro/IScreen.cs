// Stand-in for Caliburn.Micro (MVVM framework), written from its callers: a named view model that can be activated.
namespace Caliburn.Micro
{
    public interface IScreen
    {
        string DisplayName { get; set; }

        bool IsActive { get; }

        void Activate();

        void Deactivate(bool close);
    }
}
