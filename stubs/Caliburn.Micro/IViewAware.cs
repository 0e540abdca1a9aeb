// Stand-in for Caliburn.Micro (MVVM framework), written from its callers: a view model that is told about its view.
using System;

namespace Caliburn.Micro
{
    public interface IViewAware
    {
        event EventHandler<ViewAttachedEventArgs> ViewAttached;

        void AttachView(object view, object context = null);
    }

    public class ViewAttachedEventArgs : EventArgs
    {
        public object View { get; set; }

        public object Context { get; set; }
    }
}
