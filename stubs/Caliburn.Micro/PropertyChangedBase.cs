// Stand-in for Caliburn.Micro (MVVM framework), written from its callers: property change notification.
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Caliburn.Micro
{
    public class PropertyChangedBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyOfPropertyChange(string propertyName)
        {
            // Raises on the calling thread, unlike Caliburn.Micro, which marshals to the UI
            // thread.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public void NotifyOfPropertyChange<TProperty>(Expression<Func<TProperty>> property)
        {
            NotifyOfPropertyChange(((MemberExpression)property.Body).Member.Name);
        }

        public virtual void Refresh()
        {
            NotifyOfPropertyChange(string.Empty);
        }
    }
}
