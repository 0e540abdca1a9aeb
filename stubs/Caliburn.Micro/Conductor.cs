// Stand-in for Caliburn.Micro (MVVM framework), written from its callers: a screen that owns a list of items of which
// one is active.
using System.Collections.ObjectModel;

namespace Caliburn.Micro
{
    public static class Conductor<T> where T : class
    {
        public static class Collection
        {
            public class OneActive : Screen
            {
                private T _activeItem;

                public ObservableCollection<T> Items { get; } = new ObservableCollection<T>();

                public T ActiveItem
                {
                    get { return _activeItem; }
                    set { ActivateItem(value); }
                }

                public void ActivateItem(T item)
                {
                    if (item != null && ReferenceEquals(item, _activeItem))
                    {
                        return;
                    }
                    (_activeItem as IScreen)?.Deactivate(false);
                    if (item != null && !Items.Contains(item))
                    {
                        Items.Add(item);
                    }
                    _activeItem = item;
                    if (IsActive)
                    {
                        (item as IScreen)?.Activate();
                    }
                    NotifyOfPropertyChange(nameof(ActiveItem));
                }

                protected override void OnActivate()
                {
                    (_activeItem as IScreen)?.Activate();
                }

                /// <summary>
                /// On close this stub deactivates only the active item and keeps Items, unlike
                /// Caliburn.Micro, which closes every item and clears the list.
                /// </summary>
                protected override void OnDeactivate(bool close)
                {
                    (_activeItem as IScreen)?.Deactivate(close);
                }
            }
        }
    }
}
